/*
 * Describes a device's IPv6 configuration. Protocol, router-advertisement and DHCP switches come
 * first. Then come one manual address with an optional prefix length, a link-local address, and
 * stateless addresses with their prefix lengths as two lists. One stateful address with a prefix
 * length follows, then gateway, domain and DNS strings. XmlSerializer maps each value to a
 * snake_case element and flattens each list into repeated sibling elements.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;

    public class IPV6
    {
        private OnOffType protocol;
        private OnOffType ra;
        private OnOffType dhcp;
        /// <summary>
        /// Field names carry IP6, but the element names leave it out, as in manual_ip_address and
        /// stateful_ip_address.
        /// </summary>
        private string manualIP6Address;
        /// <summary>
        /// Nullable, unlike the stateful prefix length, so an unset manual prefix is distinct from
        /// 0. The stateful prefix length is a plain int, so a missing element for it reads back as
        /// 0.
        /// </summary>
        private int? manualIP6AddressPrefixLength;
        private string linkLocalIP6Address;
        /// <summary>
        /// This list and the next one run in parallel. Addresses [a, b] with lengths [p, q]
        /// serialize as two stateless_ip_address elements and two
        /// stateless_ip_address_prefix_length elements. The code checks neither equal counts nor
        /// pairing by index.
        /// </summary>
        private List<string> statelessIP6Address;
        private List<int> statelessIP6AddressPrefixLength;
        private string statefulIP6Address;
        private int statefulIP6AddressPrefixLength;
        private string defaultGateway;
        private string domainName;
        private string primaryDnsServer;
        private string secondaryDnsServer;

        [XmlElement("protocol")]
        public OnOffType Protocol { get => this.protocol; set => this.protocol = value; }

        [XmlElement("ra")]
        public OnOffType RA { get => this.ra; set => this.ra = value; }

        [XmlElement("dhcp")]
        public OnOffType DHCP { get => this.dhcp; set => this.dhcp = value; }

        [XmlElement("manual_ip_address")]
        public string ManualIPAddress { get => this.manualIP6Address; set => this.manualIP6Address = value; }

        [XmlElement("manual_ip_address_prefix_length")]
        public int? ManualIPAddressPrefixLength { get => this.manualIP6AddressPrefixLength; set => this.manualIP6AddressPrefixLength = value; }

        /// <summary>
        /// The element name linklocal_ip_address has no underscore inside linklocal, and the other
        /// side must use the same spelling.
        /// </summary>
        [XmlElement("linklocal_ip_address")]
        public string LinkLocalIPAddress { get => this.linkLocalIP6Address; set => this.linkLocalIP6Address = value; }

        [XmlElement("stateless_ip_address")]
        public List<string> StatelessIPAddress { get => this.statelessIP6Address; set => this.statelessIP6Address = value; }

        [XmlElement("stateless_ip_address_prefix_length")]
        public List<int> StatelessIPAddressPrefixLength { get => this.statelessIP6AddressPrefixLength; set => this.statelessIP6AddressPrefixLength = value; }

        [XmlElement("stateful_ip_address")]
        public string StatefulIPAddress { get => this.statefulIP6Address; set => this.statefulIP6Address = value; }

        /// <summary>
        /// Always written, so an unset stateful prefix length appears in the XML as 0.
        /// </summary>
        [XmlElement("stateful_ip_address_prefix_length")]
        public int StatefulIPAddressPrefixLength { get => this.statefulIP6AddressPrefixLength; set => this.statefulIP6AddressPrefixLength = value; }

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
