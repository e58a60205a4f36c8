/*
 * Pairs an option kit's type and status. Both are enums, so the type and status elements are
 * always written, each by its member name.
 */
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class OptionKitInformation
    {
        [System.Xml.Serialization.XmlElement("type")]
        public OptionKitType OptionKitType { get; set; }

        [System.Xml.Serialization.XmlElement("status")]
        public OptionKitStatusType OptionKitStatusType { get; set; }
    }
}
