/*
 * Describes one discovery job: its scope, the connection options to use, and which IP families are
 * on. Targets are given as single addresses and as start/end ranges. The job also has an id, a
 * description, a last refresh time, and USB and auto-registration switches. XmlSerializer writes
 * the nested CommunicationSetting as a communication_setting element and each list item as its own
 * sibling element.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;

    public class DiscoverySetting
    {
        private DiscoveryScopeType discoveryScopeType;
        /// <summary>
        /// A null reference writes no communication_setting element, and a missing element reads
        /// back as null. Dereferencing it without a check then throws NullReferenceException.
        /// </summary>
        private CommunicationSetting communicationSetting;
        private OnOffType useIPV4;
        private OnOffType useIPV6;
        /// <summary>
        /// Single addresses and ranges are separate lists, and a job may fill either, both or
        /// neither. Nothing here merges or deduplicates them.
        /// </summary>
        private List<string> ip;
        private List<IPRange> ipRange;
        private string description;
        /// <summary>
        /// Left out when null (never refreshed).
        /// </summary>
        private long? lastRefreshTime;
        /// <summary>
        /// Kept as a plain string, and no format is checked.
        /// </summary>
        private string discoveryId;
        private OnOffType discoverUSBDevice;
        private OnOffType autoDeviceRegistration;

        [XmlElement("discovery_scope")]
        public DiscoveryScopeType DiscoveryScopeType { get => this.discoveryScopeType; set => this.discoveryScopeType = value; }

        [XmlElement("communication_setting")]
        public CommunicationSetting CommunicationSetting { get => this.communicationSetting; set => this.communicationSetting = value; }

        [XmlElement("use_ipv4")]
        public OnOffType UseIPV4 { get => this.useIPV4; set => this.useIPV4 = value; }

        [XmlElement("use_ipv6")]
        public OnOffType UseIPV6 { get => this.useIPV6; set => this.useIPV6 = value; }

        [XmlElement("ip")]
        public List<string> IP { get => this.ip; set => this.ip = value; }

        [XmlElement("ip_range")]
        public List<IPRange> IPRange { get => this.ipRange; set => this.ipRange = value; }

        [XmlElement("description")]
        public string Description { get => this.description; set => this.description = value; }

        [XmlElement("last_refresh_time")]
        public long? LastRefreshTime { get => this.lastRefreshTime; set => this.lastRefreshTime = value; }

        [XmlElement("discovery_id")]
        public string DiscoveryId { get => this.discoveryId; set => this.discoveryId = value; }

        [XmlElement("discover_usb_device")]
        public OnOffType DiscoverUSBDevice { get => this.discoverUSBDevice; set => this.discoverUSBDevice = value; }

        [XmlElement("auto_device_registration")]
        public OnOffType AutoDeviceRegistration { get => this.autoDeviceRegistration; set => this.autoDeviceRegistration = value; }
    }
}
