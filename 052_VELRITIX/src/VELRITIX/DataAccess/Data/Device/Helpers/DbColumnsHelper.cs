/*
 * Builds lists of database column names from the boolean flags on device models, with one overload
 * per model type: device details, firmware, counters, toners and capabilities. Each overload
 * checks one flag per property and appends that property's column name when the flag is true, so
 * the result names only the columns the caller has marked. Names come out in the order of the if
 * statements, not in the order the model declares its properties. The overloads share no state and
 * can be called in any order. Only the toner overload takes a second argument, a table name, which
 * picks one of two column sets that share no names.
 */
using OBROVIK.DataAccess.DbController;
using VELRITIX.Utility.DomainModel.Device;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    /// <summary>
    /// Every member is static and builds a new list on each call, so the class holds no state and
    /// caches nothing between calls.
    /// </summary>
    internal class DbColumnsHelper
    {
        /// <summary>
        /// Maps DeviceModelExtended's *Specified flags to device columns, up to twenty-one of them.
        /// The argument is read without a null check. With no flag set the result is an empty list,
        /// not null. With only HostNameSpecified and LocationSpecified set the result is
        /// [host_name, sys_location], in that order because the host_name check comes first.
        /// </summary>
        internal static List<string> GetSpecifiedColumns(DeviceModelExtended device)
        {
            // Each true flag below appends exactly one name, and every name in this overload is
            // distinct, so no name can appear twice in this result.
            List<string> columns = new List<string>();
            // Where no exception is noted, the column is the snake_case form of the property name
            // without Specified, e.g. BaseModelNameSpecified adds base_model_name.
            if (device.BaseModelNameSpecified)
            {
                columns.Add("base_model_name");
            }
            if (device.SubnetMaskSpecified)
            {
                columns.Add("subnet_mask");
            }
            if (device.PrintSpeedSpecified)
            {
                columns.Add("print_speed");
            }
            // The property name and the column name differ here. The RegistrationStatus flag
            // controls the registered_to_dordalix column, so rename both sides together.
            if (device.RegistrationStatusSpecified)
            {
                columns.Add("registered_to_dordalix");
            }
            if (device.ServerUrlSpecified)
            {
                columns.Add("server_url");
            }
            // AuthMode is stored under the longer column name authenticate_mode, so a search for
            // auth_mode will not find it.
            if (device.AuthModeSpecified)
            {
                columns.Add("authenticate_mode");
            }
            if (device.OemBrandNameSpecified)
            {
                columns.Add("oem_brand_name");
            }
            if (device.EquipmentIdSpecified)
            {
                columns.Add("equipment_id");
            }
            // MACAddress becomes mac_address, with MAC treated as one lower-case word.
            if (device.MACAddressSpecified)
            {
                columns.Add("mac_address");
            }
            if (device.HostNameSpecified)
            {
                columns.Add("host_name");
            }
            // Description and Location map to sys_description and sys_location; only the column
            // names carry the sys_ prefix.
            if (device.DescriptionSpecified)
            {
                columns.Add("sys_description");
            }
            if (device.LocationSpecified)
            {
                columns.Add("sys_location");
            }
            // Several of the following properties use shortened words (ScanExt, OptHdd, Loc,
            // AssetNum) that the columns spell out in full, e.g. IsLocWritableSpecified adds
            // is_location_writable and IsAssetNumWriteSpecified adds is_asset_number_writable.
            if (device.IsScanExtActivatedSpecified)
            {
                columns.Add("is_scan_extension_activated");
            }
            if (device.IsPdfSearchableSpecified)
            {
                columns.Add("is_pdf_searchable");
            }
            // IsHddSsdSupported and IsFaxSupported reverse the word order into support_hdd_ssd and
            // support_fax. These two names, along with is_optional_hdd_installed,
            // is_scan_extension_activated, is_pdf_searchable and is_wifi_connected, are also
            // produced by the DeviceCapabilityExtended overload, so a caller that merges both
            // lists can receive the same name twice.
            if (device.IsHddSsdSupportedSpecified)
            {
                columns.Add("support_hdd_ssd");
            }
            if (device.IsFaxSupportedSpecified)
            {
                columns.Add("support_fax");
            }
            if (device.IsOptHddInstalledSpecified)
            {
                columns.Add("is_optional_hdd_installed");
            }
            if (device.IsLocWritableSpecified)
            {
                columns.Add("is_location_writable");
            }
            if (device.IsAssetNumWriteSpecified)
            {
                columns.Add("is_asset_number_writable");
            }
            if (device.IsWifiConnectedSpecified)
            {
                columns.Add("is_wifi_connected");
            }
            // IsDualContainer maps to support_dual_container, not to an is_ column like its
            // neighbours.
            if (device.IsDualContainerSpecified)
            {
                columns.Add("support_dual_container");
            }
            // The list length equals the number of true flags, from zero up to twenty-one.
            return columns;
        }
        /// <summary>
        /// Maps DeviceFirmwareExtended's *Specified flags to firmware columns by the same one-flag,
        /// one-column rule. The checks fall into three runs: forty-two component firmware entries,
        /// then fifteen application and platform entries from ProductLinePlatform to
        /// PackageVersionInfo, then the two *FromTable entries, for at most fifty-nine names. With
        /// none set the result is empty.
        /// </summary>
        internal static List<string> GetSpecifiedColumns(DeviceFirmwareExtended fw)
        {
            List<string> columns = new List<string>();
            if (fw.SystemFirmwareSpecified)
            {
                columns.Add("system_firmware");
            }
            if (fw.ScannerFirmwareSpecified)
            {
                columns.Add("scanner_firmware");
            }
            if (fw.FaxFirmwarePort1Specified)
            {
                columns.Add("fax_firmware_port1");
            }
            if (fw.FaxFirmwarePort2Specified)
            {
                columns.Add("fax_firmware_port2");
            }
            if (fw.PanelFirmwareSpecified)
            {
                columns.Add("panel_firmware");
            }
            // HyPasFirmware is stored in hypas_emd_firmware; the column has an extra _emd segment
            // that the property name lacks.
            if (fw.HyPasFirmwareSpecified)
            {
                columns.Add("hypas_emd_firmware");
            }
            if (fw.BrowserFirmwareSpecified)
            {
                columns.Add("browser_firmware");
            }
            if (fw.EngineFirmwareSpecified)
            {
                columns.Add("engine_firmware");
            }
            if (fw.CardReaderFirmwareSpecified)
            {
                columns.Add("card_reader_firmware");
            }
            // Card reader firmware and the card reader app use separate flags and separate
            // columns.
            if (fw.CardReaderAppSpecified)
            {
                columns.Add("card_reader_app");
            }
            // The digit moves in these names: ColorFirmware1 becomes color1_firmware and
            // ColorFirmware2 becomes color2_firmware.
            if (fw.ColorFirmware1Specified)
            {
                columns.Add("color1_firmware");
            }
            if (fw.ColorFirmware2Specified)
            {
                columns.Add("color2_firmware");
            }
            if (fw.FaxSystemFirmwareSpecified)
            {
                columns.Add("fax_system_firmware");
            }
            if (fw.MotorFirmwareSpecified)
            {
                columns.Add("motor_firmware");
            }
            // HighVolt is written as one word, highvolt_firmware, not split with an underscore.
            if (fw.HighVoltFirmwareSpecified)
            {
                columns.Add("highvolt_firmware");
            }
            // Unit numbers stay next to the word as in the property, e.g. Mailbox3000Firmware
            // gives mailbox3000_firmware.
            if (fw.Mailbox3000FirmwareSpecified)
            {
                columns.Add("mailbox3000_firmware");
            }
            if (fw.Finisher1000FirmwareSpecified)
            {
                columns.Add("finisher1000_firmware");
            }
            if (fw.Finisher3000MainframeFirmwareSpecified)
            {
                columns.Add("finisher3000_mainframe_firmware");
            }
            if (fw.Feeder3000FirmwareSpecified)
            {
                columns.Add("feeder3000_firmware");
            }
            if (fw.SleepFirmwareSpecified)
            {
                columns.Add("sleep_firmware");
            }
            // This column is shortened to panel_optional_language_fw, so a lookup that assumes the
            // full _firmware suffix will miss it.
            if (fw.PanelOptionalLanguageFirmwareSpecified)
            {
                columns.Add("panel_optional_language_fw");
            }
            if (fw.OptionalLanguagesFirmwareSpecified)
            {
                columns.Add("optional_languages_firmware");
            }
            if (fw.PanelDictionaryFirmwareSpecified)
            {
                columns.Add("panel_dictionary_firmware");
            }
            if (fw.Feeder500FirmwareSpecified)
            {
                columns.Add("feeder500_firmware");
            }
            if (fw.Finisher3000MiddleFirmwareSpecified)
            {
                columns.Add("finisher3000_middle_firmware");
            }
            if (fw.ColorTable1ForCopyFirmwareSpecified)
            {
                columns.Add("color_table1_for_copy_firmware");
            }
            if (fw.ColorTable2ForCopyFirmwareSpecified)
            {
                columns.Add("color_table2_for_copy_firmware");
            }
            if (fw.SolutionFirmwareSpecified)
            {
                columns.Add("solution_firmware");
            }
            if (fw.DocumentProcessorFirmwareSpecified)
            {
                columns.Add("document_processor_firmware");
            }
            // DuplexDocumentProcessor has no Firmware in either name, so its column is just
            // duplex_document_processor.
            if (fw.DuplexDocumentProcessorSpecified)
            {
                columns.Add("duplex_document_processor");
            }
            if (fw.Feeder500ExFirmwareSpecified)
            {
                columns.Add("feeder500_ex_firmware");
            }
            // SubPanel becomes subpanel_firmware, with no underscore between sub and panel.
            if (fw.SubPanelFirmwareSpecified)
            {
                columns.Add("subpanel_firmware");
            }
            if (fw.OCRFirmwareSpecified)
            {
                columns.Add("ocr_firmware");
            }
            if (fw.ECMFirmwareSpecified)
            {
                columns.Add("ecm_firmware");
            }
            if (fw.Finisher300InnerFirmwareSpecified)
            {
                columns.Add("finisher300_inner_firmware");
            }
            if (fw.FeederCommonFirmwareSpecified)
            {
                columns.Add("feeder_common_firmware");
            }
            // Both unit numbers are run together in finisher10003000_main_firmware, just as in the
            // property name Finisher10003000MainFirmware.
            if (fw.Finisher10003000MainFirmwareSpecified)
            {
                columns.Add("finisher10003000_main_firmware");
            }
            if (fw.DocumentFinisherFirmwareSpecified)
            {
                columns.Add("document_finisher_firmware");
            }
            if (fw.Finisher4000BookletFirmwareSpecified)
            {
                columns.Add("finisher4000_booklet_firmware");
            }
            if (fw.OptionalCassette2FirmwareSpecified)
            {
                columns.Add("optional_cassette2_firmware");
            }
            if (fw.OptionalCassette3FirmwareSpecified)
            {
                columns.Add("optional_cassette3_firmware");
            }
            if (fw.OptionalCassette4FirmwareSpecified)
            {
                columns.Add("optional_cassette4_firmware");
            }

            // From here the entries are applications and platform components rather than *Firmware
            // properties, and their columns have no _firmware suffix, e.g. CopyAppSpecified adds
            // copy_app.
            if (fw.ProductLinePlatformSpecified)
            {
                columns.Add("product_line_platform");
            }
            if (fw.ExtensionServicePlatformSpecified)
            {
                columns.Add("extension_service_platform");
            }
            if (fw.CommonBasicAppSpecified)
            {
                columns.Add("common_basic_app");
            }
            if (fw.SystemSettingAppSpecified)
            {
                columns.Add("system_setting_app");
            }
            // The property is spelled MaintenaceAppSpecified while the column is maintenance_app;
            // search for both spellings when renaming.
            if (fw.MaintenaceAppSpecified)
            {
                columns.Add("maintenance_app");
            }
            if (fw.CopyAppSpecified)
            {
                columns.Add("copy_app");
            }
            if (fw.PrintAppSpecified)
            {
                columns.Add("print_app");
            }
            if (fw.SendAppSpecified)
            {
                columns.Add("send_app");
            }
            if (fw.BoxAppSpecified)
            {
                columns.Add("box_app");
            }
            if (fw.FaxAppSpecified)
            {
                columns.Add("fax_app");
            }
            if (fw.WebPageAppSpecified)
            {
                columns.Add("web_page_app");
            }
            // AUTHApp is written in lower case as auth_app.
            if (fw.AUTHAppSpecified)
            {
                columns.Add("auth_app");
            }
            if (fw.PanelControlSystemAppSpecified)
            {
                columns.Add("panel_control_system_app");
            }
            if (fw.ServiceCooperationAppSpecified)
            {
                columns.Add("service_cooperation_app");
            }
            if (fw.PackageVersionInfoSpecified)
            {
                columns.Add("package_version_info");
            }

            // The last two flags map to firmware_fromtable and firmware_details_fromtable, where
            // fromtable is written as one word.
            if (fw.FirmwareFromTableSpecified)
            {
                columns.Add("firmware_fromtable");
            }

            if (fw.FirmwareDetailsFromTableSpecified)
            {
                columns.Add("firmware_details_fromtable");
            }

            return columns;
        }
        /// <summary>
        /// Maps DeviceCountersBase flags to counter columns. Unlike the device and firmware
        /// overloads, these flags end in Flag rather than Specified. Most groups (each paper size,
        /// Banner1/2, Other1/2) have six variants: black and white, full color, its high, low and
        /// middle levels, and single color. The copier, printer, duplex and N-in-1 counters are
        /// interleaved among those groups. Per-size totals and sixteen general counters follow.
        /// </summary>
        internal static List<string> GetSpecifiedColumns(DeviceCountersBase counters)
        {
            List<string> columns = new List<string>();
            // Size groups follow one pattern: the column is the property name without Flag, in
            // snake_case. For example, A3BlackAndWhiteFlag adds a3_black_and_white and
            // A3FullColorHighFlag adds a3_full_color_high.
            if (counters.A3BlackAndWhiteFlag)
            {
                columns.Add("a3_black_and_white");
            }
            if (counters.A3FullColorFlag)
            {
                columns.Add("a3_full_color");
            }
            if (counters.A3FullColorHighFlag)
            {
                columns.Add("a3_full_color_high");
            }
            if (counters.A3FullColorLowFlag)
            {
                columns.Add("a3_full_color_low");
            }
            if (counters.A3FullColorMiddleFlag)
            {
                columns.Add("a3_full_color_middle");
            }
            if (counters.A3SingleColorFlag)
            {
                columns.Add("a3_single_color");
            }
            if (counters.A4BlackAndWhiteFlag)
            {
                columns.Add("a4_black_and_white");
            }
            if (counters.A4FullColorFlag)
            {
                columns.Add("a4_full_color");
            }
            if (counters.A4FullColorHighFlag)
            {
                columns.Add("a4_full_color_high");
            }
            if (counters.A4FullColorLowFlag)
            {
                columns.Add("a4_full_color_low");
            }
            if (counters.A4FullColorMiddleFlag)
            {
                columns.Add("a4_full_color_middle");
            }
            if (counters.A4SingleColorFlag)
            {
                columns.Add("a4_single_color");
            }
            if (counters.A5BlackAndWhiteFlag)
            {
                columns.Add("a5_black_and_white");
            }
            if (counters.A5FullColorFlag)
            {
                columns.Add("a5_full_color");
            }
            if (counters.A5FullColorHighFlag)
            {
                columns.Add("a5_full_color_high");
            }
            if (counters.A5FullColorLowFlag)
            {
                columns.Add("a5_full_color_low");
            }
            if (counters.A5FullColorMiddleFlag)
            {
                columns.Add("a5_full_color_middle");
            }
            if (counters.A5SingleColorFlag)
            {
                columns.Add("a5_single_color");
            }
            if (counters.B4BlackAndWhiteFlag)
            {
                columns.Add("b4_black_and_white");
            }
            if (counters.B4FullColorFlag)
            {
                columns.Add("b4_full_color");
            }
            if (counters.B4FullColorHighFlag)
            {
                columns.Add("b4_full_color_high");
            }
            if (counters.B4FullColorLowFlag)
            {
                columns.Add("b4_full_color_low");
            }
            if (counters.B4FullColorMiddleFlag)
            {
                columns.Add("b4_full_color_middle");
            }
            if (counters.B4SingleColorFlag)
            {
                columns.Add("b4_single_color");
            }
            if (counters.B5BlackAndWhiteFlag)
            {
                columns.Add("b5_black_and_white");
            }
            if (counters.B5FullColorFlag)
            {
                columns.Add("b5_full_color");
            }
            if (counters.B5FullColorHighFlag)
            {
                columns.Add("b5_full_color_high");
            }
            if (counters.B5FullColorLowFlag)
            {
                columns.Add("b5_full_color_low");
            }
            if (counters.B5FullColorMiddleFlag)
            {
                columns.Add("b5_full_color_middle");
            }
            if (counters.B5SingleColorFlag)
            {
                columns.Add("b5_single_color");
            }
            // Banner1 and Banner2 repeat the six-variant pattern, with the digit kept right after
            // the word, as in banner1_full_color.
            if (counters.Banner1BlackAndWhiteFlag)
            {
                columns.Add("banner1_black_and_white");
            }
            if (counters.Banner1FullColorFlag)
            {
                columns.Add("banner1_full_color");
            }
            if (counters.Banner1FullColorHighFlag)
            {
                columns.Add("banner1_full_color_high");
            }
            if (counters.Banner1FullColorLowFlag)
            {
                columns.Add("banner1_full_color_low");
            }
            if (counters.Banner1FullColorMiddleFlag)
            {
                columns.Add("banner1_full_color_middle");
            }
            if (counters.Banner1SingleColorFlag)
            {
                columns.Add("banner1_single_color");
            }
            if (counters.Banner2BlackAndWhiteFlag)
            {
                columns.Add("banner2_black_and_white");
            }
            if (counters.Banner2FullColorFlag)
            {
                columns.Add("banner2_full_color");
            }
            if (counters.Banner2FullColorHighFlag)
            {
                columns.Add("banner2_full_color_high");
            }
            if (counters.Banner2FullColorLowFlag)
            {
                columns.Add("banner2_full_color_low");
            }
            if (counters.Banner2FullColorMiddleFlag)
            {
                columns.Add("banner2_full_color_middle");
            }
            if (counters.Banner2SingleColorFlag)
            {
                columns.Add("banner2_single_color");
            }
            // The copier group here starts at full color. copier_black_and_white is added near the
            // end with the general counters, so the copier columns are not next to each other in
            // the result.
            if (counters.CopierFullColorFlag)
            {
                columns.Add("copier_full_color");
            }
            if (counters.CopierFullColorHighFlag)
            {
                columns.Add("copier_full_color_high");
            }
            if (counters.CopierFullColorLowFlag)
            {
                columns.Add("copier_full_color_low");
            }
            if (counters.CopierFullColorMiddleFlag)
            {
                columns.Add("copier_full_color_middle");
            }
            if (counters.CopierSingleColorFlag)
            {
                columns.Add("copier_single_color");
            }
            // DuplexOneSided and DuplexTwoSided map to duplex_one_side and duplex_two_side, using
            // the singular side in the column.
            if (counters.DuplexOneSidedFlag)
            {
                columns.Add("duplex_one_side");
            }
            if (counters.DuplexTwoSidedFlag)
            {
                columns.Add("duplex_two_side");
            }
            if (counters.DuplexTotalFlag)
            {
                columns.Add("duplex_total");
            }
            if (counters.FolioBlackAndWhiteFlag)
            {
                columns.Add("folio_black_and_white");
            }
            if (counters.FolioFullColorFlag)
            {
                columns.Add("folio_full_color");
            }
            if (counters.FolioFullColorHighFlag)
            {
                columns.Add("folio_full_color_high");
            }
            if (counters.FolioFullColorLowFlag)
            {
                columns.Add("folio_full_color_low");
            }
            if (counters.FolioFullColorMiddleFlag)
            {
                columns.Add("folio_full_color_middle");
            }
            if (counters.FolioSingleColorFlag)
            {
                columns.Add("folio_single_color");
            }
            // N-in-1 counters are written as words run together, e.g. FourInOneTotalFlag adds
            // fourinone_total.
            if (counters.FourInOneTotalFlag)
            {
                columns.Add("fourinone_total");
            }
            if (counters.OneInOneTotalFlag)
            {
                columns.Add("oneinone_total");
            }
            if (counters.TwoInOneTotalFlag)
            {
                columns.Add("twoinone_total");
            }
            if (counters.LedgerBlackAndWhiteFlag)
            {
                columns.Add("ledger_black_and_white");
            }
            if (counters.LedgerFullColorFlag)
            {
                columns.Add("ledger_full_color");
            }
            if (counters.LedgerFullColorHighFlag)
            {
                columns.Add("ledger_full_color_high");
            }
            if (counters.LedgerFullColorLowFlag)
            {
                columns.Add("ledger_full_color_low");
            }
            if (counters.LedgerFullColorMiddleFlag)
            {
                columns.Add("ledger_full_color_middle");
            }
            if (counters.LedgerSingleColorFlag)
            {
                columns.Add("ledger_single_color");
            }
            if (counters.LetterBlackAndWhiteFlag)
            {
                columns.Add("letter_black_and_white");
            }
            if (counters.LetterFullColorFlag)
            {
                columns.Add("letter_full_color");
            }
            if (counters.LetterFullColorHighFlag)
            {
                columns.Add("letter_full_color_high");
            }
            if (counters.LetterFullColorLowFlag)
            {
                columns.Add("letter_full_color_low");
            }
            if (counters.LetterFullColorMiddleFlag)
            {
                columns.Add("letter_full_color_middle");
            }
            if (counters.LetterSingleColorFlag)
            {
                columns.Add("letter_single_color");
            }
            if (counters.Other1BlackAndWhiteFlag)
            {
                columns.Add("other1_black_and_white");
            }
            if (counters.Other1FullColorFlag)
            {
                columns.Add("other1_full_color");
            }
            if (counters.Other1FullColorHighFlag)
            {
                columns.Add("other1_full_color_high");
            }
            if (counters.Other1FullColorLowFlag)
            {
                columns.Add("other1_full_color_low");
            }
            if (counters.Other1FullColorMiddleFlag)
            {
                columns.Add("other1_full_color_middle");
            }
            if (counters.Other1SingleColorFlag)
            {
                columns.Add("other1_single_color");
            }
            if (counters.Other2BlackAndWhiteFlag)
            {
                columns.Add("other2_black_and_white");
            }
            if (counters.Other2FullColorFlag)
            {
                columns.Add("other2_full_color");
            }
            if (counters.Other2FullColorHighFlag)
            {
                columns.Add("other2_full_color_high");
            }
            if (counters.Other2FullColorLowFlag)
            {
                columns.Add("other2_full_color_low");
            }
            if (counters.Other2FullColorMiddleFlag)
            {
                columns.Add("other2_full_color_middle");
            }
            if (counters.Other2SingleColorFlag)
            {
                columns.Add("other2_single_color");
            }
            if (counters.LegalBlackAndWhiteFlag)
            {
                columns.Add("legal_black_and_white");
            }
            if (counters.LegalFullColorFlag)
            {
                columns.Add("legal_full_color");
            }
            if (counters.LegalFullColorHighFlag)
            {
                columns.Add("legal_full_color_high");
            }
            if (counters.LegalFullColorLowFlag)
            {
                columns.Add("legal_full_color_low");
            }
            if (counters.LegalFullColorMiddleFlag)
            {
                columns.Add("legal_full_color_middle");
            }
            if (counters.LegalSingleColorFlag)
            {
                columns.Add("legal_single_color");
            }
            // The printer group starts at full color; printer_black_and_white is the last check in
            // the method.
            if (counters.PrinterFullColorFlag)
            {
                columns.Add("printer_full_color");
            }
            if (counters.PrinterFullColorHighFlag)
            {
                columns.Add("printer_full_color_high");
            }
            if (counters.PrinterFullColorLowFlag)
            {
                columns.Add("printer_full_color_low");
            }
            if (counters.PrinterFullColorMiddleFlag)
            {
                columns.Add("printer_full_color_middle");
            }
            if (counters.StatementBlackAndWhiteFlag)
            {
                columns.Add("statement_black_and_white");
            }
            if (counters.StatementFullColorFlag)
            {
                columns.Add("statement_full_color");
            }
            if (counters.StatementFullColorHighFlag)
            {
                columns.Add("statement_full_color_high");
            }
            if (counters.StatementFullColorLowFlag)
            {
                columns.Add("statement_full_color_low");
            }
            if (counters.StatementFullColorMiddleFlag)
            {
                columns.Add("statement_full_color_middle");
            }
            if (counters.StatementSingleColorFlag)
            {
                columns.Add("statement_single_color");
            }
            // Per-size totals come after all the colour variants, in an order different from the
            // groups above: A3, B4, A4, B5, A5, then Folio, Ledger, Legal, Letter, Statement,
            // Banner1, Banner2, Other1, Other2.
            if (counters.A3TotalFlag)
            {
                columns.Add("a3_total");
            }
            if (counters.B4TotalFlag)
            {
                columns.Add("b4_total");
            }
            if (counters.A4TotalFlag)
            {
                columns.Add("a4_total");
            }
            if (counters.B5TotalFlag)
            {
                columns.Add("b5_total");
            }
            if (counters.A5TotalFlag)
            {
                columns.Add("a5_total");
            }
            if (counters.FolioTotalFlag)
            {
                columns.Add("folio_total");
            }
            if (counters.LedgerTotalFlag)
            {
                columns.Add("ledger_total");
            }
            if (counters.LegalTotalFlag)
            {
                columns.Add("legal_total");
            }
            if (counters.LetterTotalFlag)
            {
                columns.Add("letter_total");
            }
            if (counters.StatementTotalFlag)
            {
                columns.Add("statement_total");
            }
            if (counters.Banner1TotalFlag)
            {
                columns.Add("banner1_total");
            }
            if (counters.Banner2TotalFlag)
            {
                columns.Add("banner2_total");
            }
            if (counters.Other1TotalFlag)
            {
                columns.Add("other1_total");
            }
            if (counters.Other2TotalFlag)
            {
                columns.Add("other2_total");
            }
            // The sixteen checks from here to the end cover the same counters, in the same order,
            // that GeneralCountersComparer.AreEqual compares. The *Result properties drop Result
            // or PagesResult in the column, e.g. TotalCopierPagesResultFlag adds total_copier.
            if (counters.TotalBlackWhiteResultFlag)
            {
                columns.Add("total_black_white");
            }
            if (counters.TotalCopierPagesResultFlag)
            {
                columns.Add("total_copier");
            }
            if (counters.FaxBlackAndWhiteFlag)
            {
                columns.Add("fax_black_and_white");
            }
            if (counters.TotalPrintedPagesResultFlag)
            {
                columns.Add("total_printed");
            }
            if (counters.TotalTotalFlag)
            {
                columns.Add("total_total");
            }
            if (counters.TotalScannedPagesResultFlag)
            {
                columns.Add("total_scanned");
            }
            if (counters.TotalFullColorResultFlag)
            {
                columns.Add("total_full_color");
            }
            // FullColorPrintedPagesLevelN maps to full_color_levelN, dropping PrintedPages.
            if (counters.FullColorPrintedPagesLevel1Flag)
            {
                columns.Add("full_color_level1");
            }
            if (counters.FullColorPrintedPagesLevel2Flag)
            {
                columns.Add("full_color_level2");
            }
            if (counters.FullColorPrintedPagesLevel3Flag)
            {
                columns.Add("full_color_level3");
            }
            if (counters.TotalSingleColorResultFlag)
            {
                columns.Add("total_single_color");
            }
            // The scan totals use the spelling scaned in both flag and column names, so
            // copier_total_scaned must be matched exactly as written.
            if (counters.CopierTotalScanedFlag)
            {
                columns.Add("copier_total_scaned");
            }
            if (counters.FaxTotalScanedFlag)
            {
                columns.Add("fax_total_scaned");
            }
            if (counters.OtherTotalScanedFlag)
            {
                columns.Add("other_total_scaned");
            }
            if (counters.CopierBlackAndWhiteFlag)
            {
                columns.Add("copier_black_and_white");
            }
            if (counters.PrinterBlackAndWhiteFlag)
            {
                columns.Add("printer_black_and_white");
            }
            // The list length equals the number of true flags; with none set it is empty.
            return columns;
        }
        /// <summary>
        /// Picks a column set by table name, then applies the one-flag, one-column rule within it.
        /// "DeviceToners" gives the nine toner_level_* columns. "Device" gives the nine
        /// toner_container_name_* columns followed by eight toner_exch_perd_* columns.
        /// string.Equals(string, string) is an ordinal, case-sensitive comparison that returns
        /// false for null, so "devicetoners" or null skips both branches and returns an empty list.
        /// </summary>
        internal static List<string> GetSpecifiedColumns(Toners toners, string tableName)
        {
            List<string> columns = new List<string>();
            // This branch reads the plain colour flags, e.g. BlackFlag adds toner_level_black. The
            // Device branch reads only the *TonerNameFlag and *ExchangePredictedDateFlag
            // properties, so the two branches never check the same flag.
            if (string.Equals(tableName, "DeviceToners"))
            {
                if (toners.BlackFlag)
                {
                    columns.Add("toner_level_black");
                }
                if (toners.Black2Flag)
                {
                    columns.Add("toner_level_black2");
                }
                if (toners.CyanFlag)
                {
                    columns.Add("toner_level_cyan");
                }
                if (toners.Cyan2Flag)
                {
                    columns.Add("toner_level_cyan2");
                }
                if (toners.YellowFlag)
                {
                    columns.Add("toner_level_yellow");
                }
                if (toners.Yellow2Flag)
                {
                    columns.Add("toner_level_yellow2");
                }
                if (toners.MagentaFlag)
                {
                    columns.Add("toner_level_magenta");
                }
                if (toners.Magenta2Flag)
                {
                    columns.Add("toner_level_magenta2");
                }
                if (toners.WasteFlag)
                {
                    columns.Add("toner_level_waste");
                }
            }
            else if (string.Equals(tableName, "Device"))
            {

                // With tableName "Device" and only BlackTonerNameFlag and
                // BlackExchangePredictedDateFlag set, the result is [toner_container_name_black,
                // toner_exch_perd_black].
                if (toners.BlackTonerNameFlag)
                {
                    columns.Add("toner_container_name_black");
                }
                if (toners.Black2TonerNameFlag)
                {
                    columns.Add("toner_container_name_black2");
                }
                if (toners.CyanTonerNameFlag)
                {
                    columns.Add("toner_container_name_cyan");
                }
                if (toners.Cyan2TonerNameFlag)
                {
                    columns.Add("toner_container_name_cyan2");
                }
                if (toners.YellowTonerNameFlag)
                {
                    columns.Add("toner_container_name_yellow");
                }
                if (toners.Yellow2TonerNameFlag)
                {
                    columns.Add("toner_container_name_yellow2");
                }
                if (toners.MagentaTonerNameFlag)
                {
                    columns.Add("toner_container_name_magenta");
                }
                if (toners.Magenta2TonerNameFlag)
                {
                    columns.Add("toner_container_name_magenta2");
                }
                if (toners.WasteTonerNameFlag)
                {
                    columns.Add("toner_container_name_waste");
                }
                // The predicted-exchange-date columns use the abbreviation exch_perd. Their order
                // differs from the name columns: black, cyan, yellow, magenta first, then the four
                // 2 variants. No waste flag is read for this set.
                if (toners.BlackExchangePredictedDateFlag)
                {
                    columns.Add("toner_exch_perd_black");
                }
                if (toners.CyanExchangePredictedDateFlag)
                {
                    columns.Add("toner_exch_perd_cyan");
                }
                if (toners.YellowExchangePredictedDateFlag)
                {
                    columns.Add("toner_exch_perd_yellow");
                }
                if (toners.MagentaExchangePredictedDateFlag)
                {
                    columns.Add("toner_exch_perd_magenta");
                }
                if (toners.Black2ExchangePredictedDateFlag)
                {
                    columns.Add("toner_exch_perd_black2");
                }
                if (toners.Cyan2ExchangePredictedDateFlag)
                {
                    columns.Add("toner_exch_perd_cyan2");
                }
                if (toners.Yellow2ExchangePredictedDateFlag)
                {
                    columns.Add("toner_exch_perd_yellow2");
                }
                if (toners.Magenta2ExchangePredictedDateFlag)
                {
                    columns.Add("toner_exch_perd_magenta2");
                }
            }
            return columns;
        }

        /// <summary>
        /// Maps DeviceCapabilityExtended's *Specified flags to capability columns by the same rule,
        /// up to twenty-three names, or an empty list when none is set.
        /// </summary>
        internal static List<string> GetSpecifiedColumns(DeviceCapabilityExtended dc)
        {
            var columns = new List<string>();
            // IsColorSpecified controls the column color_mono. The column name does not match the
            // property, so find it through this mapping rather than by name.
            if (dc.IsColorSpecified)
            {
                columns.Add("color_mono");
            }

            // IsSupport* properties map to support_* columns without the Is. IsSupportDuplex
            // becomes support_duplexer, with an -er ending the property lacks.
            if (dc.IsSupportDuplexSpecified)
            {
                columns.Add("support_duplexer");
            }

            if (dc.IsSupportHddSsdSpecified)
            {
                columns.Add("support_hdd_ssd");
            }

            if (dc.IsSupportScannerSpecified)
            {
                columns.Add("support_scanner");
            }

            if (dc.IsSupportFaxSpecified)
            {
                columns.Add("support_fax");
            }

            if (dc.IsSupportStapleSpecified)
            {
                columns.Add("support_staple");
            }

            if (dc.IsSupportPunchSpecified)
            {
                columns.Add("support_punch");
            }

            if (dc.IsSupportCardReaderSpecified)
            {
                columns.Add("support_card_reader");
            }

            // AllowlistingValue, SecureBootValue and SecureBootFWValue keep _value in the column,
            // and SecureBoot is written as one word, e.g. secureboot_fw_value.
            if (dc.AllowlistingValueSpecified)
            {
                columns.Add("allowlisting_value");
            }

            if (dc.SecureBootValueSpecified)
            {
                columns.Add("secureboot_value");
            }

            if (dc.SecureBootFWValueSpecified)
            {
                columns.Add("secureboot_fw_value");
            }

            if (dc.IsSupportAddressBookSpecified)
            {
                columns.Add("support_address_book");
            }

            if (dc.IsSupportDocumentBoxSpecified)
            {
                columns.Add("support_document_box");
            }

            if (dc.IsSupportUserListSpecified)
            {
                columns.Add("support_user_list");
            }

            if (dc.IsSupportJobLogSpecified)
            {
                columns.Add("support_job_log");
            }

            // is_optional_hdd_installed, is_scan_extension_activated, is_pdf_searchable and
            // is_wifi_connected below, along with support_hdd_ssd and support_fax above, are also
            // produced by the DeviceModelExtended overload, even though the property names differ,
            // e.g. IsOptionalHddInstalled here versus IsOptHddInstalled there.
            if (dc.IsOptionalHddInstalledSpecified)
            {
                columns.Add("is_optional_hdd_installed");
            }

            if (dc.IsScanExtensionActivatedSpecified)
            {
                columns.Add("is_scan_extension_activated");
            }

            if (dc.IsPdfSearchableSpecified)
            {
                columns.Add("is_pdf_searchable");
            }

            // SSL support and SSL enabled are separate flags with separate columns,
            // is_ssl_supported and is_ssl_enabled.
            if (dc.IsSslSupportedSpecified)
            {
                columns.Add("is_ssl_supported");
            }

            if (dc.IsSslEnabledSpecified)
            {
                columns.Add("is_ssl_enabled");
            }

            if (dc.IsWifiConnectedSpecified)
            {
                columns.Add("is_wifi_connected");
            }

            // IsMFPSupported maps to the short column is_mfp.
            if (dc.IsMFPSupportedSpecified)
            {
                columns.Add("is_mfp");
            }

            if (dc.IsSupportMaintenanceKitSpecified)
            {
                columns.Add("support_maintenance_kit");
            }

            return columns;
        }
    }
}
