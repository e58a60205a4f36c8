using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Whether a HyPAS application is enabled. Enabled and Disabled are aliases of the same values
    /// and are left out of the XML.
    /// </summary>
    public enum ApplicationStatusType
    {
        Disable,
        Enable,
        [XmlIgnore]
        Disabled = Disable,
        [XmlIgnore]
        Enabled = Enable
    }
}
