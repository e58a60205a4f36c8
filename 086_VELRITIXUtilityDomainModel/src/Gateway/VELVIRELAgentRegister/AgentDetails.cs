/*
 * Ties an agent ID to its reported properties and its configuration; a null child is left out of
 * the serialized XML.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class AgentDetails
    {
        [XmlElement("agent_id")]
        public string AgentId { get; set; }

        [XmlElement("agent_properties")]
        public AgentProperties AgentProperties { get; set; }

        [XmlElement("agent_configuration")]
        public AgentConfiguration AgentConfiguration { get; set; }
    }
}
