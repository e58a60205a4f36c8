/*
 * Holds the gateway record kept once the cloud accepts the agent: agent id, connection and
 * registration modes, credentials or access code, description, device REST URL, tokens and the
 * auto registration flag.
 */
using System;
using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.Gateway.Enum;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// The gateway record stored after the cloud accepted the agent.
    /// </summary>
    [DataContract(Name = "createGateway")]
    public class CreateGateway
    {
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        [DataMember(Name = "connectionMode")]
        public ConnectionMode ConnectionMode { get; set; }

        /// <summary>
        /// The property and its key keep the spelling DeviceRegistraionMode, so payloads must use
        /// "deviceRegistraionMode" exactly.
        /// </summary>
        [DataMember(Name = "deviceRegistraionMode")]
        public DeviceRegistrationMode DeviceRegistraionMode { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Stored encrypted; null when empty.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "accessCode")]
        public string AccessCode { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// The key is "deviceRestURL", while CreateGatewayRequest writes "deviceRestUrl"; a
        /// case-sensitive reader will not map one to the other.
        /// </summary>
        [DataMember(Name = "deviceRestURL")]
        public string DeviceRestURL { get; set; }

        [DataMember(Name = "refreshToken")]
        public string RefreshToken { get; set; }

        [DataMember(Name = "accessToken")]
        public string AccessToken { get; set; }

        [DataMember(Name = "autoDeviceRegistrationEnabled")]
        public bool AutoDeviceRegistrationEnabled { get; set; }

        /// <summary>
        /// A raw int, held next to the enum DeviceRegistraionMode.
        /// </summary>
        [DataMember(Name = "registrationMode")]
        public int RegistrationMode { get; set; }
    }
}
