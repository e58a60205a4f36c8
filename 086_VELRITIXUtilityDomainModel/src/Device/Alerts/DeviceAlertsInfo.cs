using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// Alerts read from a device in one poll, with its uptime and total page count at that time.
    /// </summary>
    [DataContract(Name = "deviceAlertsInfo")]
    public class DeviceAlertsInfo
    {
        [DataMember(Name = "alerts")]
        public List<DeviceAlert> Alerts { get; set; } = new List<DeviceAlert>();

        [DataMember(Name = "sysUpTime")]
        public long? SysUpTime { get; set; }

        [DataMember(Name = "totalPageCount")]
        public long? TotalPageCount { get; set; }
    }
}
