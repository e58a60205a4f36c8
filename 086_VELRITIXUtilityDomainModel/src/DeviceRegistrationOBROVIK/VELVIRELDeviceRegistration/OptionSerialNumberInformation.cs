using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Serial number of one optional device. The type says which device it belongs to.
    /// </summary>
    public class OptionSerialNumberInformation
    {
        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.XmlElement("type")]
        public OptionDeviceType OptionDeviceType { get; set; }

        [System.Xml.Serialization.XmlElement("serial_number")]
        public string SerialNumber { get; set; }
    }
}
