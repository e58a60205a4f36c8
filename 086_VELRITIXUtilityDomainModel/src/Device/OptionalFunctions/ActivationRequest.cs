using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.OptionalFunctions
{
    /// <summary>
    /// Request to activate optional functions on the given devices.
    /// </summary>
    [DataContract(Name = "activationRequest")]
    public class ActivationRequest
    {
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get; set; }

        [DataMember(Name = "params")]
        public List<ActivationInfo> Params { get; set; }
    }
}
