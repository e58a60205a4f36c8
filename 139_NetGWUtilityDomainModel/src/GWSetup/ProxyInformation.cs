using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.GWSetup
{
    /// <summary>
    /// A proxy server with optional credentials.
    /// </summary>
    [DataContract(Name = "proxyInformation")]
    public class ProxyInformation
    {
        [DataMember(Name = "host")]
        public string Host { get; set; }

        [DataMember(Name = "port")]
        public int? Port { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// True when the password was changed and must be stored; false keeps the stored one.
        /// </summary>
        [DataMember(Name = "setNewPassword")]
        public bool setNewPassword { get; set; }

        /// <summary>
        /// The proxy address as an http URI, with the port when one is set.
        /// </summary>
        [IgnoreDataMember]
        public string Uri => Port > 0 ? $"http://{Host}:{Port}" : $"http://{Host}";
    }
}
