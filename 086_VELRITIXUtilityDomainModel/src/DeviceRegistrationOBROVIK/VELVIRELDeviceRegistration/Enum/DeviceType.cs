using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Kind of device in a registration request. Callers set Jalrovik (or MFD) for the JALROVIK brand and
    /// Oem (or Printer) for every other brand, so MFD and Printer are aliases of the same values and are
    /// left out of the XML.
    /// </summary>
    public enum DeviceType
    {
        Jalrovik,
        Oem,
        [XmlIgnore]
        MFD = Jalrovik,
        [XmlIgnore]
        Printer = Oem
    }
}
