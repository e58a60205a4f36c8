/*
 * Turns the flag properties of device model, firmware, counter, toner and capability objects into
 * lists of snake_case feature names, one name per flag that is set. Each of the five static
 * methods reads only its own arguments. Each tests its flags in a fixed order and appends a
 * hard-coded name whenever a flag is true, so the output order follows the order of the if
 * statements, not any sort. No state is kept between calls and the methods never call one another,
 * so they can be used in any order or combination. The toner method alone takes a second argument,
 * a table name, which picks one of two disjoint name sets or neither.
 */
using VELRITIX.Utility.DomainModel.Device;
using System.Collections.Generic;

namespace DeviceQueries2
{
    /// <summary>
    /// Holds no fields and only static internal methods, so it is usable only inside its assembly
    /// and every call works solely on the objects passed in. Six names are produced by both the
    /// model and the capability methods: support_hdd_ssd, support_fax, is_optional_hdd_installed,
    /// is_scan_extension_activated, is_pdf_searchable and is_wifi_connected. A caller that merges
    /// those two lists can therefore see the same name twice.
    /// </summary>
    internal class DeviceFeatureCollector
    {
        
        /// <summary>
        /// Checks 21 Specified properties of the model and returns between 0 and 21 names, each at
        /// most once, in the order tested. A null model throws a NullReferenceException at the
        /// first property read.
        /// </summary>
        internal static List<string> GetModelFeatureNames(DeviceModelExtended model)
        {
             // The collection expression creates a new, empty List<string> on every call, so the
             // caller owns the returned list and may change it without affecting later calls.
             List<string> featureNames =  [];
            // Only the Specified flag is read, never the value it guards, so a field that is
            // marked specified but holds an empty or false value still contributes its name.
            if (model.BaseModelNameSpecified)
            {
                featureNames.Add("base_model_name");
            }
            if (model.SubnetMaskSpecified)
            {
                featureNames.Add("subnet_mask");
            }
            if (model.PrintSpeedSpecified)
            {
                featureNames.Add("print_speed");
            }
            if (model.RegistrationStatusSpecified)
            {
                // The emitted name does not follow the property name here, so callers that match
                // on names must use registered_to_dordalix exactly rather than a name built from
                // RegistrationStatus.
                featureNames.Add("registered_to_dordalix");
            }
            if (model.ServerUrlSpecified)
            {
                featureNames.Add("server_url");
            }
            if (model.AuthModeSpecified)
            {
                // AuthModeSpecified yields authenticate_mode, another case where the string
                // literal, not the property name, is the only mapping.
                featureNames.Add("authenticate_mode");
            }
            if (model.OemBrandNameSpecified)
            {
                featureNames.Add("oem_brand_name");
            }
            if (model.EquipmentIdSpecified)
            {
                featureNames.Add("equipment_id");
            }
            // Order example: with only HostNameSpecified and MACAddressSpecified true, the result
            // is ["mac_address", "host_name"], because the MAC check comes first in this sequence.
            if (model.MACAddressSpecified)
            {
                featureNames.Add("mac_address");
            }
            if (model.HostNameSpecified)
            {
                featureNames.Add("host_name");
            }
            if (model.DescriptionSpecified)
            {
                // Description and Location map to sys_description and sys_location, so the names
                // cannot be derived mechanically from the property names.
                featureNames.Add("sys_description");
            }
            if (model.LocationSpecified)
            {
                featureNames.Add("sys_location");
            }
            // This check and the next four produce is_scan_extension_activated, is_pdf_searchable,
            // support_hdd_ssd, support_fax and is_optional_hdd_installed.
            // GetCapabilityFeatureNames also emits these names, from its own differently named
            // flags.
            if (model.IsScanExtActivatedSpecified)
            {
                featureNames.Add("is_scan_extension_activated");
            }
            if (model.IsPdfSearchableSpecified)
            {
                featureNames.Add("is_pdf_searchable");
            }
            if (model.IsHddSsdSupportedSpecified)
            {
                featureNames.Add("support_hdd_ssd");
            }
            if (model.IsFaxSupportedSpecified)
            {
                featureNames.Add("support_fax");
            }
            if (model.IsOptHddInstalledSpecified)
            {
                featureNames.Add("is_optional_hdd_installed");
            }
            if (model.IsLocWritableSpecified)
            {
                featureNames.Add("is_location_writable");
            }
            if (model.IsAssetNumWriteSpecified)
            {
                featureNames.Add("is_asset_number_writable");
            }
            if (model.IsWifiConnectedSpecified)
            {
                featureNames.Add("is_wifi_connected");
            }
            if (model.IsDualContainerSpecified)
            {
                featureNames.Add("support_dual_container");
            }
            // Never null: an empty list comes back when no flag is set.
            return featureNames;
        }

