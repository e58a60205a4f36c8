/*
 * Returns Firebird SQL text for reading and writing a device's memory, firmware, capability and
 * Wi-Fi data, the host name and firmware of its network interfaces, and a custom-folder view
 * lookup, as overrides in this part of the partial class. No method here runs anything. A caller
 * binds the named parameters in the text and executes it, so those names are what caller and SQL
 * must agree on. Per-device writes keyed on device_id come in two forms: an EXECUTE BLOCK that
 * updates and then inserts when nothing was updated, and a single UPDATE OR INSERT with MATCHING.
 * Two builder methods pass their list on to DeviceUpsertSql instead of returning fixed text.
 */
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;

namespace DeviceQueries3
{
    internal sealed partial class FirebirdDeviceQueries : QueryProvider2, IFirebirdQueryProviderType
    {
        internal override string UpsertDeviceMemorySql() => @"EXECUTE BLOCK
                  (deviceId VARCHAR(64) = @deviceId
                  ,totalMemory INTEGER = @totalMemory
                  ,total_memory_used_size INTEGER = @total_memory_used_size
                  ,total_memory_write_protect SMALLINT = @total_memory_write_protect
                  ,hddSsdFreeSpace INTEGER = @hddSsdFreeSpace
                  ,hdd_ssd_capacity INTEGER = @hdd_ssd_capacity
                  ,memoryCardFreeSpace INTEGER = @memoryCardFreeSpace
                  ,memory_card_capacity INTEGER = @memory_card_capacity
                  ,memory_card_used_size INTEGER = @memory_card_used_size
                  ,memory_card_write_protect SMALLINT = @memory_card_write_protect
                  ,optionRomCapacity INTEGER = @optionRomCapacity
                  ,ramDisk SMALLINT = @ramDisk
                  ,ramDiskCapacity INTEGER = @ramDiskCapacity
                  ,ram_disk_used_size INTEGER = @ram_disk_used_size
                  ,ram_disk_write_protect SMALLINT = @ram_disk_write_protect
                  ,sd_card_free_space INTEGER = @sd_card_free_space
                  ,sd_card_capacity INTEGER = @sd_card_capacity
                  ,sd_card_used_size INTEGER = @sd_card_used_size
                  ,sd_card_write_protect SMALLINT = @sd_card_write_protect
                  ,hdd_capacity INTEGER = @hdd_capacity
                  ,hdd_used_size INTEGER = @hdd_used_size
                  ,hdd_write_protect SMALLINT = @hdd_write_protect
                  ,ssd_capacity INTEGER = @ssd_capacity
                  ,ssd_used_size INTEGER = @ssd_used_size
                  ,ssd_write_protect SMALLINT = @ssd_write_protect
                  ,usb_capacity INTEGER = @usb_capacity
                  ,usb_used_size INTEGER = @usb_used_size
                  ,usb_write_protect SMALLINT = @usb_write_protect)
              AS
              BEGIN
                  UPDATE ""DeviceMemory""
                  SET ""total_memory"" = :totalMemory
                      ,""total_memory_used_size"" = :total_memory_used_size
                      ,""total_memory_write_protect"" = :total_memory_write_protect
                      ,""hdd_ssd_free_space"" = :hddSsdFreeSpace
                      ,""hdd_ssd_capacity"" = :hdd_ssd_capacity
                      ,""memory_card_free_space"" = :memoryCardFreeSpace
                      ,""memory_card_capacity"" = :memory_card_capacity
                      ,""memory_card_used_size"" = :memory_card_used_size
                      ,""memory_card_write_protect"" = :memory_card_write_protect
                      ,""option_rom_capacity"" = :optionRomCapacity
                      ,""ram_disk"" = :ramDisk
                      ,""ram_disk_capacity"" = :ramDiskCapacity
                      ,""ram_disk_used_size"" = :ram_disk_used_size
                      ,""ram_disk_write_protect"" = :ram_disk_write_protect
                      ,""sd_card_free_space"" = :sd_card_free_space
                      ,""sd_card_capacity"" = :sd_card_capacity
                      ,""sd_card_used_size"" = :sd_card_used_size
                      ,""sd_card_write_protect"" = :sd_card_write_protect
                      ,""hdd_capacity"" = :hdd_capacity
                      ,""hdd_used_size"" = :hdd_used_size
                      ,""hdd_write_protect"" = :hdd_write_protect
                      ,""ssd_capacity"" = :ssd_capacity
                      ,""ssd_used_size"" = :ssd_used_size
                      ,""ssd_write_protect"" = :ssd_write_protect
                      ,""usb_capacity"" = :usb_capacity
                      ,""usb_used_size"" = :usb_used_size
                      ,""usb_write_protect"" = :usb_write_protect
                  WHERE ""device_id"" = :deviceId;
                  
