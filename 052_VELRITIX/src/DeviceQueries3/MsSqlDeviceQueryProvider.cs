/*
 * Supplies SQL Server text for device reads and writes. Each override returns a fixed T-SQL string
 * with named parameters, except BuildDeviceIdsQuery, which has DeviceUpdateSql build its text from
 * an id list. The statements spread one device over DeviceBaseInfo, Device,
 * DeviceNetworkInterfaces, DeviceCapability, DeviceConnectionParams and DeviceFirmware, all keyed
 * by device_id. The reads pick the current interface and connection row by matching
 * Device.ip_address. A device is in a deleted state when its Device row is gone but its
 * DeviceBaseInfo row stays: MoveDevicesToDeletedInfo creates that state, the is_deleted columns
 * report it, and DeleteDeviceBaseInfos ends it. Identifiers are double-quoted, which SQL Server
 * reads as names only with QUOTED_IDENTIFIER on.
 */
using System.Collections.Generic;
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries3;

internal sealed partial class MsSqlDeviceQueryProvider : QueryProvider2, IMsSqlQueryProviderType
{
    internal override string SelectDeviceIdById()
    {
        // Returns one row holding the id when a DeviceBaseInfo row exists for @device_id, and no
        // row otherwise. An empty result therefore means the base record is absent, whether or not
        // a Device row ever existed.
        return @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";
    }

    internal override string SelectDeviceIdsByIds()
    {
        // Ids from @deviceIds that have no DeviceBaseInfo row produce no row, so comparing the
        // result with the input shows which ids are unknown. Deleted devices still match, because
        // their base row outlives the Device row.
        return @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";
    }

    internal override string SelectConnectionParamsExist()
    {
        // TOP 1 1 yields at most one row holding the constant 1. There is one row when a
        // connection-params row exists for this device and address pair, and none otherwise.
        return @"SELECT TOP 1 1 
              FROM ""DeviceConnectionParams""
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address";
    }

    internal override string CountDeviceBaseInfos()
    {
        // COUNT(*) always returns exactly one row, with 0 for an empty table. Base rows stay after
        // a device is moved to the deleted state, so this count can exceed CountDevices; for
        // example, 10 base rows with 2 moved devices give 10 here and 8 there.
        return @"SELECT COUNT(*) AS ""device_count""
              FROM ""DeviceBaseInfo""";
    }

    internal override string CountDevices()
    {
        // Counts only live devices, because MoveDevicesToDeletedInfo removes the Device row.
        return @"SELECT COUNT(*) AS ""device_count""
              FROM ""Device""";
    }

    internal override string InsertDeviceWithCapability()
    {
        // Runs one batch of four inserts that all share @device_id: base info, then device, then
        // network interface, then capability. @ip_address goes into both Device and
        // DeviceNetworkInterfaces, so the reads that join on Device.ip_address find this interface
        // row. The batch opens no transaction of its own, and nic_firmware is left unset until
        // UpdateDeviceFull writes it.
        return @"INSERT INTO ""DeviceBaseInfo""
                  (""serial_number""
                  ,""device_id""
                  ,""model_name""
                  ,""base_model_name"")
              VALUES
                  (@serial_number
                  ,@device_id
                  ,@model_name
                  ,@base_model_name);

              INSERT INTO ""Device""
                  (""device_id""
                  ,""status""
                  ,""subnet_mask""
                  ,""ip_address""
                  ,""brand_name""
                  ,""oem_brand_name""
                  ,""discovered_on""
                  ,""print_speed""
                  ,""registered_to_dordalix""
                  ,""server_url""
                  ,""is_local_device_agent""
                  ,""authenticate_mode""
                  ,""equipment_id""
                  ,""time_zone""
                  ,""last_seen"")
              VALUES
                  (@device_id
                  ,@status
                  ,@subnet_mask
                  ,@ip_address
                  ,@brand_name
                  ,@oem_brand_name
                  ,@discovered_on
                  ,@print_speed
                  ,@registered_to_dordalix
                  ,@server_url
                  ,@is_local_device_agent
                  ,@authenticate_mode
                  ,@equipment_id
                  ,@time_zone
                  ,@last_seen);

              INSERT INTO ""DeviceNetworkInterfaces""
                  (""device_id""
                  ,""mac_address""
                  ,""ip_address""
                  ,""sortable_ip""
                  ,""host_name""
                  ,""sys_description""
                  ,""sys_location"")
              VALUES
                  (@device_id
                  ,@mac_address
                  ,@ip_address
                  ,@sortable_ip
                  ,@host_name
                  ,@sys_description
                  ,@sys_location);
 
              INSERT INTO ""DeviceCapability""
                  (""device_id""
                  ,""is_scan_extension_activated""
                  ,""is_pdf_searchable""
                  ,""support_hdd_ssd""
                  ,""support_fax""
                  ,""is_optional_hdd_installed""
                  ,""support_duplexer""
                  ,""color_mono""
                  ,""is_location_writable""
                  ,""is_asset_number_writable""
                  ,""is_wifi_connected""
                  ,""support_dual_container"")
              VALUES
                  (@device_id
                  ,@is_scan_extension_activated
                  ,@is_pdf_searchable
                  ,@support_hdd_ssd
                  ,@support_fax
                  ,@is_optional_hdd_installed
                  ,@support_duplexer
                  ,@color_mono
                  ,@is_location_writable
                  ,@is_asset_number_writable
                  ,@is_wifi_connected
                  ,@support_dual_container);";
    }

