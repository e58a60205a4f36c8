using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Serial number of one optional device. The type says which device it belongs to.
    /// </summary>
    public class OptionSerialNumberInformation
    {
        [System.Xml.Serialization.XmlElement("type")]
        public OptionDeviceType OptionDeviceType { get; set; }

        [System.Xml.Serialization.XmlElement("serial_number")]
        public string SerialNumber { get; set; }
    }
}
