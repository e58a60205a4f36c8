/*
 * Pairs a version type enum, which is always written by member name, with an optional version
 * string that is left out of the XML when null.
 */
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class VersionInformation
    {
        [System.Xml.Serialization.XmlElement("type")]
        public VersionInformationType VersionInformationType { get; set; }

        [System.Xml.Serialization.XmlElement("version")]
        public string? Version { get; set; }
    }
}
