using VELRITIX.Utility.DomainModel.Gateway;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Representing the contents for the agent creation request 
    /// </summary>
    [DataContract(Name = "createAgentRequest")]
    public class CreateAgentRequest
    {
        /// <summary>
        /// Device rest endpoint url (if device supports restful network connection)
        /// </summary>
        [DataMember(Name = "deviceRestUrl")]
        public string DeviceRestUrl { get; set; }

        /// <summary>
        /// Device description (optional)
        /// </summary>
        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Connection mode
        /// </summary>
        [DataMember(Name = "connectionMode")]
        public ConnectionMode ConnectionMode { get; set; }

        /// <summary>
        /// Registration code provided in the registration message
        /// </summary>
        [DataMember(Name = "accessCode")]
        public string AccessCode { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Get the token grant retrieval method for the Agent registration
        /// </summary>
        [IgnoreDataMember]
        public TokenGrantType GrantType
        {
            // Derived from the credentials on each read and never serialized, so it cannot be set
            // directly.
            get
            {
                // Both user name and password must be non-empty to select the password grant. An
                // empty or null value in either one falls back to the code grant.
                if (!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password))
                {
                    return TokenGrantType.password;
                }
                // The code grant is the default, so a request that carries only the access code
                // takes this path.
                return TokenGrantType.code;
            }
        }
    }
}