        /// <summary>
        /// Checks 59 Specified flags of the firmware object and returns between 0 and 59 names, in
        /// the order tested and each at most once. Example: with only SystemFirmwareSpecified and
        /// FirmwareFromTableSpecified true, the result is ["system_firmware",
        /// "firmware_fromtable"]. A null firmware throws at the first property read.
        /// </summary>
        internal static List<string> GetFirmwareFeatureNames(DeviceFirmwareExtended firmware)
        {
             // A fresh list per call, as in the other methods, so returned lists are never shared
             // between calls.
             List<string> featureNames =  [];
            if (firmware.SystemFirmwareSpecified)
            {
                featureNames.Add("system_firmware");
            }
            if (firmware.ScannerFirmwareSpecified)
            {
                featureNames.Add("scanner_firmware");
            }
            if (firmware.FaxFirmwarePort1Specified)
            {
                featureNames.Add("fax_firmware_port1");
            }
            if (firmware.FaxFirmwarePort2Specified)
            {
                featureNames.Add("fax_firmware_port2");
            }
            if (firmware.PanelFirmwareSpecified)
            {
                featureNames.Add("panel_firmware");
            }
            // HyPasFirmwareSpecified maps to hypas_emd_firmware, which carries an extra segment
            // that the property name lacks.
            if (firmware.HyPasFirmwareSpecified)
            {
                featureNames.Add("hypas_emd_firmware");
            }
            if (firmware.BrowserFirmwareSpecified)
            {
                featureNames.Add("browser_firmware");
            }
            if (firmware.EngineFirmwareSpecified)
            {
                featureNames.Add("engine_firmware");
            }
            if (firmware.CardReaderFirmwareSpecified)
            {
                featureNames.Add("card_reader_firmware");
            }
            if (firmware.CardReaderAppSpecified)
            {
                featureNames.Add("card_reader_app");
            }
            if (firmware.ColorFirmware1Specified)
            {
                featureNames.Add("color1_firmware");
            }
            if (firmware.ColorFirmware2Specified)
            {
                featureNames.Add("color2_firmware");
            }
            if (firmware.FaxSystemFirmwareSpecified)
            {
                featureNames.Add("fax_system_firmware");
            }
            if (firmware.MotorFirmwareSpecified)
            {
                featureNames.Add("motor_firmware");
            }
            if (firmware.HighVoltFirmwareSpecified)
            {
                featureNames.Add("highvolt_firmware");
            }
            if (firmware.Mailbox3000FirmwareSpecified)
            {
                featureNames.Add("mailbox3000_firmware");
            }
            if (firmware.Finisher1000FirmwareSpecified)
            {
                featureNames.Add("finisher1000_firmware");
            }
            if (firmware.Finisher3000MainframeFirmwareSpecified)
            {
                featureNames.Add("finisher3000_mainframe_firmware");
            }
            if (firmware.Feeder3000FirmwareSpecified)
            {
                featureNames.Add("feeder3000_firmware");
            }
            if (firmware.SleepFirmwareSpecified)
            {
                featureNames.Add("sleep_firmware");
            }
            // This is the only name in this method that ends in _fw instead of _firmware:
            // panel_optional_language_fw.
            if (firmware.PanelOptionalLanguageFirmwareSpecified)
            {
                featureNames.Add("panel_optional_language_fw");
            }
            if (firmware.OptionalLanguagesFirmwareSpecified)
            {
                featureNames.Add("optional_languages_firmware");
            }
            if (firmware.PanelDictionaryFirmwareSpecified)
            {
                featureNames.Add("panel_dictionary_firmware");
            }
            if (firmware.Feeder500FirmwareSpecified)
            {
                featureNames.Add("feeder500_firmware");
            }
            if (firmware.Finisher3000MiddleFirmwareSpecified)
            {
                featureNames.Add("finisher3000_middle_firmware");
            }
            if (firmware.ColorTable1ForCopyFirmwareSpecified)
            {
                featureNames.Add("color_table1_for_copy_firmware");
            }
            if (firmware.ColorTable2ForCopyFirmwareSpecified)
            {
                featureNames.Add("color_table2_for_copy_firmware");
            }
            if (firmware.SolutionFirmwareSpecified)
            {
                featureNames.Add("solution_firmware");
            }
            if (firmware.DocumentProcessorFirmwareSpecified)
            {
                featureNames.Add("document_processor_firmware");
            }
            // DuplexDocumentProcessorSpecified yields duplex_document_processor with no _firmware
            // suffix, unlike the document processor entry just before it.
            if (firmware.DuplexDocumentProcessorSpecified)
            {
                featureNames.Add("duplex_document_processor");
            }
            if (firmware.Feeder500ExFirmwareSpecified)
            {
                featureNames.Add("feeder500_ex_firmware");
            }
            if (firmware.SubPanelFirmwareSpecified)
            {
                featureNames.Add("subpanel_firmware");
            }
            if (firmware.OCRFirmwareSpecified)
            {
                featureNames.Add("ocr_firmware");
            }
            if (firmware.ECMFirmwareSpecified)
            {
                featureNames.Add("ecm_firmware");
            }
            if (firmware.Finisher300InnerFirmwareSpecified)
            {
                featureNames.Add("finisher300_inner_firmware");
            }
            if (firmware.FeederCommonFirmwareSpecified)
            {
                featureNames.Add("feeder_common_firmware");
            }
            // The two model numbers are joined without a separator in the emitted name,
            // finisher10003000_main_firmware.
            if (firmware.Finisher10003000MainFirmwareSpecified)
            {
                featureNames.Add("finisher10003000_main_firmware");
            }
            if (firmware.DocumentFinisherFirmwareSpecified)
            {
                featureNames.Add("document_finisher_firmware");
            }
            if (firmware.Finisher4000BookletFirmwareSpecified)
            {
                featureNames.Add("finisher4000_booklet_firmware");
            }
            if (firmware.OptionalCassette2FirmwareSpecified)
            {
                featureNames.Add("optional_cassette2_firmware");
            }
            if (firmware.OptionalCassette3FirmwareSpecified)
            {
                featureNames.Add("optional_cassette3_firmware");
            }
            if (firmware.OptionalCassette4FirmwareSpecified)
            {
                featureNames.Add("optional_cassette4_firmware");
            }
            // From here to service_cooperation_app the names cover platform and application
            // components, and none of them ends in _firmware.
            if (firmware.ProductLinePlatformSpecified)
            {
                featureNames.Add("product_line_platform");
            }
            if (firmware.ExtensionServicePlatformSpecified)
            {
                featureNames.Add("extension_service_platform");
            }
            if (firmware.CommonBasicAppSpecified)
            {
                featureNames.Add("common_basic_app");
            }
            if (firmware.SystemSettingAppSpecified)
            {
                featureNames.Add("system_setting_app");
            }
            // The property is spelled MaintenaceAppSpecified, but the emitted name is
            // maintenance_app, so a search by either spelling finds only one side of the mapping.
            if (firmware.MaintenaceAppSpecified)
            {
                featureNames.Add("maintenance_app");
            }
            if (firmware.CopyAppSpecified)
            {
                featureNames.Add("copy_app");
            }
            if (firmware.PrintAppSpecified)
            {
                featureNames.Add("print_app");
            }
            if (firmware.SendAppSpecified)
            {
                featureNames.Add("send_app");
            }
            if (firmware.BoxAppSpecified)
            {
                featureNames.Add("box_app");
            }
            if (firmware.FaxAppSpecified)
            {
                featureNames.Add("fax_app");
            }
            if (firmware.WebPageAppSpecified)
            {
                featureNames.Add("web_page_app");
            }
            if (firmware.AUTHAppSpecified)
            {
                featureNames.Add("auth_app");
            }
            if (firmware.PanelControlSystemAppSpecified)
            {
                featureNames.Add("panel_control_system_app");
            }
            if (firmware.ServiceCooperationAppSpecified)
            {
                featureNames.Add("service_cooperation_app");
            }
            if (firmware.PackageVersionInfoSpecified)
            {
                featureNames.Add("package_version_info");
            }
            // These two flags are tested last, so firmware_fromtable and
            // firmware_details_fromtable, when set, always follow every component name in the
            // list.
            if (firmware.FirmwareFromTableSpecified)
            {
                featureNames.Add("firmware_fromtable");
            }
            if (firmware.FirmwareDetailsFromTableSpecified)
            {
                featureNames.Add("firmware_details_fromtable");
            }
            // Empty, not null, when no firmware flag is set.
            return featureNames;
        }

