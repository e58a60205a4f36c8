using System.Collections.Generic;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// Asks the cloud to apply configuration changes to agents.
    /// </summary>
    public class AgentConfigUpdateRequest
    {
        public List<AgentConfigUpdate> AgentConfigUpdate { get; set; }
    }
}
