/*
 * Supplies the SQL Server statement text for reading and writing per-device records. These cover
 * network interfaces, connection parameters, toner data, tags, option units, panel messages, HyPAS
 * applications and their activation cache, media inputs, maintenance kits, memory and Wi-Fi
 * status. Each method returns a fixed string; callers bind the named @ parameters and execute it.
 * The upserts run an UPDATE and fall through to an INSERT only when @@ROWCOUNT is 0, so one batch
 * covers both the new and the existing case. For list-like data, the Delete statements remove
 * every row of one device and the Insert statements add one row per call, so a list is replaced by
 * one delete followed by one insert per item.
 */
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;

namespace DeviceQueries3;

internal sealed partial class MsSqlDeviceQueryProvider : QueryProvider2, IMsSqlQueryProviderType
{
    #region Update

    internal override string UpsertNetworkInterface()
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

    /// <summary>
    /// Same update-then-insert shape as UpsertNetworkInterface, keyed on device_id plus ip_address,
    /// carrying twenty connection columns. The key columns are written only by the INSERT branch,
    /// because the UPDATE uses them solely to find the row. Every @ name in both branches must be
    /// bound, or SQL Server rejects the whole batch before either statement runs.
    /// </summary>
    internal override string UpsertConnectionParams()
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

    internal override string UpdateConnectionParams()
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

    /// <summary>
    /// Changes only the two login columns of one device-and-address row, leaving the SNMP settings
    /// as they are. There is no insert branch, so a pair with no stored connection row updates
    /// nothing and raises no error.
    /// </summary>
    internal override string UpdateConnectionCredentials()
    {
        return @"UPDATE ""DeviceConnectionParams""
            SET
              ""username"" = @username,
              ""password"" = @password
            WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
    }

    /// <summary>
    /// Touches only sys_location of one interface row. The other columns written by
    /// UpsertNetworkInterface keep their values. A missing row means zero rows affected.
    /// </summary>
    internal override string UpdateNetworkInterfaceLocation()
    {
        return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""sys_location"" = @sys_location
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address";
    }

