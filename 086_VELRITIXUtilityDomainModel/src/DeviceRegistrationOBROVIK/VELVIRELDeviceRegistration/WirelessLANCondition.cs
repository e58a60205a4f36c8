using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using WirelessLANSecurityType = VELRITIX.Utility.DomainModel.Device.Enums.WirelessInfoSecurity;
using WirelessLANConnectionStatusType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.WirelessLANConnectionStatusType;
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// A type for the input data for Request for Registration when the device mode is Wireless LAN
    /// </summary>
    public class WirelessLANCondition
    {
        /// <summary>
        /// Wireless LAN connection status
        /// </summary> 
        [XmlElement("connection_status")]
        public WirelessLANConnectionStatusType ConnectionStatus { get; set; }
        /// <summary>
        /// Wireless LAN SSID
        /// </summary> 
        [XmlElement("ssid")]
        public String SSID { get; set; }
        /// <summary>
        /// Wireless LAN security
        /// </summary> 
        [XmlElement("security")]
        public WirelessLANSecurityType Security { get; set; }
        /// <summary>
        /// Wireless LAN channel
        /// </summary> 
        [XmlElement("channel")]
        public Int32 Channel { get; set; }
        /// <summary>
        /// Wireless LAN signal strength
        /// </summary> 
        [XmlElement("rssi")]
        public String rssi { get; set; }
    }
}
