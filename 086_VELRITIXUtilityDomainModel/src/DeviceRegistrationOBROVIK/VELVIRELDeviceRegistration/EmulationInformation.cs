using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// One emulation entry. EmulationNumber is a plain int, so it is always written, and it reads
    /// back as 0 when the element is absent.
    /// </summary>
    public class EmulationInformation
    {
        /// <summary>
        /// Formal name of the emulation.
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Emulation number.
        /// </summary>
        [XmlElement("emulation_number")]
        public int EmulationNumber { get; set; }
    }
}