        /// <summary>
        /// Unlike the other methods, reads Flag booleans rather than Specified properties. It makes
        /// 129 checks in all, so the result holds between 0 and 129 names. A null counters argument
        /// throws at the first property read.
        /// </summary>
        internal static List<string> GetCounterFeatureNames(DeviceCountersBase counters)
        {
             // A new list on each call; the caller may sort or filter it freely.
             List<string> featureNames =  [];
            // Per-size counters come first, grouped by paper size. Within a size the order is
            // black and white, full color, its high, low and middle levels, then single color. The
            // per-size totals come later in a separate block. Example: with A3FullColorFlag,
            // A4BlackAndWhiteFlag and A4TotalFlag true, the result is ["a3_full_color",
            // "a4_black_and_white", "a4_total"], since a4_total is only reached after every
            // per-size group.
            if (counters.A3BlackAndWhiteFlag)
            {
                featureNames.Add("a3_black_and_white");
            }
            if (counters.A3FullColorFlag)
            {
                featureNames.Add("a3_full_color");
            }
            if (counters.A3FullColorHighFlag)
            {
                featureNames.Add("a3_full_color_high");
            }
            if (counters.A3FullColorLowFlag)
            {
                featureNames.Add("a3_full_color_low");
            }
            if (counters.A3FullColorMiddleFlag)
            {
                featureNames.Add("a3_full_color_middle");
            }
            if (counters.A3SingleColorFlag)
            {
                featureNames.Add("a3_single_color");
            }
            if (counters.A4BlackAndWhiteFlag)
            {
                featureNames.Add("a4_black_and_white");
            }
            if (counters.A4FullColorFlag)
            {
                featureNames.Add("a4_full_color");
            }
            if (counters.A4FullColorHighFlag)
            {
                featureNames.Add("a4_full_color_high");
            }
            if (counters.A4FullColorLowFlag)
            {
                featureNames.Add("a4_full_color_low");
            }
            if (counters.A4FullColorMiddleFlag)
            {
                featureNames.Add("a4_full_color_middle");
            }
            if (counters.A4SingleColorFlag)
            {
                featureNames.Add("a4_single_color");
            }
            if (counters.A5BlackAndWhiteFlag)
            {
                featureNames.Add("a5_black_and_white");
            }
            if (counters.A5FullColorFlag)
            {
                featureNames.Add("a5_full_color");
            }
            if (counters.A5FullColorHighFlag)
            {
                featureNames.Add("a5_full_color_high");
            }
            if (counters.A5FullColorLowFlag)
            {
                featureNames.Add("a5_full_color_low");
            }
            if (counters.A5FullColorMiddleFlag)
            {
                featureNames.Add("a5_full_color_middle");
            }
            if (counters.A5SingleColorFlag)
            {
                featureNames.Add("a5_single_color");
            }
            if (counters.B4BlackAndWhiteFlag)
            {
                featureNames.Add("b4_black_and_white");
            }
            if (counters.B4FullColorFlag)
            {
                featureNames.Add("b4_full_color");
            }
            if (counters.B4FullColorHighFlag)
            {
                featureNames.Add("b4_full_color_high");
            }
            if (counters.B4FullColorLowFlag)
            {
                featureNames.Add("b4_full_color_low");
            }
            if (counters.B4FullColorMiddleFlag)
            {
                featureNames.Add("b4_full_color_middle");
            }
            if (counters.B4SingleColorFlag)
            {
                featureNames.Add("b4_single_color");
            }
            if (counters.B5BlackAndWhiteFlag)
            {
                featureNames.Add("b5_black_and_white");
            }
            if (counters.B5FullColorFlag)
            {
                featureNames.Add("b5_full_color");
            }
            if (counters.B5FullColorHighFlag)
            {
                featureNames.Add("b5_full_color_high");
            }
            if (counters.B5FullColorLowFlag)
            {
                featureNames.Add("b5_full_color_low");
            }
            if (counters.B5FullColorMiddleFlag)
            {
                featureNames.Add("b5_full_color_middle");
            }
            if (counters.B5SingleColorFlag)
            {
                featureNames.Add("b5_single_color");
            }
            if (counters.Banner1BlackAndWhiteFlag)
            {
                featureNames.Add("banner1_black_and_white");
            }
            if (counters.Banner1FullColorFlag)
            {
                featureNames.Add("banner1_full_color");
            }
            if (counters.Banner1FullColorHighFlag)
            {
                featureNames.Add("banner1_full_color_high");
            }
            if (counters.Banner1FullColorLowFlag)
            {
                featureNames.Add("banner1_full_color_low");
            }
            if (counters.Banner1FullColorMiddleFlag)
            {
                featureNames.Add("banner1_full_color_middle");
            }
            if (counters.Banner1SingleColorFlag)
            {
                featureNames.Add("banner1_single_color");
            }
            if (counters.Banner2BlackAndWhiteFlag)
            {
                featureNames.Add("banner2_black_and_white");
            }
            if (counters.Banner2FullColorFlag)
            {
                featureNames.Add("banner2_full_color");
            }
            if (counters.Banner2FullColorHighFlag)
            {
                featureNames.Add("banner2_full_color_high");
            }
            if (counters.Banner2FullColorLowFlag)
            {
                featureNames.Add("banner2_full_color_low");
            }
            if (counters.Banner2FullColorMiddleFlag)
            {
                featureNames.Add("banner2_full_color_middle");
            }
            if (counters.Banner2SingleColorFlag)
            {
                featureNames.Add("banner2_single_color");
            }
            // The copier group here holds only color counters; the copier black and white counter
            // is tested near the end of the method.
            if (counters.CopierFullColorFlag)
            {
                featureNames.Add("copier_full_color");
            }
            if (counters.CopierFullColorHighFlag)
            {
                featureNames.Add("copier_full_color_high");
            }
            if (counters.CopierFullColorLowFlag)
            {
                featureNames.Add("copier_full_color_low");
            }
            if (counters.CopierFullColorMiddleFlag)
            {
                featureNames.Add("copier_full_color_middle");
            }
            if (counters.CopierSingleColorFlag)
            {
                featureNames.Add("copier_single_color");
            }
            // Duplex names drop part of the property name: DuplexOneSidedFlag yields
            // duplex_one_side and DuplexTwoSidedFlag yields duplex_two_side.
            if (counters.DuplexOneSidedFlag)
            {
                featureNames.Add("duplex_one_side");
            }
            if (counters.DuplexTwoSidedFlag)
            {
                featureNames.Add("duplex_two_side");
            }
            if (counters.DuplexTotalFlag)
            {
                featureNames.Add("duplex_total");
            }
            if (counters.FolioBlackAndWhiteFlag)
            {
                featureNames.Add("folio_black_and_white");
            }
            if (counters.FolioFullColorFlag)
            {
                featureNames.Add("folio_full_color");
            }
            if (counters.FolioFullColorHighFlag)
            {
                featureNames.Add("folio_full_color_high");
            }
            if (counters.FolioFullColorLowFlag)
            {
                featureNames.Add("folio_full_color_low");
            }
            if (counters.FolioFullColorMiddleFlag)
            {
                featureNames.Add("folio_full_color_middle");
            }
            if (counters.FolioSingleColorFlag)
            {
                featureNames.Add("folio_single_color");
            }
            // Tested in the order four, one, two, not numerically, so with all three flags set the
            // names come out as fourinone_total, oneinone_total, twoinone_total.
            if (counters.FourInOneTotalFlag)
            {
                featureNames.Add("fourinone_total");
            }
            if (counters.OneInOneTotalFlag)
            {
                featureNames.Add("oneinone_total");
            }
            if (counters.TwoInOneTotalFlag)
            {
                featureNames.Add("twoinone_total");
            }
            if (counters.LedgerBlackAndWhiteFlag)
            {
                featureNames.Add("ledger_black_and_white");
            }
            if (counters.LedgerFullColorFlag)
            {
                featureNames.Add("ledger_full_color");
            }
            if (counters.LedgerFullColorHighFlag)
            {
                featureNames.Add("ledger_full_color_high");
            }
            if (counters.LedgerFullColorLowFlag)
            {
                featureNames.Add("ledger_full_color_low");
            }
            if (counters.LedgerFullColorMiddleFlag)
            {
                featureNames.Add("ledger_full_color_middle");
            }
            if (counters.LedgerSingleColorFlag)
            {
                featureNames.Add("ledger_single_color");
            }
            if (counters.LetterBlackAndWhiteFlag)
            {
                featureNames.Add("letter_black_and_white");
            }
            if (counters.LetterFullColorFlag)
            {
                featureNames.Add("letter_full_color");
            }
            if (counters.LetterFullColorHighFlag)
            {
                featureNames.Add("letter_full_color_high");
            }
            if (counters.LetterFullColorLowFlag)
            {
                featureNames.Add("letter_full_color_low");
            }
            if (counters.LetterFullColorMiddleFlag)
            {
                featureNames.Add("letter_full_color_middle");
            }
            if (counters.LetterSingleColorFlag)
            {
                featureNames.Add("letter_single_color");
            }
            if (counters.Other1BlackAndWhiteFlag)
            {
                featureNames.Add("other1_black_and_white");
            }
            if (counters.Other1FullColorFlag)
            {
                featureNames.Add("other1_full_color");
            }
            if (counters.Other1FullColorHighFlag)
            {
                featureNames.Add("other1_full_color_high");
            }
            if (counters.Other1FullColorLowFlag)
            {
                featureNames.Add("other1_full_color_low");
            }
            if (counters.Other1FullColorMiddleFlag)
            {
                featureNames.Add("other1_full_color_middle");
            }
            if (counters.Other1SingleColorFlag)
            {
                featureNames.Add("other1_single_color");
            }
            if (counters.Other2BlackAndWhiteFlag)
            {
                featureNames.Add("other2_black_and_white");
            }
            if (counters.Other2FullColorFlag)
            {
                featureNames.Add("other2_full_color");
            }
            if (counters.Other2FullColorHighFlag)
            {
                featureNames.Add("other2_full_color_high");
            }
            if (counters.Other2FullColorLowFlag)
            {
                featureNames.Add("other2_full_color_low");
            }
            if (counters.Other2FullColorMiddleFlag)
            {
                featureNames.Add("other2_full_color_middle");
            }
            if (counters.Other2SingleColorFlag)
            {
                featureNames.Add("other2_single_color");
            }
            if (counters.LegalBlackAndWhiteFlag)
            {
                featureNames.Add("legal_black_and_white");
            }
            if (counters.LegalFullColorFlag)
            {
                featureNames.Add("legal_full_color");
            }
            if (counters.LegalFullColorHighFlag)
            {
                featureNames.Add("legal_full_color_high");
            }
            if (counters.LegalFullColorLowFlag)
            {
                featureNames.Add("legal_full_color_low");
            }
            if (counters.LegalFullColorMiddleFlag)
            {
                featureNames.Add("legal_full_color_middle");
            }
            if (counters.LegalSingleColorFlag)
            {
                featureNames.Add("legal_single_color");
            }
            // The printer group lists four full color names; printer_black_and_white is emitted
            // only from the final checks of the method.
            if (counters.PrinterFullColorFlag)
            {
                featureNames.Add("printer_full_color");
            }
            if (counters.PrinterFullColorHighFlag)
            {
                featureNames.Add("printer_full_color_high");
            }
            if (counters.PrinterFullColorLowFlag)
            {
                featureNames.Add("printer_full_color_low");
            }
            if (counters.PrinterFullColorMiddleFlag)
            {
                featureNames.Add("printer_full_color_middle");
            }
            if (counters.StatementBlackAndWhiteFlag)
            {
                featureNames.Add("statement_black_and_white");
            }
            if (counters.StatementFullColorFlag)
            {
                featureNames.Add("statement_full_color");
            }
            if (counters.StatementFullColorHighFlag)
            {
                featureNames.Add("statement_full_color_high");
            }
            if (counters.StatementFullColorLowFlag)
            {
                featureNames.Add("statement_full_color_low");
            }
            if (counters.StatementFullColorMiddleFlag)
            {
                featureNames.Add("statement_full_color_middle");
            }
            if (counters.StatementSingleColorFlag)
            {
                featureNames.Add("statement_single_color");
            }
            // Per-size totals are tested in the order A3, B4, A4, B5, A5, then folio, ledger,
            // legal, letter, statement, banner1, banner2, other1, other2. This differs from the
            // order of the per-size groups above, so list positions of totals do not line up with
            // those groups.
            if (counters.A3TotalFlag)
            {
                featureNames.Add("a3_total");
            }
            if (counters.B4TotalFlag)
            {
                featureNames.Add("b4_total");
            }
            if (counters.A4TotalFlag)
            {
                featureNames.Add("a4_total");
            }
            if (counters.B5TotalFlag)
            {
                featureNames.Add("b5_total");
            }
            if (counters.A5TotalFlag)
            {
                featureNames.Add("a5_total");
            }
            if (counters.FolioTotalFlag)
            {
                featureNames.Add("folio_total");
            }
            if (counters.LedgerTotalFlag)
            {
                featureNames.Add("ledger_total");
            }
            if (counters.LegalTotalFlag)
            {
                featureNames.Add("legal_total");
            }
            if (counters.LetterTotalFlag)
            {
                featureNames.Add("letter_total");
            }
            if (counters.StatementTotalFlag)
            {
                featureNames.Add("statement_total");
            }
            if (counters.Banner1TotalFlag)
            {
                featureNames.Add("banner1_total");
            }
            if (counters.Banner2TotalFlag)
            {
                featureNames.Add("banner2_total");
            }
            if (counters.Other1TotalFlag)
            {
                featureNames.Add("other1_total");
            }
            if (counters.Other2TotalFlag)
            {
                featureNames.Add("other2_total");
            }
            // Properties ending in ResultFlag map to names without Result or Pages, for example
            // TotalBlackWhiteResultFlag to total_black_white and TotalCopierPagesResultFlag to
            // total_copier. fax_black_and_white and total_total are interleaved among them.
            if (counters.TotalBlackWhiteResultFlag)
            {
                featureNames.Add("total_black_white");
            }
            if (counters.TotalCopierPagesResultFlag)
            {
                featureNames.Add("total_copier");
            }
            if (counters.FaxBlackAndWhiteFlag)
            {
                featureNames.Add("fax_black_and_white");
            }
            if (counters.TotalPrintedPagesResultFlag)
            {
                featureNames.Add("total_printed");
            }
            if (counters.TotalTotalFlag)
            {
                featureNames.Add("total_total");
            }
            if (counters.TotalScannedPagesResultFlag)
            {
                featureNames.Add("total_scanned");
            }
            if (counters.TotalFullColorResultFlag)
            {
                featureNames.Add("total_full_color");
            }
            // The three level flags map to full_color_level1, full_color_level2 and
            // full_color_level3, separate from the per-size high, middle and low names above.
            if (counters.FullColorPrintedPagesLevel1Flag)
            {
                featureNames.Add("full_color_level1");
            }
            if (counters.FullColorPrintedPagesLevel2Flag)
            {
                featureNames.Add("full_color_level2");
            }
            if (counters.FullColorPrintedPagesLevel3Flag)
            {
                featureNames.Add("full_color_level3");
            }
            if (counters.TotalSingleColorResultFlag)
            {
                featureNames.Add("total_single_color");
            }
            // These three scan counters keep the scaned spelling from their property names, so
            // lookups must use copier_total_scaned, fax_total_scaned and other_total_scaned
            // exactly.
            if (counters.CopierTotalScanedFlag)
            {
                featureNames.Add("copier_total_scaned");
            }
            if (counters.FaxTotalScanedFlag)
            {
                featureNames.Add("fax_total_scaned");
            }
            if (counters.OtherTotalScanedFlag)
            {
                featureNames.Add("other_total_scaned");
            }
            // copier_black_and_white and printer_black_and_white are checked after every total and
            // scan counter. When set, they come at the end of the list rather than beside the
            // copier and printer color names.
            if (counters.CopierBlackAndWhiteFlag)
            {
                featureNames.Add("copier_black_and_white");
            }
            if (counters.PrinterBlackAndWhiteFlag)
            {
                featureNames.Add("printer_black_and_white");
            }
            // Empty when no counter flag is true.
            return featureNames;
        }

