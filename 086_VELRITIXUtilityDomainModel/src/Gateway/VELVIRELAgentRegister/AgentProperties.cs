/*
 * Collects what an agent reports about itself: type, product, versions, identity, network,
 * capabilities, time zone and connection details, each a child element for XmlSerializer.
 */
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class AgentProperties
    {
        [XmlElement("agent_type")]
        public AgentType AgentType { get; set; }

        [XmlElement("product_information")]
        public AgentProductInformation AgentProductInformation { get; set; }

        /// <summary>
        /// Each AgentVersionInfo becomes a separate version_information element, so several
        /// versions can sit side by side without a wrapper.
        /// </summary>
        [XmlElement("version_information")]
        public List<AgentVersionInfo> AgentVersionInformation { get; set; }

        [XmlElement("unique_information")]
        public AgentUniqueInformation AgentUniqueInformation { get; set; }

        [XmlElement("network_information")]
        public NetworkInformation NetworkInformation { get; set; }

        [XmlElement("capabilities")]
        public AgentCapability AgentCapability { get; set; }

        /// <summary>
        /// A plain int, so time_zone is always serialized, even as 0 when never assigned.
        /// </summary>
        [XmlElement("time_zone")]
        public int TimeZone { get; set; }

        [XmlElement("connection_setting")]
        public AgentConnectionSetting AgentConnectionSetting { get; set; }

        /// <summary>
        /// Set only when this registration takes over from another agent.
        /// </summary>
        [XmlElement("migration_setting")]
        public AgentMigrationSetting AgentMigrationSetting { get; set; }
    }
}
