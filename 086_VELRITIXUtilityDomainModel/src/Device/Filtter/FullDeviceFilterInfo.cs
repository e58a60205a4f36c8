using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Utility.DomainModel.Device.Filtter
{
    /// <summary>
    /// Filter data of a device together with its connection parameters and capabilities.
    /// </summary>
    [DataContract(Name = "fullDeviceFilterInfo")]
    public class FullDeviceFilterInfo
    {
        [DataMember(Name = "filterInfo")]
        public DeviceFilterInfo FilterInfo { get; set; }

        [DataMember(Name = "adaptorParams")]
        public DeviceAdaptorParams AdaptorParams { get; set; }

        [DataMember(Name = "capabilityParams")]
        public DeviceCapability CapabilityParams { get; set; }
    }
}
