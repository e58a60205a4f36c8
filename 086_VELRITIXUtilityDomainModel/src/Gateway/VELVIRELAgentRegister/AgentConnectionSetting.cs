using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    /// <summary>
    /// Connection settings for an agent, holding the mode used for its messaging connection.
    /// </summary>
    public class AgentConnectionSetting
    {
        [XmlElement("xmpp_connection_mode")]
        public XMPPConnectionType XMPPConnectionMode { get; set; }

        /// <summary>
        /// On when the agent reports no identifying details (the gateway's secure mode).
        /// </summary>
        [XmlElement("anonymous_mode")]
        public OnOffType AnonymousMode { get; set; }
    }
}
