using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace VELRITIX.Utility.DomainModel.Discovery
{
    /// <summary>
    /// What a discovery searches (local network, addresses, ranges, imported addresses), the connection
    /// parameters to try on found devices, its schedule and what to do with the devices found. A null
    /// search part is not used.
    /// </summary>
    [DataContract(Name = "discoveryDetails")]
    public class DiscoveryDetails
    {
        /// <summary>
        /// Id of the discovery as the cloud knows it.
        /// </summary>
        [DataMember(Name = "discoveryId")]
        public string DiscoveryId { get; set; }

        [DataMember(Name = "label")]
        public string Label { get; set; }

        [DataMember(Name = "byLocalNetwork")]
        public ByLocalNetwork ByLocalNetwork { get; set; }

        [DataMember(Name = "byAddresses")]
        public ByAddresses ByAddresses { get; set; }

        [DataMember(Name = "byRangesAddresses")]
        public ByRangesAddresses ByRangesAddresses { get; set; }

        [DataMember(Name = "byImportingAddresses")]
        public ByImportingAddresses ByImportingAddresses { get; set; }

        [DataMember(Name = "deviceConnectionParams")]
        public DeviceConnectionParams DeviceConnectionParams { get; set; }

        [DataMember(Name = "automaticDiscovery")]
        public AutomaticDiscovery AutomaticDiscovery { get; set; }

        /// <summary>
        /// Whether found devices are registered automatically.
        /// </summary>
        [DataMember(Name = "autoRegistration")]
        public bool AutoRegistration { get; set; }

        /// <summary>
        /// Whether USB devices behind local agents are looked for too.
        /// </summary>
        [DataMember(Name = "discoverUSBDevice")]
        public bool DiscoverUSBDevice { get; set; }

        /// <summary>
        /// Whether optional network interfaces of a device are skipped.
        /// </summary>
        [DataMember(Name = "skipOptionalNics")]
        public bool SkipOptionalNics { get; set; }

        [DataMember(Name = "discoveryOperationMode")]
        public DiscoveryOperationMode DiscoveryOperationMode { get; set; }

        /// <summary>
        /// When the settings were last refreshed from the cloud, as a numeric time.
        /// </summary>
        [DataMember(Name = "lastRefreshTime")]
        public long LastRefreshTime { get; set; }
    }
}
