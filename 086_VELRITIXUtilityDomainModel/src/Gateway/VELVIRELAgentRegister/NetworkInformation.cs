/*
 * Describes a device's network setup for XML: Ethernet mode, host name, IPv4 and IPv6 details,
 * interface type, and nested wireless LAN and Wi-Fi Direct blocks. The nested objects are their
 * own XML-mapped types, so the serializer walks into them and writes each one as a child element
 * with its own fields. The two enum members are nullable, while the nested blocks are reference
 * types that may simply be null.
 */
using System;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class NetworkInformation
    {

        #region Private field declaration

        /// <summary>
        /// Nullable, so the mode can stay null when no ether_mode value is set, rather than taking
        /// the enum's zero member.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.EtherModeType? etherMode;

        private string hostName;

        private IPV4 ipv4;

        private IPV6 ipv6;

        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.NetworkInterfaceType? networkInterfaceType;

        private WirelessLANInformation wirelessLANInformation;

        private WifiDirectInformation wifiDirectInformation;

        #endregion Private field declaration

        #region Public property declaration

        [XmlElement("ether_mode")]
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.EtherModeType? EtherMode
        {

            get { return this.etherMode; }

            set { this.etherMode = value; }

        }

        [XmlElement("host_name")]
        public string HostName
        {

            get { return this.hostName; }

            set { this.hostName = value; }

        }

        /// <summary>
        /// The property shares its name with its type IPV4, which C# allows; the XML element name
        /// comes from the attribute.
        /// </summary>
        [XmlElement("ipv4")]
        public IPV4 IPV4
        {

            get { return this.ipv4; }

            set { this.ipv4 = value; }

        }

        [XmlElement("ipv6")]
        public IPV6 IPV6
        {

            get { return this.ipv6; }

            set { this.ipv6 = value; }

        }

        [XmlElement("network_interface_type")]
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.NetworkInterfaceType? NetworkInterfaceType
        {

            get { return this.networkInterfaceType; }

            set { this.networkInterfaceType = value; }

        }

        /// <summary>
        /// A null nested object is left out of the written XML, and it stays null when the element
        /// is absent on read.
        /// </summary>
        [XmlElement("wireless_lan_information")]
        public WirelessLANInformation WirelessLANInformation
        {

            get { return this.wirelessLANInformation; }

            set { this.wirelessLANInformation = value; }

        }

        [XmlElement("wifi_direct_information")]
        public WifiDirectInformation WifiDirectInformation
        {

            get { return this.wifiDirectInformation; }

            set { this.wifiDirectInformation = value; }

        }

        #endregion Public property declaration
    }
}
