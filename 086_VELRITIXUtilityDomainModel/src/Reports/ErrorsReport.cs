using System;

using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Errors report.
    /// </summary>
    public class ErrorsReport
    {
        /// <summary>
        /// Rank.
        /// </summary>
        public long Rank { get; set; }

        /// <summary>
        /// Device ID.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// IP address.
        /// </summary>
        public DeviceAgentInformation IpAddress { get; set; }

        /// <summary>
        /// Serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Host name.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Asset number.
        /// </summary>
        public string AssetNumber { get; set; }

        /// <summary>
        /// Brand name.
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// Equipment ID.
        /// </summary>
        public string EquipmentID { get; set; }

        /// <summary>
        /// MAC address.
        /// </summary>
        public string MacAddress { get; set; }

        /// <summary>
        /// Model name.
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// SysLocation.
        /// </summary>
        public string SysLocation { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Tag.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Discovered on.
        /// </summary>
        public DateTime DiscoveredOn { get; set; }

        /// <summary>
        /// Paper jam count.
        /// </summary>
        public int PaperJamCount { get; set; }

        /// <summary>
        /// Cover open count.
        /// </summary>
        public int CoverOpenCount { get; set; }

        /// <summary>
        /// Toner low count.
        /// </summary>
        public int TonerLowCount { get; set; }

        /// <summary>
        /// Toner empty count.
        /// </summary>
        public int TonerEmptyCount { get; set; }

        /// <summary>
        /// Low paper count.
        /// </summary>
        public int LowPaperCount { get; set; }

        /// <summary>
        /// No paper count.
        /// </summary>
        public int NoPaperCount { get; set; }

        /// <summary>
        /// Waste toner almost full count.
        /// </summary>
        public int WasteTonerAlmostFullCount { get; set; }

        /// <summary>
        /// Waste toner full count.
        /// </summary>
        public int WasteTonerFullCount { get; set; }

        /// <summary>
        /// Call for service count.
        /// </summary>
        public int CallForServiceCount { get; set; }

        /// <summary>
        /// Maintenance kit change count.
        /// </summary>
        public int MkChangeCount { get; set; }
    }
}
