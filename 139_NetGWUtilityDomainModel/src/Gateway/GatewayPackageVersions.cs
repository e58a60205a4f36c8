using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Versions of the gateway's components, read from its package manifest. No caller names a
    /// component, so the manifest's entries are kept as they are, keyed by their JSON names.
    /// </summary>
    public class GatewayPackageVersions
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Components { get; set; } = new Dictionary<string, JToken>();
    }
}