                  IF (row_count = 0) THEN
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
                          (:deviceId
                          ,:totalMemory
                          ,:total_memory_used_size
                          ,:total_memory_write_protect
                          ,:hddSsdFreeSpace
                          ,:hdd_ssd_capacity
                          ,:memoryCardFreeSpace
                          ,:memory_card_capacity
                          ,:memory_card_used_size
                          ,:memory_card_write_protect
                          ,:optionRomCapacity
                          ,:ramDisk
                          ,:ramDiskCapacity
                          ,:ram_disk_used_size
                          ,:ram_disk_write_protect
                          ,:sd_card_free_space
                          ,:sd_card_capacity
                          ,:sd_card_used_size
                          ,:sd_card_write_protect
                          ,:hdd_capacity
                          ,:hdd_used_size
                          ,:hdd_write_protect
                          ,:ssd_capacity
                          ,:ssd_used_size
                          ,:ssd_write_protect
                          ,:usb_capacity
                          ,:usb_used_size
                          ,:usb_write_protect);
              END;";

        /// <summary>
        /// Doubled quotes in these verbatim strings become single double quotes, so table and
        /// column names are quoted Firebird identifiers and match only with exact case. An
        /// interface row is found by device_id and ip_address together, so rows of other devices
        /// that share the same address are not touched. There is no insert fallback: when no such
        /// row exists, the statement changes nothing, reports zero affected rows and leaves the
        /// host name unrecorded.
        /// </summary>
        internal override string UpdateNetworkInterfaceHostSql() => @"UPDATE ""DeviceNetworkInterfaces""
              SET ""host_name"" = @host_name
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";

        /// <summary>
        /// Writes the four Wi-Fi fields onto the device's existing DeviceBaseInfo row, keyed by
        /// device_id alone. Unlike the memory and capability writes, it never creates a row, so for
        /// a device without base info the update affects zero rows. If several base-info rows share
        /// a device_id, all of them get the same values. The columns set here are the same four, in
        /// the same order, that SelectWifiStatusSql reads back.
        /// </summary>
        internal override string UpdateWifiStatusSql() => @"UPDATE ""DeviceBaseInfo""
              SET ""wifi_supported"" = @wifi_supported
                 ,""connection_status"" = @connection_status
                 ,""network_name"" = @network_name
                 ,""signal_strength"" = @signal_strength
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Reads the same four Wi-Fi columns in the order UpdateWifiStatusSql writes them. A device
        /// with no DeviceBaseInfo row yields an empty result rather than a row of nulls, so a
        /// caller has to treat an empty result as having no data. A row that exists but was never
        /// given Wi-Fi values comes back with whatever the columns hold, which may be null.
        /// </summary>
        internal override string SelectWifiStatusSql() => @"SELECT
                ""wifi_supported"",
                ""connection_status"",
                ""network_name"",
                ""signal_strength""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id;";

