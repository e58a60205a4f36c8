/*
 * Holds a device's network settings as mostly optional XML child elements, and null references are
 * not written. The interface type comes from the gateway enum through an alias, which lets the
 * property share that type's name.
 */
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using NetworkInterfaceType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.NetworkInterfaceType;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class NetworkInformation
    {
        [System.Xml.Serialization.XmlElement("ether_mode")]
        public EtherModeType? EtherMode { get; set; }

        [System.Xml.Serialization.XmlElement("host_name")]
        public string? HostName { get; set; }

        [System.Xml.Serialization.XmlElement("ipv4")]
        public IPV4? IPV4 { get; set; }

        [System.Xml.Serialization.XmlElement("ipv6")]
        public IPV6? IPV6 { get; set; }

        [System.Xml.Serialization.XmlElement("network_interface_type")]
        public NetworkInterfaceType? NetworkInterfaceType { get; set; }

        [System.Xml.Serialization.XmlElement("wireless_lan_information")]
        public WirelessLANInformation? WirelessLANInformation { get; set; }

        [System.Xml.Serialization.XmlElement("wifi_direct_information")]
        public WifiDirectInformation? WifiDirectInformation { get; set; }

        /// <summary>NetworkInterfaceType が設定されている場合のみシリアライズする</summary>
        public bool ShouldSerializeNetworkInterfaceType()
        {
            // XmlSerializer finds this method by the ShouldSerialize prefix plus the property name
            // and calls it before writing. When there is no value, it returns false and the
            // network_interface_type element is left out. When reading, a missing element leaves
            // the property null.
            return NetworkInterfaceType.HasValue;
        }
    }
}
