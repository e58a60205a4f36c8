/*
 * Maps a root response element that wraps one agent element, read or written through XmlSerializer
 * as AgentDetails.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Xml.Serialization;

    [XmlRoot("response")]
    public class GetOBROVIKAgentResponse
    {
        private AgentDetails agent;

        [XmlElement("agent")]
        public AgentDetails AgentDetails { get => this.agent; set => this.agent = value; }
    }
}
