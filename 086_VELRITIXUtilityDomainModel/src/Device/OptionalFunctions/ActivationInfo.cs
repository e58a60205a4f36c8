using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.Utility.DomainModel.Device.OptionalFunctions
{
    /// <summary>
    /// One optional function to activate on one device, with its licence key or product id.
    /// </summary>
    [DataContract(Name = "activationInfo")]
    public class ActivationInfo
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "type")]
        public OptionalFunctionType Type { get; set; }

        [DataMember(Name = "keyOrProductId")]
        public string KeyOrProductId { get; set; }

        /// <summary>
        /// True when the activation was requested for this entry alone.
        /// </summary>
        [DataMember(Name = "isSingleSet")]
        public bool IsSingleSet { get; set; }
    }
}
