using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Request object for device property information
    /// </summary>
    [DataContract(Name = "request")]
    public class DevicePropertiesRequest
    {
        /// <summary>
        /// List of device IDs
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get; set; }
        /// <summary>
        /// List of properties to be returned
        /// </summary>
        [DataMember(Name = "properties")]
        public IEnumerable<DevicePropertiesEnum> Properties { get; set; }
    }
}
