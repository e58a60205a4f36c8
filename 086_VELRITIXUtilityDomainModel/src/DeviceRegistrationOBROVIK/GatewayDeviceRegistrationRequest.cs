/*
 * Carries a list of device id strings and one shared registration definition, each serialized
 * under the data member name in its attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK
{
    [DataContract(Name = "gatewayDeviceRegisterRequest")]
    public class GatewayDeviceRegistrationRequest
    {
        [DataMember(Name = "deviceIds")]
        public List<string> DeviceIds { get; set; }

        [DataMember(Name = "deviceRegisterDefinition")]
        public DeviceRegisterDefinition DeviceRegisterDefinition { get; set; }
    }
}
