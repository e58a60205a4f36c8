/*
 * Pairs the Wi-Fi Direct on/off mode with the group's conditions. The mode element is always
 * written, and the conditions element is nested only when an object is set.
 */
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class WifiDirectInformation
    {
        [System.Xml.Serialization.XmlElement("wifi_direct_mode")]
        public OnOffType WifiDirectMode { get; set; }

        [System.Xml.Serialization.XmlElement("wifi_direct_conditions")]
        public WifiDirectConditions? WifiDirectConditions { get; set; }
    }
}
