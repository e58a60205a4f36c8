using Newtonsoft.Json;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// The Active Directory groups whose members get the administrator, user and read-only roles.
    /// </summary>
    public class AdGroupsSettings
    {
        [JsonProperty("adminRole")]
        public string AdminGroup { get; set; }

        [JsonProperty("userRole")]
        public string UserGroup { get; set; }

        [JsonProperty("readOnlyRole")]
        public string ReadonlyGroup { get; set; }
    }
}
