using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Wireless LAN information of a device
    /// </summary>
    public class WirelessLANInformation
    {
        /// <summary>
        /// Wireless LAN mode
        /// </summary> 
        [XmlElement("wireless_lan_mode")]
        public OnOffType WirelessLANMode { get; set; }
        /// <summary>
        /// Wireless LAN conditions
        /// </summary> 
        [XmlElement("wireless_lan_conditions")]
        public WirelessLANCondition WirelessLANCondition { get; set; }
    }
}
