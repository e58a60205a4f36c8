/*
 * Supplies the SQL Server text of the device queries as string properties: each getter returns a
 * fixed string, and the caller binds the @ parameters and runs it. Single-row records use an
 * upsert pattern. It is an UPDATE keyed on device_id, plus ip_address for per-interface rows,
 * followed by IF @@ROWCOUNT = 0 INSERT, so one parameter set serves both branches. Collections
 * owned by a device are replaced rather than merged: a delete of all the device's rows runs first,
 * then one insert per item. Several statements find the interface by looking up the device's
 * current ip_address in Device instead of taking it as a parameter.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    internal sealed partial class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region InsertOrUpdateDeviceNetworkInterface

        /// <summary>
        /// Upserts one network interface row, keyed on device_id and ip_address. The address is
        /// part of the key and is never in the SET list. So when a device changes address, a second
        /// interface row is created rather than the old one being updated, and the old row stays.
        /// </summary>
        internal override string InsertOrUpdateDeviceNetworkInterface
        {
            get
            {
                return @"UPDATE ""DeviceNetworkInterfaces""
              SET
                ""mac_address"" = @mac_address
               ,""sortable_ip"" = @sortable_ip
               ,""host_name"" = @host_name
               ,""sys_description"" = @sys_description
               ,""nic_firmware"" = @nic_firmware
               ,""sys_location"" = @sys_location
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;

              IF @@ROWCOUNT = 0
                INSERT INTO ""DeviceNetworkInterfaces""
                  (""device_id""
                  ,""mac_address""
                  ,""ip_address""
                  ,""sortable_ip""
                  ,""host_name""
                  ,""sys_description""
                  ,""nic_firmware""
                  ,""sys_location"")
                VALUES
                  (@device_id
                  ,@mac_address
                  ,@ip_address
                  ,@sortable_ip
                  ,@host_name
                  ,@sys_description
                  ,@nic_firmware
                  ,@sys_location);";
            }
        }

        #endregion

        #region InsertOrUpdateConnSettings
        /// <summary>
        /// Upserts the connection parameters of one device interface, keyed like the interface row
        /// on device_id and ip_address. Every column is written from its parameter on both
        /// branches, so a parameter bound as NULL overwrites the stored value with NULL.
        /// </summary>
        internal override string InsertOrUpdateConnSettings
        {
            get
            {
                // The update branch never touches device_id or ip_address, so the key columns keep
                // the values they got when the row was first inserted.
                return @"UPDATE ""DeviceConnectionParams""
              SET
                ""tcp_ip_port"" = @tcp_ip_port
               ,""snmp_timeout"" = @snmp_timeout
               ,""snmp_retries"" = @snmp_retries
               ,""use_snmpv1_v2"" = @use_snmpv1_v2
               ,""use_snmpv3"" = @use_snmpv3
               ,""is_use_ssl"" = @is_use_ssl
               ,""login_type"" = @login_type
               ,""read_community"" = @read_community
               ,""write_community"" = @write_community
               ,""username"" = @username
               ,""password"" = @password
               ,""v3_username"" = @v3_username
               ,""v3_password"" = @v3_password
               ,""v3_privacy_password"" = @v3_privacy_password
               ,""v3_authentication"" = @v3_authentication
               ,""v3_authentication_method"" = @v3_authentication_method
               ,""v3_is_encription"" = @v3_is_encription
               ,""v3_encription_type"" = @v3_encription_type
               ,""command_center_password"" = @command_center_password
               ,""v3_context_name"" = @v3_context_name
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;

              IF @@ROWCOUNT = 0
                INSERT INTO ""DeviceConnectionParams""
                  (""device_id""
                  ,""ip_address""
                  ,""tcp_ip_port""
                  ,""snmp_timeout""
                  ,""snmp_retries""
                  ,""use_snmpv1_v2""
                  ,""use_snmpv3""
                  ,""is_use_ssl""
                  ,""login_type""
                  ,""read_community""
                  ,""write_community""
                  ,""username""
                  ,""password""
                  ,""v3_username""
                  ,""v3_password""
                  ,""v3_privacy_password""
                  ,""v3_authentication""
                  ,""v3_authentication_method""
                  ,""v3_is_encription""
                  ,""v3_encription_type""
                  ,""command_center_password""
                  ,""v3_context_name"")
                VALUES
                  (@device_id
                  ,@ip_address
                  ,@tcp_ip_port
                  ,@snmp_timeout
                  ,@snmp_retries
                  ,@use_snmpv1_v2
                  ,@use_snmpv3
                  ,@is_use_ssl
                  ,@login_type
                  ,@read_community
                  ,@write_community
                  ,@username
                  ,@password
                  ,@v3_username
                  ,@v3_password
                  ,@v3_privacy_password
                  ,@v3_authentication
                  ,@v3_authentication_method
                  ,@v3_is_encription
                  ,@v3_encription_type
                  ,@command_center_password
                  ,@v3_context_name)";
            }
        }

        internal override string UpdateCurrentConnSettings
        {
            get
            {
                return @"UPDATE ""DeviceConnectionParams""
              SET
                ""tcp_ip_port"" = @tcp_ip_port
               ,""snmp_timeout"" = @snmp_timeout
               ,""snmp_retries"" = @snmp_retries
               ,""use_snmpv1_v2"" = @use_snmpv1_v2
               ,""use_snmpv3"" = @use_snmpv3
               ,""is_use_ssl"" = @is_use_ssl
               ,""login_type"" = @login_type
               ,""read_community"" = @read_community
               ,""write_community"" = @write_community
               ,""username"" = @username
               ,""password"" = @password
               ,""v3_username"" = @v3_username
               ,""v3_password"" = @v3_password
               ,""v3_privacy_password"" = @v3_privacy_password
               ,""v3_authentication"" = @v3_authentication
               ,""v3_authentication_method"" = @v3_authentication_method
               ,""v3_is_encription"" = @v3_is_encription
               ,""v3_encription_type"" = @v3_encription_type
               ,""command_center_password"" = @command_center_password
               ,""v3_context_name"" = @v3_context_name
               WHERE ""DeviceConnectionParams"".""device_id"" = @deviceIds
               AND ""ip_address"" = (SELECT ""ip_address"" FROM ""Device"" WHERE ""Device"".""device_id"" = @deviceIds);";
            }

        }
        #endregion

        #region UpdateCredentials
        /// <summary>
        /// Changes only the login pair on an existing connection row. If no row matches device_id
        /// plus ip_address, nothing is written and no row is created.
        /// </summary>
        internal override string UpdateCredentials
        {
            get
            {
                // Only username and password change. The SNMP communities, the v3 secrets and
                // command_center_password keep their stored values.
                return @"UPDATE ""DeviceConnectionParams""
            SET
              ""username"" = @username,
              ""password"" = @password
            WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
            }
        }

        #endregion

        #region UpdateDeviceSysLocation
        /// <summary>
        /// Touches only the interface row at the given address. Other interfaces of the same device
        /// keep their location.
        /// </summary>
        internal override string UpdateDeviceSysLocation
        {
            get
            {
                return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""sys_location"" = @sys_location
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address";
            }
        }

        #endregion

        #region UpdateDeviceAssetNumber
        /// <summary>
        /// Sets one Device column for one device and touches no other table. An unknown device_id
        /// changes nothing.
        /// </summary>
        internal override string UpdateDeviceAssetNumber
        {
            get
            {
                return @"UPDATE ""Device""
              SET ""asset_number"" = @asset_number
              WHERE ""device_id"" = @device_id";
            }
        }

        #endregion

        #region UpdateDeviceWasteTonerStatus
        /// <summary>
        /// Same shape as UpdateDeviceAssetNumber: a single Device column for one device_id, and
        /// nothing is inserted when the device is absent.
        /// </summary>
        internal override string UpdateDeviceWasteTonerStatus
        {
            get
            {
                return @"UPDATE ""Device""
              SET ""waste_toner_box_status"" = @waste_toner_box_status
              WHERE ""device_id"" = @device_id";
            }
        }

        #endregion

        #region UpdateDeviceTonersTable
        /// <summary>
        /// Overwrites all eighteen toner name and exchange period columns at once. A NULL parameter
        /// clears the stored value. When only some columns should change,
        /// UpdateDeviceTonersTableAsSpecified is the one to use.
        /// </summary>
        internal override string UpdateDeviceTonersTable
        {
            get
            {
                // Each column is paired with the parameter of the same name, so the caller must
                // bind every one of them; a missing parameter makes the whole statement fail
                // rather than skip that column. toner_container_name_waste has no matching
                // toner_exch_perd column in this statement, so only the waste container's name is
                // written.
                return @"UPDATE ""Device""
              SET
                ""toner_container_name_black"" = @toner_container_name_black
               ,""toner_container_name_cyan"" = @toner_container_name_cyan
               ,""toner_container_name_yellow"" = @toner_container_name_yellow
               ,""toner_container_name_magenta"" = @toner_container_name_magenta
               ,""toner_container_name_black2"" = @toner_container_name_black2
               ,""toner_container_name_cyan2"" = @toner_container_name_cyan2
               ,""toner_container_name_yellow2"" = @toner_container_name_yellow2
               ,""toner_container_name_magenta2"" = @toner_container_name_magenta2
               ,""toner_container_name_waste"" = @toner_container_name_waste
               ,""toner_exch_perd_black"" = @toner_exch_perd_black
               ,""toner_exch_perd_cyan"" = @toner_exch_perd_cyan
               ,""toner_exch_perd_yellow"" = @toner_exch_perd_yellow
               ,""toner_exch_perd_magenta"" = @toner_exch_perd_magenta
               ,""toner_exch_perd_black2"" = @toner_exch_perd_black2
               ,""toner_exch_perd_cyan2"" = @toner_exch_perd_cyan2
               ,""toner_exch_perd_yellow2"" = @toner_exch_perd_yellow2
               ,""toner_exch_perd_magenta2"" = @toner_exch_perd_magenta2
              WHERE ""device_id"" = @device_id";
            }
        }

        #endregion

        #region UpdateDeviceTonersTable
        /// <summary>
        /// The SET list is built from the given column names, so only those columns are written.
        /// The text itself comes from Queries.
        /// </summary>
        internal override string UpdateDeviceTonersTableAsSpecified(List<string> columns)
        {
            // This provider passes the caller's list through unchanged and returns the builder's
            // text without adding anything of its own.
            return Queries.UpdateDeviceTonersTableAsSpecified(columns);
        }
        #endregion

        #region UpdateDeviceTable
        /// <summary>
        /// Every listed column is overwritten, so callers must pass current values for fields they
        /// do not mean to change.
        /// </summary>
        internal override string UpdateDeviceTable
        {
            get
            {
                // device_id and ip_address are not in the SET list, so this statement cannot move
                // a device to another address. Toner names and waste status are written by their
                // own statements above.
                return @"UPDATE ""Device""
              SET ""print_speed"" = @print_speed
                 ,""asset_number"" = @asset_number
                 ,""authenticate_mode"" = @authenticate_mode
                 ,""equipment_id"" = @equipment_id
                 ,""import_status"" = @import_status
                 ,""pnp_id"" = @pnp_id
                 ,""is_tdrs_device"" = @is_tdrs_device
                 ,""time_zone"" = @time_zone
                 ,""display_language"" = @display_language
                 ,""brand_name"" = @brand_name
                 ,""oem_brand_name"" = @oem_brand_name
              WHERE ""device_id"" = @device_id";
            }
        }
        #endregion

        #region UpdateDeviceDescription

        /// <summary>
        /// Targets the interface at the device's current ip_address taken from Device. A device
        /// without a Device row or without a matching interface row is left unchanged.
        /// </summary>
        internal override string UpdateDeviceDescription
        {
            get
            {
                // Only sys_description changes; the other interface columns keep their stored
                // values.
                return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""sys_description"" = @sys_description
              WHERE ""device_id"" = @device_id AND ""ip_address"" = (SELECT ""ip_address"" FROM ""Device"" WHERE ""Device"".""device_id"" = @device_id)";
            }
        }

        #endregion

        #region SelectDeviceBaseInfo
        /// <summary>
        /// DeviceBaseInfo is inner-joined, so a device without a base info row returns no result at
        /// all. The other tables are left-joined and come back as NULL columns when they are
        /// absent. Connection params are reached through the interface row at the device's current
        /// address. When that interface row is missing, the connection columns are NULL too, even
        /// if a DeviceConnectionParams row exists. SELECT * returns several device_id and
        /// ip_address columns, so readers should not rely on column names alone being unique.
        /// </summary>
        internal override string SelectDeviceBaseInfo
        {
            get
            {
                // DeviceCapability, DeviceMemory and DeviceFirmware are joined on device_id alone.
                // If any of them holds more than one row for the same device, the result rows
                // multiply accordingly.
                return @"SELECT *
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceCapability"" AS ""dc"" ON ""d"".""device_id"" = ""dc"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""dni"".""device_id"" = ""dcp"".""device_id"" AND ""dni"".""ip_address"" = ""dcp"".""ip_address""
              LEFT JOIN ""DeviceMemory"" AS ""dm"" ON ""d"".""device_id"" = ""dm"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""df"" ON ""d"".""device_id"" = ""df"".""device_id""
              WHERE ""d"".""device_id"" = @device_id";
            }
        }
        #endregion

        #region SelectCurrentDeviceConsumables
        /// <summary>
        /// Returns only the newest toner reading, ordered by added_time descending. Levels come
        /// from DeviceToners and container names come from Device. Because of the inner join, a
        /// device with no toner history returns no row rather than names with NULL levels. Two
        /// readings with the same added_time leave the choice between them to the server.
        /// </summary>
        internal override string SelectCurrentDeviceConsumables
        {
            get
            {
                // TOP (1) is the SQL Server form of the FIRST (1) used by the Firebird provider.
                // The second set of four colours is read next to the first, and the waste level
                // has no second column.
                return @"SELECT TOP (1)
                ""t"".""toner_level_black""
               ,""t"".""toner_level_cyan""
               ,""t"".""toner_level_magenta""
               ,""t"".""toner_level_yellow""
               ,""d"".""toner_container_name_black""
               ,""d"".""toner_container_name_cyan""
               ,""d"".""toner_container_name_magenta""
               ,""d"".""toner_container_name_yellow""
               ,""t"".""toner_level_black2""
               ,""t"".""toner_level_cyan2""
               ,""t"".""toner_level_magenta2""
               ,""t"".""toner_level_yellow2""
               ,""d"".""toner_container_name_black2""
               ,""d"".""toner_container_name_cyan2""
               ,""d"".""toner_container_name_magenta2""
               ,""d"".""toner_container_name_yellow2""
               ,""t"".""toner_level_waste""
               ,""d"".""toner_container_name_waste""
               ,""t"".""added_time""
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceToners"" AS ""t"" ON ""d"".""device_id"" = ""t"".""device_id""
              WHERE ""d"".""device_id"" = @device_id
              ORDER BY ""t"".""added_time"" DESC";
            }
        }
        #endregion

        #region CRUD DeviceTag

        /// <summary>
        /// Returns one row per stored tag row. No order is given, so rows come back in whatever
        /// order the server picks.
        /// </summary>
        internal override string SelectDeviceTags
        {
            get
            {
                return @"SELECT ""tag""
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Removes every tag row for the device. Inserts made afterward therefore replace the tag
        /// set rather than add to it.
        /// </summary>
        internal override string DeleteDeviceTags
        {
            get
            {
                // A device with no tags is not an error here; the delete simply affects zero rows.
                return @"DELETE
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id;";
            }
        }
        /// <summary>
        /// This INSERT has no column list, so the values are matched by position. It depends on
        /// DeviceTag having exactly device_id and then tag as its columns in that order.
        /// </summary>
        internal override string InsertDeviceTagsTemplate
        {
            get
            {
                return @"INSERT INTO ""DeviceTag""
              VALUES (@device_id,@tag)";
            }
        }

        /// <summary>
        /// Appends to the device's existing tag value instead of adding a row. The insert runs only
        /// when the device has no tag row at all.
        /// </summary>
        internal override string UpdateDeviceTagsTemplate
        {
            // The stored text loses its last character and the new text its first, and the two are
            // joined with a comma. Example: stored "[a]" and @tag "[b]" give "[a" + "," + "b]" =
            // "[a,b]". Both strings must be at least one character long, because an empty one
            // gives LEFT or RIGHT a length of -1, which SQL Server rejects. Every tag row of the
            // device is changed the same way.
            get { return @"UPDATE ""DeviceTag""
            SET ""tag"" = LEFT(""tag"",LEN(""tag"")-1)+ ',' + RIGHT(@tag,LEN(@tag)-1)
            WHERE ""device_id"" = @device_id;
            IF @@ROWCOUNT = 0
            INSERT INTO ""DeviceTag""
            (""device_id"",""tag"") 
            VALUES (@device_id,@tag);"; }
        }

        #endregion

        #region CRUD DeviceOptionUnits

        /// <summary>
        /// Reads only category and name. The type and max_capacity values written by the insert
        /// template are not returned here.
        /// </summary>
        internal override string SelectDeviceOptionUnits
        {
            get
            {
                return @"SELECT
                ""unit_category""
               ,""unit_name""
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Clears all option units of the device. Together with InserOptionUnitTemplate it rebuilds
        /// the full list, and an empty list leaves the device with none.
        /// </summary>
        internal override string DeleteOptionUnits
        {
            get
            {
                return @"DELETE
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Writes one option unit per call, after DeleteOptionUnits has run. This statement does
        /// nothing to stop a second row with the same category and name.
        /// </summary>
        internal override string InserOptionUnitTemplate
        {
            get
            {
                return @"INSERT INTO ""DeviceOptionUnit""
                (""device_id""
                ,""unit_category""
                ,""unit_name""
                ,""type""
                ,""max_capacity"")
              VALUES
                (@device_id
                ,@unit_category
                ,@unit_name
                ,@type
                ,@max_capacity)";
            }
        }

        #endregion

        #region CRUD PanelMessage

        internal override string SelectPanelMessages
        {
            get
            {
                // Returns every panel message row of the device, with no ordering.
                return @"SELECT ""panel_message""
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Clears every panel message of the device. Messages inserted afterward become the
        /// complete current set.
        /// </summary>
        internal override string DeletePanelMessages
        {
            get
            {
                return @"DELETE
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Adds one message row per call. Repeated calls with the same text store duplicates, which
        /// is why the delete runs first.
        /// </summary>
        internal override string InsertPanelMessage
        {
            get
            {
                return @"INSERT INTO ""DevicePanelMessage""
                  (""device_id""
                  ,""panel_message"")
              VALUES
                  (@device_id
                  ,@panel_message)";
            }
        }

        #endregion CRUD

        #region CRUD HyPAS

        #region Select
        internal override string SelectHyPASApplications
        {
            get
            {
                // The column list matches InsertHyPASApplications, so a row read here can be
                // written back with the same parameter names.
                return @"SELECT
                ""device_id""
               ,""application_id""
               ,""name""
               ,""status""
               ,""category""
               ,""license""
               ,""license_date""
               ,""type""
               ,""version""
               ,""remaining_trial_counts""
               ,""expiration_date_of_trial""
               ,""application_state""
              FROM ""HyPAS""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Shares its column list with the single-device query, so readers can map rows from both
        /// the same way.
        /// </summary>
        internal override string SelectHyPASApplicationsForMultipleDevices
        {
            get
            {
                // device_id is in the result, so rows belonging to different devices can be told
                // apart within one result set.
                return @"SELECT
                ""device_id""
               ,""application_id""
               ,""name""
               ,""status""
               ,""category""
               ,""license""
               ,""license_date""
               ,""type""
               ,""version""
               ,""remaining_trial_counts""
               ,""expiration_date_of_trial""
               ,""application_state""
              FROM ""HyPAS""
              WHERE ""device_id"" IN (@deviceIds)";
            }
        }

        /// <summary>
        /// Has no filter and returns the rows of every device.
        /// </summary>
        internal override string SelectAllHyPASApplications
        {
            get
            {
                // Has no WHERE and no ORDER BY, so the result grows with the number of devices and
                // their applications, in the server's order.
                return @"SELECT
                ""device_id""
               ,""application_id""
               ,""name""
               ,""status""
               ,""category""
               ,""license""
               ,""license_date""
               ,""type""
               ,""version""
               ,""remaining_trial_counts""
               ,""expiration_date_of_trial""
               ,""application_state""
              FROM ""HyPAS""";
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Removes all add-on application rows for the device. InsertHyPASApplications then writes
        /// the current list one row at a time. The activation cache is a separate table, so its
        /// entries survive this delete.
        /// </summary>
        internal override string DeleteHyPASApplications
        {
            get
            {
                return @"DELETE
              FROM ""HyPAS""
              WHERE ""device_id"" = @device_id";
            }
        }

        #endregion

        #region Insert

        /// <summary>
        /// Writes one application row per call, after DeleteHyPASApplications. The VALUES list
        /// follows the column list position by position, so adding a column means editing both
        /// lists at the same place.
        /// </summary>
        internal override string InsertHyPASApplications
        {
            get
            {
                return @"INSERT INTO ""HyPAS""
                (""device_id""
                ,""application_id""
                ,""name""
                ,""status""
                ,""category""
                ,""license""
                ,""license_date""
                ,""type""
                ,""version""
                ,""remaining_trial_counts""
                ,""expiration_date_of_trial""
                ,""application_state"")
              VALUES
                (@device_id
                ,@application_id
                ,@name
                ,@status
                ,@category
                ,@license
                ,@license_date
                ,@type
                ,@version
                ,@remaining_trial_counts
                ,@expiration_date_of_trial
                ,@application_state)";
            }
        }

        #endregion


        #region Insert Or Update HyPAS Activation Cache 

        /// <summary>
        /// Only the activation key is refreshed for an existing device/application pair.
        /// is_official_license_type is written only when the row is first inserted, so later calls
        /// never change it.
        /// </summary>
        internal override string InsertOrUpdateHyPASActivationCache
        {
            get
            {
                // The key is device_id plus application_id, so the same application on two devices
                // has two cache rows, each with its own activation key.
                return @"UPDATE ""HyPASActivationCache""
              SET ""activation_key"" = @activation_key
              WHERE ""device_id"" = @device_id AND ""application_id"" = @application_id;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO ""HyPASActivationCache""
                      (""device_id""
                      ,""application_id""
                      ,""activation_key""
                      ,""is_official_license_type"")
                  VALUES
                      (@device_id
                      ,@application_id
                      ,@activation_key
                      ,@is_official_license_type);";
            }
        }

        #endregion

        #region Select HyPAS Activation Cache

        /// <summary>
        /// Reads the whole cache for all devices and applications.
        /// </summary>
        internal override string SelectHyPASActivationCache
        {
            get
            {
                // SELECT * returns every column the table has, including activation_key and
                // is_official_license_type as written by the upsert above.
                return @"SELECT *
              FROM ""HyPASActivationCache""";
            }
        }

        #endregion

        #endregion

        #region CRUD MediaInput

        #region SelectDeviceMediaInputs

        /// <summary>
        /// Reads the paper input columns written by InserMediaInputTemplate. device_id is left out
        /// because the caller already filters on it.
        /// </summary>
        internal override string SelectDeviceMediaInputs
        {
            get
            {
                return @"SELECT ""media_name""
                  ,""media_size""
                  ,""media_type""
                  ,""media_capacity""
                  ,""media_level""
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
            }
        }
        #endregion

        /// <summary>
        /// Clears the device's paper inputs before the current ones are written through
        /// InserMediaInputTemplate.
        /// </summary>
        internal override string DeleteMediaInputs
        {
            get
            {
                return @"DELETE
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Writes one paper input per call, after DeleteMediaInputs has cleared the old ones.
        /// media_capacity and media_level are stored as given, and the SQL does not check that the
        /// level fits within the capacity.
        /// </summary>
        internal override string InserMediaInputTemplate
        {
            get
            {
                return @"INSERT INTO ""DeviceMediaInput""
                  (""device_id""
                  ,""media_name""
                  ,""media_size""
                  ,""media_type""
                  ,""media_capacity""
                  ,""media_level"")
              VALUES
                  (@device_id
                  ,@media_name
                  ,@media_size
                  ,@media_Type
                  ,@media_capacity
                  ,@media_level)";
            }
        }
        #endregion

        #region CRUD DeviceMaintenanceKit

        #region Select 
        internal override string SelectDeviceMaintenanceKit
        {
            get
            {
                // The current and preset counters are returned side by side; no ratio between them
                // is computed in the SQL.
                return @"SELECT ""maintenance_kit_name""
                  ,""maintenance_kit_type""
                  ,""maintenance_kit_utilization""
                  ,""maintenance_kit_current_counter""
                  ,""maintenance_kit_preset_counter""
              FROM ""DeviceMaintenanceKit""
              WHERE ""device_id"" = @device_id";
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Clears all maintenance kit rows of the device. The insert template then rebuilds the
        /// set.
        /// </summary>
        internal override string DeleteMaintenanceKit
        {
            get
            {
                return @"DELETE
              FROM ""DeviceMaintenanceKit""
              WHERE ""device_id"" = @device_id";
            }
        }

        #endregion

        #region Insert

        /// <summary>
        /// Adds one kit row per call. The five kit values come from parameters named after their
        /// columns, and device_id ties each row to the device cleared by DeleteMaintenanceKit.
        /// </summary>
        internal override string InsertMaintenanceKitTemplate
        {
            get
            {
                return @"INSERT INTO ""DeviceMaintenanceKit""
                  (""device_id""
                  ,""maintenance_kit_name""
                  ,""maintenance_kit_type""
                  ,""maintenance_kit_utilization""
                  ,""maintenance_kit_current_counter""
                  ,""maintenance_kit_preset_counter"")
              VALUES
                  (@device_id
                  ,@maintenance_kit_name
                  ,@maintenance_kit_type
                  ,@maintenance_kit_utilization
                  ,@maintenance_kit_current_counter
                  ,@maintenance_kit_preset_counter)";
            }
        }

        #endregion

        #endregion

        #region InsertOrUpdateDeviceMemory

        internal override string InsertOrUpdateDeviceMemory
        {
            get
            {
                // Both branches take every value from the same parameters, so the stored row is
                // the same whether it was updated or inserted, and a NULL parameter stores NULL.
                // Example: the first call for a device updates 0 rows and inserts; later calls
                // update 1 row and skip the insert.
                return @"UPDATE ""DeviceMemory""
              SET ""total_memory"" = @totalMemory
                 ,""total_memory_used_size"" = @total_memory_used_size
                 ,""total_memory_write_protect"" = @total_memory_write_protect
                 ,""hdd_ssd_free_space"" = @hddSsdFreeSpace
                 ,""hdd_ssd_capacity"" = @hdd_ssd_capacity
                 ,""memory_card_free_space"" = @memoryCardFreeSpace
                 ,""memory_card_capacity"" = @memory_card_capacity
                 ,""memory_card_used_size"" = @memory_card_used_size
                 ,""memory_card_write_protect"" = @memory_card_write_protect
                 ,""option_rom_capacity"" = @optionRomCapacity
                 ,""ram_disk"" = @ramDisk
                 ,""ram_disk_capacity"" = @ramDiskCapacity
                 ,""ram_disk_used_size"" = @ram_disk_used_size
                 ,""ram_disk_write_protect"" = @ram_disk_write_protect
                 ,""sd_card_free_space"" = @sd_card_free_space
                 ,""sd_card_capacity"" = @sd_card_capacity
                 ,""sd_card_used_size"" = @sd_card_used_size
                 ,""sd_card_write_protect"" = @sd_card_write_protect
                 ,""hdd_capacity"" = @hdd_capacity
                 ,""hdd_used_size"" = @hdd_used_size
                 ,""hdd_write_protect"" = @hdd_write_protect
                 ,""ssd_capacity"" = @ssd_capacity
                 ,""ssd_used_size"" = @ssd_used_size
                 ,""ssd_write_protect"" = @ssd_write_protect
                 ,""usb_capacity"" = @usb_capacity
                 ,""usb_used_size"" = @usb_used_size
                 ,""usb_write_protect"" = @usb_write_protect
              WHERE ""device_id"" = @deviceId;
              
              IF @@ROWCOUNT = 0
                  INSERT INTO ""DeviceMemory""
                      (""device_id""
                      ,""total_memory""
                      ,""total_memory_used_size""
                      ,""total_memory_write_protect""
                      ,""hdd_ssd_free_space""
                      ,""hdd_ssd_capacity""
                      ,""memory_card_free_space""
                      ,""memory_card_capacity""
                      ,""memory_card_used_size""
                      ,""memory_card_write_protect""
                      ,""option_rom_capacity""
                      ,""ram_disk""
                      ,""ram_disk_capacity""
                      ,""ram_disk_used_size""
                      ,""ram_disk_write_protect""
                      ,""sd_card_free_space""
                      ,""sd_card_capacity""
                      ,""sd_card_used_size""
                      ,""sd_card_write_protect""
                      ,""hdd_capacity""
                      ,""hdd_used_size""
                      ,""hdd_write_protect""
                      ,""ssd_capacity""
                      ,""ssd_used_size""
                      ,""ssd_write_protect""
                      ,""usb_capacity""
                      ,""usb_used_size""
                      ,""usb_write_protect"")
                  VALUES
                      (@deviceId
                      ,@totalMemory
                      ,@total_memory_used_size
                      ,@total_memory_write_protect
                      ,@hddSsdFreeSpace
                      ,@hdd_ssd_capacity
                      ,@memoryCardFreeSpace
                      ,@memory_card_capacity
                      ,@memory_card_used_size
                      ,@memory_card_write_protect
                      ,@optionRomCapacity
                      ,@ramDisk
                      ,@ramDiskCapacity
                      ,@ram_disk_used_size
                      ,@ram_disk_write_protect
                      ,@sd_card_free_space
                      ,@sd_card_capacity
                      ,@sd_card_used_size
                      ,@sd_card_write_protect
                      ,@hdd_capacity
                      ,@hdd_used_size
                      ,@hdd_write_protect
                      ,@ssd_capacity
                      ,@ssd_used_size
                      ,@ssd_write_protect
                      ,@usb_capacity
                      ,@usb_used_size
                      ,@usb_write_protect);";
            }
        }

        #endregion

        #region UpdateDeviceHostName
        /// <summary>
        /// Updates only the interface row at the given address. Zero rows are affected when that
        /// interface has not been stored yet.
        /// </summary>
        internal override string UpdateDeviceHostName
        {
            get
            {
                return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""host_name"" = @host_name
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
            }
        }

        #endregion

        #region Wifi 
        /// <summary>
        /// Writes to DeviceBaseInfo, so a device without a base info row gets no update and no
        /// insert.
        /// </summary>
        internal override string UpdateWirelessProperties
        {
            get
            {
                // The four wireless columns are always written together, so a parameter bound as
                // NULL clears its column.
                return @"UPDATE ""DeviceBaseInfo""
              SET ""wifi_supported"" = @wifi_supported
                 ,""connection_status"" = @connection_status
                 ,""network_name"" = @network_name
                 ,""signal_strength"" = @signal_strength
              WHERE ""device_id"" = @device_id;";
            }
        }

        /// <summary>
        /// Returns no row when the device has no DeviceBaseInfo entry.
        /// </summary>
        internal override string SelectWirelessProperties
        {
            get
            {
                // Reads back exactly the four columns written by UpdateWirelessProperties, for one
                // device.
                return @"SELECT
                ""wifi_supported"",
                ""connection_status"",
                ""network_name"",
                ""signal_strength""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id;";
            }
        }
        #endregion

        /// <summary>
        /// The same column set as the Firebird provider reads; quoted names serve both dialects.
        /// </summary>
        internal override string SelectDeviceLifeCounters => Queries.SelectDeviceLifeCounters;

        /// <summary>
        /// Open alerts of the device ("is_completed" = 0) with the counters stored with them.
        /// </summary>
        internal override string SelectAllCurrentDeviceAlertsWithCounters =>
            @"SELECT [severity_level]
                  ,[training_level]
                  ,[group]
                  ,[group_index]
                  ,[location]
                  ,[code]
                  ,[description]
                  ,[receive_time]
                  ,[end_time]
                  ,[total_pages]
                  ,[sys_up_time]
                  ,[life_count_total]
                  ,[color_life_count_total]
                  ,[total_total]
                  ,[code_decoded]
                  ,[sub_summary]
              FROM [DeviceAlerts]
              WHERE [device_id] = @device_id AND [is_completed] = 0";

        /// <summary>
        /// One "KslpDeviceInfo" row per device: update, else insert.
        /// </summary>
        internal override string InsertOrUpdateKslpDevice =>
            @"UPDATE [KslpDeviceInfo]
              SET [is_authenticated] = @is_authenticated
                 ,[is_of_supported] = @is_of_supported
                 ,[is_hy_pas_supported] = @is_hy_pas_supported
              WHERE [device_id] = @device_id
              IF @@ROWCOUNT = 0
                INSERT INTO [KslpDeviceInfo] ([device_id], [is_authenticated], [is_of_supported], [is_hy_pas_supported])
                VALUES (@device_id, @is_authenticated, @is_of_supported, @is_hy_pas_supported)";
    }
}