        /// <summary>
        /// Firebird's UPDATE OR INSERT does in one statement what the EXECUTE BLOCK writes do in
        /// two. It looks for a row whose device_id, the column named in MATCHING, equals the value
        /// given, updates that row if found and inserts a new one otherwise, so no separate
        /// row_count check is needed. Every listed column is written on both paths, so a call
        /// replaces the whole stored firmware set, and a field passed as null overwrites any
        /// earlier value with null. Parameter names here are identical to the column names.
        /// </summary>
        internal override string UpsertDeviceFirmwareSql() => @"UPDATE OR INSERT INTO ""DeviceFirmware""
                (""device_id""
                ,""system_firmware""
                ,""scanner_firmware""
                ,""fax_firmware_port1""
                ,""fax_firmware_port2""
                ,""panel_firmware""
                ,""hypas_emd_firmware""
                ,""browser_firmware""
                ,""engine_firmware""
                ,""enhancement_package""
                ,""color1_firmware""
                ,""color2_firmware""
                ,""fax_system_firmware""
                ,""motor_firmware""
                ,""highvolt_firmware""
                ,""mailbox3000_firmware""
                ,""finisher1000_firmware""
                ,""finisher3000_mainframe_firmware""
                ,""feeder3000_firmware""
                ,""finisher4000_booklet_firmware""
                ,""document_finisher_firmware""
                ,""sleep_firmware""
                ,""panel_optional_language_fw""
                ,""optional_languages_firmware""
                ,""panel_dictionary_firmware""
                ,""feeder500_firmware""
                ,""finisher3000_middle_firmware""
                ,""color_table1_for_copy_firmware""
                ,""color_table2_for_copy_firmware""
                ,""solution_firmware""
                ,""document_processor_firmware""
                ,""duplex_document_processor""
                ,""feeder500_ex_firmware""
                ,""subpanel_firmware""
                ,""ocr_firmware""
                ,""ecm_firmware""
                ,""finisher300_inner_firmware""
                ,""feeder_common_firmware""
                ,""finisher10003000_main_firmware""
                ,""optional_cassette2_firmware""
                ,""optional_cassette3_firmware""
                ,""optional_cassette4_firmware""
                ,""product_line_platform""
                ,""extension_service_platform""
                ,""common_basic_app""
                ,""system_setting_app""
                ,""maintenance_app""
                ,""copy_app""
                ,""print_app""
                ,""send_app""
                ,""box_app""
                ,""fax_app""
                ,""web_page_app""
                ,""auth_app""
                ,""panel_control_system_app""
                ,""service_cooperation_app""
                ,""card_reader_firmware""
                ,""card_reader_app""
                ,""package_version_info""
                ,""firmware_fromtable""
                ,""firmware_details_fromtable"")
              VALUES
                (@device_id
                ,@system_firmware
                ,@scanner_firmware
                ,@fax_firmware_port1
                ,@fax_firmware_port2
                ,@panel_firmware
                ,@hypas_emd_firmware
                ,@browser_firmware
                ,@engine_firmware
                ,@enhancement_package
                ,@color1_firmware
                ,@color2_firmware
                ,@fax_system_firmware
                ,@motor_firmware
                ,@highvolt_firmware
                ,@mailbox3000_firmware
                ,@finisher1000_firmware
                ,@finisher3000_mainframe_firmware
                ,@feeder3000_firmware
                ,@finisher4000_booklet_firmware
                ,@document_finisher_firmware
                ,@sleep_firmware
                ,@panel_optional_language_fw
                ,@optional_languages_firmware
                ,@panel_dictionary_firmware
                ,@feeder500_firmware
                ,@finisher3000_middle_firmware
                ,@color_table1_for_copy_firmware
                ,@color_table2_for_copy_firmware
                ,@solution_firmware
                ,@document_processor_firmware
                ,@duplex_document_processor
                ,@feeder500_ex_firmware
                ,@subpanel_firmware
                ,@ocr_firmware
                ,@ecm_firmware
                ,@finisher300_inner_firmware
                ,@feeder_common_firmware
                ,@finisher10003000_main_firmware
                ,@optional_cassette2_firmware
                ,@optional_cassette3_firmware
                ,@optional_cassette4_firmware
                ,@product_line_platform
                ,@extension_service_platform
                ,@common_basic_app
                ,@system_setting_app
                ,@maintenance_app
                ,@copy_app
                ,@print_app
                ,@send_app
                ,@box_app
                ,@fax_app
                ,@web_page_app
                ,@auth_app
                ,@panel_control_system_app
                ,@service_cooperation_app
                ,@card_reader_firmware
                ,@card_reader_app
                ,@package_version_info
                ,@firmware_fromtable
                ,@firmware_details_fromtable)
              MATCHING (""device_id"");";

        /// <summary>
        /// Passes bm straight to DeviceUpsertSql.BuildFirmwareUpsert and returns its result
        /// unchanged, so the text of this statement is decided in that builder and not in this
        /// class. This method adds no check of its own on bm, so an empty or null list reaches the
        /// builder as it is.
        /// </summary>
        internal override string BuildFirmwareStatement(List<string> bm) => DeviceUpsertSql.BuildFirmwareUpsert(bm);

