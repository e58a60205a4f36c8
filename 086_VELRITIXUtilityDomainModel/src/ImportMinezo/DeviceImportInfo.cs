/*
 * Holds the data gathered for one device during an import: identity and network details, model and
 * brand, firmware versions, media inputs, toner levels and counters. The device status and import
 * status are getter-only with constant results. The nested object and collection members start
 * non-null, so callers can fill them in without creating them first.
 */
namespace VELRITIX.Utility.DomainModel.ImportMinezo
{
    using System.Collections.Generic;
    using Device;
    using Device.Enums;

    public class DeviceImportInfo
    {
        public string DeviceId { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Getter-only with a constant result, so every instance reports Offline and nothing can
        /// change it.
        /// </summary>
        public DeviceStatus Status => DeviceStatus.Offline;

        public string ModelName { get; set; }

        public string BaseModelName { get; set; }

        public string AssetNumber { get; set; }

        public string IpAddress { get; set; }

        public string HostName { get; set; }

        public string MacAddress { get; set; }

        public string Description { get; set; }

        public string BrandName { get; set; }

        public string OemBrandName { get; set; }

        public string SysLocation { get; set; }

        public int? PrintSpeed { get; set; }

        public string ConvertedIp { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// Always Imported. The type is written as ImportMinezo.Status because, in an expression
        /// here, the bare name Status would bind to the DeviceStatus property above.
        /// </summary>
        public Status ImportStatus => ImportMinezo.Status.Imported;

        public bool? IsColor { get; set; }

        public bool? SupportDuplexer { get; set; }

        /// <summary>
        /// Starts as an empty object, so connection settings can be filled in without a null check.
        /// Inputs and Counters start non-null in the same way.
        /// </summary>
        public DeviceConnectionParams ConnParams { get; set; } = new DeviceConnectionParams();

        public string SystemFirmware { get; set; }

        public string ScannerFirmware { get; set; }

        public string FaxFirmwarePort2 { get; set; }

        public string PanelFirmware { get; set; }

        public string NicFirmware { get; set; }

        public string EngineFirmware { get; set; }

        public string FaxSystemFirmware { get; set; }

        public int? TotalMemory { get; set; }

        public List<DeviceMediaInput> Inputs { get; set; } = new List<DeviceMediaInput>();

        /// <summary>
        /// The black levels are plain ints and default to 0 when unset. The colour levels are
        /// nullable, so an unset colour level stays null rather than reading as 0.
        /// </summary>
        public int TonerLevelBlack { get; set; }
        public int? TonerLevelMagenta { get; set; }
        public int? TonerLevelCyan { get; set; }
        public int? TonerLevelYellow { get; set; }
        public int TonerLevelBlack2 { get; set; }
        public int? TonerLevelMagenta2 { get; set; }
        public int? TonerLevelCyan2 { get; set; }
        public int? TonerLevelYellow2 { get; set; }

        /// <summary>
        /// A public field rather than a property, with int keys and int values, starting as an
        /// empty dictionary.
        /// </summary>
        public IDictionary<int, int> TonerList = new Dictionary<int, int> { };

        public DeviceCounters Counters { get; set; } = new DeviceCounters();

        public bool IsLocalDeviceAgent { get; set; } = false;
    }
}
