// Stand-in for the FMAudit.Engine.Data result types (not served by NuGet): only the members part 120 reads.
using System;
using System.Collections.Generic;

namespace FMAudit.Engine.Data
{
    /// <summary>
    /// Why a collection returned no data; None when it succeeded.
    /// </summary>
    public enum DataCollectionErrors
    {
        None = 0,
        EngineNotAvailable = 1
    }

    /// <summary>
    /// Error flags a printer reports (hrPrinterDetectedErrorState style); NotSet when none is known.
    /// </summary>
    [Flags]
    public enum PrinterErrorStates
    {
        NotSet = 0,
        PaperLow = 1,
        PaperJam = 2,
        TonerLow = 4,
        MarkerSupplyEmpty = 8,
        DoorOpen = 16,
        InputTrayEmpty = 32,
        Offline = 64,
        CallforService = 128
    }

    /// <summary>
    /// The result of one discovery or collection.
    /// </summary>
    [Serializable]
    public class FMAAuditData
    {
        public List<FMADevice> Devices { get; set; } = new List<FMADevice>();

        public DataCollectionErrors ErrorCode { get; set; }

        public string ErrorDetails { get; set; }
    }

    /// <summary>
    /// What was collected from one device.
    /// </summary>
    [Serializable]
    public class FMADevice
    {
        public string AssetNumber { get; set; }

        public string HostName { get; set; }

        public string IPAddress { get; set; }

        public string MacAddress { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public string SerialNumber { get; set; }

        public string Description { get; set; }

        public string FirmwareVersion { get; set; }

        public PrinterErrorStates PrinterErrorState { get; set; }

        public List<FMACoverage> FMACoverages { get; set; } = new List<FMACoverage>();

        public List<FMAMeter> FMAMeters { get; set; } = new List<FMAMeter>();

        public List<FMASupply> FMASupplies { get; set; } = new List<FMASupply>();

        public List<FMAAlertEntry> FMAAlertEntries { get; set; } = new List<FMAAlertEntry>();
    }

    /// <summary>
    /// Which page counter a meter holds.
    /// </summary>
    public enum FMAMeterName
    {
        Total,
        TotalMono,
        TotalColor
    }

    [Serializable]
    public class FMAMeter
    {
        public FMAMeterName Name { get; set; }

        public long Value { get; set; }
    }

    /// <summary>
    /// Which colorant a coverage value is for.
    /// </summary>
    public enum FMACoverageName
    {
        Black,
        Cyan,
        Magenta,
        Yellow
    }

    [Serializable]
    public class FMACoverage
    {
        public FMACoverageName Name { get; set; }

        public double Value { get; set; }
    }

    [Serializable]
    public class FMASupply
    {
        public string ConsumableType { get; set; }

        public string ConsumableName { get; set; }

        public string ConsumableColorant { get; set; }

        public int ConsumableMaxCapacity { get; set; }

        public int ConsumableLevel { get; set; }
    }

    [Serializable]
    public class FMAAlertEntry
    {
        public int AlertIndex { get; set; }

        public string Date { get; set; }

        public string AlertTime { get; set; }

        public int AlertCode { get; set; }

        public int AlertGroupIndex { get; set; }

        public string AlertGroup { get; set; }

        public int AlertLocation { get; set; }

        public string AlertSeverityLevel { get; set; }

        public string AlertTrainingLevel { get; set; }

        public string AlertDescription { get; set; }
    }
}
