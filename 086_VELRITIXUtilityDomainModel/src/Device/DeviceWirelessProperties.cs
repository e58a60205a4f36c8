/*
 * Holds a device's Wi-Fi state: whether Wi-Fi is supported, whether it is connected, the network
 * name and the signal strength. It is serialized under the contract name "deviceWiFiProperties",
 * so changing the class name leaves the wire name unchanged.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Device
{
    [DataContract(Name = "deviceWiFiProperties")]
    public class DeviceWirelessProperties
    {
        [DataMember(Name = "wifiSupported")]
        public bool WiFiSupported { get; set; }
        [DataMember(Name = "connectionStatus")]
        public bool ConnectionStatus { get; set; }
        [DataMember(Name = "networkName")]
        public string NetworkName { get; set; }
        [DataMember(Name = "signalStrength")]
        public WiFiConnectionStrengthEnum SignalStrength { get; set; }
    }
}
