/*
 * Describes the current Wi-Fi Direct group. Security uses the device-side WirelessInfoSecurity
 * enum through an alias, and like the int channel it is always written. The device name, SSID, key
 * and client list appear only when set.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using WirelessLANSecurityType = VELRITIX.Utility.DomainModel.Device.Enums.WirelessInfoSecurity;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class WifiDirectConditions
    {
        [System.Xml.Serialization.XmlElement("device_name")]
        public string? DeviceName { get; set; }

        [System.Xml.Serialization.XmlElement("ssid")]
        public string? SSID { get; set; }

        [System.Xml.Serialization.XmlElement("security")]
        public WirelessLANSecurityType Security { get; set; }

        [System.Xml.Serialization.XmlElement("pre_shared_key")]
        public string? PreSharedKey { get; set; }

        [System.Xml.Serialization.XmlElement("channel")]
        public int Channel { get; set; }

        /// <summary>
        /// XmlElement on a list writes one connected_client element per entry with no wrapping
        /// element, so two clients give two sibling elements. A null or empty list writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElement("connected_client")]
        public List<WifiDirectConnectedClient>? ConnectedClient { get; set; }
    }
}