    /// <summary>
    /// Same as the capability variant, but no DeviceCapability row is written, and
    /// registered_to_dordalix and last_seen are left out of the Device insert. Later statements that
    /// update DeviceCapability affect no rows for such a device, and the detail reads return null
    /// capability columns.
    /// </summary>
    internal override string InsertDeviceWithoutCapability()
    {
        // The local-device-agent column is bound from @is_lda here, not from
        // @is_local_device_agent as in the capability variant. A caller that switches between the
        // two must supply the parameter under the name each text expects.
        return @"INSERT INTO ""DeviceBaseInfo""
                  (""serial_number""
                  ,""device_id""
                  ,""model_name""
                  ,""base_model_name"")
              VALUES
                  (@serial_number
                  ,@device_id
                  ,@model_name
                  ,@base_model_name);

              INSERT INTO ""Device""
                  (""device_id""
                  ,""status""
                  ,""subnet_mask""
                  ,""ip_address""
                  ,""brand_name""
                  ,""oem_brand_name""
                  ,""discovered_on""
                  ,""print_speed""
                  ,""server_url""
                  ,""is_local_device_agent""
                  ,""authenticate_mode""
                  ,""equipment_id""
                  ,""time_zone"")
              VALUES
                  (@device_id
                  ,@status
                  ,@subnet_mask
                  ,@ip_address
                  ,@brand_name
                  ,@oem_brand_name
                  ,@discovered_on
                  ,@print_speed
                  ,@server_url
                  ,@is_lda
                  ,@authenticate_mode
                  ,@equipment_id
                  ,@time_zone);

              INSERT INTO ""DeviceNetworkInterfaces""
                  (""device_id""
                  ,""mac_address""
                  ,""ip_address""
                  ,""sortable_ip""
                  ,""host_name""
                  ,""sys_description""
                  ,""sys_location"")
              VALUES
                  (@device_id
                  ,@mac_address
                  ,@ip_address
                  ,@sortable_ip
                  ,@host_name
                  ,@sys_description
                  ,@sys_location)";
    }

    internal override string UpdateDeviceFull()
    {
        return @"UPDATE ""DeviceBaseInfo""
              SET ""serial_number"" = @serial_number
                 ,""model_name"" = @model_name
                 ,""base_model_name"" = @base_model_name
              WHERE ""device_id"" = @device_id;
              
              UPDATE ""Device""
              SET ""status"" = @status
                 ,""subnet_mask"" = @subnet_mask
                 ,""ip_address"" = @ip_address
                 ,""connected_on"" = CURRENT_TIMESTAMP
                 ,""print_speed"" = @print_speed
                 ,""server_url"" = @server_url
                 ,""is_local_device_agent"" = @is_local_device_agent
                 ,""authenticate_mode"" = @authenticate_mode
                 ,""oem_brand_name"" = @oem_brand_name
                 ,""equipment_id"" = @equipment_id
                 ,""time_zone"" = @time_zone
                 ,""last_seen"" = @last_seen
              WHERE ""device_id"" = @device_id;

              UPDATE ""DeviceNetworkInterfaces""
              SET ""mac_address"" = @mac_address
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
                    ,@sys_location);

