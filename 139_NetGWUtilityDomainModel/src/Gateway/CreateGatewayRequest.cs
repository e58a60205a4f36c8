/*
 * Carries what a gateway sends to register with the cloud: device REST URL, connection mode,
 * description, source agent id, token grant type with a user name and password or an access code,
 * and registration settings.
 */
using System;
using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.Gateway.Enum;
using NetGW.Utility.DomainModel.AccessToken;
using NetGW.Utility.DomainModel.AccessToken.Enum;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Request to register this gateway with the cloud.
    /// </summary>
    [DataContract(Name = "createGatewayRequest")]
    public class CreateGatewayRequest
    {
        [DataMember(Name = "deviceRestUrl")]
        public string DeviceRestUrl { get; set; }

        [DataMember(Name = "connectionMode")]
        public ConnectionMode ConnectionMode { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Named SourceAgentId here, while the stored CreateGateway keeps AgentId.
        /// </summary>
        [DataMember(Name = "sourceAgentId")]
        public string SourceAgentId { get; set; }

        [DataMember(Name = "grantType")]
        public TokenGrantType GrantType { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Sent as given; the encryption noted on CreateGateway.Password is not applied by this
        /// type.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "accessCode")]
        public string AccessCode { get; set; }

        [DataMember(Name = "autoDeviceRegistrationEnabled")]
        public bool AutoDeviceRegistrationEnabled { get; set; }

        [DataMember(Name = "registrationMode")]
        public int RegistrationMode { get; set; }
    }
}
