/*
 * Holds one device's identity, capability flags, firmware strings, event counters and option-kit
 * values as a plain settable record with no logic of its own, so callers fill and read the
 * properties directly.
 */
using System;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Utility.DomainModel.Reports
{
    public class CommonReport
    {
        #region Public Properties

        public string DeviceId { get; set; }

        /// <summary>
        /// Typed as DeviceAgentInformation rather than string, so it carries that object, or null,
        /// instead of plain address text.
        /// </summary>
        public DeviceAgentInformation IpAddress { get; set; }

        public string SerialNumber { get; set; }

        public string HostName { get; set; }

        public string AssetNumber { get; set; }

        public string BrandName { get; set; }

        public string MacAddress { get; set; }

        public string ModelName { get; set; }

        public string SysLocation { get; set; }

        public string Description { get; set; }

        public string Tag { get; set; }

        /// <summary>
        /// DateTime is not nullable, so an instance whose date was never set reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DiscoveredOn { get; set; }

        /// <summary>
        /// These capability flags are bool?, so null keeps a value that was never set apart from an
        /// explicit false.
        /// </summary>
        public bool? IsColor { get; set; }

        public bool? IsSupportDuplex { get; set; }

        public int? TotalMemory { get; set; }

        public bool? IsSupportHddSsd { get; set; }

        public bool? IsSupportStaple { get; set; }

        public bool? IsSupportPunch { get; set; }

        public int? Status { get; set; }

        public string SystemFirmware { get; set; }

        public string EngineFirmware { get; set; }

        public string FaxFirmwarePort1 { get; set; }

        public string FaxFirmwarePort2 { get; set; }

        public string NicFirmware { get; set; }

        public string ScannerFirmware { get; set; }

        public string PanelFirmware { get; set; }

        public string HyPasFirmware { get; set; }

        public string BrowserFirmware { get; set; }

        /// <summary>
        /// The event counters are plain int and start at 0, so a device with no counter data reads
        /// the same as one with zero events.
        /// </summary>
        public int PaperJamCount { get; set; }

        public int CoverOpenCount { get; set; }

        public int TonerLowCount { get; set; }

        public int TonerEmptyCount { get; set; }

        public int LowPaperCount { get; set; }

        public int NoPaperCount { get; set; }

        public int WasteTonerAlmostFullCount { get; set; }

        public int WasteTonerFullCount { get; set; }

        public int CallForServiceCount { get; set; }

        public int MkChangeCount { get; set; }

        public int? PrintSpeed { get; set; }

        public string EquipmentId { get; set; }

        /// <summary>
        /// The kit properties are int?, so null means no value was set, distinct from 0.
        /// </summary>
        public int? SecurityKit { get; set; }

        public int? DocumentGuardKit { get; set; }

        public int? InternetFaxKit { get; set; }

        public int? IcCardAuthenticationKit { get; set; }

        public int? ThinprintKit { get; set; }

        public int? PrinterEmulationKit { get; set; }

        public int? SecurityKitF { get; set; }

        public int? SearchablePdfKit { get; set; }

        public int? Fips1402IpSecKit { get; set; }

        #endregion

    }
}