        /// <summary>
        /// Uses the same device_id plus ip_address key as UpdateNetworkInterfaceHostSql, so it only
        /// changes an interface row that already exists and otherwise affects zero rows. The NIC
        /// version is kept on the interface row rather than in DeviceFirmware, which is why
        /// SelectFirmwareWithNicSql joins the two tables to report it beside the other firmware
        /// fields.
        /// </summary>
        internal override string UpdateNicFirmwareSql() => @"UPDATE ""DeviceNetworkInterfaces""
              SET ""nic_firmware"" = @nic_firmware
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";

        /// <summary>
        /// The INNER JOIN to Device means that a firmware row whose device has no Device row is not
        /// returned at all. The LEFT JOIN picks the interface whose ip_address equals the one
        /// stored on the Device row, so nic_firmware comes from the device's current address only.
        /// Example: with interfaces at addresses A and B and Device holding A, only A's
        /// nic_firmware is returned. If no interface has A, the firmware row still comes back, with
        /// nic_firmware null. Several interface rows sharing that key would repeat the firmware
        /// row.
        /// </summary>
        internal override string SelectFirmwareWithNicSql() => @"SELECT
                ""DeviceFirmware"".*,
                ""dni"".""nic_firmware""
              FROM ""DeviceFirmware""
              INNER JOIN ""Device"" ""d"" ON ""DeviceFirmware"".""device_id"" = ""d"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""
              WHERE ""DeviceFirmware"".""device_id"" = @device_id";

        /// <summary>
        /// Returns the device's capability flags, including device_id so that a row can be matched
        /// back to its device, or no row if none is stored. The list differs from what this file's
        /// upserts write. support_finisher, support_fiery, sleep_level, is_location_writable and
        /// is_asset_number_writable are read here but set by neither upsert, and is_wifi_connected
        /// is written by both upserts but not read here.
        /// </summary>
        internal override string SelectCapabilitySql() => @"SELECT
                ""device_id""
               ,""color_mono""
               ,""support_duplexer""
               ,""support_hdd_ssd""
               ,""support_scanner""
               ,""support_fax""
               ,""support_staple""
               ,""support_punch""
               ,""support_card_reader""
               ,""allowlisting_value""
               ,""secureboot_value""
               ,""secureboot_fw_value""
               ,""support_address_book""
               ,""support_document_box""
               ,""support_user_list""
               ,""support_job_log""
               ,""support_finisher""
               ,""support_fiery""
               ,""sleep_level""
               ,""is_scan_extension_activated""
               ,""is_pdf_searchable""
               ,""is_optional_hdd_installed""
               ,""is_ssl_supported""
               ,""is_ssl_enabled""
               ,""is_location_writable""
               ,""is_asset_number_writable""
               ,""is_mfp""
               ,""support_maintenance_kit""
            FROM ""DeviceCapability""
            WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Does a full replace keyed on device_id, built the same way as UpsertDeviceMemorySql: it
        /// updates the matching row, then inserts only when row_count is 0. Every flag is a
        /// SMALLINT and every one is set on both paths, so a stored value changes whenever the
        /// caller passes a different one, including null. Compare UpsertDeviceCapabilityPartialSql,
        /// which leaves several columns alone on update.
        /// </summary>
        internal override string UpsertDeviceCapabilitySql() => @"EXECUTE BLOCK
                  (device_id VARCHAR(64) = @device_id
                  ,color_mono SMALLINT = @color_mono
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_scanner SMALLINT = @support_scanner
                  ,support_fax SMALLINT = @support_fax
                  ,support_staple SMALLINT = @support_staple
                  ,support_punch SMALLINT = @support_punch
                  ,support_card_reader SMALLINT = @support_card_reader
                  ,allowlisting_value SMALLINT = @allowlisting_value
                  ,secureboot_value SMALLINT = @secureboot_value
                  ,secureboot_fw_value SMALLINT = @secureboot_fw_value
                  ,support_address_book SMALLINT = @support_address_book
                  ,support_document_box SMALLINT = @support_document_box
                  ,support_user_list SMALLINT = @support_user_list
                  ,support_job_log SMALLINT = @support_job_log
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,is_ssl_supported SMALLINT = @is_ssl_supported
                  ,is_ssl_enabled SMALLINT = @is_ssl_enabled
                  ,is_wifi_connected SMALLINT = @is_wifi_connected
                  ,is_mfp SMALLINT = @is_mfp
                  ,support_maintenance_kit SMALLINT = @support_maintenance_kit)
              AS
              BEGIN
                  UPDATE ""DeviceCapability""
                  SET ""color_mono"" = :color_mono
                      ,""support_duplexer"" = :support_duplexer
                      ,""support_hdd_ssd"" = :support_hdd_ssd
                      ,""support_scanner"" = :support_scanner
                      ,""support_fax"" = :support_fax
                      ,""support_staple"" = :support_staple
                      ,""support_punch"" = :support_punch
                      ,""support_card_reader"" = :support_card_reader
                      ,""allowlisting_value"" = :allowlisting_value
                      ,""secureboot_value"" = :secureboot_value
                      ,""secureboot_fw_value"" = :secureboot_fw_value
                      ,""support_address_book"" = :support_address_book
                      ,""support_document_box"" = :support_document_box
                      ,""support_user_list"" = :support_user_list
                      ,""support_job_log"" = :support_job_log
                      ,""is_scan_extension_activated"" = :is_scan_extension_activated
                      ,""is_pdf_searchable"" = :is_pdf_searchable
                      ,""is_optional_hdd_installed"" = :is_optional_hdd_installed
                      ,""is_ssl_supported"" = :is_ssl_supported
                      ,""is_ssl_enabled"" = :is_ssl_enabled
                      ,""is_wifi_connected"" = :is_wifi_connected
                      ,""is_mfp"" = :is_mfp
                      ,""support_maintenance_kit"" = :support_maintenance_kit
                  WHERE ""device_id"" = :device_id;
                  
