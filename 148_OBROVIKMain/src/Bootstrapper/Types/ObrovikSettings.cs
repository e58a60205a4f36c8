using System.Collections.Generic;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Main.Bootstrapper.Types
{
    /// <summary>
    /// The content of the settings file the bootstrapper reads at start.
    /// </summary>
    public class ObrovikSettings
    {
        /// <summary>
        /// Name of a value of FeatureSet.
        /// </summary>
        [JsonProperty("featureSet")]
        public string FeatureSet { get; set; }

        /// <summary>
        /// Name of a value of Brand.
        /// </summary>
        [JsonProperty("branding")]
        public string Branding { get; set; }

        [JsonProperty("disableWindowsAuthentication")]
        public bool DisableWindowsAuthentication { get; set; }

        [JsonProperty("disableSmartDiscovery")]
        public bool DisableSmartDiscovery { get; set; }

        [JsonProperty("dordalixUrlPattern")]
        public string DORDALIXUrlPattern { get; set; }

        [JsonProperty("ldaCustomPort")]
        public int LDACustomPort { get; set; }

        /// <summary>
        /// Seconds between two connection checks while the database cannot be reached.
        /// </summary>
        [JsonProperty("databasePollingSeconds")]
        public int DatabasePollingSeconds { get; set; } = 30;

        [JsonProperty("processes")]
        public Dictionary<string, ProcessSettings> Processes { get; set; } = new Dictionary<string, ProcessSettings>();

        [JsonProperty("database")]
        public DatabaseSettings Database { get; set; } = new DatabaseSettings();

        [JsonProperty("capabilities")]
        public CapabilityConfiguration Capabilities { get; set; } = new CapabilityConfiguration();

        /// <summary>
        /// Quartz properties given to every scheduler; empty means the Quartz defaults.
        /// </summary>
        [JsonProperty("quartz")]
        public Dictionary<string, string> Quartz { get; set; } = new Dictionary<string, string>();

        [JsonProperty("adLdap")]
        public List<AdLdapSettings> AdLdap { get; set; } = new List<AdLdapSettings>();

        [JsonProperty("adGroups")]
        public AdGroupsSettings AdGroups { get; set; } = new AdGroupsSettings();
    }
}
