/*
 * Describes a scanner by name, absolute name and an int max_capacity. The capacity is a value
 * type, so it is written even when left at 0.
 */
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class ScannerInformation
    {
        [System.Xml.Serialization.XmlElement("name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }

        [System.Xml.Serialization.XmlElement("max_capacity")]
        public int MaxCapacity { get; set; }
    }
}
