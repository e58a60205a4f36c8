/*
 * Pairs a unit type with a serial number string as two XML elements.
 */
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using DefaultUnitType = VELRITIX.Utility.DomainModel.Device.Enums.DefaultUnitType;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class DefaultUnitInformation
    {
        [XmlElement("type")]
        public DefaultUnitType Type { get; set; }

        [XmlElement("serial_number")]
        public string SerialNumber { get; set; }
    }
}
