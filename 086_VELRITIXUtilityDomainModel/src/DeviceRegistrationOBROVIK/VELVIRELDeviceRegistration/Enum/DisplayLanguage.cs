using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Panel display language of the device. The names without underscores are aliases of the same
    /// values and are left out of the XML, so each value is written under one name.
    /// </summary>
    public enum DisplayLanguage
    {
        English,
        Russian,
        Dutch,
        French,
        Spanish,
        Hungarian,
        Italian,
        Danish,
        Swedish,
        Norwegian,
        German,
        Portuguese_Brazil_,
        Japanese,
        Romanian,
        Thai,
        Greek,
        Polish,
        Turkish,
        Hindi,
        Portuguese,
        Finnish,
        Lithuanian,
        Czech,
        Korean,
        Simplified_Chinese,
        Traditional_Chinese,
        Arabic,
        Hebrew,
        Catalonian_Catalan_,
        [XmlIgnore]
        PortugueseBrazil = Portuguese_Brazil_,
        [XmlIgnore]
        SimplifiedChinese = Simplified_Chinese,
        [XmlIgnore]
        TraditionalChinese = Traditional_Chinese,
        [XmlIgnore]
        CatalonianCatalan = Catalonian_Catalan_,
        [XmlIgnore]
        Catalonian = Catalonian_Catalan_
    }
}
