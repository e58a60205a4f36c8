/*
 * Data contract for the gateway's stored registration: agent id, device REST address, credentials
 * and tokens, group and description, the registration mode and the registration and restart times.
 */
using System;
using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.Gateway.Enum;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// The stored registration of this gateway.
    /// </summary>
    [DataContract(Name = "gatewaySettingsInfo")]
    public class GatewaySettingsInfo
    {
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        [DataMember(Name = "deviceRestURL")]
        public string DeviceRestURL { get; set; }

        [DataMember(Name = "refreshToken")]
        public string RefreshToken { get; set; }

        [DataMember(Name = "accessCode")]
        public string AccessCode { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// The mode is a plain int, not an enum, so any number round-trips unchanged.
        /// </summary>
        [DataMember(Name = "registrationMode")]
        public int RegistrationMode { get; set; }

        /// <summary>
        /// Both times are nullable, so an unset time carries no value instead of a default date.
        /// </summary>
        [DataMember(Name = "registrationTime")]
        public DateTime? RegistrationTime { get; set; }

        [DataMember(Name = "restartTime")]
        public DateTime? RestartTime { get; set; }
    }
}
