using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// IPv6 addresses of the gateway host: the global one and the link-local one.
    /// </summary>
    [DataContract(Name = "gatewayIPV6")]
    public class GatewayIPV6
    {
        [DataMember(Name = "iPV6Address")]
        public string IPV6Address { get; set; }

        [DataMember(Name = "iPV6LinkLocalAddress")]
        public string IPV6LinkLocalAddress { get; set; }
    }
}
