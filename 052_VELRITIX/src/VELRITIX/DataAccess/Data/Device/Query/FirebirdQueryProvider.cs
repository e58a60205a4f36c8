/*
 * Supplies the Firebird SQL text that the device data layer runs, one fixed statement per
 * overridden property of QueryProvider, with values bound by the caller through @-named
 * parameters. Writes that touch several tables are wrapped in EXECUTE BLOCK; its typed input
 * parameters take the @ values and are read inside the block as :name. A device is spread over
 * DeviceBaseInfo (serial and model), Device (status, address and management fields),
 * DeviceNetworkInterfaces keyed by device and IP address, and DeviceCapability. Deleting a device
 * removes only its Device row, so a DeviceBaseInfo row with no Device row is how the queries here
 * recognise a deleted device. Interface and connection-parameter rows are joined on the IP address
 * currently stored in Device.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    internal sealed partial class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region -- Properties --

        /// <summary>
        /// Looks only in DeviceBaseInfo, so a device whose Device row was removed by DeleteDevices
        /// is still found here. An empty result means the id was never inserted or was removed by
        /// RestoreDevices.
        /// </summary>
        internal override string SelectDeviceId => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";

        internal override string SelectDeviceIds => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";

        /// <summary>
        /// FIRST 1 1 yields at most one row holding the constant 1, so the caller gets either one
        /// row (a parameter set exists for this device at this address) or none. The database can
        /// stop at the first match instead of counting.
        /// </summary>
        internal override string SelectConnectionSettingsParamExists => @"SELECT FIRST 1 1 
              FROM ""DeviceConnectionParams""
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address";

        /// <summary>
        /// Counts DeviceBaseInfo, which keeps rows for deleted devices, while
        /// SelectDiscoveredDevicesCount counts Device. For example, with 10 devices inserted and 3
        /// of them deleted, this returns 10 and the other returns 7.
        /// </summary>
        internal override string SelectDeviceCount => @"SELECT COUNT(*) AS ""device_count""
              FROM ""DeviceBaseInfo""";

        /// <summary>
        /// Counts only Device rows, meaning devices that have not been deleted; see
        /// SelectDeviceCount for the difference.
        /// </summary>
        internal override string SelectDiscoveredDevicesCount => @"SELECT COUNT(*) AS ""device_count""
              FROM ""Device""";

        internal override string InsertDeviceQuery => @"EXECUTE BLOCK
                  (serial_number VARCHAR(64) = @serial_number
                  ,device_id VARCHAR(64) = @device_id
                  ,status SMALLINT = @status
                  ,model_name VARCHAR(64) = @model_name
                  ,base_model_name VARCHAR(64) = @base_model_name
                  ,ip_address VARCHAR(254) = @ip_address
                  ,subnet_mask VARCHAR(16) = @subnet_mask
                  ,host_name VARCHAR(64) = @host_name
                  ,mac_address VARCHAR(17) = @mac_address
                  ,sys_description VARCHAR(256) = @sys_description
                  ,discovered_on TIMESTAMP = @discovered_on
                  ,brand_name VARCHAR(64) = @brand_name
                  ,oem_brand_name VARCHAR(64) = @oem_brand_name
                  ,sys_location VARCHAR(256) = @sys_location
                  ,print_speed INTEGER = @print_speed
                  ,sortable_ip VARCHAR(32) = @sortable_ip
                  ,registered_to_dordalix SMALLINT = @registered_to_dordalix
                  ,server_url VARCHAR(261) = @server_url
                  ,is_local_device_agent SMALLINT = @is_local_device_agent
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,authenticate_mode SMALLINT = @authenticate_mode
                  ,equipment_id VARCHAR(32) = @equipment_id
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_fax SMALLINT = @support_fax
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,time_zone VARCHAR(128) = @time_zone
                  ,last_seen TIMESTAMP = @last_seen
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,color_mono SMALLINT = @color_mono
                  ,is_location_writable SMALLINT = @is_location_writable
                  ,is_asset_number_writable SMALLINT = @is_asset_number_writable
                  ,is_wifi_connected SMALLINT = @is_wifi_connected
                  ,support_dual_container SMALLINT = @support_dual_container)
              AS
              BEGIN
                  INSERT INTO ""DeviceBaseInfo""
                        (""serial_number""
                        ,""device_id""
                        ,""model_name""
                        ,""base_model_name"")
                    VALUES
                        (:serial_number
                        ,:device_id
                        ,:model_name
                        ,:base_model_name);
                  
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
                        (:device_id
                        ,:status
                        ,:subnet_mask
                        ,:ip_address
                        ,:brand_name
                        ,:oem_brand_name
                        ,:discovered_on
                        ,:print_speed
                        ,:registered_to_dordalix
                        ,:server_url
                        ,:is_local_device_agent
                        ,:authenticate_mode
                        ,:equipment_id
                        ,:time_zone
                        ,:last_seen);
                  
                    INSERT INTO ""DeviceNetworkInterfaces""
                        (""device_id""
                        ,""mac_address""
                        ,""ip_address""
                        ,""sortable_ip""
                        ,""host_name""
                        ,""sys_description""
                        ,""sys_location"")
                    VALUES
                        (:device_id
                        ,:mac_address
                        ,:ip_address
                        ,:sortable_ip
                        ,:host_name
                        ,:sys_description
                        ,:sys_location);
                  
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
                        (:device_id
                        ,:is_scan_extension_activated
                        ,:is_pdf_searchable
                        ,:support_hdd_ssd
                        ,:support_fax
                        ,:is_optional_hdd_installed
                        ,:support_duplexer
                        ,:color_mono
                        ,:is_location_writable
                        ,:is_asset_number_writable
                        ,:is_wifi_connected
                        ,:support_dual_container);
              END;";

        /// <summary>
        /// This variant writes no DeviceCapability row and no registered_to_dordalix or last_seen, and
        /// it passes the agent flag in as is_lda. Capability-based updates later find no row for
        /// these devices, and the capability joins return NULLs.
        /// </summary>
        internal override string InsertDeviceGatewayQuery => @"EXECUTE BLOCK
                  (serial_number VARCHAR(64) = @serial_number
                  ,device_id VARCHAR(64) = @device_id
                  ,status SMALLINT = @status
                  ,model_name VARCHAR(64) = @model_name
                  ,base_model_name VARCHAR(64) = @base_model_name
                  ,ip_address VARCHAR(254) = @ip_address
                  ,subnet_mask VARCHAR(16) = @subnet_mask
                  ,host_name VARCHAR(64) = @host_name
                  ,mac_address VARCHAR(17) = @mac_address
                  ,sys_description VARCHAR(256) = @sys_description
                  ,discovered_on TIMESTAMP = @discovered_on
                  ,brand_name VARCHAR(64) = @brand_name
                  ,oem_brand_name VARCHAR(64) = @oem_brand_name
                  ,sys_location VARCHAR(256) = @sys_location
                  ,print_speed INTEGER = @print_speed
                  ,sortable_ip VARCHAR(32) = @sortable_ip
                  ,server_url VARCHAR(261) = @server_url
                  ,is_lda SMALLINT = @is_lda
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,authenticate_mode SMALLINT = @authenticate_mode
                  ,equipment_id VARCHAR(32) = @equipment_id
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_fax SMALLINT = @support_fax
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,time_zone VARCHAR(128) = @time_zone
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,color_mono SMALLINT = @color_mono
                  ,is_location_writable SMALLINT = @is_location_writable
                  ,is_asset_number_writable SMALLINT = @is_asset_number_writable
                  ,is_wifi_connected SMALLINT = @is_wifi_connected)
              AS
              BEGIN
                  INSERT INTO ""DeviceBaseInfo""
                      (""serial_number""
                      ,""device_id""
                      ,""model_name""
                      ,""base_model_name"")
                  VALUES
                      (:serial_number
                      ,:device_id
                      ,:model_name
                      ,:base_model_name);
                  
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
                      (:device_id
                      ,:status
                      ,:subnet_mask
                      ,:ip_address
                      ,:brand_name
                      ,:oem_brand_name
                      ,:discovered_on
                      ,:print_speed
                      ,:server_url
                      ,:is_lda
                      ,:authenticate_mode
                      ,:equipment_id
                      ,:time_zone);
                  
                  INSERT INTO ""DeviceNetworkInterfaces""
                      (""device_id""
                      ,""mac_address""
                      ,""ip_address""
                      ,""sortable_ip""
                      ,""host_name""
                      ,""sys_description""
                      ,""sys_location"")
                  VALUES
                      (:device_id
                      ,:mac_address
                      ,:ip_address
                      ,:sortable_ip
                      ,:host_name
                      ,:sys_description
                      ,:sys_location);
              END;";

        /// <summary>
        /// Updates an existing device in one block. Each UPDATE matches on device_id and affects
        /// zero rows without error when that row is missing; for example, a device created by
        /// InsertDeviceGatewayQuery has no DeviceCapability row, so the last UPDATE does nothing
        /// for it. connected_on takes the server's CURRENT_TIMESTAMP rather than a passed value.
        /// The interface step uses UPDATE OR INSERT MATCHING (device_id, ip_address): if a device
        /// moves from address A to B, a new row for B is added and the row for A stays. Because
        /// Device.ip_address is set to B in the same block, later joins on the current address pick
        /// up the B row.
        /// </summary>
        internal override string UpdateDeviceQuery => @"EXECUTE BLOCK
                  (serial_number VARCHAR(64) = @serial_number
                  ,device_id VARCHAR(64) = @device_id
                  ,status SMALLINT = @status
                  ,model_name VARCHAR(64) = @model_name
                  ,base_model_name VARCHAR(64) = @base_model_name
                  ,ip_address VARCHAR(254) = @ip_address
                  ,subnet_mask VARCHAR(16) = @subnet_mask
                  ,host_name VARCHAR(64) = @host_name
                  ,mac_address VARCHAR(17) = @mac_address
                  ,sys_description VARCHAR(256) = @sys_description
                  ,nic_firmware VARCHAR(32) = @nic_firmware
                  ,sys_location VARCHAR(256) = @sys_location
                  ,print_speed INTEGER = @print_speed
                  ,sortable_ip VARCHAR(32) = @sortable_ip
                  ,server_url VARCHAR(261) = @server_url
                  ,is_local_device_agent SMALLINT = @is_local_device_agent
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,authenticate_mode SMALLINT = @authenticate_mode
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_fax SMALLINT = @support_fax
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,oem_brand_name VARCHAR(64) = @oem_brand_name
                  ,equipment_id VARCHAR(32) = @equipment_id
                  ,time_zone VARCHAR(128) = @time_zone
                  ,last_seen TIMESTAMP = @last_seen
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,color_mono SMALLINT = @color_mono
                  ,is_location_writable SMALLINT = @is_location_writable
                  ,is_asset_number_writable SMALLINT = @is_asset_number_writable
                  ,is_wifi_connected SMALLINT = @is_wifi_connected
                  ,support_dual_container SMALLINT = @support_dual_container)
              AS
              BEGIN
                  UPDATE ""DeviceBaseInfo""
                  SET ""serial_number"" = :serial_number
                     ,""model_name"" = :model_name
                     ,""base_model_name"" = :base_model_name
                  WHERE ""device_id"" = :device_id;
                  
                  UPDATE ""Device""
                  SET ""status"" = :status
                     ,""subnet_mask"" = :subnet_mask
                     ,""ip_address"" = :ip_address
                     ,""connected_on"" = CURRENT_TIMESTAMP
                     ,""print_speed"" = :print_speed
                     ,""server_url"" = :server_url
                     ,""is_local_device_agent"" = :is_local_device_agent
                     ,""authenticate_mode"" = :authenticate_mode
                     ,""oem_brand_name"" = :oem_brand_name
                     ,""equipment_id"" = :equipment_id
                     ,""time_zone"" = :time_zone
                     ,""last_seen"" = :last_seen
                  WHERE ""device_id"" = :device_id;

                  UPDATE OR INSERT INTO ""DeviceNetworkInterfaces""
                      (""device_id""
                      ,""mac_address""
                      ,""ip_address""
                      ,""sortable_ip""
                      ,""host_name""
                      ,""sys_description""
                      ,""nic_firmware""
                      ,""sys_location"")
                  VALUES
                      (:device_id
                      ,:mac_address
                      ,:ip_address
                      ,:sortable_ip
                      ,:host_name
                      ,:sys_description
                      ,:nic_firmware
                      ,:sys_location)
                  MATCHING (""device_id"", ""ip_address"");
                 
                  UPDATE ""DeviceCapability""
                  SET ""is_scan_extension_activated"" = :is_scan_extension_activated
                     ,""is_pdf_searchable"" = :is_pdf_searchable
                     ,""support_hdd_ssd"" = :support_hdd_ssd
                     ,""support_fax"" = :support_fax
                     ,""is_optional_hdd_installed"" = :is_optional_hdd_installed
                     ,""support_duplexer"" = :support_duplexer
                     ,""color_mono"" = :color_mono
                     ,""is_location_writable"" = :is_location_writable
                     ,""is_asset_number_writable"" = :is_asset_number_writable
                     ,""is_wifi_connected"" = :is_wifi_connected
                     ,""support_dual_container"" = :support_dual_container
                  WHERE ""device_id"" = :device_id;
              END;";

        /// <summary>
        /// Builds the statement from the given column list at call time rather than returning fixed
        /// text. The SQL produced comes entirely from QueriesFirebird.UpdateDeviceQueryExtended, so
        /// its shape and parameter names follow that method.
        /// </summary>
        internal override string UpdateDeviceQueryExtended(List<string> columns)
        {
            return QueriesFirebird.UpdateDeviceQueryExtended(columns);
        }

        /// <summary>
        /// Touches only last_seen, leaving status and connected_on unchanged, so it can mark a
        /// device as seen without rewriting the rest of its state.
        /// </summary>
        internal override string UpdateDeviceLastSeenQuery => @"UPDATE ""Device""
              SET ""last_seen"" = @last_seen
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Writes only the SET columns listed below. DeviceBaseInfo, Device.ip_address and
        /// print_speed keep their stored values, and the agent flag arrives as :is_lda. The
        /// interface row is found through the address already stored in Device (the subquery), not
        /// through the passed :ip_address. This matches because Device.ip_address is not changed
        /// earlier in the block. The capability UPDATE writes a subset of the flags and, like the
        /// others, affects nothing when the device has no DeviceCapability row.
        /// </summary>
        internal override string UpdateDeviceGatewayQuery => @"EXECUTE BLOCK
                  (serial_number VARCHAR(64) = @serial_number
                  ,device_id VARCHAR(64) = @device_id
                  ,status SMALLINT = @status
                  ,model_name VARCHAR(64) = @model_name
                  ,base_model_name VARCHAR(64) = @base_model_name
                  ,ip_address VARCHAR(254) = @ip_address
                  ,subnet_mask VARCHAR(16) = @subnet_mask
                  ,sys_description VARCHAR(256) = @sys_description
                  ,sys_location VARCHAR(256) = @sys_location
                  ,print_speed INTEGER = @print_speed
                  ,sortable_ip VARCHAR(32) = @sortable_ip
                  ,server_url VARCHAR(261) = @server_url
                  ,is_lda SMALLINT = @is_lda
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,authenticate_mode SMALLINT = @authenticate_mode
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_fax SMALLINT = @support_fax
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,oem_brand_name VARCHAR(64) = @oem_brand_name
                  ,equipment_id VARCHAR(32) = @equipment_id
                  ,time_zone VARCHAR(128) = @time_zone
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,color_mono SMALLINT = @color_mono
                  ,is_location_writable SMALLINT = @is_location_writable
                  ,is_asset_number_writable SMALLINT = @is_asset_number_writable
                  ,is_wifi_connected SMALLINT = @is_wifi_connected
                  ,mac_address VARCHAR(17) = @mac_address)
              AS
              BEGIN
                  UPDATE ""Device""
                  SET ""status"" = :status
                     ,""subnet_mask"" = :subnet_mask
                     ,""connected_on"" = CURRENT_TIMESTAMP
                     ,""server_url"" = :server_url
                     ,""is_local_device_agent"" = :is_lda
                     ,""authenticate_mode"" = :authenticate_mode
                     ,""equipment_id"" = :equipment_id
                     ,""time_zone"" = :time_zone
                  WHERE ""device_id"" = :device_id;
                 
                  UPDATE ""DeviceNetworkInterfaces""
                  SET ""mac_address"" = :mac_address
                     ,""sortable_ip"" = :sortable_ip
                     ,""sys_description"" = :sys_description
                     ,""sys_location"" = :sys_location
                  WHERE ""device_id"" = :device_id AND ""ip_address"" = (SELECT ""ip_address"" FROM ""Device"" WHERE ""Device"".""device_id"" = :device_id);
                 
                  UPDATE ""DeviceCapability""
                  SET ""is_scan_extension_activated"" = :is_scan_extension_activated
                     ,""is_pdf_searchable"" = :is_pdf_searchable
                     ,""is_optional_hdd_installed"" = :is_optional_hdd_installed
                     ,""is_location_writable"" = :is_location_writable
                     ,""is_asset_number_writable"" = :is_asset_number_writable
                     ,""is_wifi_connected"" = :is_wifi_connected
                  WHERE ""device_id"" = :device_id;
              END;";

        internal override string UpdateDeviceStatusByIpAddressQuery => @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""ip_address"" = @ipAddress";

        /// <summary>
        /// The extra status condition skips rows that already hold the requested status, so the
        /// affected-row count reports only real changes: 0 when status is already 3 and 3 is
        /// requested, 1 when it was 2. A row whose status is NULL is not updated either, because a
        /// comparison with NULL is never true.
        /// </summary>
        internal override string UpdateDeviceStatusQuery => @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""device_id"" = @device_id AND ""status"" != @status";

        /// <summary>
        /// Changes only the authentication mode of one device. GetDeviceAuthenticationMode reads
        /// the same column back.
        /// </summary>
        internal override string UpdateDeviceAuthenticationModeQuery => @"UPDATE ""Device""
              SET ""authenticate_mode"" = @authenticate_mode
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Sets status and the registration flag together for one device. Unlike
        /// UpdateDeviceStatusQuery, it does not skip rows whose status is unchanged.
        /// </summary>
        internal override string UpdateDeviceStatusesQuery => @"UPDATE ""Device""
              SET ""status"" = @status
                  ,""registered_to_dordalix"" = @registered_to_dordalix
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// The inner join to Device drops deleted devices from the result. The left join brings
        /// interface details only for the row at the device's current address, so ip_address and
        /// sys_description come back NULL when no interface row has that address, even though
        /// Device itself holds an address.
        /// </summary>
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

        /// <summary>
        /// Returns the id only when a base row exists and the Device row is gone. Both a live
        /// device and an id that was never inserted give an empty result, so an empty result alone
        /// does not mean the id is unknown.
        /// </summary>
        internal override string IsDeviceDeleted => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id AND NOT EXISTS (SELECT ""device_id"" FROM ""Device"" WHERE ""device_id"" = @device_id)";

        /// <summary>
        /// Returns no row for a deleted or unknown device, because it reads Device only.
        /// </summary>
        internal override string GetDeviceAuthenticationMode => @"SELECT ""Device"".""authenticate_mode""
              FROM ""Device""
              WHERE ""Device"".""device_id"" = @device_id";

        /// <summary>
        /// Same row selection as SelectDeviceBaseInfoLight, with firmware columns added. They come
        /// from a left join on device_id, so they are NULL for a device without a DeviceFirmware
        /// row, and the device is still listed.
        /// </summary>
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

        /// <summary>
        /// Has no WHERE clause, so it lists every device that still has a Device row. The interface
        /// columns follow the same current-address rule as the other light queries.
        /// </summary>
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

        /// <summary>
        /// Lists devices that are not deleted (inner join to Device) whose brand_name, lowercased,
        /// equals the literal in the query, excluding rows with status 12. Because of lower(),
        /// stored brand names that differ only in case still match.
        /// </summary>
        internal override string SelectOnlineJalrovikDevicesBaseInfoLight => @"SELECT ""DeviceBaseInfo"".""device_id""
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

        /// <summary>
        /// The LEFT OUTER JOIN keeps deleted devices in the result. For them brand_name, status and
        /// is_local_device_agent are NULL and is_deleted is 1, while live devices get 0. Both
        /// branches are cast to SMALLINT so the flag has the same type as the other SMALLINT flags.
        /// </summary>
        internal override string SelectDeviceFilterInfo => @"SELECT 
                  ""DeviceBaseInfo"".""device_id"",
                  ""DeviceBaseInfo"".""model_name"",
                  ""DeviceBaseInfo"".""base_model_name"",
                  ""Device"".""brand_name"",
                  ""Device"".""status"",
                  ""Device"".""is_local_device_agent"",
                  CASE WHEN ""Device"".""device_id"" IS NULL THEN CAST(1 AS SMALLINT) ELSE CAST(0 AS SMALLINT) END AS ""is_deleted""
              FROM ""DeviceBaseInfo""
              LEFT OUTER JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              WHERE ""DeviceBaseInfo"".""device_id"" IN (@deviceIds)";

        /// <summary>
        /// Every joined table is keyed on Device rather than DeviceBaseInfo, so for a deleted
        /// device all of them yield NULL, even if a DeviceCapability row still exists for that id.
        /// Connection parameters and the interface row are the ones at the device's current
        /// address. The .* projections return every column of DeviceConnectionParams and
        /// DeviceCapability, so the shape of the result changes whenever those tables gain or lose
        /// columns.
        /// </summary>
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
                        THEN CAST(0 AS SMALLINT)
                    ELSE CAST(1 AS SMALLINT)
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

        /// <summary>
        /// Reads Device only, so deleted or unknown ids simply have no row in the result. Callers
        /// must not expect one row per requested id.
        /// </summary>
        internal override string SelectDeviceStatuses => @"SELECT ""device_id""
                    ,""status""
              FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds)";

        /// <summary>
        /// Returns no row for a deleted or unknown device, so the caller has to handle an empty
        /// result as well as a status value.
        /// </summary>
        internal override string SelectDeviceStatus => @"SELECT ""status""
              FROM ""Device""
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// First copies each device's current address and the matching interface details into
        /// DeviceDeletedInfo, then removes the Device rows. That order is required: the copy joins
        /// on Device, so running it after the DELETE would find nothing. Devices without an
        /// interface row at their current address get no DeviceDeletedInfo row, because the join is
        /// an inner join, but their Device row is still deleted. DeviceBaseInfo is left in place,
        /// which is what marks these devices as deleted for the other queries.
        /// </summary>
        internal override string DeleteDevices => @"EXECUTE BLOCK (@deviceIds)
              AS
              BEGIN
                INSERT INTO ""DeviceDeletedInfo"" (""device_id"", ""ip_address"", ""host_name"", ""sys_description"", ""sortable_ip"")
                SELECT ""d"".""device_id"", ""d"".""ip_address"", ""dni"".""host_name"", ""dni"".""sys_description"", ""dni"".""sortable_ip""  
                FROM ""DeviceNetworkInterfaces"" ""dni""
                   INNER JOIN ""Device"" ""d"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address"" 
                WHERE ""dni"".""device_id"" IN (:deviceIds);

                DELETE FROM ""Device""
                WHERE ""device_id"" IN (:deviceIds);                                                                                                                                                                                
              END";

        /// <summary>
        /// Removes the DeviceBaseInfo rows for the given ids and touches no other table. After it
        /// runs, the ids no longer appear in SelectDeviceId, IsDeviceDeleted or
        /// GetDeletedDeviceIds.
        /// </summary>
        internal override string RestoreDevices => @"EXECUTE BLOCK (@deviceIds)
              AS
              BEGIN
              DELETE FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (:deviceIds);
            END";

        /// <summary>
        /// Sets the registration flag and server_url together. UpdateDeviceServerUrl changes only
        /// the URL.
        /// </summary>
        internal override string UpdateDeviceManagementStatus => @"UPDATE ""Device""
              SET ""registered_to_dordalix"" = @registered_to_dordalix,
                  ""server_url"" = @server_url
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Changes only server_url and leaves the registration flag as it is.
        /// </summary>
        internal override string UpdateDeviceServerUrl => @"UPDATE ""Device""
              SET ""server_url"" = @server_url
              WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Returns base ids that have no Device row, the same rule IsDeviceDeleted applies to a
        /// single id. For example, base ids A, B and C with only A present in Device return B and
        /// C.
        /// </summary>
        internal override string GetDeletedDeviceIds => @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" NOT IN (SELECT ""device_id"" FROM ""Device"")";
        #endregion
    }
}
