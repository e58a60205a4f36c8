using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    /// <summary>
    /// Names the agent whose registration this agent takes over.
    /// </summary>
    public class AgentMigrationSetting
    {
        [XmlElement("source_agent_id")]
        public string SourceAgentId { get; set; }
    }
}
