using System;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// IPv4 settings. The three on/off fields are nullable and each is paired with a
    /// ShouldSerialize method, so an unset flag is left out rather than written as the enum
    /// default. The string fields are left out when null.
    /// </summary>
    public class IPV4
    {
        /// <summary>
        /// IP network protocol status (enabled/disabled).
        /// </summary>
        [XmlElement("protocol")]
        public Enum.OnOffType? Protocol { get; set; }

        /// <summary>
        /// DHCP status.
        /// </summary>
        [XmlElement("dhcp")]
        public Enum.OnOffType? DHCP { get; set; }

        /// <summary>
        /// Auto IP enabled/disabled.
        /// </summary>
        [XmlElement("auto_ip")]
        public Enum.OnOffType? AutoIp { get; set; }

        /// <summary>
        /// IPv4 address of device.
        /// </summary>
        [XmlElement("ip_address")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Sub net mask of device.
        /// </summary>
        [XmlElement("subnet_mask")]
        public string SubNetMask { get; set; }

        /// <summary>
        /// IPv4 address of default gateway.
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
        /// Condition to serialize value returned from property DHCP.
        /// If this returns false, that property will not be serialized.
        /// </summary>
        public bool ShouldSerializeDHCP()
        {
            // When this is false, dhcp is not written. Renaming DHCP without renaming this method
            // would break the pairing.
            return DHCP.HasValue;
        }

        /// <summary>
        /// Condition to serialize value returned from property Protocol.
        /// If this returns false, that property will not be serialized.
        /// </summary>
        public bool ShouldSerializeProtocol()
        {
            // When this is false, protocol is not written. The method name must match the property
            // name exactly.
            return Protocol.HasValue;
        }

        /// <summary>
        /// Condition to serialize value returned from property AutoIp.
        /// If this returns false, that property will not be serialized.
        /// </summary>
        public bool ShouldSerializeAutoIp()
        {
            // When this is false, auto_ip is not written. Without this method, a null value would
            // have no conditional omission.
            return AutoIp.HasValue;
        }
    }
}