                  IF (row_count = 0) THEN
                      INSERT INTO ""DeviceCapability""
                          (""device_id""
                          ,""color_mono""
                          ,""support_duplexer""
                          ,""support_hdd_ssd""
                          ,""support_scanner""
                          ,""support_fax""
                          ,""support_staple""
                          ,""support_punch""
                          ,""support_card_reader""
                          ,""allowlisting_value""
                          ,""secureboot_value""
                          ,""secureboot_fw_value""
                          ,""support_address_book""
                          ,""support_document_box""
                          ,""support_user_list""
                          ,""support_job_log""
                          ,""is_scan_extension_activated""
                          ,""is_pdf_searchable""
                          ,""is_optional_hdd_installed""
                          ,""is_ssl_supported""
                          ,""is_ssl_enabled""
                          ,""is_wifi_connected""
                          ,""is_mfp""
                          ,""support_maintenance_kit"")
                      VALUES
                          (:device_id
                          ,:color_mono
                          ,:support_duplexer
                          ,:support_hdd_ssd
                          ,:support_scanner
                          ,:support_fax
                          ,:support_staple
                          ,:support_punch
                          ,:support_card_reader
                          ,:allowlisting_value
                          ,:secureboot_value
                          ,:secureboot_fw_value
                          ,:support_address_book
                          ,:support_document_box
                          ,:support_user_list
                          ,:support_job_log
                          ,:is_scan_extension_activated
                          ,:is_pdf_searchable
                          ,:is_optional_hdd_installed
                          ,:is_ssl_supported
                          ,:is_ssl_enabled
                          ,:is_wifi_connected
                          ,:is_mfp
                          ,:support_maintenance_kit);
              END;";

        /// <summary>
        /// Hands bm on to DeviceUpsertSql.BuildCapabilityUpsert and returns the string it builds,
        /// with nothing added here. Unlike the fixed texts around it, the statement returned
        /// depends on bm and on that builder, and bm reaches it unchecked.
        /// </summary>
        internal override string BuildCapabilityStatement(List<string> bm) => DeviceUpsertSql.BuildCapabilityUpsert(bm);

