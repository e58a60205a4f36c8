using Newtonsoft.Json;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// One Active Directory (LDAP) server of the LDAP configuration file. The password is stored
    /// encrypted in the file.
    /// </summary>
    public class AdLdapSettings
    {
        [JsonProperty("server")]
        public string Server { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }
    }
}
