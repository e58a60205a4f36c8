using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Whether an option kit is usable on the device. NotAvailable and Avaliable (sic) are aliases of
    /// Disable and Enable and are left out of the XML.
    /// </summary>
    public enum OptionKitStatusType
    {
        Disable,
        Enable,
        [XmlIgnore]
        NotAvailable = Disable,
        [XmlIgnore]
        Avaliable = Enable
    }
}