        /// <summary>
        /// Takes more inputs than its UPDATE uses. On an existing row, only support_duplexer,
        /// support_hdd_ssd, support_fax, support_staple, support_punch,
        /// is_scan_extension_activated, is_pdf_searchable, is_optional_hdd_installed,
        /// is_ssl_enabled and is_wifi_connected change. color_mono, support_scanner,
        /// support_address_book, support_document_box, support_user_list, support_job_log,
        /// is_ssl_supported and is_mfp count only when a row is inserted. Example: with color_mono
        /// stored as 1, a call passing color_mono 0 and support_fax 1 keeps color_mono at 1 and
        /// sets support_fax to 1. The insert also omits support_card_reader, the allowlisting and
        /// secureboot values and support_maintenance_kit, which take the table's defaults.
        /// </summary>
        internal override string UpsertDeviceCapabilityPartialSql() => @"EXECUTE BLOCK
                  (device_id VARCHAR(64) = @device_id
                  ,color_mono SMALLINT = @color_mono
                  ,support_duplexer SMALLINT = @support_duplexer
                  ,support_hdd_ssd SMALLINT = @support_hdd_ssd
                  ,support_scanner SMALLINT = @support_scanner
                  ,support_fax SMALLINT = @support_fax
                  ,support_staple SMALLINT = @support_staple
                  ,support_punch SMALLINT = @support_punch
                  ,support_address_book SMALLINT = @support_address_book
                  ,support_document_box SMALLINT = @support_document_box
                  ,support_user_list SMALLINT = @support_user_list
                  ,support_job_log SMALLINT = @support_job_log
                  ,is_scan_extension_activated SMALLINT = @is_scan_extension_activated
                  ,is_pdf_searchable SMALLINT = @is_pdf_searchable
                  ,is_optional_hdd_installed SMALLINT = @is_optional_hdd_installed
                  ,is_ssl_supported SMALLINT = @is_ssl_supported
                  ,is_ssl_enabled SMALLINT = @is_ssl_enabled
                  ,is_wifi_connected SMALLINT = @is_wifi_connected
                  ,is_mfp SMALLINT = @is_mfp)
              AS
              BEGIN
                  UPDATE ""DeviceCapability""
                  SET ""support_duplexer"" = :support_duplexer
                      ,""support_hdd_ssd"" = :support_hdd_ssd
                      ,""support_fax"" = :support_fax
                      ,""support_staple"" = :support_staple
                      ,""support_punch"" = :support_punch
                      ,""is_scan_extension_activated"" = :is_scan_extension_activated
                      ,""is_pdf_searchable"" = :is_pdf_searchable
                      ,""is_optional_hdd_installed"" = :is_optional_hdd_installed
                      ,""is_ssl_enabled"" = :is_ssl_enabled
                      ,""is_wifi_connected"" = :is_wifi_connected
                  WHERE ""device_id"" = :device_id;
                  
                  IF (row_count = 0) THEN
                      INSERT INTO ""DeviceCapability""
                          (""device_id""
                          ,""color_mono""
                          ,""support_duplexer""
                          ,""support_hdd_ssd""
                          ,""support_scanner""
                          ,""support_fax""
                          ,""support_staple""
                          ,""support_punch""
                          ,""support_address_book""
                          ,""support_document_box""
                          ,""support_user_list""
                          ,""support_job_log""
                          ,""is_scan_extension_activated""
                          ,""is_pdf_searchable""
                          ,""is_optional_hdd_installed""
                          ,""is_ssl_supported""
                          ,""is_ssl_enabled""
                          ,""is_wifi_connected""
                          ,""is_mfp"")
                      VALUES
                          (:device_id
                          ,:color_mono
                          ,:support_duplexer
                          ,:support_hdd_ssd
                          ,:support_scanner
                          ,:support_fax
                          ,:support_staple
                          ,:support_punch
                          ,:support_address_book
                          ,:support_document_box
                          ,:support_user_list
                          ,:support_job_log
                          ,:is_scan_extension_activated
                          ,:is_pdf_searchable
                          ,:is_optional_hdd_installed
                          ,:is_ssl_supported
                          ,:is_ssl_enabled
                          ,:is_wifi_connected
                          ,:is_mfp);
              END;";


        internal override string SelectCustomFolderViewIdSql() => @"SELECT ""DeviceListView"".""view_id""
              FROM ""DeviceListFolder""
              INNER JOIN ""DeviceListView"" ON ""DeviceListFolder"".""folder_id"" = ""DeviceListView"".""folder_id""
              WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = @viewId";
    }
}
