/*
 * Supplies SQL Server statement text for device data access, overriding QueryProvider members. Two
 * methods build paging queries that number rows with ROW_NUMBER in a subquery and keep an
 * inclusive BETWEEN window computed from the page number and page size. The other members return
 * fixed text with named @ parameters that the executing code binds. Some of these are upserts that
 * UPDATE and then INSERT when @@ROWCOUNT is 0, and several per-device child tables pair a
 * delete-all string with a one-row insert. Offline-log entries are opened by an insert, closed by
 * an update and trimmed by a ranked delete, and the #TempDeviceList strings need the connection
 * that holds that session-local table.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.DeviceFilter;
using OBROVIK.Utility.DomainModel.Operations;
using OBROVIK.Utility.FeatureSupport;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    internal sealed partial class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {        
        /// <summary>
        /// Create query to get devices for fix view page. Device Grid filter is not used.
        /// </summary>
        /// <param name="viewId">Id of current fix view</param>
        /// <param name="queryColumns">List of Columns</param>
        /// <param name="pageNumber">Page number to get (starts from 1)</param>
        /// <param name="devicesPerPage">Required number of devices</param>
        /// <returns>Query to get devices for fix view page</returns>
        internal override string CreateQueryToGetDevicesForFixViewPage(int? viewId, string queryColumns,
        int pageNumber, int devicesPerPage)
        {
            // Appends a trailing comma to the caller's column list so that ROW_NUMBER can follow
            // it. With an empty list the select holds only device_id and the row number, and a
            // null queryColumns throws on Length.
            string columnPart = queryColumns.Length > 0 ? queryColumns + "," : string.Empty;

            // Holds the first row number of the requested page, counting from 1. For pageNumber 3
            // and devicesPerPage 20 it is (2 * 20) + 1 = 41, and for pageNumber 1 it is 1.
            int lastDeviceInfoRecordNumber = ((pageNumber - 1) * devicesPerPage) + 1;
            // Holds the last row number of the page: for pageNumber 3 and devicesPerPage 20 it is
            // 40 + 20 = 60, and because BETWEEN is inclusive, rows 41 to 60 (twenty rows) come
            // back. A pageNumber of 0 gives the window -19 to 0, which matches no row because
            // ROW_NUMBER starts at 1.
            int lastDeviceInfoRecordCount = ((pageNumber - 1) * devicesPerPage) + devicesPerPage;
            
            // The CTE narrows ViewDevices to the given view, and the LEFT JOIN keeps every row
            // produced by FromTablesQueryPart, giving devices outside the view a null view_id. SQL
            // Server sorts those nulls last under DESC, so members of the view take the first row
            // numbers and non-members fill later pages. FromTablesQueryPart has to expose the
            // device table under the alias d, because both the select list and the join refer to
            // it.
            var queryPart = "WITH \"temp_list\" AS ( " +
                "     SELECT * " +
                "     FROM \"ViewDevices\" " +
                $"     WHERE \"view_id\"={viewId}) " +
                "SELECT * FROM ( " +
                "     SELECT \"d\".\"device_id\", " + columnPart + " " +
                "     ROW_NUMBER() OVER(ORDER BY \"vd\".\"view_id\" DESC) \"rownumber\" " +
                "     " + FromTablesQueryPart + " " +
                "     LEFT JOIN temp_list AS \"vd\" ON \"d\".\"device_id\" = \"vd\".\"device_id\" ) \"d\" " +
                $"WHERE \"rownumber\" BETWEEN {lastDeviceInfoRecordNumber} AND {lastDeviceInfoRecordCount} ";

            return queryPart;
        }

        /// <summary>
        /// Builds a paged query over DeviceBaseInfo left-joined to DeviceDeletedInfo as dni, so
        /// devices with no deleted-info row still appear, with nulls in the dni columns.
        /// sortQueryPart goes inside OVER(), and ROW_NUMBER requires an ORDER BY there, so an empty
        /// or null value makes the statement fail. constraintsPart is inserted right after the
        /// join, so it has to be a WHERE clause or empty.
        /// </summary>
        internal override string CreateQueryToGetDeletedDevicesForPage(string queryColumns,
        string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage)
        {
            // Uses the same trailing-comma handling as the fix-view query: the caller's columns
            // sit between device_id and the row number.
            string columnPart = queryColumns.Length > 0 ? queryColumns + "," : string.Empty;

            // Gives the first and last row of the page, both inclusive: pageNumber 2 with
            // devicesPerPage 50 yields 51 and 100.
            int lastDeviceInfoRecordNumber = ((pageNumber - 1) * devicesPerPage) + 1;
            int lastDeviceInfoRecordCount = ((pageNumber - 1) * devicesPerPage) + devicesPerPage;

            // The inner select numbers rows only after constraintsPart has filtered them, so the
            // window counts matching devices only. The outer select, again aliased d, keeps the
            // rows whose number falls inside the window.
            var queryPart = "SELECT * FROM ( " +
                "   SELECT \"d\".\"device_id\", " + columnPart + " " +
                "   ROW_NUMBER() OVER(" + sortQueryPart + ") AS \"rownumber\" " +
                "   FROM \"DeviceBaseInfo\" AS \"d\" " +
                "       LEFT JOIN \"DeviceDeletedInfo\" \"dni\" on \"d\".\"device_id\" = \"dni\".\"device_id\" " +
                "   " + constraintsPart + ") \"d\" " +
                $"WHERE \"rownumber\" BETWEEN {lastDeviceInfoRecordNumber} AND {lastDeviceInfoRecordCount} " +
                (sortQueryPart ?? "");

            return queryPart;
        }        

        /// <summary>
        /// Query to check if Devices exists
        /// </summary>
        internal override string SelectDevicesExists
        {
            get
            {
                // SELECT TOP 1 1 yields a single row holding 1 when Device has any row, and no row
                // at all when the table is empty. Callers therefore test for the presence of a row
                // rather than for a count.
                return "SELECT TOP 1 1 \r\n              " +
                      "FROM \"Device\"";
            }
        }

        /// <summary>
        ///  Gets all devices discovered dates
        /// </summary>
        internal override string SelectAllDevicesDiscoveredOnDates
        {
            get
            {
                // Returns discovered_on for every Device row with no filter and no ORDER BY, so
                // the row order is whatever the database produces.
                return "SELECT \"discovered_on\"\r\n              " +
                      "FROM \"Device\"";
            }
        }

        internal override string SelectDeviceOperationsByTypeAndStatus
        {
            get
            {
                // Finds operations aimed at one device that have the given status and any of the
                // given types. @operationTypes stands alone inside IN, so it matches a list only
                // if parameter handling expands it into separate values; bound as one scalar, it
                // matches a single type.
                return "SELECT \"operation_id\"\r\n              " +
                      "FROM \"Operations\"\r\n              " +
                      "WHERE \"target\" = @deviceId\r\n                " +
                        "AND \"operation_type\" IN (@operationTypes) \r\n                " +
                        "AND \"operation_status_id\" = @operationStatus";
            }
        }        

        internal override string SetNotConnectedForWifi
        {
            get
            {
                // Sets connection_status to 0 for one device in DeviceBaseInfo only. Other tables
                // and columns keep their values, and an unknown device_id updates nothing.
                return  "UPDATE \"DeviceBaseInfo\"\r\n              " +
                      "SET \"connection_status\" = 0\r\n              " +
                      "WHERE \"device_id\" = @device_id;";
            }
        }

        internal override string InsertUnmergedDeviceAlerts
        {
            get
            {
                // Adds one row per execution. The column list and the VALUES list are positional,
                // so a new column has to be added at the same place in both. group is quoted
                // because GROUP is a reserved word in SQL Server.
                return "INSERT INTO \"UnmergedDeviceAlerts\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"severity_level\"\r\n                  " +
                  ",\"training_level\"\r\n                  " +
                  ",\"group\"\r\n                  " +
                  ",\"group_index\"\r\n                  " +
                  ",\"location\"\r\n                  " +
                  ",\"code\"\r\n                  " +
                  ",\"code_decoded\"\r\n                  " +
                  ",\"decoded_parameter\"\r\n                  " +
                  ",\"description\"\r\n                  " +
                  ",\"receive_time\"\r\n                  " +
                  ",\"total_pages\"\r\n                  " +
                  ",\"sys_up_time\"\r\n                  " +
                  ",\"device_status\"\r\n                  " +
                  ",\"sub_summary\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@severity_level\r\n                  " +
                  ",@training_level\r\n                  " +
                  ",@group\r\n                  " +
                  ",@group_index\r\n                  " +
                  ",@location\r\n                  " +
                  ",@code\r\n                  " +
                  ",@code_decoded\r\n                  " +
                  ",@decoded_parameter\r\n                  " +
                  ",@description\r\n                  " +
                  ",@receive_time\r\n                  " +
                  ",@total_pages\r\n                  " +
                  ",@sys_up_time\r\n                  " +
                  ",@device_status\r\n                  " +
                  ",@sub_summary)";
            }
        }

        internal override string SelectLocalAgentIds
        {
            // Takes its text from the shared Queries class, as does SelectImportedDeviceIds below.
            get { return Queries.SelectLocalAgentIds; }
        }

        internal override string SelectImportedDeviceIds
        {
            get { return Queries.SelectImportedDeviceIds; }
        }

        internal override string IsJalrovikDevice
        {
            // Unlike the two members above, reads the MsSql-specific text from Queries.
            get { return Queries.IsJalrovikDeviceMsSql; }
        }

        internal override string InsertDeviceAlertsWithCounters
        {
            get
            {
                // Has the same shape as InsertUnmergedDeviceAlerts but targets DeviceAlerts, adds
                // is_completed and end_time, and has no device_status column. The positional
                // ordering rule applies here as well.
                return "INSERT INTO \"DeviceAlerts\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"is_completed\"\r\n                  " +
                  ",\"severity_level\"\r\n                  " +
                  ",\"training_level\"\r\n                  " +
                  ",\"group\"\r\n                  " +
                  ",\"group_index\"\r\n                  " +
                  ",\"location\"\r\n                  " +
                  ",\"code\"\r\n                  " +
                  ",\"code_decoded\"\r\n                  " +
                  ",\"decoded_parameter\"\r\n                  " +
                  ",\"description\"\r\n                  " +
                  ",\"receive_time\"\r\n                  " +
                  ",\"end_time\"\r\n                  " +
                  ",\"total_pages\"\r\n                  " +
                  ",\"sys_up_time\"\r\n                  " +
                  ",\"sub_summary\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@is_completed\r\n                  " +
                  ",@severity_level\r\n                  " +
                  ",@training_level\r\n                  " +
                  ",@group\r\n                  " +
                  ",@group_index\r\n                  " +
                  ",@location\r\n                  " +
                  ",@code\r\n                  " +
                  ",@code_decoded\r\n                  " +
                  ",@decoded_parameter\r\n                  " +
                  ",@description\r\n                  " +
                  ",@receive_time\r\n                  " +
                  ",@end_time\r\n                  " +
                  ",@total_pages\r\n                  " +
                  ",@sys_up_time\r\n                  " +
                  ",@sub_summary)";
            }
        }

        internal override string InsertOrUpdateDeviceNetworkInformation
        {
            get
            {
                // Runs as an upsert in one batch. The UPDATE runs first and @@ROWCOUNT then
                // reports how many rows it changed, so the INSERT runs only when the device has no
                // DeviceNetwork row. Any statement placed between the two would reset @@ROWCOUNT
                // and change that outcome. Both halves use the same parameter names, so one
                // parameter set serves either path, and if several rows share the device_id the
                // UPDATE changes all of them.
                return "UPDATE \"DeviceNetwork\"\r\n              " +
              "SET \"ethernet_mode\" = @ethernet_mode\r\n                 " +
                 ",\"ipv4_is_used\" = @ipv4_is_used\r\n                 " +
                 ",\"ipv4_dhcp\" = @ipv4_dhcp\r\n                 " +
                 ",\"ipv4_auto_ip\" = @ipv4_auto_ip\r\n                 " +
                 ",\"ipv4_ip_address\" = @ipv4_ip_address\r\n                 " +
                 ",\"ipv4_subnet_mask\" = @ipv4_subnet_mask\r\n                 " +
                 ",\"ipv4_default_gateway\" = @ipv4_default_gateway\r\n                 " +
                 ",\"ipv4_domain_name\" = @ipv4_domain_name\r\n                 " +
                 ",\"ipv4_primary_dns\" = @ipv4_primary_dns\r\n                 " +
                 ",\"ipv4_secondary_dns\" = @ipv4_secondary_dns\r\n                 " +
                 ",\"ipv6_is_used\" = @ipv6_is_used\r\n                 " +
                 ",\"ipv6_ra\" = @ipv6_ra\r\n                 " +
                 ",\"ipv6_dhcp\" = @ipv6_dhcp\r\n                 " +
                 ",\"ipv6_manual_ip\" = @ipv6_manual_ip\r\n                 " +
                 ",\"ipv6_manual_ip_pref_length\" = @ipv6_manual_ip_pref_length\r\n                 " +
                 ",\"ipv6_linklocal_ip\" = @ipv6_linklocal_ip\r\n                 " +
                 ",\"ipv6_stateless_ip\" = @ipv6_stateless_ip\r\n                 " +
                 ",\"ipv6_stateless_ip_pref_length\" = @ipv6_stateless_ip_pref_length\r\n                 " +
                 ",\"ipv6_stateful_ip\" = @ipv6_stateful_ip\r\n                 " +
                 ",\"ipv6_stateful_ip_pref_length\" = @ipv6_stateful_ip_pref_length\r\n                 " +
                 ",\"ipv6_default_gateway\" = @ipv6_default_gateway\r\n                 " +
                 ",\"ipv6_domain_name\" = @ipv6_domain_name\r\n                 " +
                 ",\"ipv6_primary_dns\" = @ipv6_primary_dns\r\n                 " +
                 ",\"ipv6_secondary_dns\" = @ipv6_secondary_dns\r\n                 " +
                 ",\"wireless_mode\" = @wireless_mode\r\n                 " +
                 ",\"wireless_connection_status\" = @wireless_connection_status\r\n                 " +
                 ",\"wireless_ssid\" = @wireless_ssid\r\n                 " +
                 ",\"wireless_security\" = @wireless_security\r\n                 " +
                 ",\"wireless_channel\" = @wireless_channel\r\n                 " +
                 ",\"wireless_rssi\" = @wireless_rssi\r\n                 " +
                 ",\"wifi_mode\" = @wifi_mode\r\n                 " +
                 ",\"wifi_device_name\" = @wifi_device_name\r\n                 " +
                 ",\"wifi_ssid\" = @wifi_ssid\r\n                 " +
                 ",\"wifi_security\" = @wifi_security\r\n                 " +
                 ",\"wifi_pre_shared_key\" = @wifi_pre_shared_key\r\n                 " +
                 ",\"wifi_channel\" = @wifi_channel\r\n                 " +
                 ",\"interface_type\" = @interface_type\r\n              " +
              "WHERE \"device_id\" = @device_id;\r\n              " +
              "\r\n              " +
              "IF @@ROWCOUNT = 0\r\n                  " +
                  "INSERT INTO \"DeviceNetwork\"\r\n                      " +
                      "(\"device_id\"\r\n                      " +
                      ",\"ethernet_mode\"\r\n                      " +
                      ",\"ipv4_is_used\"\r\n                      " +
                      ",\"ipv4_dhcp\"\r\n                      " +
                      ",\"ipv4_auto_ip\"\r\n                      " +
                      ",\"ipv4_ip_address\"\r\n                      " +
                      ",\"ipv4_subnet_mask\"\r\n                      " +
                      ",\"ipv4_default_gateway\"\r\n                      " +
                      ",\"ipv4_domain_name\"\r\n                      " +
                      ",\"ipv4_primary_dns\"\r\n                      " +
                      ",\"ipv4_secondary_dns\"\r\n                      " +
                      ",\"ipv6_is_used\"\r\n                      " +
                      ",\"ipv6_ra\"\r\n                      " +
                      ",\"ipv6_dhcp\"\r\n                      " +
                      ",\"ipv6_manual_ip\"\r\n                      " +
                      ",\"ipv6_manual_ip_pref_length\"\r\n                      " +
                      ",\"ipv6_linklocal_ip\"\r\n                      " +
                      ",\"ipv6_stateless_ip\"\r\n                      " +
                      ",\"ipv6_stateless_ip_pref_length\"\r\n                      " +
                      ",\"ipv6_stateful_ip\"\r\n                      " +
                      ",\"ipv6_stateful_ip_pref_length\"\r\n                      " +
                      ",\"ipv6_default_gateway\"\r\n                      " +
                      ",\"ipv6_domain_name\"\r\n                      " +
                      ",\"ipv6_primary_dns\"\r\n                      " +
                      ",\"ipv6_secondary_dns\"\r\n                      " +
                      ",\"wireless_mode\"\r\n                      " +
                      ",\"wireless_connection_status\"\r\n                      " +
                      ",\"wireless_ssid\"\r\n                      " +
                      ",\"wireless_security\"\r\n                      " +
                      ",\"wireless_channel\"\r\n                      " +
                      ",\"wireless_rssi\"\r\n                      " +
                      ",\"wifi_mode\"\r\n                      " +
                      ",\"wifi_device_name\"\r\n                      " +
                      ",\"wifi_ssid\"\r\n                      " +
                      ",\"wifi_security\"\r\n                      " +
                      ",\"wifi_pre_shared_key\"\r\n                      " +
                      ",\"wifi_channel\"\r\n                      " +
                      ",\"interface_type\")\r\n                  " +
                  "VALUES\r\n                      " +
                      "(@device_id\r\n                      " +
                      ",@ethernet_mode\r\n                      " +
                      ",@ipv4_is_used\r\n                      " +
                      ",@ipv4_dhcp\r\n                      " +
                      ",@ipv4_auto_ip\r\n                      " +
                      ",@ipv4_ip_address\r\n                      " +
                      ",@ipv4_subnet_mask\r\n                      " +
                      ",@ipv4_default_gateway\r\n                      " +
                      ",@ipv4_domain_name\r\n                      " +
                      ",@ipv4_primary_dns\r\n                      " +
                      ",@ipv4_secondary_dns\r\n                      " +
                      ",@ipv6_is_used\r\n                      " +
                      ",@ipv6_ra\r\n                      " +
                      ",@ipv6_dhcp\r\n                      " +
                      ",@ipv6_manual_ip\r\n                      " +
                      ",@ipv6_manual_ip_pref_length\r\n                      " +
                      ",@ipv6_linklocal_ip\r\n                      " +
                      ",@ipv6_stateless_ip\r\n                      " +
                      ",@ipv6_stateless_ip_pref_length\r\n                      " +
                      ",@ipv6_stateful_ip\r\n                      " +
                      ",@ipv6_stateful_ip_pref_length\r\n                      " +
                      ",@ipv6_default_gateway\r\n                      " +
                      ",@ipv6_domain_name\r\n                      " +
                      ",@ipv6_primary_dns\r\n                      " +
                      ",@ipv6_secondary_dns\r\n                      " +
                      ",@wireless_mode\r\n                      " +
                      ",@wireless_connection_status\r\n                      " +
                      ",@wireless_ssid\r\n                      " +
                      ",@wireless_security\r\n                      " +
                      ",@wireless_channel\r\n                      " +
                      ",@wireless_rssi\r\n                      " +
                      ",@wifi_mode\r\n                      " +
                      ",@wifi_device_name\r\n                      " +
                      ",@wifi_ssid\r\n                      " +
                      ",@wifi_security\r\n                      " +
                      ",@wifi_pre_shared_key\r\n                      " +
                      ",@wifi_channel\r\n                      " +
                      ",@interface_type);";
            }
        }

        internal override string InsertDeviceWiFiClient
        {
            get
            {
                // Adds a single client row and leaves earlier rows for the device in place; only
                // DeleteDeviceWiFiClients removes them, for the whole device at once.
                return "INSERT INTO \"DeviceWiFiClient\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"mac_address\"\r\n                  " +
                  ",\"wifi_device_name\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@mac_address\r\n                  " +
                  ",@wifi_device_name);";
            }
        }

        internal override string DeleteDeviceWiFiClients
        {
            get
            {
                // Removes every WiFi client row of the device, so running it before the per-client
                // inserts replaces the list instead of adding to it.
                return "DELETE FROM \"DeviceWiFiClient\"\r\n              " +
              "WHERE \"device_id\" = @device_id;";
            }
        }

        internal override string InsertOrUpdateDeviceFunctionality
        {
            get
            {
                // Follows the same UPDATE, then INSERT on @@ROWCOUNT 0 pattern as
                // InsertOrUpdateDeviceNetworkInformation, for the five functionality columns.
                return "UPDATE \"DeviceFunctionality\"\r\n              " +
              "SET \"fiery_name\" = @fiery_name\r\n                 " +
                 ",\"fiery_absolute_name\" = @fiery_absolute_name\r\n                 " +
                 ",\"hypas_api_version\" = @hypas_api_version\r\n                 " +
                 ",\"hypas_max_apps\" = @hypas_max_apps\r\n                 " +
                 ",\"hypas_max_apps_for_mobile\" = @hypas_max_apps_for_mobile\r\n              " +
              "WHERE \"device_id\" = @device_id;\r\n              " +
              "\r\n              " +
              "IF @@ROWCOUNT = 0\r\n                  " +
                  "INSERT INTO \"DeviceFunctionality\"\r\n                      " +
                      "(\"device_id\"\r\n                      " +
                      ",\"fiery_name\"\r\n                      " +
                      ",\"fiery_absolute_name\"\r\n                      " +
                      ",\"hypas_api_version\"\r\n                      " +
                      ",\"hypas_max_apps\"\r\n                      " +
                      ",\"hypas_max_apps_for_mobile\")\r\n                  " +
                  "VALUES\r\n                      " +
                      "(@device_id\r\n                      " +
                      ",@fiery_name\r\n                      " +
                      ",@fiery_absolute_name\r\n                      " +
                      ",@hypas_api_version\r\n                      " +
                      ",@hypas_max_apps\r\n                      " +
                      ",@hypas_max_apps_for_mobile);";
            }
        }

        internal override string InsertDevicePolicyManagerFunction
        {
            get
            {
                // Stores one function type per execution. This table, like the emulation, option
                // serial, remote maintenance, USB and default unit tables below, has a delete
                // string that clears all rows of a device. A full list can therefore be replaced
                // by deleting first and then inserting each item.
                return "INSERT INTO \"PolicyManagerFunction\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"function_type\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@function_type);";
            }
        }

        internal override string DeleteDevicePolicyManagerFunctions
        {
            get
            {
                // Clears all policy manager functions of the device; an unknown device_id deletes
                // nothing and raises no error.
                return "DELETE FROM \"PolicyManagerFunction\"\r\n              " +
              "WHERE \"device_id\" = @device_id;";
            }
        }

        internal override string InsertDeviceEmulationInfo
        {
            get
            {
                // Stores one name and emulation_number pair per execution.
                return "INSERT INTO \"DeviceEmulationInfo\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"name\"\r\n                  " +
                  ",\"emulation_number\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@name\r\n                  " +
                  ",@emulation_number);";
            }
        }

        internal override string DeleteDeviceEmulationInfo
        {
            get
            {
                return "DELETE FROM \"DeviceEmulationInfo\"\r\n              " +
              "WHERE \"device_id\" = @device_id;";
            }
        }

        internal override string InsertDeviceOptionSerialNumber
        {
            get
            {
                return "INSERT INTO \"OptionSerialNumber\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"type\"\r\n                  " +
                  ",\"serial_number\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@type\r\n                  " +
                  ",@serial_number);";
            }
        }

        internal override string DeleteDeviceOptionSerialNumbers
        {
            get
            {
                return "DELETE FROM \"OptionSerialNumber\"\r\n              " +
              "WHERE \"device_id\" = @device_id;";
            }
        }

        internal override string InsertDeviceRemoteMaintenanceFeature
        {
            get
            {
                // Stores one feature type per execution, so a device with three features needs
                // three runs after the delete below.
                return "INSERT INTO \"RemoteMaintenanceFeature\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"feature_type\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@feature_type);";
            }
        }

        internal override string DeleteDeviceRemoteMaintenanceFeatures
        {
            get
            {
                return "DELETE FROM \"RemoteMaintenanceFeature\"\r\n              " +
              "WHERE \"device_id\" = @device_id;";
            }
        }

        internal override string InsertDeviceUsbDevices
        {
            get
            {
                // Stores one usb_device_type per execution, following the same delete-then-insert
                // pairing.
                return "INSERT INTO \"UsbDevice\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"usb_device_type\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@usb_device_type);";
            }
        }

        internal override string DeleteDeviceUsbDevices
        {
            get
            {
                return "DELETE FROM \"UsbDevice\"\r\n              " +
              "WHERE \"device_id\" = @device_id;";
            }
        }

        internal override string InsertDeviceDefaultUnit
        {
            get
            {
                // Stores one unit_type and serial_number pair per execution, following the same
                // pairing with DeleteDeviceDefaultUnits.
                return "INSERT INTO \"DeviceDefaultUnit\"\r\n                  " +
                  "(\"device_id\"\r\n                  " +
                  ",\"unit_type\"\r\n                  " +
                  ",\"serial_number\")\r\n              " +
              "VALUES\r\n                  " +
                  "(@device_id\r\n                  " +
                  ",@unit_type\r\n                  " +
                  ",@serial_number);";
            }
        }

        internal override string DeleteDeviceDefaultUnits
        {
            get
            {
                return "DELETE FROM \"DeviceDefaultUnit\"\r\n              " +
              "WHERE \"device_id\" = @device_id;";
            }
        }        

        internal override string GetAmountNewlyPolledAlerts
        {
            get
            {
                // Counts the device's alerts that were received or ended strictly after
                // @last_posting_time. With @last_posting_time at 10:00, an alert received at 09:00
                // and ended at 10:30 counts. One received exactly at 10:00 with a null end_time
                // does not, because > excludes equality and a comparison with null is unknown.
                return "SELECT COUNT(\"device_id\") AS \"amount\"\r\n              " +
              "FROM \"DeviceAlerts\"\r\n              " +
              "WHERE \"device_id\" = @device_id AND (\"receive_time\" > @last_posting_time OR \"end_time\" > @last_posting_time)";
            }
        }

        internal override string GetLastAlertPostingTimeOfCurrentDevice
        {
            get
            {
                // Returns no row when the device is absent from DeviceBaseInfo. The counter and
                // consumable posting-time queries below read sibling columns of the same row.
                return "SELECT \"post_alerts_result_time\"\r\n              " +
              "FROM \"DeviceBaseInfo\"\r\n              " +
              "WHERE \"device_id\" = @device_id";
            }
        }

        internal override string GetLastCountersValueChangedOfCurrentDevice
        {
            get
            {
                // TOP (1) with DESC returns the newest value_updated among the device's counters.
                // SQL Server sorts nulls last in descending order, so a null comes back only when
                // every row of the device has one, and a device without counters yields no row.
                return "SELECT TOP (1) \"value_updated\"\r\n              " +
              "FROM \"DeviceCounter\"\r\n              " +
              "WHERE \"device_id\" = @device_id\r\n              " +
              "ORDER BY \"value_updated\" DESC";
            }
        }

        internal override string GetLastCountersPostingTimeOfCurrentDevice
        {
            get
            {
                return "SELECT \"post_counter_result_time\"\r\n              " +
              "FROM \"DeviceBaseInfo\"\r\n              " +
              "WHERE \"device_id\" = @device_id";
            }
        }

        internal override string GetLastConsumablesValueChangedOfCurrentDevice
        {
            get
            {
                // Performs the same newest-first lookup as the counter query, over DeviceToners.
                return "SELECT TOP (1) \"value_updated\"\r\n              " +
              "FROM \"DeviceToners\"\r\n              " +
              "WHERE \"device_id\" = @device_id\r\n              " +
              "ORDER BY \"value_updated\" DESC";
            }
        }

        internal override string GetLastConsumablesPostingTimeOfCurrentDevice
        {
            get
            {
                return "SELECT \"post_consumable_result_time\"\r\n              " +
              "FROM \"DeviceBaseInfo\"\r\n              " +
              "WHERE \"device_id\" = @device_id";
            }
        }

        internal override string SelectOnlyDeviceBaseInfo
        {
            get
            {
                // Reads every DeviceBaseInfo column for one device and nothing from related
                // tables. With SELECT *, the column order follows the table definition.
                return "SELECT * \r\n              " +
              "FROM \"DeviceBaseInfo\" \r\n              " +
              "WHERE \"device_id\" = @device_id";
            }
        }

        internal override string SelectEnrolledCertificatesExpires(string deviceIdsParams)
        {
            // Passes deviceIdsParams unchanged to Queries, which builds the text.
            return Queries.SelectEnrolledCertificatesExpires(deviceIdsParams);
        }

        internal override string GetLastCountersValueAddedOfCurrentDevice
        {
            get
            {
                // Looks up the newest added_time rather than value_updated, with the same null and
                // empty-result behaviour as the value-changed query.
                return "SELECT TOP (1) \"added_time\"\r\n              " +
              "FROM \"DeviceCounter\"\r\n              " +
              "WHERE \"device_id\" = @device_id\r\n              " +
              "ORDER BY \"added_time\" DESC";
            }
        }

        internal override string GetLastConsumablesValueAddedOfCurrentDevice
        {
            get
            {
                // Mirrors GetLastCountersValueAddedOfCurrentDevice, over DeviceToners instead of
                // DeviceCounter.
                return "SELECT TOP (1) \"added_time\"\r\n              " +
              "FROM \"DeviceToners\"\r\n              " +
              "WHERE \"device_id\" = @device_id\r\n              " +
              "ORDER BY \"added_time\" DESC";
            }
        }

        internal override string UpdateDeviceDomainName
        {
            get
            {
                // Changes domain_name only on the interface row that matches both the device and
                // @ip_address; the device's other interfaces keep theirs.
                return "UPDATE \"DeviceNetworkInterfaces\"\r\n              " +
                  "SET \"domain_name\" = @domain_name\r\n              " +
              "WHERE \"device_id\" = @device_id AND \"ip_address\" = @ip_address;";
            }
        }

        internal override string UpdateDeviceIpAddress
        {
            get
            {
                // Three updates in one batch move the address from @current_ip_address to
                // @ip_address in DeviceNetworkInterfaces, DeviceConnectionParams and Device. Each
                // WHERE requires the current address, so a table whose stored address already
                // differs is left unchanged while the others still update. Only
                // DeviceNetworkInterfaces also receives @sortable_ip.
                return "UPDATE \"DeviceNetworkInterfaces\"\r\n              " +
                "SET \"ip_address\" = @ip_address\r\n                 " +
                    ",\"sortable_ip\" = @sortable_ip\r\n              " +
                "WHERE \"device_id\" = @device_id AND \"ip_address\" = @current_ip_address;\r\n\r\n              " +

                "UPDATE \"DeviceConnectionParams\"\r\n              " +
                "SET \"ip_address\" = @ip_address\r\n              " +
                "WHERE \"device_id\" = @device_id AND \"ip_address\" = @current_ip_address;\r\n\r\n              " +

                "UPDATE \"Device\"\r\n              " +
                "SET \"ip_address\" = @ip_address\r\n              " +
                "WHERE \"device_id\" = @device_id AND \"ip_address\" = @current_ip_address;";
            }
        }

        internal override string GetRegisteredUsbDeviceIdsByAddress
        {
            get
            {
                // Returns only the devices at this address where both is_local_device_agent and
                // registered_to_dordalix equal 1.
                return "SELECT \"d\".\"device_id\"\r\n              " +
              "FROM \"Device\" AS \"d\" \r\n              " +
              "WHERE \"is_local_device_agent\" = 1 AND \"registered_to_dordalix\" = 1 AND \"d\".\"ip_address\" = @ipAddress;";
            }
        }

        internal override string CountNotConnectedDevices
        {
            get
            {
                // Counts devices among @deviceIds whose status equals 12. The IN list uses the
                // same single-placeholder form as SelectDeviceOperationsByTypeAndStatus.
                return "SELECT count(*)\r\n                " +
              "FROM \"Device\"\r\n                " +
              "WHERE \"status\" = 12 AND \"device_id\" IN (@deviceIds)";
            }
        }

        internal override string SelectDeviceAgentVersion
        {
            get
            {
                return "SELECT \"da_version\"\r\n              " +
                    "FROM \"Device\"\r\n              " +
                    "WHERE \"device_id\" = @device_id;";
            }
        }

        internal override string UpdateDeviceAgentVersion
        {
            get
            {
                // Binds @deviceId and @daVersion, unlike SelectDeviceAgentVersion, which expects
                // @device_id, so the two cannot share one parameter set.
                return "UPDATE \"Device\"\r\n              " +
                    "SET \"da_version\" = @daVersion\r\n              " +
                    "WHERE \"device_id\" = @deviceId";
            }
        }

        internal override string SelectDeviceOfflineLog
        {
            get
            {
                // The inner joins keep a log row only when the device has a DeviceBaseInfo row, a
                // Device row, and a network interface whose ip_address equals the device's current
                // address. An entry missing any of these is left out, and two interfaces sharing
                // that address return the entry twice. serial_number and model_name are
                // unqualified, so each must exist in only one of the joined tables.
                return "SELECT \"DeviceOfflineLog\".*, \"serial_number\", \"model_name\", \"Device\".\"ip_address\", \"DeviceNetworkInterfaces\".\"host_name\"\r\n" +
                "FROM \"DeviceOfflineLog\"\r\n" +
                "INNER JOIN \"DeviceBaseInfo\" ON \"DeviceBaseInfo\".\"device_id\" = \"DeviceOfflineLog\".\"device_id\"\r\n" +
                "INNER JOIN \"Device\" ON \"Device\".\"device_id\" = \"DeviceOfflineLog\".\"device_id\"\r\n" +
                "INNER JOIN \"DeviceNetworkInterfaces\" ON \"DeviceNetworkInterfaces\".\"device_id\" = \"DeviceOfflineLog\".\"device_id\" AND \"Device\".\"ip_address\" = \"DeviceNetworkInterfaces\".\"ip_address\"";
            }
        }

        internal override string SelectDeviceOfflineLogForDevice
        {
            get
            {
                // An entry with a null online_time is still open. The result lists the ids of the
                // device's open entries, possibly none.
                return "SELECT \"id\" FROM \"DeviceOfflineLog\"\r\n        " +
                "WHERE \"device_id\" = @device_id AND \"online_time\" IS NULL";
            }
        }

        internal override string InsertDeviceOfflineLog
        {
            get
            {
                // @time fills both offline_time and update_time. online_time is not among the
                // inserted columns, and only entries where it is null match
                // SelectDeviceOfflineLogForDevice and UpdateDeviceOfflineLog.
                return "INSERT INTO \"DeviceOfflineLog\"\r\n                    " +
                    "(\"device_id\"\r\n                    " +
                    ",\"offline_time\"\r\n                    " +
                    ",\"update_time\"\r\n                    " +
                    ",\"reason\")\r\n                " +
                "VALUES\r\n                    " +
                    "(@device_id\r\n                    " +
                    ",@time\r\n                    " +
                    ",@time\r\n                    " +
                    ",@reason)";
            }
        }

        /// <summary>
        /// If the device has more than one open entry, all of them are closed at once; with none
        /// open, nothing changes.
        /// </summary>
        internal override string UpdateDeviceOfflineLog
        {
            get
            {
                // Writes @time to both online_time and update_time. The WHERE clause matches the
                // device's open entry only.
                return "UPDATE \"DeviceOfflineLog\"\r\n                " +
                "SET\r\n                    " +
                    "\"online_time\" = @time\r\n                    " +
                    ",\"update_time\" = @time\r\n                " +
                "WHERE \"device_id\" = @device_id AND \"online_time\" IS NULL";
            }
        }

        internal override string DeleteDeviceOfflineLog
        {
            get
            {
                // Ranks every log row across all devices newest first by update_time and deletes
                // the rows ranked 101 to 110. This works because deleting through a single-table
                // CTE removes the underlying rows. With 105 entries the five oldest go and 100
                // remain; with 100 or fewer, nothing is deleted.
                return "WITH \"ordered_log\" AS (SELECT ROW_NUMBER() OVER(ORDER BY \"update_time\" DESC) AS \"rownumber\" FROM \"DeviceOfflineLog\")\r\n                    " +
                    "DELETE FROM \"ordered_log\" WHERE \"rownumber\" BETWEEN 101 AND 110";
            }
        }

        internal string DropDeviceListTempTableIfExists
        {
            get
            {
                // Looking up tempdb..#TempDeviceList finds the current session's temporary table.
                // Dropping it lets a table of that name be created again on the same connection
                // without a clash, and when the table is absent the batch does nothing.
                return "IF OBJECT_ID('tempdb..#TempDeviceList') IS NOT NULL\r\n              BEGIN\r\n                DROP TABLE #TempDeviceList\r\n            END";
            }
        }

        /// <summary>
        /// These are plain fields rather than properties, and they are not overrides. The unique
        /// clustered index fails to build if #TempDeviceList holds a duplicate device_id, and both
        /// index strings need the table to exist on the current connection.
        /// </summary>
        internal string CreateClusteredIndexDeviceListTempTable = "CREATE UNIQUE CLUSTERED INDEX UQ_TempDeviceList_DeviceID ON #TempDeviceList(device_id);";

        /// <summary>
        /// Adds a second, nonclustered index on the same device_id column. Index names must be
        /// unique per table, so running either string twice against one table fails.
        /// </summary>
        internal string CreateNonClusteredIndexDeviceListTempTable = "CREATE NONCLUSTERED INDEX IX_TempDeviceList_DeviceID ON #TempDeviceList(device_id ASC);";

        internal override string UpdateDevicePasswords
        {
            get
            {
                // Uses SQL Server's UPDATE ... FROM join form to set the password on every
                // connection-params row whose device has @serial_number, so all devices sharing
                // that serial get the same password. Devices without a DeviceBaseInfo row are not
                // touched.
                return "UPDATE \"dcp\"\r\n                " +
                       "SET \"dcp\".\"password\" = @password\r\n                " +
                       "FROM \"DeviceConnectionParams\" \"dcp\"\r\n                " +
                       "INNER JOIN \"DeviceBaseInfo\" \"dbi\" \r\n                    " +
                       "ON \"dcp\".\"device_id\" = \"dbi\".\"device_id\"\r\n                " +
                       "WHERE \"dbi\".\"serial_number\" = @serial_number;";
            }
        }

        /// <summary>
        /// Reads the temporary table, which is visible only to the session that created it, so this
        /// must run on that same connection.
        /// </summary>
        internal string SelectDeviceListTempTable = "SELECT * FROM #TempDeviceList";
    }
}
