/*
 * Translates the device-list column enum into the stored field names that filters are written
 * against, and keeps fixed groups of columns beside that mapping. The static Map is the one source
 * of names. MapFilterColumn reads Map for every column with one exception: an IP address compared
 * with Like or NotLike goes to a separate sortable field instead of the plain address field. The
 * dictionary, sets and constants are built once, when the type is first used, so callers share
 * them without any setup and need no particular call order.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Search;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Every member is static, so callers use the class through its type name, and an instance adds
    /// nothing.
    /// </summary>
    public class ColumnIdToDbNameConverter
    {
        /// <summary>
        /// Map from each column to its stored field name. Some names do not follow the column name,
        /// for example ManagementStatus maps to "registered_to_dordalix" and ThinprintKit maps to
        /// "ug33". A column with no entry here throws KeyNotFoundException in MapFilterColumn.
        /// AverageTonerLevel, AverageToner2Level, BaseModelName, IsLocalDeviceAgent and
        /// CertificateExpirationDate have entries here but have no case in
        /// GetSearchExpressionColumn.
        /// </summary>
        public static readonly Dictionary<ColumnsTypes, String> Map = new Dictionary<ColumnsTypes, String>
            {
                {ColumnsTypes.Addressbook, "support_address_book"},
                {ColumnsTypes.AssetNumber, "asset_number"},
                {ColumnsTypes.BlackAndWhiteprintedpages, "total_black_white"},
                {ColumnsTypes.Browserfirmware, "browser_firmware"},
                {ColumnsTypes.ColorBlackAndWhite, "color_mono"},
                {ColumnsTypes.Copierprintedpages, "total_copier"},
                {ColumnsTypes.Copierscannedpages, "copier_total_scaned"},
                {ColumnsTypes.Description, "sys_description"},
                {ColumnsTypes.Documentbox, "support_document_box"},
                {ColumnsTypes.Duplex, "support_duplexer"},
                {ColumnsTypes.FAX, "support_fax"},
                {ColumnsTypes.FAXfirmwarePort1, "fax_firmware_port1"},
                {ColumnsTypes.FAXfirmwarePort2, "fax_firmware_port2"},
                {ColumnsTypes.FAXscannedpages, "fax_total_scaned"},
                {ColumnsTypes.FAXiFAXprintedpages, "fax_black_and_white"},
                {ColumnsTypes.Fullcolorprintedpages, "total_full_color"},
                {ColumnsTypes.FullcolorprintedpagesLevel1, "full_color_level1"},
                {ColumnsTypes.FullcolorprintedpagesLevel2, "full_color_level2"},
                {ColumnsTypes.FullcolorprintedpagesLevel3, "full_color_level3"},
                {ColumnsTypes.HDDSSD, "support_hdd_ssd"},
                {ColumnsTypes.Hostname, "host_name"},
                {ColumnsTypes.HYPASEMDAPI, "hypas_emd_firmware"},
                {ColumnsTypes.IPAddress, "ip_address"},
                {ColumnsTypes.Joblog, "support_job_log"},
                {ColumnsTypes.Location, "sys_location"},
                {ColumnsTypes.MACaddress, "mac_address"},
                {ColumnsTypes.Modelname, "model_name"},
                {ColumnsTypes.NICfirmware, "nic_firmware"},
                {ColumnsTypes.Otherscannedpages, "other_total_scaned"},
                {ColumnsTypes.Panelfirmware, "panel_firmware"},
                {ColumnsTypes.Printspeed, "print_speed"},
                {ColumnsTypes.Printerprintedpages, "total_printed"},
                {ColumnsTypes.Punch, "support_punch"},
                {ColumnsTypes.Scan, "support_scanner"},
                {ColumnsTypes.Scannerfirmware, "scanner_firmware"},
                {ColumnsTypes.SerialNumber, "serial_number"},
                {ColumnsTypes.SingleColorprintedpages, "total_single_color"},
                {ColumnsTypes.Staple, "support_staple"},
                {ColumnsTypes.Status, "status"},
                {ColumnsTypes.Systemfirmware, "system_firmware"},
                {ColumnsTypes.TonerlevelBlack, "toner_level_black"},
                {ColumnsTypes.TonerlevelCyan, "toner_level_cyan"},
                {ColumnsTypes.TonerlevelYellow, "toner_level_yellow"},
                {ColumnsTypes.TonerlevelMagenta, "toner_level_magenta"},
                {ColumnsTypes.TotalMemory, "total_memory"},
                {ColumnsTypes.Totalprintedpages, "total_total"},
                {ColumnsTypes.Totalscannedpages, "total_scanned"},
                {ColumnsTypes.Userlist, "support_user_list"},
                {ColumnsTypes.DiscoveredOn, "discovered_on"},
                {ColumnsTypes.TonerPrediction, "toner_prediction"},
                {ColumnsTypes.Tags, "tag"},
                {ColumnsTypes.BaseModelName, "base_model_name"},
                {ColumnsTypes.AverageTonerLevel, "average_toner_level"},
                {ColumnsTypes.EngineFirmware, "engine_firmware"},
                {ColumnsTypes.ServerUrl, "server_url"},
                {ColumnsTypes.ManagementStatus, "registered_to_dordalix"},
                {ColumnsTypes.IsLocalDeviceAgent, "is_local_device_agent"},
                {ColumnsTypes.BrandName, "oem_brand_name"},
                {ColumnsTypes.BlackTonerRemainingDays, "toner_exch_perd_black"},
                {ColumnsTypes.CyanTonerRemainingDays, "toner_exch_perd_cyan"},
                {ColumnsTypes.YellowTonerRemainingDays, "toner_exch_perd_yellow"},
                {ColumnsTypes.MagentaTonerRemainingDays, "toner_exch_perd_magenta"},
                {ColumnsTypes.CertificateEnrolled, "enrolled_certificates_count"},
                {ColumnsTypes.CertificateExpirationDate, "enrolled_certificates_min_date"},
                {ColumnsTypes.LastSeen, "last_seen"},
                {ColumnsTypes.SecurityKit, "data_security_kit"},
                {ColumnsTypes.DocumentGuardKit, "printed_doc_guard_kit"},
                {ColumnsTypes.InternetFaxKit, "net_fax_kit"},
                {ColumnsTypes.IcCardAuthenticationKit, "card_auth_kit"},
                {ColumnsTypes.ThinprintKit, "ug33"},
                {ColumnsTypes.PrinterEmulationKit, "ug34"},
                {ColumnsTypes.SecurityKitF, "data_security_kit_f"},
                {ColumnsTypes.SearchablePdfKit, "scan_ext_kit"},
                {ColumnsTypes.Fips1402IpSecKit, "data_security_kit_10"},
                {ColumnsTypes.TonerlevelBlack2, "toner_level_black2"},
                {ColumnsTypes.TonerlevelCyan2, "toner_level_cyan2"},
                {ColumnsTypes.TonerlevelYellow2, "toner_level_yellow2"},
                {ColumnsTypes.TonerlevelMagenta2, "toner_level_magenta2"},
                {ColumnsTypes.Black2TonerRemainingDays, "toner_exch_perd_black2"},
                {ColumnsTypes.Cyan2TonerRemainingDays, "toner_exch_perd_cyan2"},
                {ColumnsTypes.Yellow2TonerRemainingDays, "toner_exch_perd_yellow2"},
                {ColumnsTypes.Magenta2TonerRemainingDays, "toner_exch_perd_magenta2"},
                {ColumnsTypes.Toner2Prediction, "toner2_prediction"},
                {ColumnsTypes.AverageToner2Level, "average_toner2_level"},
                {ColumnsTypes.ManagedDevice, "manage"},
                {ColumnsTypes.PrintTotal, "print_total"},
                {ColumnsTypes.PrintFullColor, "print_fullcolor"},
                {ColumnsTypes.PrintFullColorLevel1, "print_fullcolor_level1"},
                {ColumnsTypes.PrintFullColorLevel2, "print_fullcolor_level2"},
                {ColumnsTypes.PrintFullColorLevel3, "print_fullcolor_level3"},
                {ColumnsTypes.PrintSingleColor, "print_singlecolor"},
                {ColumnsTypes.PrintMonoColor, "print_monocolor"},
                {ColumnsTypes.CopyTotal, "copy_total"},
                {ColumnsTypes.CopyFullColor, "copy_fullcolor"},
                {ColumnsTypes.CopyFullColorLevel1, "copy_fullcolor_level1"},
                {ColumnsTypes.CopyFullColorLevel2, "copy_fullcolor_level2"},
                {ColumnsTypes.CopyFullColorLevel3, "copy_fullcolor_level3"},
                {ColumnsTypes.CopySingleColor, "copy_singlecolor"},
                {ColumnsTypes.CopyMonoColor, "copy_monocolor"},
                {ColumnsTypes.FaxReceive, "fax_receive"},
                {ColumnsTypes.ScanTotal, "scan_total"},
                {ColumnsTypes.ScanCopy, "scan_copy"},
                {ColumnsTypes.ScanFax, "scan_fax"},
                {ColumnsTypes.ScanOther, "scan_other"},
                {ColumnsTypes.FaxTransmissionPages, "fax_transmission_pages"},
                {ColumnsTypes.FaxTransmissionTime, "fax_transmission_time"},
                // The device's own brand, which the device service adds beside a manufacturer
                // column.
                {ColumnsTypes.IdManufacturer, "brand_name"},
                {ColumnsTypes.Brand, "brand_name"}
            };

        /// <summary>
        /// Columns treated as boolean. It holds eleven of the twelve columns that IsValid checks
        /// with IsValidBool, plus IsLocalDeviceAgent. ManagedDevice is in IsValid's boolean group
        /// but not here, so a new flag column has to be added to each list on its own.
        /// </summary>
        public static readonly HashSet<ColumnsTypes> BooleanColumns = new HashSet<ColumnsTypes>
        {
            ColumnsTypes.Addressbook,
            ColumnsTypes.ColorBlackAndWhite,
            ColumnsTypes.Documentbox,
            ColumnsTypes.Duplex,
            ColumnsTypes.FAX,
            ColumnsTypes.HDDSSD,
            ColumnsTypes.Joblog,
            ColumnsTypes.Punch,
            ColumnsTypes.Scan,
            ColumnsTypes.Staple,
            ColumnsTypes.Userlist,
            ColumnsTypes.IsLocalDeviceAgent
        };

        /// <summary>
        /// A fixed set of five columns: model name, serial number, IP address, description and host
        /// name. Each has an entry in Map (model_name, serial_number, ip_address, sys_description,
        /// host_name), so a Map lookup for any member of this set finds a name.
        /// </summary>
        public static readonly HashSet<ColumnsTypes> DeletedDevicesColumns = new HashSet<ColumnsTypes>
        {
            ColumnsTypes.Modelname,
            ColumnsTypes.SerialNumber,
            ColumnsTypes.IPAddress,
            ColumnsTypes.Description,
            ColumnsTypes.Hostname
        };

        /// <summary>
        /// Same text as the Map entry for TonerPrediction, so renaming one of them needs the same
        /// change in the other.
        /// </summary>
        public const string TonerPredictionComplexColumnName = "toner_prediction";

        /// <summary>
        /// Same text as the Map entry for Toner2Prediction; the two must stay equal in the same
        /// way.
        /// </summary>
        public const string Toner2PredictionComplexColumnName = "toner2_prediction";
        /// <summary>
        /// Same text as the Map entry for ColumnsTypes.Status.
        /// </summary>
        public const string Status = "status";
        /// <summary>
        /// Field name that MapFilterColumn returns for pattern filters on the IP address. It is not
        /// a value in Map, so callers reach it only through that method or this constant.
        /// </summary>
        public const string SortableIp = "sortable_ip";

        /// <summary>
        /// Returns the stored field name for a filter on a column under the given condition. The
        /// condition matters only for IPAddress; for every other column it is ignored and the
        /// result is Map[column]. For example, (IPAddress, Like) gives "sortable_ip", IPAddress
        /// with any other condition gives "ip_address", and (Modelname, Like) gives "model_name".
        /// </summary>
        public static string MapFilterColumn(ColumnsTypes column, Condition condition)
        {
            // Only these two pattern conditions are redirected. Both send a Like and its negation
            // to the same field, so the two compare against the same text. Every other condition
            // on IPAddress falls through to the Map entry.
            if (column == ColumnsTypes.IPAddress &&
                (condition == Condition.Like ||
                condition == Condition.NotLike))
            {
                return SortableIp;
            }
            // Columns that share a stored name give the same result: IdManufacturer and Brand both
            // return "brand_name", while BrandName returns "oem_brand_name". A lookup by field
            // name back to a column is therefore ambiguous for "brand_name".
            return Map[column];
        }
    }
}
