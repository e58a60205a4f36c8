/*
 * Identifies one client in the Wi-Fi Direct group by MAC address and an optional device name. Each
 * element is left out when its string is null.
 */
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class WifiDirectConnectedClient
    {
        [System.Xml.Serialization.XmlElement("client_mac_address")]
        public string ClientMACAddress { get; set; }

        [System.Xml.Serialization.XmlElement("client_device_name")]
        public string? ClientDeviceName { get; set; }
    }
}
