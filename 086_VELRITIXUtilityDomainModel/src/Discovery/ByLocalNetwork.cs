using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Discovery over the local network segments, by IPv4 and/or IPv6.
    /// </summary>
    [DataContract(Name = "byLocalNetwork")]
    public class ByLocalNetwork
    {
        [DataMember(Name = "useIPv4")]
        public bool UseIPv4 { get; set; }

        [DataMember(Name = "useIPv6")]
        public bool UseIPv6 { get; set; }
    }
}
