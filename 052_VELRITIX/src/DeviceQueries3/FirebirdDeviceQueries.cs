/*
 * Supplies the Firebird SQL text for device records kept across DeviceBaseInfo, Device,
 * DeviceNetworkInterfaces, DeviceCapability, DeviceFirmware, DeviceConnectionParams and
 * DeviceDeletedInfo. Each override returns a fixed string, except one that delegates to a builder,
 * and the caller runs it with named @ parameters bound. Writes that touch several tables are
 * wrapped in EXECUTE BLOCK, whose declared inputs take the @ parameters and whose body reads them
 * as :name, so one command covers every table. Reads join Device to DeviceNetworkInterfaces on
 * both device_id and the device's current ip_address, so only the interface row for that address
 * is shown. Removal comes in two steps: MoveDevicesToDeletedInfo archives and drops Device rows,
 * then DeleteDeviceBaseInfos drops the base rows, and the orphan and unlinked queries find ids
 * left between the two.
 */
using System.Collections.Generic;

namespace DeviceQueries3
{
    internal sealed partial class FirebirdDeviceQueries : DeviceQueries2.QueryProvider2, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
    {


        /// <summary>
        /// Existence check for one id: the only column returned is the id that was passed in, so
        /// the caller learns nothing but whether a DeviceBaseInfo row exists, and an empty result
        /// means it does not.
        /// </summary>
        internal override string SelectDeviceIdById()
        {
            return @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Batch form of the single-id check: ids with no DeviceBaseInfo row are simply missing
        /// from the result, so comparing the input list with the returned ids shows which ones are
        /// unknown.
        /// </summary>
        internal override string SelectDeviceIdsByIds()
        {
            return @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (@deviceIds)";
        }

        internal override string SelectConnectionParamsExist()
        {
            // FIRST 1 is Firebird's row limit and the selected value is the constant 1, so the
            // result is one row or none however many rows match; both device_id and ip_address
            // must match, so params stored for the device under a different address count as
            // absent.
            return @"SELECT FIRST 1 1 
              FROM ""DeviceConnectionParams""
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address";
        }

        /// <summary>
        /// Counts every base row, including ids whose Device row has already been removed by
        /// MoveDevicesToDeletedInfo; the alias matches CountDevices so one reader handles either
        /// result.
        /// </summary>
        internal override string CountDeviceBaseInfos()
        {
            return @"SELECT COUNT(*) AS ""device_count""
              FROM ""DeviceBaseInfo""";
        }

        /// <summary>
        /// Counts only Device rows, so ids that still have a DeviceBaseInfo row but no Device row
        /// are not included, unlike CountDeviceBaseInfos.
        /// </summary>
        internal override string CountDevices()
        {
            return @"SELECT COUNT(*) AS ""device_count""
              FROM ""Device""";
        }

        /// <summary>
        /// Creates a device in one command by inserting, in order, into DeviceBaseInfo, Device,
        /// DeviceNetworkInterfaces and DeviceCapability, all keyed by the same device_id, with
        /// every declared block input bound by the caller.
        /// </summary>
        internal override string InsertDeviceWithCapability()
        {
            // ip_address is written both to Device and to the new DeviceNetworkInterfaces row,
            // which makes that interface row the one the select queries join as current; inputs
            // are typed by the block header, so a value longer than its declared length, such as a
            // mac_address over 17 characters, makes Firebird raise a truncation error for the
            // block rather than storing a shortened value.
            return @"EXECUTE BLOCK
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
        }

        /// <summary>
        /// Same as the insert with capability, but writes no DeviceCapability row and sets neither
        /// registered_to_dordalix nor last_seen, which take column defaults. The local agent flag is
        /// bound as is_lda here, not as is_local_device_agent, so callers must name the parameter
        /// to match.
        /// </summary>
        internal override string InsertDeviceWithoutCapability()
        {
            // The same address goes into Device and DeviceNetworkInterfaces so later joins on the
            // current address find this row; since no DeviceCapability row is created, the
            // capability UPDATE statements in UpdateDeviceFull and UpdateDeviceFromScan affect
            // zero rows for such a device without raising an error.
            return @"EXECUTE BLOCK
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
        }

        /// <summary>
        /// Refreshes one device across all four tables from a full set of values; brand_name and
        /// discovered_on have no input here and keep their stored values, while connected_on is
        /// stamped from the server clock instead of a parameter.
        /// </summary>
        internal override string UpdateDeviceFull()
        {
            return @"EXECUTE BLOCK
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
        }

        /// <summary>
        /// Narrower refresh from a scan: it writes only eight Device columns, four
        /// DeviceNetworkInterfaces columns and six DeviceCapability flags, and leaves
        /// DeviceBaseInfo, ip_address, print_speed and last_seen untouched; the local agent flag is
        /// bound as is_lda, as in InsertDeviceWithoutCapability.
        /// </summary>
        internal override string UpdateDeviceFromScan()
        {
            // The interface row is chosen by a subquery on the address already stored in Device,
            // which this block does not change, so the row updated is the one the select queries
            // treat as current; with no Device row the subquery yields NULL, nothing matches, and
            // the interface update affects zero rows.
            return @"EXECUTE BLOCK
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
        }

        /// <summary>
        /// Sets only last_seen to the caller's timestamp, unlike connected_on, which the update
        /// blocks take from CURRENT_TIMESTAMP on the server.
        /// </summary>
        internal override string UpdateLastSeen()
        {
            return @"UPDATE ""Device""
              SET ""last_seen"" = @last_seen
              WHERE ""device_id"" = @device_id;";
        }

        /// <summary>
        /// Unlike the other members, builds text from its input instead of returning a fixed
        /// literal, handing the list of parameter names to
        /// DeviceQueries2.DeviceUpsertSql.BuildDeviceUpsert and returning its result unchanged.
        /// </summary>
        internal override string BuildDeviceIdsQuery(List<string> parameterNames)
        {
            return DeviceQueries2.DeviceUpsertSql.BuildDeviceUpsert(parameterNames);
        }

        /// <summary>
        /// Keyed by address rather than id, so every Device row whose ip_address equals the value
        /// is updated, and that can be more than one row; the parameter is spelled ipAddress, not
        /// ip_address, and callers must bind it under that name.
        /// </summary>
        internal override string UpdateStatusByIpAddress()
        {
            return @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""ip_address"" = @ipAddress";
        }

        /// <summary>
        /// The inequality guard makes the affected-row count show a real change: binding status 3
        /// for a device already at 3 updates zero rows, while binding 4 updates one; a row whose
        /// stored status is NULL is not updated either, because NULL != 3 is unknown rather than
        /// true.
        /// </summary>
        internal override string UpdateStatusIfChanged()
        {
            return @"UPDATE ""Device""
              SET ""status"" = @status
              WHERE ""device_id"" = @device_id AND ""status"" != @status";
        }

        /// <summary>
        /// Changes one column for one id; an unknown id updates zero rows and raises no error.
        /// </summary>
        internal override string UpdateAuthenticateMode()
        {
            return @"UPDATE ""Device""
              SET ""authenticate_mode"" = @authenticate_mode
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Sets status and the registration flag together in one statement, so neither can be
        /// written without the other.
        /// </summary>
        internal override string UpdateStatusAndRegistration()
        {
            return @"UPDATE ""Device""
              SET ""status"" = @status
                  ,""registered_to_dordalix"" = @registered_to_dordalix
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// INNER JOIN to Device drops ids that have only a DeviceBaseInfo row, while the LEFT JOIN
        /// keeps a device that has no interface row at its current address.
        /// </summary>
        internal override string SelectDeviceDetailsByIds()
        {
            // ip_address is read from the interface alias, not from Device, so a device with no
            // interface row at its stored address comes back with NULL ip_address and
            // sys_description even though Device holds an address.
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

        /// <summary>
        /// Returns the given id only when its DeviceBaseInfo row exists and no Device row does,
        /// which is the state MoveDevicesToDeletedInfo leaves until DeleteDeviceBaseInfos runs; a
        /// live device or an unknown id both give an empty result.
        /// </summary>
        internal override string SelectOrphanDeviceIds()
        {
            return @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id AND NOT EXISTS (SELECT ""Device"".""device_id"" FROM ""Device"" WHERE ""Device"".""device_id"" = ""DeviceBaseInfo"".""device_id"")";
        }

        /// <summary>
        /// Reads the mode for one device; an id with no Device row returns no row, which the caller
        /// must tell apart from a stored NULL mode.
        /// </summary>
        internal override string SelectAuthenticateMode()
        {
            return @"SELECT ""Device"".""authenticate_mode""
              FROM ""Device""
              WHERE ""Device"".""device_id"" = @device_id";
        }

        /// <summary>
        /// Adds firmware columns to the detail projection; DeviceFirmware is LEFT JOINed, so a
        /// device without a firmware row still appears, with NULL system_firmware and
        /// engine_firmware.
        /// </summary>
        internal override string SelectFirmwareDetailsByIds()
        {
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

        /// <summary>
        /// Same projection as SelectDeviceDetailsByIds but with no WHERE clause, so it returns
        /// every device that has a Device row, including the ones at every status.
        /// </summary>
        internal override string SelectDeviceSummaries()
        {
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

        /// <summary>
        /// Same projection as SelectDeviceSummaries, filtered by brand and status.
        /// </summary>
        internal override string SelectJalrovikDevices()
        {
            // lower() makes the brand match case-insensitive, so stored values such as JALROVIK or
            // Jalrovik both match; the status test drops rows with status 12 and, under SQL NULL
            // rules, also rows whose status is NULL.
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

        /// <summary>
        /// LEFT OUTER JOIN keeps base rows whose Device row is gone: these come back with NULL
        /// brand_name and status and is_deleted 1, while live devices get 0.
        /// </summary>
        internal override string SelectDevicesWithDeletedFlag()
        {
            // Both flag values are cast to SMALLINT so is_deleted has one fixed type matching the
            // other SMALLINT flags, whichever branch of the CASE is taken.
            return @"SELECT 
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
        }

        /// <summary>
        /// Broadest read: base info plus Device, connection params, capability, firmware and the
        /// current interface, with a deleted flag for ids that no longer have a Device row.
        /// </summary>
        internal override string SelectDeviceFullDetails()
        {
            // Every join after Device keys on Device.device_id, so for a deleted device all those
            // columns are NULL even if DeviceConnectionParams or DeviceCapability rows still exist
            // for that id; the starred tables bring their own device_id columns, and the
            // explicitly aliased first column is the one taken from DeviceBaseInfo and is never
            // NULL.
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
        }

        /// <summary>
        /// Returns id and status pairs for the listed ids; ids without a Device row are absent
        /// instead of coming back with a NULL status.
        /// </summary>
        internal override string SelectDeviceStatuses()
        {
            return @"SELECT ""device_id""
                    ,""status""
              FROM ""Device""
              WHERE ""device_id"" IN (@deviceIds)";
        }

        /// <summary>
        /// Single-device status read; no row is returned when the id has no Device row.
        /// </summary>
        internal override string SelectStatusById()
        {
            return @"SELECT ""status""
              FROM ""Device""
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// First step of removal: copies address details into DeviceDeletedInfo, then deletes the
        /// Device rows, leaving DeviceBaseInfo for DeleteDeviceBaseInfos.
        /// </summary>
        internal override string MoveDevicesToDeletedInfo()
        {
            // The insert must come first because it reads Device to pick each device's current
            // address, and after the delete there would be nothing to copy; the inner join means a
            // device without an interface row at its current address is deleted with no archive
            // row.
            return @"EXECUTE BLOCK (@deviceIds)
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
        }

        /// <summary>
        /// Second step of removal: drops the base rows, after which SelectOrphanDeviceIds and
        /// SelectUnlinkedDeviceIds no longer return these ids.
        /// </summary>
        internal override string DeleteDeviceBaseInfos()
        {
            return @"EXECUTE BLOCK (@deviceIds)
              AS
              BEGIN
              DELETE FROM ""DeviceBaseInfo""
              WHERE ""device_id"" IN (:deviceIds);
            END";
        }

        /// <summary>
        /// Writes the registration flag and server_url together for one device; UpdateServerUrl
        /// changes the URL alone.
        /// </summary>
        internal override string UpdateServerRegistration()
        {
            return @"UPDATE ""Device""
              SET ""registered_to_dordalix"" = @registered_to_dordalix,
                  ""server_url"" = @server_url
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Changes only server_url and leaves registered_to_dordalix as stored.
        /// </summary>
        internal override string UpdateServerUrl()
        {
            return @"UPDATE ""Device""
              SET ""server_url"" = @server_url
              WHERE ""device_id"" = @device_id";
        }

        /// <summary>
        /// Whole-table form of SelectOrphanDeviceIds: lists every DeviceBaseInfo id that has no
        /// Device row, with no input parameter.
        /// </summary>
        internal override string SelectUnlinkedDeviceIds()
        {
            return @"SELECT ""device_id""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" NOT IN (SELECT ""device_id"" FROM ""Device"")";
        }

    }
}
