/*
 * Supplies the Firebird SQL text for reading and writing a device's memory sizes, firmware
 * versions, capability flags and wireless settings, for host-name and network-card firmware
 * updates, and for a custom-view lookup, each as an override of a QueryProvider member. Each
 * member only returns a string. The caller binds the @-prefixed parameters through the Firebird
 * client and runs the statement, so every parameter a string names must be supplied. Upserts take
 * two forms: an EXECUTE BLOCK that runs an UPDATE keyed on device_id and then INSERTs when
 * row_count is zero, or one UPDATE OR INSERT ... MATCHING statement. Two members pass a column
 * list to QueriesFirebird and return what it builds. Nothing is stored between calls, and each
 * getter returns a constant literal.
 */
using FirebirdSql.Data.FirebirdClient;
using OBROVIK.DataAccess.DbController.Models;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    internal sealed partial class FirebirdQueryProvider : QueryProvider, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
    {
        /// <summary>
        /// Upserts the DeviceMemory row for one device_id. Capacities and used or free sizes are
        /// declared as INTEGER block parameters, which hold 32-bit values from -2,147,483,648 to
        /// 2,147,483,647, so each value bound must fit that range. Write-protect flags and ram_disk
        /// are SMALLINT.
        /// </summary>
        internal override string InsertOrUpdateDeviceMemory
        {
            // In this verbatim literal each doubled quote becomes one double quote, so the table
            // and column names reach Firebird as quoted identifiers, which are case-sensitive.
            // Renaming a table or column therefore needs an exact-case match here. The block
            // declares deviceId as VARCHAR(64), so the device id bound to it must fit in 64
            // characters.
            get
            {
                // The block's input list turns each client @parameter into a PSQL variable that
                // the body reads as :name. The names mix camelCase (deviceId, totalMemory,
                // hddSsdFreeSpace) and snake_case, and every :reference must match its declaration
                // exactly. After the UPDATE, row_count holds the number of rows it changed. For a
                // known device that is 1, so the INSERT is skipped. For a new device_id it is 0,
                // so the same values are inserted. One call therefore both creates and refreshes
                // the row.
                return @"EXECUTE BLOCK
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
            }
        }

        /// <summary>
        /// Sets host_name only on the DeviceNetworkInterfaces row whose device_id and ip_address
        /// both match. When no row matches, the statement changes nothing and inserts nothing, so
        /// the interface row has to exist already.
        /// </summary>
        internal override string UpdateDeviceHostName
        {
            get
            {
                // The key is the (device_id, ip_address) pair, so a device with several interfaces
                // keeps the host names stored on its other addresses. Because this is a plain
                // statement rather than an EXECUTE BLOCK, the @ markers bind straight to the SET
                // value and the WHERE comparisons.
                return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""host_name"" = @host_name
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
            }
        }

        internal override string UpdateWirelessProperties
        {
            get
            {
                // The WHERE clause uses device_id alone, so every DeviceBaseInfo row carrying that
                // id receives the same four values.
                return @"UPDATE ""DeviceBaseInfo""
              SET ""wifi_supported"" = @wifi_supported
                 ,""connection_status"" = @connection_status
                 ,""network_name"" = @network_name
                 ,""signal_strength"" = @signal_strength
              WHERE ""device_id"" = @device_id;";
            }
        }

        /// <summary>
        /// Reads back the same four columns that UpdateWirelessProperties writes, in the same
        /// order, so a reader can take them by position 0 to 3. An unknown device_id gives an empty
        /// result, not a row of NULLs.
        /// </summary>
        internal override string SelectWirelessProperties
        {
            get
            {
                return @"SELECT
                ""wifi_supported"",
                ""connection_status"",
                ""network_name"",
                ""signal_strength""
              FROM ""DeviceBaseInfo""
              WHERE ""device_id"" = @device_id;";
            }
        }

        /// <summary>
        /// Upserts a device's firmware and application version fields in one Firebird UPDATE OR
        /// INSERT statement, instead of the UPDATE-then-INSERT block used for memory and
        /// capabilities.
        /// </summary>
        internal override string InsertOrUpdateDeviceFirmware
        {
            get
            {
                // MATCHING ("device_id") makes device_id the lookup key. When a row with that id
                // exists, its listed columns are overwritten; otherwise a new row is inserted.
                // Every listed column is assigned on both paths, so even a version the caller does
                // not know must still be bound, and the bound value replaces the stored one. The
                // column list and the VALUES list pair up by position, so adding a field means
                // adding it at the same place in both.
                return @"UPDATE OR INSERT INTO ""DeviceFirmware""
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
            }
        }

        /// <summary>
        /// Builds the firmware upsert for a caller-chosen subset of columns by passing the list to
        /// QueriesFirebird. The resulting text, and the parameters it needs bound, are decided
        /// entirely by that method.
        /// </summary>
        internal override string InsertOrUpdateDeviceFirmwareExtended(List<string> columns) => QueriesFirebird.InsertOrUpdateDeviceFirmwareExtFirebird(columns);

        /// <summary>
        /// Stores the network-card firmware version on the interface row keyed by device_id and
        /// ip_address, not in DeviceFirmware. When no such interface row exists, nothing is
        /// written.
        /// </summary>
        internal override string UpdateNicFirmwareVersion
        {
            get
            {
                // SelectDeviceFirmwares reads this value back only for the interface whose address
                // matches the Device row's current ip_address. A version saved here under a
                // different address is kept in the table but does not appear in that result.
                return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""nic_firmware"" = @nic_firmware
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
            }
        }

        /// <summary>
        /// Returns every DeviceFirmware column, plus nic_firmware from the matching interface, for
        /// one device.
        /// </summary>
        internal override string SelectDeviceFirmwares
        {
            get
            {
                // The INNER JOIN to Device drops a firmware row whose device_id has no Device row,
                // so such a device gives an empty result. The LEFT JOIN matches on both device_id
                // and the Device row's ip_address, so nic_firmware comes back NULL when no
                // interface has that address, while the firmware columns are still returned.
                // DeviceFirmware.* follows the table's current columns, so their positions change
                // if the table changes; looking them up by name keeps a reader working.
                return @"SELECT
                ""DeviceFirmware"".*,
                ""dni"".""nic_firmware""
              FROM ""DeviceFirmware""
              INNER JOIN ""Device"" ""d"" ON ""DeviceFirmware"".""device_id"" = ""d"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""
              WHERE ""DeviceFirmware"".""device_id"" = @device_id";
            }
        }

        /// <summary>
        /// Reads the whole capability row for one device. An unknown device_id gives an empty
        /// result.
        /// </summary>
        internal override string SelectDeviceCapabilities
        {
            get
            {
                // Among the columns read here, support_finisher, support_fiery, sleep_level,
                // is_location_writable and is_asset_number_writable are set by neither
                // fixed-column upsert in this class. The select also does not return
                // is_wifi_connected, which both of those upserts write.
                return @"SELECT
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
            }
        }

        /// <summary>
        /// Upserts the full fixed capability set for a device with the same
        /// UPDATE-then-INSERT-on-row_count-zero block as the memory upsert. All flags are SMALLINT,
        /// and device_id must fit VARCHAR(64).
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilities
        {
            get
            {
                // The UPDATE assigns every declared column except is_mfp, which appears only in
                // the INSERT. So is_mfp is written when the device's capability row is first
                // created, and later calls leave it unchanged, although @is_mfp must still be
                // bound. Example: a first call with is_mfp = 1 inserts 1. A later call with 0
                // updates the other flags, row_count is 1, the INSERT is skipped, and the stored
                // value stays 1.
                return @"EXECUTE BLOCK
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
            }
        }

        /// <summary>
        /// Passes the chosen column list to QueriesFirebird. Which capability columns are written,
        /// and in which statement form, is decided by that method.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilitiesExtended(List<string> columns) => QueriesFirebird.InserOrUpdateDeviceCapabilities(columns);

        /// <summary>
        /// A narrower capability upsert. Its block declares no card-reader, allowlisting,
        /// secure-boot or maintenance-kit parameters, so it never reads or writes those columns.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilitiesGateway
        {
            get
            {
                // On an existing row, the UPDATE changes only ten columns: duplexer, hdd_ssd, fax,
                // staple, punch, scan extension, searchable PDF, optional HDD, SSL enabled and
                // Wi-Fi connected. color_mono, support_scanner, the address-book, document-box,
                // user-list and job-log flags, is_ssl_supported and is_mfp are written only by the
                // INSERT, when the device has no row yet. All nineteen declared parameters must
                // still be bound on every call, because the block declares them whichever path
                // runs.
                return @"EXECUTE BLOCK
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
            }
        }

        /// <summary>
        /// Tells whether a view belongs to a custom folder, by returning that view's id only when
        /// its folder has is_custom_folder set to 1.
        /// </summary>
        internal override string IsViewCustom
        {
            get
            {
                // The inner join keeps only views that have a folder row, and the filter keeps
                // only custom folders and the requested @viewId. The result is non-empty when the
                // view sits in a custom folder. It is empty for a view in a non-custom folder and
                // for an id that does not exist.
                return @"SELECT ""DeviceListView"".""view_id""
              FROM ""DeviceListFolder""
              INNER JOIN ""DeviceListView"" ON ""DeviceListFolder"".""folder_id"" = ""DeviceListView"".""folder_id""
              WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = @viewId";
            }
        }
    }
}