              UPDATE ""DeviceCapability""
              SET ""is_scan_extension_activated"" = @is_scan_extension_activated
                 ,""is_pdf_searchable"" = @is_pdf_searchable
                 ,""support_hdd_ssd"" = @support_hdd_ssd
                 ,""support_fax"" = @support_fax
                 ,""is_optional_hdd_installed"" = @is_optional_hdd_installed
                 ,""support_duplexer"" = @support_duplexer
                 ,""color_mono"" = @color_mono
                 ,""is_location_writable"" = @is_location_writable
                 ,""is_asset_number_writable"" = @is_asset_number_writable
                 ,""is_wifi_connected"" = @is_wifi_connected
                 ,""support_dual_container"" = @support_dual_container
              WHERE ""device_id"" = @device_id;";
    }

    internal override string BuildDeviceIdsQuery(List<string> deviceIds)
    {
        // The SQL is built from the given id list by DeviceUpdateSql rather than being a fixed
        // string like the other members, so its shape depends on the list passed in.
        return DeviceUpdateSql.BuildDeviceUpdate(deviceIds);
    }

    internal override string UpdateLastSeen()
    {
        // Touches only last_seen. An unknown or deleted device id updates zero rows without error.
        return @"UPDATE ""Device""
              SET ""last_seen"" = @last_seen
              WHERE ""device_id"" = @device_id;";
    }

    internal override string UpdateDeviceFromScan()
    {
        // A narrower refresh than UpdateDeviceFull. It leaves ip_address, print_speed,
        // oem_brand_name, last_seen and host_name unchanged, updates six of the eleven capability
        // flags, and takes the local-agent flag from @is_lda. The interface update reads the
        // address from the device's own Device row, so it edits the row the device currently uses
        // and inserts nothing when that row is missing.
        return @"UPDATE ""Device""
              SET ""status"" = @status
                 ,""subnet_mask"" = @subnet_mask
                 ,""connected_on"" = CURRENT_TIMESTAMP
                 ,""server_url"" = @server_url
                 ,""is_local_device_agent"" = @is_lda
                 ,""authenticate_mode"" = @authenticate_mode
                 ,""equipment_id"" = @equipment_id
                 ,""time_zone"" = @time_zone
              WHERE ""device_id"" = @device_id;

              UPDATE ""DeviceNetworkInterfaces""
              SET ""mac_address"" = @mac_address
                 ,""sortable_ip"" = @sortable_ip
                 ,""sys_description"" = @sys_description
                 ,""sys_location"" = @sys_location
              WHERE ""device_id"" = @device_id AND ""ip_address"" = (SELECT ""ip_address"" FROM ""Device"" WHERE ""Device"".""device_id"" = @device_id);

              UPDATE ""DeviceCapability""
              SET ""is_scan_extension_activated"" = @is_scan_extension_activated
                 ,""is_pdf_searchable"" = @is_pdf_searchable
                 ,""is_optional_hdd_installed"" = @is_optional_hdd_installed
                 ,""is_location_writable"" = @is_location_writable
                 ,""is_asset_number_writable"" = @is_asset_number_writable
                 ,""is_wifi_connected"" = @is_wifi_connected
              WHERE ""device_id"" = @device_id;";
    }

    internal override string UpdateStatusByIpAddress()
    {
        // Sets the status on every Device row whose address equals @ipAddress, which may be
        // several devices or none. The parameter is camel-cased, unlike the @ip_address used
        // elsewhere.
        return @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""ip_address"" = @ipAddress";
    }

    internal override string UpdateStatusIfChanged()
    {
        // The extra status condition makes the affected-row count 0 when the stored status already
        // equals @status, so the count shows whether anything changed. A row whose status is NULL
        // is not updated, because comparing NULL with != is not true.
        return @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""device_id"" = @device_id AND ""status"" != @status";
    }

    internal override string UpdateAuthenticateMode()
    {
        // Changes only one device's authentication mode, which SelectAuthenticateMode reads back.
        return @"UPDATE ""Device""
              SET ""authenticate_mode"" = @authenticate_mode
              WHERE ""device_id"" = @device_id";
    }

    internal override string UpdateStatusAndRegistration()
    {
        // Sets status and the registration flag in one statement, so for the row either both
        // change or neither does.
        return @"UPDATE ""Device""
              SET ""status"" = @status
                  ,""registered_to_dordalix"" = @registered_to_dordalix
              WHERE ""device_id"" = @device_id";
    }

    internal override string SelectDeviceDetailsByIds()
    {
        // The INNER JOIN keeps only devices that still have a Device row. The LEFT JOIN picks the
        // interface whose address equals the device's current one. If that interface row is
        // missing, the device still appears, but ip_address and sys_description come back null,
        // because the address is taken from the interface table, not from Device.
        return @"SELECT ""dbi"".""device_id""
                  ,""model_name""
                  ,""base_model_name""
                  ,""serial_number""
                  ,""dni"".""ip_address""
                  ,""dni"".""sys_description""
                  ,""d"".""is_local_device_agent""
              FROM ""DeviceBaseInfo"" ""dbi""
              INNER JOIN ""Device"" ""d"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""
              WHERE ""dbi"".""device_id"" IN (@deviceIds)";
    }

    internal override string SelectOrphanDeviceIds()
    {
        // Returns @device_id only when its base row exists and no Device row does, which is the
        // deleted state. A live or wholly unknown id gives no row.
        return @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id AND NOT EXISTS (SELECT ""device_id"" FROM ""Device"" WHERE ""Device"".""device_id"" = ""DeviceBaseInfo"".""device_id"")";
    }

    internal override string SelectAuthenticateMode()
    {
        // An unknown or deleted device returns no row at all, not a row with a null mode.
        return @"SELECT ""Device"".""authenticate_mode""
              FROM ""Device""
              WHERE ""Device"".""device_id"" = @device_id";
    }

    internal override string SelectFirmwareDetailsByIds()
    {
        // Uses the same device and current-interface selection as SelectDeviceDetailsByIds, with
        // firmware columns added through a LEFT JOIN. A device without a DeviceFirmware row
        // appears with null firmware values.
        return @"SELECT ""DeviceBaseInfo"".""device_id""
                  ,""DeviceBaseInfo"".""model_name""
                  ,""DeviceBaseInfo"".""base_model_name""
                  ,""DeviceBaseInfo"".""serial_number""
                  ,""dni"".""ip_address""
                  ,""dni"".""sys_description""
                  ,""DeviceFirmware"".""system_firmware""
                  ,""DeviceFirmware"".""engine_firmware""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ""d"" ON ""DeviceBaseInfo"".""device_id"" = ""d"".""device_id""
              LEFT JOIN ""DeviceFirmware"" ON ""DeviceBaseInfo"".""device_id"" = ""DeviceFirmware"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""
              WHERE ""DeviceBaseInfo"".""device_id"" IN (@deviceIds)";
    }

    internal override string SelectDeviceSummaries()
    {
        // Has no filter, so it returns every live device; deleted devices drop out through the
        // INNER JOIN with Device.
        return @"SELECT ""DeviceBaseInfo"".""device_id""
                  ,""DeviceBaseInfo"".""model_name""
                  ,""DeviceBaseInfo"".""base_model_name""
                  ,""DeviceBaseInfo"".""serial_number""
                  ,""dni"".""ip_address""
                  ,""dni"".""sys_description""
                  ,""is_local_device_agent""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ""d"" ON ""DeviceBaseInfo"".""device_id"" = ""d"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""";
    }

    internal override string SelectJalrovikDevices()
    {
        // Compares lower(brand_name) with a lowercase literal, so the brand matches in any letter
        // case. Rows with status 12 are left out. So are rows whose brand_name or status is NULL,
        // because those comparisons are not true.
        return @"SELECT ""DeviceBaseInfo"".""device_id""
                    ,""DeviceBaseInfo"".""model_name""
                    ,""DeviceBaseInfo"".""base_model_name""
                    ,""DeviceBaseInfo"".""serial_number""
                    ,""dni"".""ip_address""
                    ,""dni"".""sys_description""
                    ,""is_local_device_agent""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ""d"" ON ""DeviceBaseInfo"".""device_id"" = ""d"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""
              WHERE lower(""brand_name"") = 'jalrovik' AND ""status"" != 12;";
    }

    internal override string SelectDevicesWithDeletedFlag()
    {
        // The LEFT OUTER JOIN keeps every requested base row. When the Device row is missing,
        // brand_name, status and is_local_device_agent are null and is_deleted is 1; otherwise
        // is_deleted is 0. For example, a moved device reports its model names with is_deleted 1.
        return @"SELECT 
                ""DeviceBaseInfo"".""device_id"",
                ""DeviceBaseInfo"".""model_name"",
                ""DeviceBaseInfo"".""base_model_name"",
                ""Device"".""brand_name"",
                ""Device"".""status"",
                ""Device"".""is_local_device_agent"",
                CASE WHEN ""Device"".""device_id"" IS NULL THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END AS ""is_deleted""
              FROM ""DeviceBaseInfo""
              LEFT OUTER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              WHERE ""DeviceBaseInfo"".""device_id"" IN (@deviceIds)";
    }

    internal override string SelectDeviceFullDetails()
    {
        // Starts from DeviceBaseInfo with LEFT JOINs, so deleted devices still come back, flagged
        // by is_deleted. Every later join keys on Device columns, so for a deleted device all
        // connection, capability, firmware and interface columns are null. Each of the two table.*
        // expansions brings its own device_id, so the result holds several columns of that name
        // besides the aliased first one.
        return @"SELECT ""DeviceBaseInfo"".""device_id"" as ""device_id""
                ,""DeviceBaseInfo"".""model_name""
                ,""DeviceBaseInfo"".""base_model_name""
                ,""dni"".""ip_address""
                ,""DeviceBaseInfo"".""serial_number""
                ,""dni"".""domain_name""
                ,""dni"".""host_name""
                ,""Device"".""brand_name""
                ,""Device"".""status""
                ,""Device"".""is_local_device_agent""
                ,""DeviceFirmware"".""system_firmware""
                ,""dni"".""mac_address""
                ,CASE 
                    WHEN ""Device"".""device_id"" IS NOT NULL
                        THEN CAST(0 AS BIT)
                    ELSE CAST(1 AS BIT)
                    END AS ""is_deleted""
                ,""DeviceConnectionParams"".*
                ,""DeviceCapability"".*
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceConnectionParams"" ON ""DeviceConnectionParams"".""device_id"" = ""Device"".""device_id"" AND ""DeviceConnectionParams"".""ip_address"" = ""Device"".""ip_address""
              LEFT JOIN ""DeviceCapability"" ON ""DeviceCapability"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceFirmware"" ON ""DeviceFirmware"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""Device"".""device_id"" AND ""dni"".""ip_address"" = ""Device"".""ip_address""
              WHERE ""DeviceBaseInfo"".""device_id"" IN (@deviceIds)";
    }

    internal override string SelectDeviceStatuses()
    {
        // Ids without a Device row are absent from the result, so a deleted device yields no
        // status.
        return @"SELECT ""device_id""
                    ,""status""
              FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds)";
    }

    internal override string SelectStatusById()
    {
        // Returns one status for a live device and no row for a deleted or unknown one.
        return @"SELECT ""status""
              FROM ""Device""
              WHERE ""device_id"" = @device_id";
    }

    /// <summary>
    /// Puts the listed devices into the deleted state: it records each one's current address, host
    /// name, description and sortable address in DeviceDeletedInfo, then removes the Device row.
    /// </summary>
    internal override string MoveDevicesToDeletedInfo()
    {
        // The copy must run before the DELETE, because it reads the address data through the
        // Device row that the DELETE removes. The INNER JOIN copies only devices whose current
        // address has an interface row, while the DELETE removes every listed Device row.
        // DeviceBaseInfo, DeviceNetworkInterfaces and the other tables keep their rows.
        return @"INSERT INTO ""DeviceDeletedInfo"" (""device_id"", ""ip_address"", ""host_name"", ""sys_description"", ""sortable_ip"")
              SELECT ""d"".""device_id"", ""d"".""ip_address"", ""dni"".""host_name"", ""dni"".""sys_description"", ""dni"".""sortable_ip""  
              FROM ""DeviceNetworkInterfaces"" ""dni""
                 INNER JOIN ""Device"" ""d"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address"" 
              WHERE ""dni"".""device_id"" IN (@deviceIds);

              DELETE FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds);";
    }

    internal override string DeleteDeviceBaseInfos()
    {
        // Removes the base rows that MoveDevicesToDeletedInfo leaves in place. After this, the id
        // no longer appears in any read that starts from DeviceBaseInfo.
        return @"DELETE FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";
    }

    internal override string UpdateServerRegistration()
    {
        // Writes the registration flag and the server address together, whereas UpdateServerUrl
        // leaves the flag as it is.
        return @"UPDATE ""Device""
              SET ""registered_to_dordalix"" = @registered_to_dordalix,
                  ""server_url"" = @server_url
              WHERE ""device_id"" = @device_id";
    }

    internal override string UpdateServerUrl()
    {
        return @"UPDATE ""Device""
              SET ""server_url"" = @server_url
              WHERE ""device_id"" = @device_id";
    }

    internal override string SelectUnlinkedDeviceIds()
    {
        // Lists every base row without a Device row, across the whole table. This is the same
        // deleted state that SelectOrphanDeviceIds tests for a single id.
        return @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" NOT IN (SELECT ""device_id"" FROM ""Device"")";
    }

    internal override string FindDeviceIdsByAddresses()
    {
        // Each value in @ipAddresses is compared with both ip_address and host_name, so one list
        // may mix addresses and host names. There is no DISTINCT, so a device with two matching
        // interfaces is returned twice. Deleted devices still match, because their interface rows
        // remain.
        return @"SELECT ""device_id""
              FROM ""DeviceNetworkInterfaces""
              WHERE ""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)";
    }

    /// <summary>
    /// This has the same matching rule as FindDeviceIdsByAddresses: each value is tried as an
    /// address and as a host name. Deleted devices (without a "Device" row) are left out.
    /// </summary>
    internal override string FindDeviceIdsByAddressesOrHost()
    {
        // Like FindDeviceIdsByAddresses it has no DISTINCT, so a device is listed once per
        // matching interface.
        return @"SELECT ""device_id""
              FROM ""DeviceNetworkInterfaces""
              WHERE (""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)) AND ""device_id"" IN (SELECT ""device_id"" FROM ""Device"")";
    }

    internal override string SelectBaseInfoByDeviceIds()
    {
        // Pairs ids with serial numbers for the given ids; unknown ids produce no row.
        return @"SELECT
                ""device_id""
               ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";
    }

    internal override string SelectBaseInfoBySerialNumbers()
    {
        // The reverse lookup of SelectBaseInfoByDeviceIds, matching on serial number. Deleted
        // devices are included, because their base rows remain.
        return @"SELECT
                ""device_id""
               ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""serial_number"" IN (@serialNumbers)";
    }

    internal override string SelectDeviceWithConnectionParams()
    {
        // SELECT * over both tables returns device_id and ip_address twice. When no
        // connection-params row matches the current address, every dcp column is null but the
        // device still appears. A deleted device returns no row.
        return @"SELECT *
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""d"".""device_id"" = ""dcp"".""device_id"" AND ""d"".""ip_address"" = ""dcp"".""ip_address""
              WHERE ""d"".""device_id"" = @device_id";
    }

    internal override string SelectConnectionParamsWithNetworkInterface()
    {
        return @"SELECT
                ""dcp"".*,
                ""dni"".""mac_address"",
                CASE WHEN ""d"".""ip_address"" = ""dcp"".""ip_address""
                  THEN CAST(1 AS BIT)
                  ELSE CAST(0 AS BIT)
                END AS ""is_used"",
                ""d"".""is_local_device_agent"",
                ""d"".""prohibit_auto_nic_change""
              FROM ""DeviceConnectionParams"" AS ""dcp""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""dcp"".""device_id"" = ""dni"".""device_id"" AND ""dcp"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""Device"" AS ""d"" ON ""dcp"".""device_id"" = ""d"".""device_id""
              WHERE ""dcp"".""device_id"" = @device_id";
    }

    internal override string UpdateDeviceAddressAndNicPolicy()
    {
        // Changing ip_address here changes which interface and connection-params rows the other
        // reads treat as current, because they join on Device.ip_address. Those rows themselves
        // are not touched.
        return @"UPDATE ""Device""
              SET
                ""ip_address"" = @ip_address,
                ""prohibit_auto_nic_change"" = @prohibit_auto_nic_change
              WHERE ""device_id"" = @device_id;";
    }

    internal override string SelectFullDeviceDetails()
    {
        // Returns one row for a live device, with its current interface, connection parameters and
        // firmware attached by LEFT JOINs. system_firmware is listed again after DeviceFirmware.*,
        // so that column appears twice.
        return @"SELECT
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
    }

    internal override string SelectDeviceDetailsWithNicPolicy()
    {
        // Uses the same joins as SelectFullDeviceDetails, adding the device id and the
        // prohibit_auto_nic_change flag that UpdateDeviceAddressAndNicPolicy sets.
        return @"SELECT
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
    }

    internal override string SelectDeviceDetailsByIpAddress()
    {
        // Filtering on the joined interface address in WHERE drops rows where that LEFT JOIN found
        // nothing. A match therefore needs an interface row whose address is both @ipAddress and
        // the device's current Device.ip_address, so a device known only at an older address is
        // not returned. Unlike the two previous reads, this one omits nic_firmware.
        return @"SELECT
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
    }
}
