/*
 * Describes one toner: its type, name, capacity and optional RFID data, which is nested as its own
 * element. TonerType and MaxCapacity are always written, while Name and the RFID block appear only
 * when they are set.
 */
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class TonerConfiguration
    {
        [System.Xml.Serialization.XmlElement("type")]
        public TonerType TonerType { get; set; }

        [System.Xml.Serialization.XmlElement("name")]
        public string? Name { get; set; }

        [System.Xml.Serialization.XmlElement("max_capacity")]
        public int MaxCapacity { get; set; }

        [System.Xml.Serialization.XmlElement("rfid_information")]
        public TonerRFIDInformation? TonerRFIDInformation { get; set; }
    }
}
