using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.DeviceRegistration
{
    /// <summary>
    /// Settings given explicitly for posting a device to the cloud: the access code and, optionally,
    /// the manager credentials (which make the request a Basic grant).
    /// </summary>
    [DataContract(Name = "registrationSettings")]
    public class RegistrationSettings
    {
        [DataMember(Name = "accessCode")]
        public string AccessCode { get; set; }

        [DataMember(Name = "managerCredentials")]
        public ManagerCredentials ManagerCredentials { get; set; }
    }
}
