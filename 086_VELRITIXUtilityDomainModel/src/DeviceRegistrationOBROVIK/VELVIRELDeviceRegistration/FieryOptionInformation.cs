using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Single Fiery option entry. FunctionalityInformation holds at most one of these, so a second
    /// fiery_option_information element in the input is not kept as a separate entry.
    /// </summary>
    public class FieryOptionInformation
    {
        /// <summary>
        /// Name of app.
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Application name for VELVIREL Client. This must be unique needs to be used when application is installed on the device from the “VELVIREL Client”.
        /// </summary>
        [XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }
    }
}
