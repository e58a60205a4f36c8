using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// The agent an update is for, with its new configuration.
    /// </summary>
    public class AgentConfigUpdateEntry
    {
        public string AgentId { get; set; }

        public AgentConfiguration AgentConfiguration { get; set; }
    }
}
