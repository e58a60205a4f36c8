using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// grouped devices
    /// </summary>
    [DataContract(Name = "groupedDevices")]
    public class GroupedDevicesBaseInfoLight
    {
        /// <summary>
        /// group name
        /// </summary>
        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// devices
        /// </summary>
        [DataMember(Name = "devices")]
        public IEnumerable<DeviceBaseInfoLight> Devices { get; set; }
    }
}
