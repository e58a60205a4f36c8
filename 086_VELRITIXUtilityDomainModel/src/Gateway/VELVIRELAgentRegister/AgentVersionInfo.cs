/*
 * Pairs a version string with an AgentVersionInformationType enum for XML exchange.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Xml.Serialization;
    using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;

    public class AgentVersionInfo
    {
        private string version;
        /// <summary>
        /// On read, a name the enum does not know makes XmlSerializer throw
        /// InvalidOperationException. A missing element leaves the default value 0.
        /// </summary>
        private AgentVersionInformationType type;

        [XmlElement("type")]
        public AgentVersionInformationType AgentVersionType { get => this.type; set => this.type = value; }

        [XmlElement("version")]
        public string Version { get => this.version; set => this.version = value; }
    }
}