    /// <summary>
    /// Writes a single Device column. UpdateDeviceSettings also writes asset_number, so either
    /// statement can overwrite the other's value.
    /// </summary>
    internal override string UpdateAssetNumber()
    {
        return @"UPDATE ""Device""
              SET ""asset_number"" = @asset_number
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Single-column update on Device keyed by device_id. A device id with no Device row affects
    /// zero rows.
    /// </summary>
    internal override string UpdateWasteTonerBoxStatus()
    {
        return @"UPDATE ""Device""
              SET ""waste_toner_box_status"" = @waste_toner_box_status
              WHERE ""device_id"" = @device_id";
    }

    internal override string UpdateTonerContainerNames()
    {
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

    /// <summary>
    /// Passes the statement list unchanged to DeviceSql.BuildDeviceUpdate and returns its result.
    /// This provider adds nothing before or after that call.
    /// </summary>
    internal override string FormatIdList(List<string> statements)
    {
        return DeviceSql.BuildDeviceUpdate(statements);
    }

    #endregion Update

    /// <summary>
    /// Updates eleven Device settings at once, keyed by device_id. Any column the caller means to
    /// keep must be re-sent with its current value, since every listed column is assigned.
    /// </summary>
    internal override string UpdateDeviceSettings()
    {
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

    /// <summary>
    /// Like UpdateConnectionParams, resolves the address through the Device row. Only the interface
    /// that matches the device's current ip_address gets the new sys_description, and other
    /// interfaces of the same device stay unchanged.
    /// </summary>
    internal override string UpdateSystemDescription()
    {
        return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""sys_description"" = @sys_description
              WHERE ""device_id"" = @device_id AND ""ip_address"" = (SELECT ""ip_address"" FROM ""Device"" WHERE ""Device"".""device_id"" = @device_id)";
    }

    #region Select

    /// <summary>
    /// The INNER JOIN with DeviceBaseInfo means a device lacking a base-info row returns no rows at
    /// all. The other tables are LEFT JOINed, so their missing records show up as NULL columns.
    /// Connection params join through the interface row, so they appear only when an interface
    /// exists for the device's own ip_address. SELECT * over these tables returns several columns
    /// named device_id.
    /// </summary>
    internal override string SelectDeviceFullStatus()
    {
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

    /// <summary>
    /// ORDER BY added_time DESC with TOP (1) keeps only the newest DeviceToners sample. The
    /// container names from Device are returned alongside it. Because the toner join is INNER, a
    /// device with no toner samples yields an empty result rather than a row of names with NULL
    /// levels.
    /// </summary>
    internal override string SelectLatestTonerLevels()
    {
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

    /// <summary>
    /// Returns every tag row stored for the device. After MergeDeviceTag has run, that can be a
    /// single row holding a combined string.
    /// </summary>
    internal override string SelectDeviceTags()
    {
        return @"SELECT ""tag""
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id";
    }

    #endregion Select

    #region Delete insert

    /// <summary>
    /// Removes all tag rows of one device. This is the first step when tags are replaced through
    /// InsertDeviceTag.
    /// </summary>
    internal override string DeleteDeviceTags()
    {
        return @"DELETE
              FROM ""DeviceTag""
              WHERE ""device_id"" = @device_id;";
    }

    /// <summary>
    /// Adds one tag row and does not check for an existing row, so calling it twice for the same
    /// device leaves two rows.
    /// </summary>
    internal override string InsertDeviceTag()
    {
        return @"INSERT INTO ""DeviceTag""
              (""device_id"",""tag"")
              VALUES (@device_id,@tag)";
    }

    internal override string MergeDeviceTag()
    {
        return @"UPDATE ""DeviceTag""
            SET ""tag"" = LEFT(""tag"",LEN(""tag"")-1)+ ',' + RIGHT(@tag,LEN(@tag)-1)
            WHERE ""device_id"" = @device_id;
            IF @@ROWCOUNT = 0
            INSERT INTO ""DeviceTag""
            (""device_id"",""tag"") 
            VALUES (@device_id,@tag);";
    }

    /// <summary>
    /// Reads only category and name, although InsertOptionUnit also stores type and max_capacity.
    /// </summary>
    internal override string SelectOptionUnits()
    {
        return @"SELECT
                ""unit_category""
               ,""unit_name""
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Clears every option unit of the device before the list is rebuilt one InsertOptionUnit call
    /// at a time.
    /// </summary>
    internal override string DeleteOptionUnits()
    {
        return @"DELETE
              FROM ""DeviceOptionUnit""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Adds one option unit row. Nothing here prevents duplicate category and name pairs for the
    /// same device.
    /// </summary>
    internal override string InsertOptionUnit()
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

    /// <summary>
    /// Returns all panel message rows of the device, or none if it has no messages.
    /// </summary>
    internal override string SelectPanelMessage()
    {
        return @"SELECT ""panel_message""
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Removes the device's panel messages so that InsertPanelMessage can write the current set.
    /// </summary>
    internal override string DeletePanelMessage()
    {
        return @"DELETE
              FROM ""DevicePanelMessage""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// One row per call, so a multi-message panel needs one execution per message.
    /// </summary>
    internal override string InsertPanelMessage()
    {
        return @"INSERT INTO ""DevicePanelMessage""
                  (""device_id""
                  ,""panel_message"")
              VALUES
                  (@device_id
                  ,@panel_message)";
    }

    /// <summary>
    /// Returns the twelve HyPAS columns for one device, the same list that InsertHyPASApplication
    /// writes.
    /// </summary>
    internal override string SelectHyPASApplications()
    {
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

    internal override string SelectHyPASApplicationsByDeviceIds()
    {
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

    /// <summary>
    /// No WHERE clause, so every HyPAS row of every device comes back, with device_id included for
    /// grouping.
    /// </summary>
    internal override string SelectAllHyPASApplications()
    {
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

    /// <summary>
    /// Removes all HyPAS rows of one device ahead of re-inserting its current application list.
    /// </summary>
    internal override string DeleteHyPASApplications()
    {
        return @"DELETE
              FROM ""HyPAS""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Writes one application row with all twelve columns, and performs no existence check.
    /// </summary>
    internal override string InsertHyPASApplication()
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

    /// <summary>
    /// Keyed by device_id plus application_id, the UPDATE changes only activation_key.
    /// is_official_license_type is written solely by the INSERT branch, so later calls for an
    /// existing pair leave it unchanged. If the UPDATE matches nothing, one new row is inserted.
    /// </summary>
    internal override string UpsertHyPASActivationCache()
    {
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

    /// <summary>
    /// Reads the whole activation cache across all devices, with every column.
    /// </summary>
    internal override string SelectAllHyPASActivationCache()
    {
        return @"SELECT *
              FROM ""HyPASActivationCache""";
    }

    /// <summary>
    /// Returns the five media columns of each input stored for the device.
    /// </summary>
    internal override string SelectMediaInputs()
    {
        return @"SELECT ""media_name""
                  ,""media_size""
                  ,""media_type""
                  ,""media_capacity""
                  ,""media_level""
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Deletes every media input of the device before InsertMediaInput re-adds them.
    /// </summary>
    internal override string DeleteMediaInputs()
    {
        return @"DELETE
              FROM ""DeviceMediaInput""
              WHERE ""device_id"" = @device_id";
    }

    internal override string InsertMediaInput()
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

    /// <summary>
    /// Returns name, type, utilization and both counters for each kit of the device.
    /// </summary>
    internal override string SelectMaintenanceKits()
    {
        return @"SELECT ""maintenance_kit_name""
                  ,""maintenance_kit_type""
                  ,""maintenance_kit_utilization""
                  ,""maintenance_kit_current_counter""
                  ,""maintenance_kit_preset_counter""
              FROM ""DeviceMaintenanceKit""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Removes all maintenance kit rows of the device so the current set can be inserted afresh.
    /// </summary>
    internal override string DeleteMaintenanceKits()
    {
        return @"DELETE
              FROM ""DeviceMaintenanceKit""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Inserts one kit row with the five values that SelectMaintenanceKits reads back.
    /// </summary>
    internal override string InsertMaintenanceKit()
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

    internal override string UpsertDeviceMemorySql()
    {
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

    /// <summary>
    /// Changes only host_name of one interface row. It affects zero rows when the
    /// device-and-address pair has no interface yet.
    /// </summary>
    internal override string UpdateNetworkInterfaceHostSql()
    {
        return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""host_name"" = @host_name
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
    }

    /// <summary>
    /// Writes the four Wi-Fi columns on DeviceBaseInfo. There is no insert branch, so a device with
    /// no base-info row stays unchanged.
    /// </summary>
    internal override string UpdateWifiStatusSql()
    {
        return @"UPDATE ""DeviceBaseInfo""
              SET ""wifi_supported"" = @wifi_supported
                 ,""connection_status"" = @connection_status
                 ,""network_name"" = @network_name
                 ,""signal_strength"" = @signal_strength
              WHERE ""device_id"" = @device_id;";
    }

    /// <summary>
    /// Reads back the same four columns that UpdateWifiStatusSql writes. The result is empty when
    /// the device has no base-info row.
    /// </summary>
    internal override string SelectWifiStatusSql()
    {
        return @"SELECT
                ""wifi_supported"",
                ""connection_status"",
                ""network_name"",
                ""signal_strength""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id;";
    }

    #endregion Delete insert
}
