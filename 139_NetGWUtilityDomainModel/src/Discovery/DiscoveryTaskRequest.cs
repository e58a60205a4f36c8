using System.Collections.Generic;
using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace NetGW.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Parameters of a gateway discovery operation: the kind of discovery and, for each set of
    /// discovery details, the targets (addresses or ranges) it applies to.
    /// </summary>
    public class DiscoveryTaskRequest
    {
        [JsonProperty("discoveryType")]
        public DiscoveryType DiscoveryType { get; set; }

        [JsonProperty("discoveryDetailsToTargets")]
        public List<KeyValuePair<DiscoveryDetails, List<string>>> DiscoveryDetailsToTargets { get; set; } = new List<KeyValuePair<DiscoveryDetails, List<string>>>();
    }
}
