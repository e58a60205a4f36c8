/*
 * Holds the proxy host, port and credentials that RegisterDevicesInfo carries; the password maps
 * to the member name userPassword and travels with a separate PasswordChanged flag.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.RegisterDevice
{
    public class Proxy
    {
        [DataMember(Name = "host")]
        public string Host { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "username")]
        public string Username { get; set; }

        [DataMember(Name = "userPassword")]
        public string Password { get; set; }

        [DataMember(Name = "passwordChanged")]
        public bool PasswordChanged { get; set; }
    }
}
