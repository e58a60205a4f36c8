using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.LocalAgentManagement.Authentication
{
    /// <summary>
    /// Credentials the gateway uses to reach hosts that run the local agent; DomainName is null for
    /// a local account.
    /// </summary>
    [DataContract(Name = "hostCredentials")]
    public class HostCredentials
    {
        [DataMember(Name = "username")]
        public string Username { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }
    }
}
