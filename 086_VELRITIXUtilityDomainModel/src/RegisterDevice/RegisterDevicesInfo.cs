/*
 * Registration settings used by direct registration, device definitions and scheduled registration
 * tasks: server URL, access code, user credentials, and proxy details with a proxy type.
 * IsUserPasswordChanged sits beside Password in the same way the Proxy class pairs its password
 * with PasswordChanged. The contract name registrationSettings matches the member name the other
 * classes give it.
 */
using VELRITIX.Utility.DomainModel.RegisterDevice.Enum;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.RegisterDevice
{
    [DataContract(Name = "registrationSettings")]
    public class RegisterDevicesInfo
    {
        /// <summary>
        /// Server Url
        /// </summary>
        [DataMember(Name = "serverUrl")]
        public string ServerUrl { get; set; }

        /// <summary>
        /// Access code
        /// </summary>
        [DataMember(Name = "accessCode")]
        public string AccessCode { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        [DataMember(Name = "username")]
        public string Username { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "proxy")]
        public Proxy Proxy { get; set; }

        [DataMember(Name = "proxyType")]
        public ProxyType ProxyType { get; set; }

        [DataMember(Name = "isUserPasswordChanged")]
        public bool IsUserPasswordChanged { get; set; }
    }
}
