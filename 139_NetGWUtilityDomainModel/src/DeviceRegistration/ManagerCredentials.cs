using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.DeviceRegistration
{
    /// <summary>
    /// Manager login used instead of an access code when posting a device to the cloud.
    /// </summary>
    [DataContract(Name = "managerCredentials")]
    public class ManagerCredentials
    {
        [DataMember(Name = "username")]
        public string Username { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }
    }
}
