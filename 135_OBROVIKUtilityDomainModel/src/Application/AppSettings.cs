using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Utility.DomainModel.Application
{
    /// <summary>
    /// Settings of the running application, filled in at start-up and handed to the services as
    /// options.
    /// </summary>
    public class AppSettings
    {
        public DatabaseSettings DatabaseSettings { get; set; }

        /// <summary>
        /// Connection string of the database; null while the database is not ready.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Properties of the Quartz scheduler.
        /// </summary>
        public NameValueCollection QuartzSettings { get; set; }

        public string DORDALIXUrlPattern { get; set; }

        /// <summary>
        /// Address of the UI process (scheme, host and main port).
        /// </summary>
        public string UIProcessUrl { get; set; }

        public string HttpPort { get; set; }

        public string HttpsPort { get; set; }

        public FeatureSet FeatureSet { get; set; }

        public Brand Branding { get; set; }

        public string TrustedCertificatesThumbprintsRegistryKey { get; set; }

        public bool DisableWindowsAuthentication { get; set; }

        public int LDACustomPort { get; set; }

        public IEnumerable<AdLdapSettings> AdLdap { get; set; }

        public AdGroupsSettings AdGroups { get; set; }

        /// <summary>
        /// When the application was started (UTC).
        /// </summary>
        public DateTime ObrovikStartTime { get; set; }

        public bool DisableSmartDiscovery { get; set; }

        public bool IsSecureMode { get; set; }

        /// <summary>
        /// Port of the gateway's single-point relay to DORDALIX; null for the default.
        /// </summary>
        public int? DORDALIXConnectionPort { get; set; }
    }
}
