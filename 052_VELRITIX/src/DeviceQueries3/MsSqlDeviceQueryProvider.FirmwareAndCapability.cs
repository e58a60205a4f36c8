/*
 * Supplies the SQL Server text that the device query layer runs for firmware, capability flags,
 * custom folder views, the device detail listing and alerts. Every method returns fixed text with
 * named parameters, so the caller must bind each name exactly as written. Only the two Build
 * methods vary their output, by passing a chosen column list to DeviceUpdateSql. The upserts use
 * an update-then-insert pattern driven by @@ROWCOUNT, so one call either changes a device's
 * existing row or creates it. Reads that need network data join on the IP address currently held
 * in Device, so values stored under another address are not returned.
 */
using System.Collections.Generic;
using DeviceQueries2;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries3
{
    internal sealed partial class MsSqlDeviceQueryProvider : QueryProvider2, IMsSqlQueryProviderType
    {
        #region Firmware

        /// <summary>
        /// Full upsert of the firmware row for one device, with every version column written on
        /// each call.
        /// </summary>
        internal override string UpsertDeviceFirmwareSql()
            {
                // Runs as update-then-insert keyed on device_id: the INSERT runs only when
                // @@ROWCOUNT shows the UPDATE matched nothing. The SET list and the INSERT column
                // list name the same columns, so a column added to one part must also be added to
                // the other, and to the VALUES list, in the same position. All of these parameters
                // must be bound on every call, because the batch is compiled as a whole.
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

        /// <summary>
        /// Returns the statement built from the firmware columns named in sel.
        /// UpsertDeviceFirmwareSql, by contrast, rewrites every version column and needs all of its
        /// parameters bound. This method passes the list on unchanged and adds no checks of its
        /// own, so BuildFirmwareUpdate decides what happens with an empty list, a null list or a
        /// repeated name. Callers need to bind only the parameters that the built text names.
        /// </summary>
        internal override string BuildFirmwareStatement(List<string> sel)
        {
            // Delegates to DeviceUpdateSql, so the statement covers only the columns named in sel.
            return DeviceUpdateSql.BuildFirmwareUpdate(sel);
        }

        internal override string UpdateNicFirmwareSql()
            {
                // Matches on both device_id and ip_address, so it changes nothing when the passed
                // address is not the one stored for the interface.
                return @"UPDATE ""DeviceNetworkInterfaces""
              SET ""nic_firmware"" = @nic_firmware
              WHERE ""device_id"" = @device_id AND ""ip_address"" = @ip_address;";
            }

        internal override string SelectFirmwareWithNicSql()
            {
                // Returns every DeviceFirmware column plus nic_firmware from the interface at the
                // device's current IP address. The inner join to Device means no row is returned
                // when the Device row is missing. The left join leaves nic_firmware NULL when no
                // interface matches that address.
                return @"SELECT
                ""DeviceFirmware"".*,
                ""dni"".""nic_firmware""
              FROM ""DeviceFirmware""
              INNER JOIN ""Device"" ""d"" ON ""DeviceFirmware"".""device_id"" = ""d"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ""dni"" ON ""dni"".""device_id"" = ""d"".""device_id"" AND ""dni"".""ip_address"" = ""d"".""ip_address""
              WHERE ""DeviceFirmware"".""device_id"" = @device_id";
            }
        #endregion

        internal override string SelectCapabilitySql()
            {
                // Reads the stored capability flags for one device and returns no row when none
                // have been saved yet. is_wifi_connected is not part of this list.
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

        /// <summary>
        /// Full upsert of the capability flags for one device.
        /// </summary>
        internal override string UpsertDeviceCapabilitySql()
            {
                // Runs as update-then-insert: the INSERT runs only when the UPDATE matched no row
                // for @device_id. support_finisher, support_fiery, sleep_level,
                // is_location_writable and is_asset_number_writable are written by neither
                // part. They keep their stored values on update and take the table defaults on
                // insert. is_wifi_connected is written here even though SelectCapabilitySql does
                // not read it back.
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
                  ,""is_mfp"" = @is_mfp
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
                      ,""is_mfp""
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
                      ,@is_mfp
                      ,@support_maintenance_kit);";
            }

        /// <summary>
        /// Returns the statement built from the capability columns named in sel. This method passes
        /// sel on unchanged with no checks, so BuildCapabilityUpdate decides how an empty, null or
        /// repeated entry is handled. It sits between the two fixed statements:
        /// UpsertDeviceCapabilitySql always writes the same twenty-three flags and
        /// UpsertDeviceCapabilityPartialSql always updates the same ten. This one instead changes
        /// with the caller's choice, and only the parameters the built text names need binding.
        /// </summary>
        internal override string BuildCapabilityStatement(List<string> sel)
        {
            // Delegates to DeviceUpdateSql, so the statement covers only the columns named in sel.
            return DeviceUpdateSql.BuildCapabilityUpdate(sel);
        }

        /// <summary>
        /// Upsert that changes only a subset of the capability flags when the row already exists.
        /// </summary>
        internal override string UpsertDeviceCapabilityPartialSql()
            {
                // The UPDATE changes only ten columns, while the INSERT fallback writes more,
                // including color_mono, support_scanner, the address book, document box, user list
                // and job log flags, is_ssl_supported and is_mfp. SQL Server compiles the whole
                // batch before running it, so every parameter named in the INSERT must be bound
                // even when the row already exists. On an existing row, the columns missing from
                // the SET list keep their stored values.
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

        internal override string SelectCustomFolderViewIdSql()
            {
                // Returns the view_id only when its folder is marked as custom. An empty result
                // means the view does not exist or belongs to a folder that is not custom.
                return @"SELECT ""DeviceListView"".""view_id""
              FROM ""DeviceListFolder""
              INNER JOIN ""DeviceListView"" ON ""DeviceListFolder"".""folder_id"" = ""DeviceListView"".""folder_id""
              WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = @viewId";
            }

        /// <summary>
        /// Returns only a FROM clause with its joins, with no SELECT list, WHERE or ORDER BY. A
        /// caller must put a select list that names these aliases in front of it to form a query.
        /// The only inner join is to DeviceBaseInfo, so a device lacking that row is dropped; every
        /// other source is a left join and yields NULLs when absent. Each OptionalFunctions type
        /// value from 0 to 8 fills one license column, which is NULL when the device has no row of
        /// that type. Sources joined on device_id alone, such as DeviceTag and AccountDevice, give
        /// one output row per match, so a device can repeat.
        /// </summary>
        internal override string DeviceDetailsSql()
            {
                // Counter and toner rows are numbered newest first by id per device, and only
                // number 1 is kept: ids 5, 9 and 12 keep 12. A missing toner level counts as 0 but
                // the divisor stays 4, so 80, 60, NULL and 40 average 180/4 = 45. Each prediction
                // column takes the smallest non-NULL of four values, so 30, 12, NULL and 45 give
                // 12. AccountCounters values not above -1 become NULL and are skipped before a
                // device's rows are summed, so 100, -1 and 50 give 150. A certificate counts only
                // when its thumbprint matches a cert_id in SCEPCertificatesDevice for the same
                // device. The inner dc alias there does not clash with the outer one.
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
              LEFT JOIN ""AccountDevice"" AS ""ad"" ON ""d"".""device_id"" = ""ad"".""device_id""
              LEFT JOIN
                (
                    SELECT ""device_id""
                        ,SUM(case when ""print_total"" > -1 then ""print_total"" else NULL end) as ""print_total""
                        ,SUM(case when ""print_fullcolor"" > -1 then ""print_fullcolor"" else NULL end) as ""print_fullcolor""
                        ,SUM(case when ""print_fullcolor_level1"" > -1 then ""print_fullcolor_level1"" else NULL end) as ""print_fullcolor_level1""
                        ,SUM(case when ""print_fullcolor_level2"" > -1 then ""print_fullcolor_level2"" else NULL end) as ""print_fullcolor_level2""
                        ,SUM(case when ""print_fullcolor_level3"" > -1 then ""print_fullcolor_level3"" else NULL end) as ""print_fullcolor_level3""
                        ,SUM(case when ""print_singlecolor"" > -1 then ""print_singlecolor"" else NULL end) as ""print_singlecolor""
                        ,SUM(case when ""print_monocolor"" > -1 then ""print_monocolor"" else NULL end) as ""print_monocolor""
                        ,SUM(case when ""copy_total"" > -1 then ""copy_total"" else NULL end) as ""copy_total""
                        ,SUM(case when ""copy_fullcolor"" > -1 then ""copy_fullcolor"" else NULL end) as ""copy_fullcolor""
                        ,SUM(case when ""copy_fullcolor_level1"" > -1 then ""copy_fullcolor_level1"" else NULL end) as ""copy_fullcolor_level1""
                        ,SUM(case when ""copy_fullcolor_level2"" > -1 then ""copy_fullcolor_level2"" else NULL end) as ""copy_fullcolor_level2""
                        ,SUM(case when ""copy_fullcolor_level3"" > -1 then ""copy_fullcolor_level3"" else NULL end) as ""copy_fullcolor_level3""
                        ,SUM(case when ""copy_singlecolor"" > -1 then ""copy_singlecolor"" else NULL end) as ""copy_singlecolor""
                        ,SUM(case when ""copy_monocolor"" > -1 then ""copy_monocolor"" else NULL end) as ""copy_monocolor""
                        ,SUM(case when ""fax_receive"" > -1 then ""fax_receive"" else NULL end) as ""fax_receive""
                        ,SUM(case when ""scan_total"" > -1 then ""scan_total"" else NULL end) as ""scan_total""
                        ,SUM(case when ""scan_copy"" > -1 then ""scan_copy"" else NULL end) as ""scan_copy""
                        ,SUM(case when ""scan_fax"" > -1 then ""scan_fax"" else NULL end) as ""scan_fax""
                        ,SUM(case when ""scan_other"" > -1 then ""scan_other"" else NULL end) as ""scan_other""
                        ,SUM(case when ""fax_transmission_pages"" > -1 then ""fax_transmission_pages"" else NULL end) as ""fax_transmission_pages""
                        ,SUM(case when ""fax_transmission_time"" > -1 then ""fax_transmission_time"" else NULL end) as ""fax_transmission_time""
                    FROM ""AccountCounters""
                    GROUP BY ""device_id""
                ) AS ""acpd""
                ON ""d"".""device_id"" = ""acpd"".""device_id""

";
            }

        /// <summary>
        /// Open alerts for one device, followed by its most recent completed ones.
        /// </summary>
        internal override string SelectRecentAlertsSql()
            {
                // The first half returns open alerts in no stated order. The second half returns
                // the most recent completed alerts by receive_time. The
                // @maximum_completed_alerts value caps only the completed half, so every open
                // alert is returned. The completed half sits inside a derived table because SQL
                // Server does not accept ORDER BY on one member of a UNION ALL. Both halves select
                // *, so they share the DeviceAlerts column list.
                return @"SELECT *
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
}
