/*
 * Supplies the SQL Server text this query provider uses to read and write a device's firmware
 * versions, capability flags, alerts and toner history, along with a large FROM fragment for
 * device list queries. Each property returns a fixed string, or each method hands a runtime column
 * list to QueriesMsSql, and the caller binds the @-prefixed parameters and runs the statement. The
 * firmware and capability writes keep one row per device_id by running an UPDATE first and an
 * INSERT only when nothing was updated. Alerts carry an is_completed flag, and these statements
 * read, close and add rows by that flag.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;
using VELRITIX.Utility.DomainModel.Devices.ExtensionData;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    internal sealed partial class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        internal override string InsertOrUpdateDeviceFirmware { get
            {
                // The UPDATE has to stay the statement right before IF @@ROWCOUNT, because any
                // statement placed between them resets the count and would make the INSERT run or
                // be skipped wrongly. For example, a known device updates 1 row and skips the
                // INSERT, while a new device updates 0 rows and gets a fresh row that includes
                // device_id.
                return @"UPDATE ""DeviceFirmware""
              SET ""system_firmware"" = @system_firmware
                  ,""scanner_firmware"" = @scanner_firmware
                  ,""fax_firmware_port1"" = @fax_firmware_port1
                  ,""fax_firmware_port2"" = @fax_firmware_port2
                  ,""panel_firmware"" = @panel_firmware
                  ,""hypas_emd_firmware"" = @hypas_emd_firmware
                  ,""browser_firmware"" = @browser_firmware
                  ,""engine_firmware"" = @engine_firmware
                  ,""enhancement_package"" = @enhancement_package
                  ,""color1_firmware"" = @color1_firmware
                  ,""color2_firmware"" = @color2_firmware
                  ,""fax_system_firmware"" = @fax_system_firmware
                  ,""motor_firmware"" = @motor_firmware
                  ,""highvolt_firmware"" = @highvolt_firmware
                  ,""mailbox3000_firmware"" = @mailbox3000_firmware
                  ,""finisher1000_firmware"" = @finisher1000_firmware
                  ,""finisher3000_mainframe_firmware"" = @finisher3000_mainframe_firmware
                  ,""feeder3000_firmware"" = @feeder3000_firmware
                  ,""finisher4000_booklet_firmware"" = @finisher4000_booklet_firmware
                  ,""document_finisher_firmware"" = @document_finisher_firmware
                  ,""sleep_firmware"" = @sleep_firmware
                  ,""panel_optional_language_fw"" = @panel_optional_language_fw
                  ,""optional_languages_firmware"" = @optional_languages_firmware
                  ,""panel_dictionary_firmware"" = @panel_dictionary_firmware
                  ,""feeder500_firmware"" = @feeder500_firmware
                  ,""finisher3000_middle_firmware"" = @finisher3000_middle_firmware
                  ,""color_table1_for_copy_firmware"" = @color_table1_for_copy_firmware
                  ,""color_table2_for_copy_firmware"" = @color_table2_for_copy_firmware
                  ,""solution_firmware"" = @solution_firmware
                  ,""document_processor_firmware"" = @document_processor_firmware
                  ,""feeder500_ex_firmware"" = @feeder500_ex_firmware
                  ,""subpanel_firmware"" = @subpanel_firmware
                  ,""ocr_firmware"" = @ocr_firmware
                  ,""ecm_firmware"" = @ecm_firmware
                  ,""finisher300_inner_firmware"" = @finisher300_inner_firmware
                  ,""feeder_common_firmware"" = @feeder_common_firmware
                  ,""finisher10003000_main_firmware"" = @finisher10003000_main_firmware
                  ,""optional_cassette2_firmware"" = @optional_cassette2_firmware
                  ,""optional_cassette3_firmware"" = @optional_cassette3_firmware
                  ,""optional_cassette4_firmware"" = @optional_cassette4_firmware
                  ,""product_line_platform"" = @product_line_platform
                  ,""extension_service_platform"" = @extension_service_platform
                  ,""common_basic_app"" = @common_basic_app
                  ,""system_setting_app"" = @system_setting_app
                  ,""maintenance_app"" = @maintenance_app
                  ,""copy_app"" = @copy_app
                  ,""print_app"" = @print_app
                  ,""send_app"" = @send_app
                  ,""box_app"" = @box_app
                  ,""fax_app"" = @fax_app
                  ,""web_page_app"" = @web_page_app
                  ,""auth_app"" = @auth_app
                  ,""panel_control_system_app"" = @panel_control_system_app
                  ,""service_cooperation_app"" = @service_cooperation_app
                  ,""card_reader_firmware"" = @card_reader_firmware
                  ,""card_reader_app"" = @card_reader_app
                  ,""package_version_info"" = @package_version_info
                  ,""firmware_fromtable"" = @firmware_fromtable
                  ,""firmware_details_fromtable"" = @firmware_details_fromtable
              WHERE ""device_id"" = @device_id
              
              IF @@ROWCOUNT = 0
                  INSERT INTO ""DeviceFirmware""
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
                      ,@firmware_details_fromtable);";
            }
        }
        /// <summary>
        /// Variant of the firmware upsert for a column set chosen at runtime. The whole statement
        /// is built by QueriesMsSql from the given list, so that builder decides what happens with
        /// an empty or duplicated list.
        /// </summary>
        internal override string InsertOrUpdateDeviceFirmwareExtended(List<string> columns)
        {
            // Passes the caller's list through unchanged and adds no SQL of its own.
            return QueriesMsSql.InsertOrUpdateDeviceFirmwareExtMsSql(columns);
        }

        /// <summary>
        /// Sets the NIC firmware only on the interface row matching both device and address. There
        /// is no insert fallback here, so if no such row exists nothing changes and no error is
        /// raised.
        /// </summary>
        internal override string UpdateNicFirmwareVersion
        {
            // Returns the same constant text on every call, so the statement can be cached or
            // reused with new parameters.
            get
            {
                // Matching on ip_address as well as device_id stops the value from spreading to
                // the device's other interface rows.
                return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""nic_firmware"" = @nic_firmware
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
            }
        }
        /// <summary>
        /// Reads one device's firmware row and adds the NIC firmware of the interface at the
        /// device's current address, taken from the Device table.
        /// </summary>
        internal override string SelectDeviceFirmwares
        {
            // The getter builds nothing at runtime. Callers supply only @device_id.
            get
            {
                // The INNER JOIN to Device gives no row if either the firmware row or the Device
                // row is missing. The LEFT JOIN leaves nic_firmware NULL when no interface row
                // matches the device's current ip_address.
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
        /// Reads a device's capability flags by name rather than with *, so the result keeps this
        /// fixed column set whatever else DeviceCapability holds.
        /// </summary>
        internal override string SelectDeviceCapabilities
        {
            // Constant text whose only parameter is @device_id.
            get
            {
                // Among the statements here, is_mfp is written only by the gateway INSERT path,
                // and support_finisher, support_fiery, sleep_level, is_location_writable and
                // is_asset_number_writable are not written by any of them. Their values come from
                // wherever else the table is filled.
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
        /// Full capability upsert keyed on device_id, using the same UPDATE-then-INSERT pattern as
        /// the firmware upsert. The SET list and the INSERT list name the same flags, so an
        /// existing row and a new row end up with the same columns filled.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilities
        {
            // Returns constant text. Every @ name in the string must be bound before running it.
            get
            {
                // The semicolon ends the UPDATE, but IF @@ROWCOUNT still reads its count because
                // nothing runs in between. For example, when no row exists for @device_id, 0 rows
                // are updated and the INSERT writes device_id plus every listed flag.
                return @"UPDATE ""DeviceCapability""
              SET ""color_mono"" = @color_mono
                  ,""support_duplexer"" = @support_duplexer
                  ,""support_hdd_ssd"" = @support_hdd_ssd
                  ,""support_scanner"" = @support_scanner
                  ,""support_fax"" = @support_fax
                  ,""support_staple"" = @support_staple
                  ,""support_punch"" = @support_punch
                  ,""support_card_reader"" = @support_card_reader
                  ,""allowlisting_value"" = @allowlisting_value
                  ,""secureboot_value"" = @secureboot_value
                  ,""secureboot_fw_value"" = @secureboot_fw_value
                  ,""support_address_book"" = @support_address_book
                  ,""support_document_box"" = @support_document_box
                  ,""support_user_list"" = @support_user_list
                  ,""support_job_log"" = @support_job_log
                  ,""is_scan_extension_activated"" = @is_scan_extension_activated
                  ,""is_pdf_searchable"" = @is_pdf_searchable
                  ,""is_optional_hdd_installed"" = @is_optional_hdd_installed
                  ,""is_ssl_supported"" = @is_ssl_supported
                  ,""is_ssl_enabled"" = @is_ssl_enabled
                  ,""is_wifi_connected"" = @is_wifi_connected
                  ,""support_maintenance_kit"" = @support_maintenance_kit
              WHERE ""device_id"" = @device_id;
              
              IF @@ROWCOUNT = 0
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
                      ,""support_maintenance_kit"")
                  VALUES
                      (@device_id
                      ,@color_mono
                      ,@support_duplexer
                      ,@support_hdd_ssd
                      ,@support_scanner
                      ,@support_fax
                      ,@support_staple
                      ,@support_punch
                      ,@support_card_reader
                      ,@allowlisting_value
                      ,@secureboot_value
                      ,@secureboot_fw_value
                      ,@support_address_book
                      ,@support_document_box
                      ,@support_user_list
                      ,@support_job_log
                      ,@is_scan_extension_activated
                      ,@is_pdf_searchable
                      ,@is_optional_hdd_installed
                      ,@is_ssl_supported
                      ,@is_ssl_enabled
                      ,@is_wifi_connected
                      ,@support_maintenance_kit);";
            }
        }
        /// <summary>
        /// Runtime-column variant of the capability upsert. It relies on QueriesMsSql for the
        /// statement text and on the caller for parameters that match the chosen columns.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilitiesExtended(List<string> columns)
        {
            // Delegates directly, so all column validation and ordering belong to the called
            // builder.
            return QueriesMsSql.InserOrUpdateDeviceCapabilities(columns);
        }

        /// <summary>
        /// Capability upsert with two column sets. On an existing row the UPDATE changes only the
        /// flags listed in SET and leaves the rest (color_mono, support_scanner, is_mfp and others)
        /// as they are. On a new row the INSERT writes a wider set.
        /// </summary>
        internal override string InserOrUpdateDeviceCapabilitiesGateway
        {
            // Constant text. The caller must bind the INSERT-only parameters such as @color_mono
            // and @is_mfp even when the row already exists.
            get
            {
                // For example, for an existing device only support_duplexer through
                // is_wifi_connected in the SET list are overwritten. For a new device, color_mono,
                // support_scanner, the list/book flags, is_ssl_supported and is_mfp are written
                // too. Columns such as support_card_reader and the secureboot values stay unset by
                // this path.
                return @"UPDATE ""DeviceCapability""
              SET ""support_duplexer"" = @support_duplexer
                  ,""support_hdd_ssd"" = @support_hdd_ssd
                  ,""support_fax"" = @support_fax
                  ,""support_staple"" = @support_staple
                  ,""support_punch"" = @support_punch
                  ,""is_scan_extension_activated"" = @is_scan_extension_activated
                  ,""is_pdf_searchable"" = @is_pdf_searchable
                  ,""is_optional_hdd_installed"" = @is_optional_hdd_installed
                  ,""is_ssl_enabled"" = @is_ssl_enabled
                  ,""is_wifi_connected"" = @is_wifi_connected
              WHERE ""device_id"" = @device_id;
              
              IF @@ROWCOUNT = 0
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
                      (@device_id
                      ,@color_mono
                      ,@support_duplexer
                      ,@support_hdd_ssd
                      ,@support_scanner
                      ,@support_fax
                      ,@support_staple
                      ,@support_punch
                      ,@support_address_book
                      ,@support_document_box
                      ,@support_user_list
                      ,@support_job_log
                      ,@is_scan_extension_activated
                      ,@is_pdf_searchable
                      ,@is_optional_hdd_installed
                      ,@is_ssl_supported
                      ,@is_ssl_enabled
                      ,@is_wifi_connected
                      ,@is_mfp);";
            }
        }
        /// <summary>
        /// Returns the view's id only when the view sits in a folder flagged as custom, so the
        /// caller learns the answer from whether a row comes back.
        /// </summary>
        internal override string IsViewCustom
        {
            // Only @viewId is bound.
            get
            {
                // The INNER JOIN drops views that have no matching folder row, so such a view
                // reads as not custom.
                return @"SELECT ""DeviceListView"".""view_id""
              FROM ""DeviceListFolder""
              INNER JOIN ""DeviceListView"" ON ""DeviceListFolder"".""folder_id"" = ""DeviceListView"".""folder_id""
              WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = @viewId";
            }
        }        

        /// <summary>
        /// FROM clause fragment with no SELECT list, meant to be joined to a select list and
        /// filters that use its aliases (d, dbi, dc, dni, dcp, dm, df, dcnt, dt, dtag, tpr, devc1,
        /// devc2, optional_functions). Every join except DeviceBaseInfo is LEFT, so a device with
        /// base info appears even when it has no other data.
        /// </summary>
        internal override string FromTablesQueryPart
        {
            // Takes no parameters, so it can be concatenated into different queries without adding
            // bindings.
            get
            {
                // For dcnt and dt, row_number ordered by id DESC keeps only the row with the
                // highest id per device (nmb = 1), so each device joins at most one counter row
                // and one toner row. Averages treat a missing color as 0 but still divide by four:
                // for example black 80, cyan NULL, yellow 60 and magenta 40 give (80+0+60+40)/4 =
                // 45. For tpr, MIN over a VALUES list skips NULLs, so exchange periods of 10,
                // NULL, 5 and 20 give 5, and all NULL gives NULL. Inside the certificate
                // subqueries, dc is a local alias for DeviceCertificates that hides the outer
                // DeviceCapability alias only within that scope. The certificate count is 0 when
                // no certificate is enrolled, and the earliest date falls back to 1900-01-01. For
                // optional_functions, each OptionalFunctions type value from 0 to 8 becomes its
                // own column under the alias shown, and the GROUP BY merges rows that are
                // identical in every one of those columns.
                return @"FROM ""Device"" AS ""d""
              INNER JOIN ""DeviceBaseInfo"" as ""dbi"" ON ""d"".""device_id"" = ""dbi"".""device_id""
              LEFT JOIN ""DeviceCapability"" AS ""dc"" ON ""d"".""device_id"" = ""dc"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" AS ""dni"" ON ""d"".""device_id"" = ""dni"".""device_id"" AND ""d"".""ip_address"" = ""dni"".""ip_address""
              LEFT JOIN ""DeviceConnectionParams"" AS ""dcp"" ON ""d"".""device_id"" = ""dcp"".""device_id"" AND ""d"".""ip_address"" = ""dcp"".""ip_address""
              LEFT JOIN ""DeviceMemory"" AS ""dm"" ON ""d"".""device_id"" = ""dm"".""device_id""
              LEFT JOIN ""DeviceFirmware"" AS ""df"" ON ""d"".""device_id"" = ""df"".""device_id""
              LEFT JOIN (
                  SELECT *, row_number() OVER (PARTITION BY ""device_id"" ORDER BY ""id"" DESC) AS ""nmb""
                  FROM ""DeviceCounter"") AS ""dcnt""
                  ON ""d"".""device_id"" = ""dcnt"".""device_id"" AND ""nmb"" = 1
              LEFT JOIN (
                  SELECT ""device_id"", 
                  ""toner_level_black"", ""toner_level_cyan"", ""toner_level_yellow"", ""toner_level_magenta"",
                  ""toner_level_black2"", ""toner_level_cyan2"", ""toner_level_yellow2"", ""toner_level_magenta2""
                      ,((ISNULL(""toner_level_black"", 0) + ISNULL(""toner_level_cyan"", 0) + ISNULL(""toner_level_yellow"", 0) + ISNULL(""toner_level_magenta"", 0)) / 4) AS ""average_toner_level""
                      ,((ISNULL(""toner_level_black2"", 0) + ISNULL(""toner_level_cyan2"", 0) + ISNULL(""toner_level_yellow2"", 0) + ISNULL(""toner_level_magenta2"", 0)) / 4) AS ""average_toner2_level""
                      ,row_number() OVER (PARTITION BY ""device_id"" ORDER BY ""id"" DESC) AS ""nmb1""
                  FROM ""DeviceToners"") AS ""dt""
                  ON ""d"".""device_id"" = ""dt"".""device_id"" AND ""nmb1"" = 1
              LEFT JOIN ""DeviceTag"" AS ""dtag"" ON ""d"".""device_id"" = ""dtag"".""device_id""
              LEFT JOIN (
                SELECT ""device_id""
                    ,(SELECT MIN(""ton_pred"")
                        FROM (
                            VALUES (""toner_exch_perd_black"")
                                ,(""toner_exch_perd_cyan"")
                                ,(""toner_exch_perd_yellow"")
                                ,(""toner_exch_perd_magenta"")
                            ) AS ""toner_pred""(""ton_pred"")
                        ) AS ""toner_prediction""
                    ,(SELECT MIN(""ton2_pred"")
                        FROM (
                            VALUES (""toner_exch_perd_black2"")
                                ,(""toner_exch_perd_cyan2"")
                                ,(""toner_exch_perd_yellow2"")
                                ,(""toner_exch_perd_magenta2"")
                            ) AS ""toner2_pred""(""ton2_pred"")
                        ) AS ""toner2_prediction""
                FROM ""Device"") AS ""tpr""
                ON ""d"".""device_id"" = ""tpr"".""device_id""
              LEFT JOIN
                  (SELECT device_id, COALESCE((
                      SELECT COUNT(*) 
                      FROM DeviceCertificates dc
                          INNER JOIN SCEPCertificatesDevice scd
                              ON dc.thumbprint = scd.cert_id AND dc.device_id = scd.device_id
                      WHERE dc.device_id = devc.device_id
                  ) ,0) AS enrolled_certificates_count
                  FROM ""Device"" devc) devc1
                  ON devc1.device_id = d.device_id
              LEFT JOIN
                  (SELECT device_id, COALESCE((
                      SELECT MIN(dc.expiration_date)
                      FROM DeviceCertificates dc
                          INNER JOIN SCEPCertificatesDevice scd
                              ON dc.thumbprint = scd.cert_id AND dc.device_id = scd.device_id
                      WHERE dc.device_id = devc.device_id
                  ), '1900-01-01') AS enrolled_certificates_min_date
                  FROM ""Device"" devc) devc2
                  ON devc2.device_id = d.device_id
              LEFT JOIN
                  (SELECT 
                      dbi_device_id,
                      dsk_license AS data_security_kit,
                      dgk_license AS printed_doc_guard_kit,
                      nfk_license AS net_fax_kit,
                      cak_license AS card_auth_kit,
                      ug33_license AS ug33,
                      ug34_license AS ug34,
                      dskf_license AS data_security_kit_f,
                      sek_license AS scan_ext_kit,
                      dsk10_license AS data_security_kit_10
                  FROM
                      (SELECT
                          device_id AS dbi_device_id
                      FROM DeviceBaseInfo) AS dbi
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS dsk_license
                      FROM OptionalFunctions WHERE type = 0) AS dsk ON dsk.device_id = dbi_device_id
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS dgk_license
                      FROM OptionalFunctions WHERE type = 1) AS dgk ON dgk.device_id = dbi_device_id
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS nfk_license
                      FROM OptionalFunctions WHERE type = 2) AS nfk ON nfk.device_id = dbi_device_id
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS cak_license
                      FROM OptionalFunctions WHERE type = 3) AS cak ON cak.device_id = dbi_device_id
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS ug33_license
                      FROM OptionalFunctions WHERE type = 4) AS ug33 ON ug33.device_id = dbi_device_id
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS ug34_license
                      FROM OptionalFunctions WHERE type = 5) AS ug34 ON ug34.device_id = dbi_device_id
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS dskf_license
                       FROM OptionalFunctions WHERE type = 6) AS dskf ON dskf.device_id = dbi_device_id
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS sek_license
                      FROM OptionalFunctions WHERE type = 7) AS sek ON sek.device_id = dbi_device_id
                  LEFT JOIN
                      (SELECT 
                          device_id,
                          license_type AS dsk10_license
                      FROM OptionalFunctions WHERE type = 8) AS dsk10 ON dsk10.device_id = dbi_device_id
                   GROUP BY
                       dbi_device_id,
                       dsk_license,
                       dgk_license,
                       nfk_license,
                       cak_license,
                       ug33_license,
                       ug34_license,
                       dskf_license,
                       sek_license,
                       dsk10_license 
                  ) AS optional_functions ON d.device_id = dbi_device_id
";
            }
        }

        internal override string SelectDeviceAlerts
        {
            // Parameters are @device_id and @maximum_completed_alerts.
            get
            {
                // The completed half sits in a derived table because ORDER BY cannot be attached
                // to a single member of a UNION. TOP makes the ORDER BY legal there. The open half
                // has no ORDER BY, so which open rows survive the limit is not defined. For
                // example, with a limit of 50 the result has at most 50 open and 50 completed
                // rows, 100 in all. The overall row order is also not guaranteed.
                return @"SELECT TOP (@maximum_completed_alerts) *
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0
              
              UNION ALL
              SELECT * FROM 
                  (SELECT TOP (@maximum_completed_alerts) *
                  FROM ""DeviceAlerts""
                  WHERE ""device_id"" = @device_id AND ""is_completed"" = 1
                  ORDER BY ""receive_time"" DESC) as alert";
            }
        }

        /// <summary>
        /// Closes every still-open alert for the device in one statement and stamps all of them
        /// with the same end time.
        /// </summary>
        internal override string SetAllCompletedDeviceAlerts
        {
            // Binds @device_id and @end_time.
            get
            {
                // The is_completed = 0 filter keeps end_time on alerts closed earlier from being
                // overwritten.
                return @"UPDATE ""DeviceAlerts""
              SET ""is_completed"" = 1,
                  ""end_time"" = @end_time
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0";
            }
        }

        /// <summary>
        /// Closes only the open alerts whose identity fields all match the given values.
        /// </summary>
        internal override string SetSpecialCompletedDeviceAlerts
        {
            // Binds @end_time, @device_id and the six identity parameters.
            get
            {
                // Every field is compared with =, so a NULL in any parameter or column never
                // matches and that alert stays open. "group" is quoted because GROUP is a reserved
                // word in SQL Server.
                return @"UPDATE ""DeviceAlerts""
              SET ""is_completed"" = 1,
                  ""end_time"" = @end_time
              WHERE ""device_id"" = @device_id
                  AND ""severity_level"" = @severity_level
                  AND ""training_level"" = @training_level
                  AND ""group"" = @group
                  AND ""group_index"" = @group_index
                  AND ""location"" = @location
                  AND ""code"" = @code
                  AND ""is_completed"" = 0";
            }
        }

        /// <summary>
        /// Adds one alert row. The caller supplies is_completed and end_time, so an alert can be
        /// stored already closed or still open.
        /// </summary>
        internal override string InsertDeviceAlerts
        {
            // Binds one parameter for each of the listed columns.
            get
            {
                // The column list and the VALUES list are matched by position, so any new column
                // must be added at the same place in both.
                return @"INSERT INTO ""DeviceAlerts""
                  (""device_id""
                  ,""is_completed""
                  ,""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""code_decoded""
                  ,""decoded_parameter""
                  ,""description""
                  ,""receive_time""
                  ,""end_time""
                  ,""total_pages""
                  ,""sys_up_time""
                  ,""sub_summary"")
              VALUES
                  (@device_id
                  ,@is_completed
                  ,@severity_level
                  ,@training_level
                  ,@group
                  ,@group_index
                  ,@location
                  ,@code
                  ,@code_decoded
                  ,@decoded_parameter
                  ,@description
                  ,@receive_time
                  ,@end_time
                  ,@total_pages
                  ,@sys_up_time
                  ,@sub_summary)";
            }
        }

        /// <summary>
        /// Reads the open alerts for a device, returning only the descriptive columns. device_id,
        /// is_completed, code_decoded and decoded_parameter are not included, unlike the full
        /// variant below.
        /// </summary>
        internal override string SelectAllCurrentDeviceAlerts
        {
            // Only @device_id is bound.
            get
            {
                // No ORDER BY is given, so row order is whatever the server returns.
                return @"SELECT ""severity_level""
                  ,""training_level""
                  ,""group""
                  ,""group_index""
                  ,""location""
                  ,""code""
                  ,""description""
                  ,""receive_time""
                  ,""end_time""
                  ,""total_pages""
                  ,""sys_up_time""
                  ,""sub_summary""
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0"
              ;
            }
            
        }

        /// <summary>
        /// Same filter as the current-alerts query but returns every column, for callers that need
        /// the decoded fields or the row's own columns.
        /// </summary>
        internal override string SelectFullAllCurrentDeviceAlerts
        {
            // Only @device_id is bound.
            get
            {
                // Matches SelectAllCurrentDeviceAlerts row for row and differs only in the columns
                // returned.
                return @"SELECT *
              FROM ""DeviceAlerts""
              WHERE ""device_id"" = @device_id AND ""is_completed"" = 0"
              ;
            }
            
        }

        /// <summary>
        /// Returns every stored toner reading for the device, where the FROM fragment keeps only
        /// the latest one.
        /// </summary>
        internal override string SelectHistoryTonersQuery
        {
            // Only @device_id is bound.
            get
            {
                // No ORDER BY and no limit are given, so callers that need the history in time
                // order must sort it themselves.
                return @"SELECT *
              FROM ""DeviceToners""
              WHERE ""device_id"" = @device_id";
            }
        }

    }
}
