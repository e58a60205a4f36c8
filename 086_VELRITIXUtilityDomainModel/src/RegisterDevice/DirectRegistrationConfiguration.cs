/*
 * Data contract named directRegistrationInfo that pairs an IsRegistration flag with the shared
 * registration settings object.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.RegisterDevice
{
    [DataContract(Name = "directRegistrationInfo")]
    public class DirectRegistrationConfiguration
    {
        [DataMember(Name = "isRegistration")]
        public bool IsRegistration { get; set; }

        [DataMember(Name = "registrationSettings")]
        public RegisterDevicesInfo RegistrationSettings { get; set; }
    }
}
