/*
 * Describes a device's IPv4 configuration. On/off switches cover the protocol, DHCP and automatic
 * addressing. Static address, mask, gateway, domain and two DNS servers follow as strings. The
 * switches are value types, so they are always written. The strings drop out when null.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Xml.Serialization;
    using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;

    public class IPV4
    {
        /// <summary>
        /// The switches are independent fields, so turning DHCP or auto IP on does not clear the
        /// static address strings.
        /// </summary>
        private OnOffType protocol;
        private OnOffType dhcp;
        private OnOffType autoIp;
        /// <summary>
        /// Addresses are kept as text with no parsing. Any string, including one that is not an
        /// IPv4 address, is serialized exactly as given.
        /// </summary>
        private string ipAddress;
        private string subnetMask;
        private string defaultGateway;
        private string domainName;
        private string primaryDnsServer;
        private string secondaryDnsServer;

        [XmlElement("protocol")]
        public OnOffType Protocol { get => this.protocol; set => this.protocol = value; }

        [XmlElement("dhcp")]
        public OnOffType DHCP { get => this.dhcp; set => this.dhcp = value; }

        [XmlElement("auto_ip")]
        public OnOffType AutoIp { get => this.autoIp; set => this.autoIp = value; }

        [XmlElement("ip_address")]
        public string IPAddress { get => this.ipAddress; set => this.ipAddress = value; }

        [XmlElement("subnet_mask")]
        public string SubNetMask { get => this.subnetMask; set => this.subnetMask = value; }

        [XmlElement("default_gateway")]
        public string DefaultGateway { get => this.defaultGateway; set => this.defaultGateway = value; }

        [XmlElement("domain_name")]
        public string DomainName { get => this.domainName; set => this.domainName = value; }

        [XmlElement("primary_dns_server")]
        public string PrimaryDNSServer { get => this.primaryDnsServer; set => this.primaryDnsServer = value; }

        [XmlElement("secondary_dns_server")]
        public string SecondaryDNSServer { get => this.secondaryDnsServer; set => this.secondaryDnsServer = value; }
    }
}