        /// <summary>
        /// The names returned depend on tableName as well as on the flags. DeviceToners selects up
        /// to 9 toner level names. Device selects up to 9 container names followed by up to 8
        /// exchange date names. Any other value yields an empty list.
        /// </summary>
        internal static List<string> GetTonerFeatureNames(Toners toners, string tableName)
        {
             // Built fresh per call; the branch below decides which flags can add to it.
             List<string> featureNames =  [];
            // The static string.Equals compares ordinally and case-sensitively and returns false
            // for a null tableName, so devicetoners or null falls through both branches and yields
            // an empty list. Because toners is read only inside a branch, a null toners with an
            // unmatched table name returns an empty list instead of throwing.
            if (string.Equals(tableName, "DeviceToners"))
            {
                // Each base color is followed by its second slot, then waste comes last. With
                // BlackFlag, CyanFlag and Black2Flag set, the result is ["toner_level_black",
                // "toner_level_black2", "toner_level_cyan"].
                if (toners.BlackFlag)
                {
                    featureNames.Add("toner_level_black");
                }
                if (toners.Black2Flag)
                {
                    featureNames.Add("toner_level_black2");
                }
                if (toners.CyanFlag)
                {
                    featureNames.Add("toner_level_cyan");
                }
                if (toners.Cyan2Flag)
                {
                    featureNames.Add("toner_level_cyan2");
                }
                if (toners.YellowFlag)
                {
                    featureNames.Add("toner_level_yellow");
                }
                if (toners.Yellow2Flag)
                {
                    featureNames.Add("toner_level_yellow2");
                }
                if (toners.MagentaFlag)
                {
                    featureNames.Add("toner_level_magenta");
                }
                if (toners.Magenta2Flag)
                {
                    featureNames.Add("toner_level_magenta2");
                }
                if (toners.WasteFlag)
                {
                    featureNames.Add("toner_level_waste");
                }
            }
            else if (string.Equals(tableName, "Device"))
            {
                // Only the TonerNameFlag and ExchangePredictedDateFlag properties are read here.
                // The level flags used in the DeviceToners branch have no effect on this result,
                // and the two branches never emit the same name.
                if (toners.BlackTonerNameFlag)
                {
                    featureNames.Add("toner_container_name_black");
                }
                if (toners.Black2TonerNameFlag)
                {
                    featureNames.Add("toner_container_name_black2");
                }
                if (toners.CyanTonerNameFlag)
                {
                    featureNames.Add("toner_container_name_cyan");
                }
                if (toners.Cyan2TonerNameFlag)
                {
                    featureNames.Add("toner_container_name_cyan2");
                }
                if (toners.YellowTonerNameFlag)
                {
                    featureNames.Add("toner_container_name_yellow");
                }
                if (toners.Yellow2TonerNameFlag)
                {
                    featureNames.Add("toner_container_name_yellow2");
                }
                if (toners.MagentaTonerNameFlag)
                {
                    featureNames.Add("toner_container_name_magenta");
                }
                if (toners.Magenta2TonerNameFlag)
                {
                    featureNames.Add("toner_container_name_magenta2");
                }
                if (toners.WasteTonerNameFlag)
                {
                    featureNames.Add("toner_container_name_waste");
                }
                // Exchange date names follow a different order from the container names: the four
                // base colors black, cyan, yellow, magenta come first, then their second slots.
                // With BlackExchangePredictedDateFlag and Black2ExchangePredictedDateFlag set,
                // toner_exch_perd_black and toner_exch_perd_black2 end up four checks apart, not
                // adjacent.
                if (toners.BlackExchangePredictedDateFlag)
                {
                    featureNames.Add("toner_exch_perd_black");
                }
                if (toners.CyanExchangePredictedDateFlag)
                {
                    featureNames.Add("toner_exch_perd_cyan");
                }
                if (toners.YellowExchangePredictedDateFlag)
                {
                    featureNames.Add("toner_exch_perd_yellow");
                }
                if (toners.MagentaExchangePredictedDateFlag)
                {
                    featureNames.Add("toner_exch_perd_magenta");
                }
                if (toners.Black2ExchangePredictedDateFlag)
                {
                    featureNames.Add("toner_exch_perd_black2");
                }
                if (toners.Cyan2ExchangePredictedDateFlag)
                {
                    featureNames.Add("toner_exch_perd_cyan2");
                }
                if (toners.Yellow2ExchangePredictedDateFlag)
                {
                    featureNames.Add("toner_exch_perd_yellow2");
                }
                if (toners.Magenta2ExchangePredictedDateFlag)
                {
                    featureNames.Add("toner_exch_perd_magenta2");
                }
            }
            // Empty for any table name other than the two handled, and also when no flag of the
            // chosen branch is set.
            return featureNames;
        }

