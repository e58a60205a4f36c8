/*
 * Describes one memory device for XML, mapping each property to a snake_case child element. Every
 * property is a value type, so all five elements are always written: the sizes appear as numbers,
 * 0 included, and the enums appear by member name.
 */
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class MemoryDeviceInformation
    {
        [System.Xml.Serialization.XmlElement("type")]
        public MemoryDeviceType Type { get; set; }

        [System.Xml.Serialization.XmlElement("max_size")]
        public int MaxSize { get; set; }

        [System.Xml.Serialization.XmlElement("used_size")]
        public int UsedSize { get; set; }

        [System.Xml.Serialization.XmlElement("unit")]
        public MemoryDeviceUnitType Unit { get; set; }

        [System.Xml.Serialization.XmlElement("write_protect")]
        public OnOffType WriteProtect { get; set; }
    }
}
