using VELRITIX.Utility.DomainModel.Gateway;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Agent connectivity settings
    /// </summary>
    [DataContract(Name = "agentSettings")]
    public class AgentSettings
    {
        /// <summary>
        /// Agent identifier
        /// </summary>
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        /// <summary>
        /// Device rest endpoint url (if device supports restful network connection)
        /// </summary>
        [DataMember(Name = "deviceRestUrl")]
        public string DeviceRestUrl { get; set; }

        /// <summary>
        /// Device group
        /// </summary>
        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// Device description (optional)
        /// </summary>
        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Device connection mode
        /// </summary>
        [DataMember(Name = "connectionMode")]
        public ConnectionMode ConnectionMode { get; set; }

        /// <summary>
        /// Device registration status
        /// </summary>
        [DataMember(Name = "registrationStatus")]
        public GatewayRegsitrationStatus RegistrationStatus { get; set; }

        /// <summary>
        /// Connection status
        /// </summary>
        [DataMember(Name = "connectionStatus")]
        public GatewayConnectionStatus ConnectionStatus { get; set; }
    }
}
