using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.DeviceRegistration.Enums;

namespace NetGW.Utility.DomainModel.DeviceRegistration
{
    /// <summary>
    /// Result of registering one device with the cloud, and the group it was put in.
    /// </summary>
    [DataContract(Name = "deviceRegistrationResult")]
    public class DeviceRegistrationResult
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "result")]
        public RegistrationResult Result { get; set; }

        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }
    }
}
