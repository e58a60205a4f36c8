/*
 * Describes what an agent can do, for XmlSerializer under snake_case element names. Each of the
 * three lists becomes repeated sibling elements rather than one wrapped collection.
 */
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
   public class AgentCapability
    {
        /// <summary>
        /// Each CommandInfo item is written as its own supported_command element.
        /// </summary>
        [XmlElement("supported_command")]
        public List<CommandInfo> SupportedCommand { get; set; }

        [XmlElement("max_commands")]
        public int MaxCommands { get; set; }

        [XmlElement("relay_server")]
        public OnOffType RelayServer { get; set; }

        [XmlElement("supported_log_type")]
        public List<ReportType> SupportedLogType { get; set; }

        [XmlElement("supported_feature")]
        public List<UpdatedFeatureType> SupportedFeature { get; set; }
    }
}
