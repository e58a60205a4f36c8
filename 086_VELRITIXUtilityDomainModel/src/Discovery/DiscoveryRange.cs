using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery
{
    /// <summary>
    /// An address range to scan, from StartIp to EndIp inclusive.
    /// </summary>
    [DataContract(Name = "discoveryRange")]
    public class DiscoveryRange
    {
        [DataMember(Name = "startIp")]
        public string StartIp { get; set; }

        [DataMember(Name = "endIp")]
        public string EndIp { get; set; }
    }
}
