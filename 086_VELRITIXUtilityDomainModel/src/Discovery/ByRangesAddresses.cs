/*
 * Wraps the address ranges of one discovery request as a list of DiscoveryRange values under the
 * data contract name rangesAddresses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Discovery over address ranges.
    /// </summary>
    [DataContract(Name = "byRangesAddresses")]
    public class ByRangesAddresses
    {
        [DataMember(Name = "rangesAddresses")]
        public IEnumerable<DiscoveryRange> RangesAddresses { get; set; }
    }
}
