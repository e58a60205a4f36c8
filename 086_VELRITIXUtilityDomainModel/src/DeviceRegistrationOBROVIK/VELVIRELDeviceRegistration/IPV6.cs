using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// IPv6 settings. The on/off fields are nullable as in IPV4, but with no ShouldSerialize method
    /// a null one is written as an xsi:nil element. Only ManualIPAddressPrefixLength can be left
    /// out. The stateless addresses and their
    /// prefix lengths are separate repeated lists that are not tied to each other by the code.
    /// </summary>
    public class IPV6
    {
        /// <summary>
        /// IP network protocol status (enabled/disabled).
        /// </summary>
        [XmlElement("protocol")]
        public Enum.OnOffType? Protocol { get; set; }

        /// <summary>
        /// RA addressing status (enabled/disabled).
        /// </summary>
        [XmlElement("ra")]
        public Enum.OnOffType? RA { get; set; }

        /// <summary>
        /// DHCP status.
        /// </summary>
        [XmlElement("dhcp")]
        public Enum.OnOffType? DHCP { get; set; }

        /// <summary>
        /// IPv6 manual address. If manual addressing is disabled, this setting contains an empty string value
        /// </summary>
        [XmlElement("manual_ip_address")]
        public string ManualIPAddress { get; set; }

        /// <summary>
        /// Prefix length of IPv6 manual address
        /// </summary>
        [XmlElement("manual_ip_address_prefix_length")]
        public int? ManualIPAddressPrefixLength { get; set; }

        /// <summary>
        /// IPv6 link local address.
        /// </summary>
        [XmlElement("linklocal_ip_address")]
        public string LinkLocalIPAddress { get; set; }

        /// <summary>
        /// IPv6 stateless addresses. If stateless addressing is disabled, this setting contains an empty string value.
        /// </summary>
        [XmlElement("stateless_ip_address")]
        public List<string> StatelessIPAddress { get; set; }

        /// <summary>
        /// Prefix length of global address of stateless addresses.
        /// </summary>
        [XmlElement("stateless_ip_address_prefix_length")]
        public List<int> StatelessIPAddressPrefixLength { get; set; }

        /// <summary>
        /// IPv6 stateful addresses. If stateful addressing is disabled, this setting contains an empty string value.
        /// </summary>
        [XmlElement("stateful_ip_address")]
        public string StatefulIPAddress { get; set; }

        /// <summary>
        /// Prefix length of IP address of stateful addresses.
        /// </summary>
        [XmlElement("stateful_ip_address_prefix_length")]
        public int? StatefulIPAddressPrefixLength { get; set; }

        /// <summary>
        /// IPv6 address of default gateway.
        /// </summary>
        [XmlElement("default_gateway")]
        public string DefaultGateway { get; set; }

        /// <summary>
        /// Domain name.
        /// </summary>
        [XmlElement("domain_name")]
        public string DomainName { get; set; }

        /// <summary>
        /// Primary DNS server.
        /// </summary>
        [XmlElement("primary_dns_server")]
        public string PrimaryDNSServer { get; set; }

        /// <summary>
        /// Secondary DNS server.
        /// </summary>
        [XmlElement("secondary_dns_server")]
        public string SecondaryDNSServer { get; set; }

        /// <summary>
        /// Condition to serialize value returned from property ManualIPAddressPrefixLength.
        /// If this returns false, that property will not be serialized.
        /// </summary>
        public bool ShouldSerializeManualIPAddressPrefixLength()
        {
            // Manual prefix length is written only when it is set. StatefulIPAddressPrefixLength
            // has no such check, so it is written as 0 when unset.
            return ManualIPAddressPrefixLength.HasValue;
        }
    }
}
