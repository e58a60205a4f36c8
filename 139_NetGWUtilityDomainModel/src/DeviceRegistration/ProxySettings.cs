/*
 * Holds the proxy host, port and credentials read from a device, plus a HasError flag carried
 * beside them.
 */
using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.DeviceRegistration
{
    /// <summary>
    /// Proxy settings read from a device.
    /// </summary>
    [DataContract(Name = "proxySettings")]
    public class ProxySettings
    {
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// Nullable, so a missing port stays null rather than 0.
        /// </summary>
        [DataMember(Name = "port")]
        public int? Port { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "hasError")]
        public bool HasError { get; set; }
    }
}
