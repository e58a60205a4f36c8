/*
 * Supplies the SQL Server text for device storage by overriding each query property of
 * QueryProvider with a fixed, parameterized SQL string, so callers bind named parameters such as
 * @device_id and run the text. The queries span DeviceBaseInfo, Device, DeviceNetworkInterfaces,
 * DeviceCapability, DeviceConnectionParams, DeviceFirmware and DeviceDeletedInfo. DeleteDevices
 * copies the current interface into DeviceDeletedInfo and then removes only the Device row,
 * keeping DeviceBaseInfo. IsDeviceDeleted, GetDeletedDeviceIds and the is_deleted columns
 * therefore treat a DeviceBaseInfo row without a matching Device row as deleted, and
 * RestoreDevices removes DeviceBaseInfo rows. Most joins pick the interface and connection
 * parameters whose ip_address equals Device.ip_address, which SetUsedNetworkInterface changes.
 * Text with IN (@deviceIds), IN (@ipAddresses) or IN (@serialNumbers) needs the calling layer to
 * expand a collection into that list.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
  internal sealed partial class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
  {
    #region Overrides of QueryProvider

    /// <inheritdoc />
    internal override string SelectDeviceId => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";

    /// <inheritdoc />
    internal override string SelectDeviceIds => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";

    /// <inheritdoc />
    internal override string SelectConnectionSettingsParamExists => @"SELECT TOP 1 1 
              FROM ""DeviceConnectionParams""
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address";

    /// <inheritdoc />
    internal override string SelectDeviceCount => @"SELECT COUNT(*) AS ""device_count""
              FROM ""DeviceBaseInfo""";

    /// <inheritdoc />
    internal override string SelectDiscoveredDevicesCount => @"SELECT COUNT(*) AS ""device_count""
              FROM ""Device""";

    /// <inheritdoc />
    internal override string InsertDeviceQuery => @"INSERT INTO ""DeviceBaseInfo""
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

    /// <inheritdoc />
    internal override string InsertDeviceGatewayQuery => @"INSERT INTO ""DeviceBaseInfo""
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


    internal override string UpdateDeviceQuery => @"UPDATE ""DeviceBaseInfo""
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


    /// <summary>
    /// Builds its text at call time by passing the caller's column list unchanged to
    /// QueriesMsSql.UpdateDeviceQueryExtended, so the statement's shape and parameter names depend
    /// on that helper.
    /// </summary>
    internal override string UpdateDeviceQueryExtended(List<string> columns) => QueriesMsSql.UpdateDeviceQueryExtended(columns);

    /// <inheritdoc />
    internal override string UpdateDeviceLastSeenQuery => @"UPDATE ""Device""
              SET ""last_seen"" = @last_seen
              WHERE ""device_id"" = @device_id;";

    /// <inheritdoc />
    internal override string UpdateDeviceGatewayQuery => @"UPDATE ""Device""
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

    /// <inheritdoc />
    internal override string UpdateDeviceStatusByIpAddressQuery => @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""ip_address"" = @ipAddress";

    /// <inheritdoc />
    internal override string UpdateDeviceStatusQuery => @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""device_id"" = @device_id AND ""status"" != @status";

    /// <inheritdoc />
    internal override string UpdateDeviceAuthenticationModeQuery => @"UPDATE ""Device""
              SET ""authenticate_mode"" = @authenticate_mode
              WHERE ""device_id"" = @device_id";

    /// <inheritdoc />
    internal override string UpdateDeviceStatusesQuery => @"UPDATE ""Device""
              SET ""status"" = @status
                  ,""registered_to_dordalix"" = @registered_to_dordalix
              WHERE ""device_id"" = @device_id";

    /// <inheritdoc />
    internal override string SelectDeviceBaseInfoLight => @"SELECT ""dbi"".""device_id""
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

    /// <inheritdoc />
    internal override string IsDeviceDeleted => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE NOT EXISTS (SELECT ""device_id"" FROM ""Device"" WHERE ""device_id"" = @device_id)";

    /// <inheritdoc />
    internal override string GetDeviceAuthenticationMode => @"SELECT ""Device"".""authenticate_mode""
              FROM ""Device""
              WHERE ""Device"".""device_id"" = @device_id";

    /// <inheritdoc />
    internal override string SelectDeviceGroupedBaseInfoLight => @"SELECT ""DeviceBaseInfo"".""device_id""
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

    /// <inheritdoc />
    internal override string SelectDevicesBaseInfoLight => @"SELECT ""DeviceBaseInfo"".""device_id""
                  ,""DeviceBaseInfo"".""model_name""
                  ,""DeviceBaseInfo"".""base_model_name""
                  ,""DeviceBaseInfo"".""serial_number""
                  ,""dni"".""ip_address""
                  ,""dni"".""sys_description""
                  ,""is_local_device_agent""
              FROM ""DeviceBaseInfo""
              INNER JOIN ""Device"" ""d"" ON ""DeviceBaseInfo"".""device_id"" = ""d"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""";

    /// <inheritdoc />
    internal override string SelectOnlineJalrovikDevicesBaseInfoLight =>
      @"SELECT ""DeviceBaseInfo"".""device_id""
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

    /// <inheritdoc />
    internal override string SelectDeviceFilterInfo => @"SELECT 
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

    /// <inheritdoc />
    internal override string SelectFullDeviceFilterInfo => @"SELECT ""DeviceBaseInfo"".""device_id"" as ""device_id""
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

    /// <inheritdoc />
    internal override string SelectDeviceStatuses => @"SELECT ""device_id""
                    ,""status""
              FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds)";

    /// <inheritdoc />
    internal override string SelectDeviceStatus => @"SELECT ""status""
              FROM ""Device""
              WHERE ""device_id"" = @device_id";

    /// <inheritdoc />
    internal override string DeleteDevices => @"INSERT INTO ""DeviceDeletedInfo"" (""device_id"", ""ip_address"", ""host_name"", ""sys_description"", ""sortable_ip"")
              SELECT ""d"".""device_id"", ""d"".""ip_address"", ""dni"".""host_name"", ""dni"".""sys_description"", ""dni"".""sortable_ip""  
              FROM ""DeviceNetworkInterfaces"" ""dni""
                 INNER JOIN ""Device"" ""d"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address"" 
              WHERE ""dni"".""device_id"" IN (@deviceIds);

              DELETE FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds);";

    /// <inheritdoc />
    internal override string RestoreDevices => @"DELETE FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";

    /// <inheritdoc />
    internal override string UpdateDeviceManagementStatus => @"UPDATE ""Device""
              SET ""registered_to_dordalix"" = @registered_to_dordalix,
                  ""server_url"" = @server_url
              WHERE ""device_id"" = @device_id";

    /// <inheritdoc />
    internal override string UpdateDeviceServerUrl => @"UPDATE ""Device""
              SET ""server_url"" = @server_url
              WHERE ""device_id"" = @device_id";

    /// <inheritdoc />
    internal override string GetDeletedDeviceIds => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" NOT IN (SELECT ""device_id"" FROM ""Device"")";

    /// <inheritdoc />
    internal override string GetDeviceIdsByIpAddresses => @"SELECT ""device_id""
              FROM ""DeviceNetworkInterfaces""
              WHERE ""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)";

    /// <inheritdoc />
    internal override string GetAvailableDeviceIdsByIpAddresses => @"SELECT ""device_id""
              FROM ""DeviceNetworkInterfaces""
              WHERE (""ip_address"" IN (@ipAddresses) OR ""host_name"" IN (@ipAddresses)) AND ""device_id"" IN (SELECT ""device_id"" FROM ""Device"")";

    /// <inheritdoc />
    internal override string SelectSerialNumbersByDeviceIds => @"SELECT
                ""device_id""
               ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";

    /// <inheritdoc />
    internal override string SelectDeviceIdsBySerialNumbers => @"SELECT
                ""device_id""
               ,""serial_number""
              FROM ""DeviceBaseInfo""
              WHERE ""serial_number"" IN (@serialNumbers)";

    /// <inheritdoc />
    internal override string SelectDeviceConnectionParams => @"SELECT *
              FROM ""Device"" AS ""d""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""d"".""device_id"" = ""dcp"".""device_id"" AND ""d"".""ip_address"" = ""dcp"".""ip_address""
              WHERE ""d"".""device_id"" = @device_id";

    /// <inheritdoc />
    internal override string SelectNetworkInterfacesConnectionSettings => @"SELECT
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

    /// <inheritdoc />
    internal override string SetUsedNetworkInterface => @"UPDATE ""Device""
              SET
                ""ip_address"" = @ip_address,
                ""prohibit_auto_nic_change"" = @prohibit_auto_nic_change
              WHERE ""device_id"" = @device_id;";

    /// <inheritdoc />
    internal override string SelectDeviceAdaptorParams => @"SELECT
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

    /// <inheritdoc />
    internal override string SelectExistingDeviceInfo => @"SELECT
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

    /// <inheritdoc />
    internal override string SelectDeviceAdaptorParamsByIpAddress => @"SELECT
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

    #endregion
  }
}
