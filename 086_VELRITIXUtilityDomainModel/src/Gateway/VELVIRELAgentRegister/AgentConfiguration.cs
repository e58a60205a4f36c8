/*
 * Groups the configuration blocks for an agent: single settings objects plus repeatable discovery
 * and log-submission entries, each mapped to a snake_case XML element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class AgentConfiguration
    {
        [XmlElement("xmpp_setting")]
        public XMPPSettings XMPPSettings { get; set; }

        /// <summary>
        /// One discovery_setting sibling per list item, with no wrapper element around them.
        /// </summary>
        [XmlElement("discovery_setting")]
        public List<DiscoverySetting> DiscoverySetting { get; set; }

        [XmlElement("log_submission")]
        public List<LogSubmission> LogSubmission { get; set; }

        [XmlElement("customization_setting")]
        public CustomizationSetting CustomizationSetting { get; set; }

        [XmlElement("group_information")]
        public GroupInformation GroupInformation { get; set; }

        [XmlElement("agent_setting")]
        public AgentSetting AgentSetting { get; set; }
    }
}
