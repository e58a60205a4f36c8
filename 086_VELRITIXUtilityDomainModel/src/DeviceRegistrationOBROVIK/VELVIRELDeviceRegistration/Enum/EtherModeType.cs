using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Ethernet link mode of the device. The BaseNNN names are aliases of the same values and are left
    /// out of the XML, so each value is written under one name.
    /// </summary>
    public enum EtherModeType
    {
        Auto,
        _10_Base_Half_,
        _10_Base_Full_,
        _100_Base_Half_,
        _100_Base_Full_,
        _1000_BASE_T,
        [XmlIgnore]
        Base10SemiDuplex = _10_Base_Half_,
        [XmlIgnore]
        Base10FullDuplex = _10_Base_Full_,
        [XmlIgnore]
        Base100SemiDuplex = _100_Base_Half_,
        [XmlIgnore]
        Base100FullDuplex = _100_Base_Full_,
        [XmlIgnore]
        Base1000FullDuplex = _1000_BASE_T
    }
}
