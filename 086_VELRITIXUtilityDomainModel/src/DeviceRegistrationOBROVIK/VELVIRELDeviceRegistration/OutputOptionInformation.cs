/*
 * Names one output option by a short name and an absolute name. A null string is not written to
 * the XML.
 */
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class OutputOptionInformation
    {
        [System.Xml.Serialization.XmlElement("name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }
    }
}
