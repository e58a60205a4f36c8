/*
 * Supplies the Firebird SQL text for reading and writing device records: addresses, connection
 * settings, details, toner data, tags, option units, panel messages, HyPAS applications, media
 * inputs and maintenance kits. Each override returns a fixed statement with named @ parameters,
 * and the caller runs it and binds the values. Device.ip_address marks a device's current address,
 * and most joins and several updates join the interface and connection tables on the pair
 * (device_id, ip_address), so only that address's rows are read or changed. Upserts use Firebird's
 * UPDATE OR INSERT ... MATCHING. Per-device lists have matching select, delete and insert
 * statements, so a list can be replaced by deleting it and then inserting each row.
 */
namespace DeviceQueries3;

using System.Collections.Generic;
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;

internal sealed partial class FirebirdDeviceQueries : QueryProvider2, IFirebirdQueryProviderType
{
  internal override string FindDeviceIdsByAddresses() => @"SELECT ""device_id""
              FROM ""DeviceNetworkInterfaces""
              WHERE ""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)";
  /// <summary>
  /// Same filter as FindDeviceIdsByAddresses, for devices not deleted (with a "Device" row).
  /// </summary>
  internal override string FindDeviceIdsByAddressesOrHost() => @"SELECT ""device_id""
              FROM ""DeviceNetworkInterfaces""
              WHERE (""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)) AND ""device_id"" IN (SELECT ""device_id"" FROM ""Device"")";
  /// <summary>
  /// Maps device ids to serial numbers. SelectBaseInfoBySerialNumbers does the reverse lookup and
  /// returns the same two columns.
  /// </summary>
  internal override string SelectBaseInfoByDeviceIds() => @"SELECT
                ""device_id""
               ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";
  /// <summary>
  /// Returns the same two columns as SelectBaseInfoByDeviceIds, so both lookups can be read the
  /// same way. A serial number stored on several devices yields one row per device.
  /// </summary>
  internal override string SelectBaseInfoBySerialNumbers() => @"SELECT
                ""device_id""
               ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""serial_number"" IN (@serialNumbers)";
  /// <summary>
  /// The LEFT JOIN also matches on Device.ip_address, so only the connection row for the current
  /// address is attached. A device with no such row still returns one row, with the connection
  /// columns null.
  /// </summary>
  internal override string SelectDeviceWithConnectionParams() => @"SELECT *
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""d"".""device_id"" = ""dcp"".""device_id"" AND ""d"".""ip_address"" = ""dcp"".""ip_address""
              WHERE ""d"".""device_id"" = @device_id";
  internal override string SelectConnectionParamsWithNetworkInterface() => @"SELECT
                ""dcp"".*, 
                ""dni"".""mac_address"",
                CASE WHEN ""d"".""ip_address"" = ""dcp"".""ip_address""
                  THEN CAST(1 AS SMALLINT)
                  ELSE CAST(0 AS SMALLINT)
                END AS ""is_used"",
                ""d"".""is_local_device_agent"",
                ""d"".""prohibit_auto_nic_change""
              FROM ""DeviceConnectionParams"" AS ""dcp""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""dcp"".""device_id"" = ""dni"".""device_id"" AND ""dcp"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""Device"" AS ""d"" ON ""dcp"".""device_id"" = ""d"".""device_id""
              WHERE ""dcp"".""device_id"" = @device_id";
  /// <summary>
  /// Changing ip_address changes which interface and connection rows every join on (device_id,
  /// ip_address) picks up. Those joins are in the detail, status and update statements below.
  /// </summary>
  internal override string UpdateDeviceAddressAndNicPolicy() => @"UPDATE ""Device""
              SET
                ""ip_address"" = @ip_address,
                ""prohibit_auto_nic_change"" = @prohibit_auto_nic_change
              WHERE ""device_id"" = @device_id;";
  /// <summary>
  /// The inner join on DeviceBaseInfo drops devices that lack a base-info row. Interface and
  /// connection data come only from the row for Device.ip_address, and the LEFT JOINs leave those
  /// columns null when that row is missing.
  /// </summary>
  internal override string SelectFullDeviceDetails() => @"SELECT
                ""DeviceConnectionParams"".*
               ,""DeviceFirmware"".*
               ,""DeviceNetworkInterfaces"".""ip_address""
               ,""DeviceBaseInfo"".""serial_number""
               ,""DeviceBaseInfo"".""model_name""
               ,""DeviceBaseInfo"".""base_model_name""
               ,""DeviceNetworkInterfaces"".""domain_name""
               ,""DeviceNetworkInterfaces"".""host_name""
               ,""DeviceNetworkInterfaces"".""nic_firmware""
               ,""Device"".""brand_name""
               ,""Device"".""is_local_device_agent""
               ,""DeviceFirmware"".""system_firmware""
               ,""DeviceNetworkInterfaces"".""mac_address""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceConnectionParams"".""ip_address""
              LEFT JOIN ""DeviceFirmware"" ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""Device"".""device_id"" = @device_id";
  /// <summary>
  /// Same joins and filter as SelectFullDeviceDetails. It also returns Device.device_id explicitly
  /// and prohibit_auto_nic_change.
  /// </summary>
  internal override string SelectDeviceDetailsWithNicPolicy() => @"SELECT
                ""Device"".""device_id""
               ,""DeviceConnectionParams"".*
               ,""DeviceFirmware"".*
               ,""DeviceNetworkInterfaces"".""ip_address""
               ,""DeviceBaseInfo"".""serial_number""
               ,""DeviceBaseInfo"".""model_name""
               ,""DeviceBaseInfo"".""base_model_name""
               ,""DeviceNetworkInterfaces"".""domain_name""
               ,""DeviceNetworkInterfaces"".""host_name""
               ,""DeviceNetworkInterfaces"".""nic_firmware""
               ,""Device"".""brand_name""
               ,""Device"".""prohibit_auto_nic_change""
               ,""Device"".""is_local_device_agent""
               ,""DeviceFirmware"".""system_firmware""
               ,""DeviceNetworkInterfaces"".""mac_address""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceConnectionParams"".""ip_address""
              LEFT JOIN ""DeviceFirmware"" ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""Device"".""device_id"" = @device_id";
  internal override string SelectDeviceDetailsByIpAddress() => @"SELECT
                ""DeviceConnectionParams"".*
               ,""DeviceFirmware"".*
               ,""DeviceNetworkInterfaces"".""ip_address""
               ,""DeviceBaseInfo"".""serial_number""
               ,""DeviceBaseInfo"".""model_name""
               ,""DeviceBaseInfo"".""base_model_name""
               ,""DeviceNetworkInterfaces"".""domain_name""
               ,""DeviceNetworkInterfaces"".""host_name""
               ,""Device"".""brand_name""
               ,""Device"".""is_local_device_agent""
               ,""DeviceFirmware"".""system_firmware""
               ,""DeviceNetworkInterfaces"".""mac_address""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" ON ""Device"".""device_id"" = ""DeviceConnectionParams"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceConnectionParams"".""ip_address""
              LEFT JOIN ""DeviceFirmware"" ON ""Device"".""device_id"" = ""DeviceFirmware"".""device_id""
              WHERE ""DeviceNetworkInterfaces"".""ip_address"" = @ipAddress";
  /// <summary>
  /// UPDATE OR INSERT finds the row by (device_id, ip_address). If the row exists, all listed
  /// columns are overwritten, including with nulls if nulls are bound. If not, a new row is
  /// inserted, so each device keeps at most one interface row per address through this statement.
  /// </summary>
  internal override string UpsertNetworkInterface() => @"UPDATE OR INSERT INTO ""DeviceNetworkInterfaces""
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
                ,@sys_location)
              MATCHING (""device_id"", ""ip_address"")";
  /// <summary>
  /// Keyed by (device_id, ip_address) like UpsertNetworkInterface, so an interface row and its
  /// connection row share the same pair. That shared key lets the detail queries join them. Every
  /// credential column listed is written on each call.
  /// </summary>
  internal override string UpsertConnectionParams() => @"UPDATE OR INSERT INTO ""DeviceConnectionParams""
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
                ,@v3_context_name)
              MATCHING (""device_id"", ""ip_address"")";
  internal override string UpdateConnectionParams() => @"UPDATE ""DeviceConnectionParams""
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
  internal override string UpdateConnectionCredentials() => @"UPDATE ""DeviceConnectionParams""
            SET
              ""username"" = @username,
              ""password"" = @password
            WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
  /// <summary>
  /// Takes an explicit address, like UpdateConnectionCredentials. If no row matches, nothing is
  /// updated and nothing is inserted.
  /// </summary>
  internal override string UpdateNetworkInterfaceLocation() => @"UPDATE ""DeviceNetworkInterfaces""
              SET ""sys_location"" = @sys_location
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address";
  internal override string UpdateAssetNumber() => @"UPDATE ""Device""
              SET ""asset_number"" = @asset_number
              WHERE ""device_id"" = @device_id";
  /// <summary>
  /// Changes one column. UpdateDeviceSettings does not write this column, so this statement is how
  /// it gets updated here.
  /// </summary>
  internal override string UpdateWasteTonerBoxStatus() => @"UPDATE ""Device""
              SET ""waste_toner_box_status"" = @waste_toner_box_status
              WHERE ""device_id"" = @device_id";
  /// <summary>
  /// All seventeen columns are written on every call: nine container names, with waste, and eight
  /// exchange periods. To change only some of them, the caller must bind the current values for the
  /// rest. SelectLatestTonerLevels reads these names back next to the toner levels.
  /// </summary>
  internal override string UpdateTonerContainerNames() => @"UPDATE ""Device""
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
  /// <summary>
  /// Passes the set-clause list to DeviceSql.BuildDeviceUpdate and returns its result unchanged as
  /// the statement text.
  /// </summary>
  internal override string FormatIdList(List<string> setClause) => DeviceSql.BuildDeviceUpdate(setClause);
  /// <summary>
  /// Writes eleven Device columns in one call, asset_number among them, so it overlaps
  /// UpdateAssetNumber. Each listed column must be bound, or it is overwritten with whatever value
  /// is bound.
  /// </summary>
  internal override string UpdateDeviceSettings() => @"UPDATE ""Device""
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
  /// <summary>
  /// Like UpdateConnectionParams, the address comes from Device, so only the current interface's
  /// description changes. If the device has no Device row, nothing is updated.
  /// </summary>
  internal override string UpdateSystemDescription() => @"UPDATE ""DeviceNetworkInterfaces""
              SET ""sys_description"" = @sys_description
              WHERE ""device_id"" = @device_id AND ""ip_address"" = (SELECT ""ip_address"" FROM ""Device"" WHERE ""Device"".""device_id"" = @device_id)";
  /// <summary>
  /// Connection parameters are joined through the interface alias dni rather than through Device.
  /// If no interface row exists for the current address, the connection columns are null even when
  /// a connection row exists. The inner join on DeviceBaseInfo excludes devices without base info.
  /// Capability, memory and firmware join on device_id alone, so several rows in any of them
  /// multiply the result rows.
  /// </summary>
  internal override string SelectDeviceFullStatus() => @"SELECT *
              FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" AS ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceCapability"" AS ""dc"" ON ""d"".""device_id"" = ""dc"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""dni"".""device_id"" = ""dcp"".""device_id"" AND ""dni"".""ip_address"" = ""dcp"".""ip_address""
              LEFT JOIN ""DeviceMemory"" AS ""dm"" ON ""d"".""device_id"" = ""dm"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""df"" ON ""d"".""device_id"" = ""df"".""device_id""
              WHERE ""d"".""device_id"" = @device_id";
  /// <summary>
  /// ORDER BY added_time DESC with FIRST (1) returns only the newest toner reading. It is paired
  /// with the container names from Device, so each level sits beside its name. The inner join means
  /// a device with no toner rows returns nothing. If two readings share the newest added_time,
  /// which one is returned is not fixed.
  /// </summary>
  internal override string SelectLatestTonerLevels() => @"SELECT FIRST (1)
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
  internal override string SelectDeviceTags() => @"SELECT ""tag""
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id";
  /// <summary>
  /// With InsertDeviceTag, this lets a device's tags be replaced as a whole: delete them, then
  /// insert the new value.
  /// </summary>
  internal override string DeleteDeviceTags() => @"DELETE
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id;";
  /// <summary>
  /// A plain insert with no matching, so running it twice adds a second row for the device.
  /// MergeDeviceTag appends to the existing row instead.
  /// </summary>
  internal override string InsertDeviceTag() => @"INSERT INTO ""DeviceTag""
              (""device_id"",""tag"")
              VALUES (@device_id,@tag)";
  /// <summary>
  /// Appends to the stored tag text and treats both values as bracketed lists. The trailing ']' is
  /// trimmed from the stored value, the leading '[' from the new one, and a comma joins them. For
  /// example, stored ["a"] and new ["b"] become ["a","b"]. row_count = 0 means no row was updated,
  /// so the new value is inserted as it is. If the device has several tag rows, each one is
  /// appended to. Inside the block the device id is typed VARCHAR(64).
  /// </summary>
  internal override string MergeDeviceTag() => @"EXECUTE BLOCK
            (deviceId VARCHAR(64) = @device_id,
            tag Blob sub_type 1 = @tag)
            AS
            BEGIN
            UPDATE ""DeviceTag""
            SET ""tag"" = trim(trailing ']' from ""tag"") || ',' || trim(leading '[' from :tag)
            WHERE ""device_id"" = :deviceId;
            IF (row_count = 0) THEN
            INSERT INTO ""DeviceTag""
            (""device_id"",""tag"") 
            VALUES (:deviceId,:tag); 
            END;";
  /// <summary>
  /// Returns only category and name, though InsertOptionUnit also stores type and max_capacity.
  /// </summary>
  internal override string SelectOptionUnits() => @"SELECT
                ""unit_category""
               ,""unit_name""
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
  internal override string DeleteOptionUnits() => @"DELETE
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
  /// <summary>
  /// Adds one unit per call. To replace a device's set, call DeleteOptionUnits first, or the old
  /// rows remain beside the new ones.
  /// </summary>
  internal override string InsertOptionUnit() => @"INSERT INTO ""DeviceOptionUnit""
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
  internal override string SelectPanelMessage() => @"SELECT ""panel_message""
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
  internal override string DeletePanelMessage() => @"DELETE
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
  /// <summary>
  /// Plain insert with no matching. Deleting first with DeletePanelMessage keeps one message per
  /// device. Otherwise SelectPanelMessage returns every row inserted.
  /// </summary>
  internal override string InsertPanelMessage() => @"INSERT INTO ""DevicePanelMessage""
                  (""device_id""
                  ,""panel_message"")
              VALUES
                  (@device_id
                  ,@panel_message)";
  /// <summary>
  /// Same column list as the two HyPAS selects that follow, so one reader can map the results of
  /// all three. This one filters on a single device.
  /// </summary>
  internal override string SelectHyPASApplications() => @"SELECT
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
  /// <summary>
  /// For several devices in one call. Rows carry device_id so the caller can group them.
  /// </summary>
  internal override string SelectHyPASApplicationsByDeviceIds() => @"SELECT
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
  /// <summary>
  /// No filter: returns the applications of every device in the table.
  /// </summary>
  internal override string SelectAllHyPASApplications() => @"SELECT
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
  /// <summary>
  /// Clears all applications of one device, so a fresh set can be written with
  /// InsertHyPASApplication.
  /// </summary>
  internal override string DeleteHyPASApplications() => @"DELETE
              FROM ""HyPAS""
              WHERE ""device_id"" = @device_id";
  /// <summary>
  /// One row per application. The table has no matching clause here, so repeated inserts without
  /// DeleteHyPASApplications produce duplicates.
  /// </summary>
  internal override string InsertHyPASApplication() => @"INSERT INTO ""HyPAS""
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
  /// <summary>
  /// Keyed by (device_id, application_id), so each device keeps one cached activation key per
  /// application. A second call replaces the key and license flag. The cache is not cleared by
  /// DeleteHyPASApplications.
  /// </summary>
  internal override string UpsertHyPASActivationCache() => @"UPDATE OR INSERT INTO ""HyPASActivationCache""
                (""device_id""
                ,""application_id""
                ,""activation_key""
                ,""is_official_license_type"")
            VALUES
                (@device_id
                ,@application_id
                ,@activation_key
                ,@is_official_license_type)
            MATCHING (""device_id"", ""application_id"");";
  /// <summary>
  /// Reads the whole cache across all devices. No device filter exists among these statements.
  /// </summary>
  internal override string SelectAllHyPASActivationCache() => @"SELECT *
              FROM ""HyPASActivationCache""";
  /// <summary>
  /// Returns the same five media columns that InsertMediaInput writes, without device_id.
  /// </summary>
  internal override string SelectMediaInputs() => @"SELECT ""media_name""
                  ,""media_size""
                  ,""media_type""
                  ,""media_capacity""
                  ,""media_level""
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
  internal override string DeleteMediaInputs() => @"DELETE
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
  internal override string InsertMediaInput() => @"INSERT INTO ""DeviceMediaInput""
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
  /// <summary>
  /// Returns the five kit columns written by InsertMaintenanceKit, for one device.
  /// </summary>
  internal override string SelectMaintenanceKits() => @"SELECT ""maintenance_kit_name""
                  ,""maintenance_kit_type""
                  ,""maintenance_kit_utilization""
                  ,""maintenance_kit_current_counter""
                  ,""maintenance_kit_preset_counter""
              FROM ""DeviceMaintenanceKit""
              WHERE ""device_id"" = @device_id";
  internal override string DeleteMaintenanceKits() => @"DELETE
              FROM ""DeviceMaintenanceKit""
              WHERE ""device_id"" = @device_id";
  /// <summary>
  /// Adds one kit row per call. DeleteMaintenanceKits clears a device's kits before a full rewrite.
  /// </summary>
  internal override string InsertMaintenanceKit() => @"INSERT INTO ""DeviceMaintenanceKit""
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