        /// <summary>
        /// Reads 23 Specified flags of the capability object and returns 0 to 23 names in check
        /// order. A null capability throws at the first property read.
        /// </summary>
        internal static List<string> GetCapabilityFeatureNames(DeviceCapabilityExtended capability)
        {
             List<string> featureNames =  [];
            // The name is color_mono whatever the IsColor value is, since only IsColorSpecified is
            // read. The name tells that the field is present, not whether the device is color.
            if (capability.IsColorSpecified)
            {
                featureNames.Add("color_mono");
            }
            if (capability.IsSupportDuplexSpecified)
            {
                featureNames.Add("support_duplexer");
            }
            // This name, along with support_fax, is_optional_hdd_installed,
            // is_scan_extension_activated, is_pdf_searchable and is_wifi_connected below, is also
            // produced by GetModelFeatureNames from differently named model properties such as
            // IsHddSsdSupportedSpecified.
            if (capability.IsSupportHddSsdSpecified)
            {
                featureNames.Add("support_hdd_ssd");
            }
            if (capability.IsSupportScannerSpecified)
            {
                featureNames.Add("support_scanner");
            }
            if (capability.IsSupportFaxSpecified)
            {
                featureNames.Add("support_fax");
            }
            if (capability.IsSupportStapleSpecified)
            {
                featureNames.Add("support_staple");
            }
            if (capability.IsSupportPunchSpecified)
            {
                featureNames.Add("support_punch");
            }
            if (capability.IsSupportCardReaderSpecified)
            {
                featureNames.Add("support_card_reader");
            }
            // AllowlistingValue, SecureBootValue and SecureBootFWValue map to allowlisting_value,
            // secureboot_value and secureboot_fw_value; as everywhere else, only presence is
            // tested.
            if (capability.AllowlistingValueSpecified)
            {
                featureNames.Add("allowlisting_value");
            }
            if (capability.SecureBootValueSpecified)
            {
                featureNames.Add("secureboot_value");
            }
            if (capability.SecureBootFWValueSpecified)
            {
                featureNames.Add("secureboot_fw_value");
            }
            if (capability.IsSupportAddressBookSpecified)
            {
                featureNames.Add("support_address_book");
            }
            if (capability.IsSupportDocumentBoxSpecified)
            {
                featureNames.Add("support_document_box");
            }
            if (capability.IsSupportUserListSpecified)
            {
                featureNames.Add("support_user_list");
            }
            if (capability.IsSupportJobLogSpecified)
            {
                featureNames.Add("support_job_log");
            }
            if (capability.IsOptionalHddInstalledSpecified)
            {
                featureNames.Add("is_optional_hdd_installed");
            }
            if (capability.IsScanExtensionActivatedSpecified)
            {
                featureNames.Add("is_scan_extension_activated");
            }
            if (capability.IsPdfSearchableSpecified)
            {
                featureNames.Add("is_pdf_searchable");
            }
            if (capability.IsSslSupportedSpecified)
            {
                featureNames.Add("is_ssl_supported");
            }
            if (capability.IsSslEnabledSpecified)
            {
                featureNames.Add("is_ssl_enabled");
            }
            if (capability.IsWifiConnectedSpecified)
            {
                featureNames.Add("is_wifi_connected");
            }
            // IsMFPSupportedSpecified yields the shortened name is_mfp.
            if (capability.IsMFPSupportedSpecified)
            {
                featureNames.Add("is_mfp");
            }
            if (capability.IsSupportMaintenanceKitSpecified)
            {
                featureNames.Add("support_maintenance_kit");
            }
            // Empty, not null, when no capability flag is set.
            return featureNames;
        }
    }
}
