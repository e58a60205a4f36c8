/*
 * Builds SQL Server batches for device updates and upserts from a caller-chosen list of column
 * names, reading @ parameters directly. The device batch writes DeviceBaseInfo and Device with
 * fixed columns. It then adds either an update-or-insert of the network interface row, when
 * network columns are chosen, or a key-only insert otherwise, followed by an optional
 * DeviceCapability update. Firmware and capability rows use an UPDATE followed by IF @@ROWCOUNT =
 * 0 INSERT, with device_id forced into the column list so that a newly inserted row carries its
 * key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    /// <summary>
    /// Holds only static constants and builders; every call builds a new string.
    /// </summary>
    class QueriesMsSql
    {
        //Device_MsSql.cs
        internal const string UpdateDeviceQueryExtTemplate = "UPDATE \"DeviceBaseInfo\"\r\n" +
                                                            "              SET @col-for-DeviceBaseInfo\r\n" +
                                                            "              WHERE \"device_id\" = @device_id;\r\n" +
                                                            "              \r\n" +
                                                            "              UPDATE \"Device\"\r\n" +
                                                            "              SET @col-for-Device\r\n" +
                                                            "              WHERE \"device_id\" = @device_id;\r\n" +
                                                            "\r\n" +
                                                            "              @query-for-queryForDevNetInterfaces\r\n"+
                                                            "\r\n"+
                                                            "              @query-for-queryForDeviceCapability";
        internal const string UpdateDniTemplate =
                          "UPDATE \"DeviceNetworkInterfaces\"\r\n" +
                          "              SET @col-val-for-DevNetworkInterfaces\r\n" +
                          "              WHERE \"device_id\" = @device_id AND \"ip_address\" = @ip_address;\r\n" +
                          "\r\n"+
                          "              IF @@ROWCOUNT = 0\r\n"+
                            "                INSERT INTO \"DeviceNetworkInterfaces\"\r\n" +
                                "                    (@col-for-DevNetworkInterfaces)\r\n" +
                            "                VALUES\r\n" +
                                "                    (@val-for-DevNetworkInterfaces);";

        /// <summary>
        /// Used when no network columns are supplied: only the key pair is inserted, and only when
        /// that pair is not already present, with no update step and no row-count check.
        /// </summary>
        internal const string InsertDniTemplate  = "IF NOT EXISTS (SELECT 1 FROM \"DeviceNetworkInterfaces\"\r\n" +
                                                "              WHERE \"device_id\" = @device_id AND \"ip_address\" = @ip_address)\r\n" +
                                                "                INSERT INTO \"DeviceNetworkInterfaces\"\r\n" +
                                                "                    (\"device_id\",\"ip_address\")\r\n" +
                                            "                VALUES\r\n" +
                                                "                    (@device_id,@ip_address);";

        /// <summary>
        /// DeviceCapability fragment that is filled and spliced into the device batch only when
        /// capability flags are chosen.
        /// </summary>
        internal const string UpdateDcTemplate = "UPDATE \"DeviceCapability\"\r\n"+
                                                 "                  SET @col-for-colForDeviceCapability\r\n"+
                                                 "                  WHERE \"device_id\" = @device_id;";
        /// <summary>
        /// Builds the SQL Server device batch and returns an empty string for null or empty input.
        /// Names are routed to the same tables as in the Firebird builder, and names matched by no
        /// case are skipped. The network section is the one that varies: which template is used
        /// depends on whether any network column was supplied.
        /// </summary>
        internal static string UpdateDeviceQueryExtended(List<string> columns)
        {
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder queryDeviceExt = new StringBuilder(UpdateDeviceQueryExtTemplate);
            StringBuilder colForDeviceBaseInfo = new StringBuilder("\"serial_number\" = @serial_number\r\n                      " +
                                                                   ",\"model_name\" = @model_name");
            // status, ip_address and last_seen are always assigned, and connected_on is stamped by
            // the server's CURRENT_TIMESTAMP.
            StringBuilder colForDevice = new StringBuilder("\"status\" = @status\r\n                      " +
                                                           ",\"ip_address\" = @ip_address\r\n                      " +
                                                           ",\"connected_on\" = CURRENT_TIMESTAMP\r\n                      " +
                                                           ",\"last_seen\" = @last_seen");
            StringBuilder queryDevNetInterface = new StringBuilder(UpdateDniTemplate);
            // The SET list for the network update is built with trailing commas, while the insert
            // lists start with the key pair and take leading commas instead.
            StringBuilder colValForDeviceNetworkInterfaces = new StringBuilder();
            StringBuilder colForDeviceNetworkInterfaces = new StringBuilder("\"device_id\",\"ip_address\"");
            StringBuilder valForDeviceNetworkInterfaces = new StringBuilder("@device_id,@ip_address");
            StringBuilder updateDC = new StringBuilder(UpdateDcTemplate);
            StringBuilder colForDeviceCapability = new StringBuilder();

            // Deduplicating first keeps a name from being assigned twice or inserted twice.
            columns.Distinct().ToList().ForEach(column =>
            {
                switch (column)
                {
                    case "base_model_name":
                        colForDeviceBaseInfo.Append($",\"{column}\" = @{column}");
                        break;
                    case "subnet_mask":
                    case "print_speed":
                    case "registered_to_dordalix":
                    case "authenticate_mode":
                    case "server_url":
                    case "is_local_device_agent":
                    case "oem_brand_name":
                    case "equipment_id":
                        colForDevice.Append($",\"{column}\" = @{column}");
                        break;
                    case "sys_description":
                    case "mac_address":
                    case "sortable_ip":
                    case "sys_location":
                    case "host_name":
                        // Each network name goes into all three lists at once, keeping the insert
                        // columns and values aligned.
                        colValForDeviceNetworkInterfaces.Append($"\"{column}\" = @{column},");
                        colForDeviceNetworkInterfaces.Append($",\"{column}\"");
                        valForDeviceNetworkInterfaces.Append($",@{column}");
                        break;
                    case "support_hdd_ssd":
                    case "support_fax":
                    case "is_pdf_searchable":
                    case "is_wifi_connected":
                    case "is_scan_extension_activated":
                    case "is_optional_hdd_installed":
                    case "is_location_writable":
                    case "is_asset_number_writable":
                    case "support_dual_container":
                        colForDeviceCapability.Append($"\"{column}\" = @{column},");
                        break;
                }
            });

            // BaseInfo is replaced before Device because "@col-for-Device" is the start of
            // "@col-for-DeviceBaseInfo".
            queryDeviceExt.Replace("@col-for-DeviceBaseInfo", colForDeviceBaseInfo.ToString());
            queryDeviceExt.Replace("@col-for-Device", colForDevice.ToString());
            
            // Example: ["host_name", "mac_address"] fills the update as SET "host_name" =
            // @host_name,"mac_address" = @mac_address and the insert as
            // ("device_id","ip_address","host_name","mac_address") VALUES
            // (@device_id,@ip_address,@host_name,@mac_address).
            if(colValForDeviceNetworkInterfaces.Length > 0)
            {
                queryDevNetInterface.Replace("@col-val-for-DevNetworkInterfaces", colValForDeviceNetworkInterfaces.ToString().TrimEnd(','));
                queryDevNetInterface.Replace("@col-for-DevNetworkInterfaces", colForDeviceNetworkInterfaces.ToString());
                queryDevNetInterface.Replace("@val-for-DevNetworkInterfaces", valForDeviceNetworkInterfaces.ToString());
                queryDeviceExt.Replace("@query-for-queryForDevNetInterfaces", queryDevNetInterface.ToString());
            }
            else
            {
                // With no network column, the key-only template is used instead, so the row for
                // the device and address still gets created.
                queryDeviceExt.Replace("@query-for-queryForDevNetInterfaces", InsertDniTemplate);
            }

            if(colForDeviceCapability.Length > 0)
            {
                updateDC.Replace("@col-for-colForDeviceCapability", colForDeviceCapability.ToString().TrimEnd(','));
                queryDeviceExt.Replace("@query-for-queryForDeviceCapability", updateDC.ToString());
            }
            else
            {
                // When no capability flag is chosen, the placeholder is removed and the batch ends
                // with the network statement.
                queryDeviceExt.Replace("@query-for-queryForDeviceCapability", string.Empty);
            }

            return queryDeviceExt.ToString();
        }

        // DeviceFirmware_MsSql
        internal const string InsertOrUpdateDeviceFwExtTemplate = 
            "UPDATE \"DeviceFirmware\"\r\n" +
              "              SET @col-val-for-DeviceFirmware\r\n" +
              "              WHERE \"device_id\" = @device_id\r\n" +
              "              \r\n" +
              "              IF @@ROWCOUNT = 0\r\n" +
                  "                  INSERT INTO \"DeviceFirmware\"\r\n" +
                      "                      (@col-for-DeviceFirmware)\r\n" +
                  "                  VALUES\r\n" +
                      "                      (@val-for-DeviceFirmware);";
        internal static string InsertOrUpdateDeviceFirmwareExtMsSql(List<string> columns)
        {
            if (columns == null)
            {
                columns = new List<string>();
            }

            StringBuilder queryDeviceFw = new StringBuilder(InsertOrUpdateDeviceFwExtTemplate);
            StringBuilder colValForDeviceFirmware = new StringBuilder();
            StringBuilder colForDeviceFirmware = new StringBuilder();
            StringBuilder valForDeviceFirmware = new StringBuilder();

            List<string> columnList = columns.Distinct().ToList();
            // Add device_id if not present
            if (!columnList.Contains("device_id"))
            {
                // Forcing device_id in puts the key into the INSERT branch; it is also assigned in
                // SET, to the same value the WHERE matched.
                columnList.Insert(0, "device_id");
            }

            // One loop fills the SET list and both insert lists, so all three stay in the same
            // order.
            columnList.ForEach(column =>
            {
                colValForDeviceFirmware.Append($"\"{column}\" = @{column},");
                colForDeviceFirmware.Append($"\"{column}\",");
                valForDeviceFirmware.Append($"@{column},");
            });

            queryDeviceFw.Replace("@col-val-for-DeviceFirmware", colValForDeviceFirmware.ToString().TrimEnd(','));
            queryDeviceFw.Replace("@col-for-DeviceFirmware", colForDeviceFirmware.ToString().TrimEnd(','));
            queryDeviceFw.Replace("@val-for-DeviceFirmware", valForDeviceFirmware.ToString().TrimEnd(','));

            return queryDeviceFw.ToString();
        }

        // DeviceCapability_MsSql
        internal const string InserOrUpdateDeviceCapabilitiesTemplate = "UPDATE \"DeviceCapability\"\r\n" +
                                                                        "              SET @col-val-for-DeviceCapability\r\n" +
                                                                        "              WHERE \"device_id\" = @device_id;\r\n" +
                                                                        "              \r\n" +
                                                                        "              IF @@ROWCOUNT = 0\r\n" +
                                                                            "                  INSERT INTO \"DeviceCapability\"\r\n" +
                                                                                "                      (@col-for-DeviceCapability)\r\n" +
                                                                            "                  VALUES\r\n" +
                                                                                "                      (@val-for-DeviceCapability);";
        internal static string InserOrUpdateDeviceCapabilities(List<string> columns)
        {
            if (columns == null || columns.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder queryDeviceCapability = new StringBuilder(InserOrUpdateDeviceCapabilitiesTemplate);
            StringBuilder colValForDeviceCapabilites = new StringBuilder();
            StringBuilder colForDeviceCapabilities = new StringBuilder();
            StringBuilder valForDeviceCapabilities = new StringBuilder();

            List<string> columnList = columns.Distinct().ToList();
            // Add device_id if not present
            if (!columnList.Contains("device_id"))
            {
                columnList.Insert(0, "device_id");
            }

            columnList.ForEach(column =>
            {
                colValForDeviceCapabilites.Append($"\"{column}\" = @{column},");
                colForDeviceCapabilities.Append($"\"{column}\",");
                valForDeviceCapabilities.Append($"@{column},");
            });

            // Each list's single trailing comma is trimmed before it replaces its placeholder.
            queryDeviceCapability.Replace("@col-val-for-DeviceCapability", colValForDeviceCapabilites.ToString().TrimEnd(','));
            queryDeviceCapability.Replace("@col-for-DeviceCapability", colForDeviceCapabilities.ToString().TrimEnd(','));
            queryDeviceCapability.Replace("@val-for-DeviceCapability", valForDeviceCapabilities.ToString().TrimEnd(','));

            return queryDeviceCapability.ToString();
        }
    }
}
