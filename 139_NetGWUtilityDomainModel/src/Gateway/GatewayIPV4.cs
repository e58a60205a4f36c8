/*
 * Data contract for the IPv4 configuration of the gateway host. Every value, the address and mask
 * included, travels as a plain string under its camel-case member name, so no format is checked
 * here.
 */
using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// IPv4 settings of the gateway host.
    /// </summary>
    [DataContract(Name = "gatewayIPV4")]
    public class GatewayIPV4
    {
        [DataMember(Name = "iPV4Address")]
        public string IPV4Address { get; set; }

        [DataMember(Name = "subNetMask")]
        public string SubNetMask { get; set; }

        [DataMember(Name = "defaultGateway")]
        public string DefaultGateway { get; set; }

        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        [DataMember(Name = "primaryDNSServer")]
        public string PrimaryDNSServer { get; set; }
    }
}
