/*
 * Holds one flat row of per-device data for a properties report: identity and network fields,
 * capability flags, page counters, firmware strings and toner levels, with no behaviour of its
 * own. Nearly every numeric, flag and time field is nullable, so null marks a value that was never
 * filled in, kept apart from zero or false.
 */
using System;

namespace VELRITIX.Utility.DomainModel.Reports;

public class PropertiesReport
{
    public string DeviceId { get; set; }

    /// <summary>
    /// Typed as Device.DeviceAgentInformation, not string like the other address-style fields
    /// MacAddress and HostName.
    /// </summary>
    public Device.DeviceAgentInformation IpAddress { get; set; }

    public string SerialNumber { get; set; }

    public string BrandName { get; set; }

    public string ModelName { get; set; }

    public int? PrintSpeed { get; set; }

    public string EquipmentId { get; set; }

    /// <summary>
    /// The bool? capability flags have three states: true, false, or null when nothing was set.
    /// </summary>
    public bool? IsColor { get; set; }

    public bool? IsSupportDuplex { get; set; }

    public int? TotalMemory { get; set; }

    public bool? IsSupportHddSsd { get; set; }

    public bool? IsSupportStaple { get; set; }

    public bool? IsSupportPunch { get; set; }

    public string HostName { get; set; }

    public string AssetNumber { get; set; }

    public string MacAddress { get; set; }

    public string SysLocation { get; set; }

    public string Status { get; set; }

    public string Description { get; set; }

    public string Tag { get; set; }

    /// <summary>
    /// DiscoveredOn is the one non-nullable timestamp here; if never set it stays
    /// default(DateTime), that is DateTime.MinValue, never null.
    /// </summary>
    public DateTime DiscoveredOn { get; set; }

    /// <summary>
    /// Page counters use long?, which holds counts past int's 2,147,483,647 limit while null still
    /// means no reading.
    /// </summary>
    public long? TotalTotal { get; set; }

    public long? TotalBlackWhiteResult { get; set; }

    public long? TotalSingleColorResult { get; set; }

    public long? TotalFullColorResult { get; set; }

    public long? TotalPrintedPagesResult { get; set; }

    public long? TotalCopierPagesResult { get; set; }

    public long? FaxBlackAndWhite { get; set; }

    public long? FullColorPrintedPagesLevel1 { get; set; }

    public long? FullColorPrintedPagesLevel2 { get; set; }

    public long? FullColorPrintedPagesLevel3 { get; set; }

    public long? TotalScannedPagesResult { get; set; }

    public long? CopierTotalScaned { get; set; }

    public long? FaxTotalScaned { get; set; }

    public long? OtherTotalScaned { get; set; }

    public long? A3Total { get; set; }

    public long? A4Total { get; set; }

    public long? A5Total { get; set; }

    public long? B4Total { get; set; }

    public long? B5Total { get; set; }

    public long? FolioTotal { get; set; }

    public long? LedgerTotal { get; set; }

    public long? LegalTotal { get; set; }

    public long? LetterTotal { get; set; }

    public long? StatementTotal { get; set; }

    public long? Banner1Total { get; set; }

    public long? Banner2Total { get; set; }

    public long? Other1Total { get; set; }

    public long? Other2Total { get; set; }

    public long? DuplexOneSided { get; set; }

    public long? DuplexTwoSided { get; set; }

    public long? OneInOneTotal { get; set; }

    public long? TwoInOneTotal { get; set; }

    public long? FourInOneTotal { get; set; }

    /// <summary>
    /// Timestamp for the counter block above; null when none was recorded, independent of
    /// DiscoveredOn.
    /// </summary>
    public DateTime? CounterAddedTime { get; set; }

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
    /// Toner levels use int?, unlike the long? counters; Black2 through Magenta2 repeat the same
    /// four colours as a second set.
    /// </summary>
    public int? Black { get; set; }

    public int? Cyan { get; set; }

    public int? Yellow { get; set; }

    public int? Magenta { get; set; }

    public int? Black2 { get; set; }

    public int? Cyan2 { get; set; }

    public int? Yellow2 { get; set; }

    public int? Magenta2 { get; set; }

    /// <summary>
    /// Timestamp for the toner values above, nullable like CounterAddedTime.
    /// </summary>
    public DateTime? TonerAddedTime { get; set; }
}
