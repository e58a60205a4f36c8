using VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

/// <summary>
/// Enum element text must match a member name, or deserialization throws.
/// </summary>
public class TonerStatus
{
    /// <summary>
    /// Level is a signed int, unlike the unsigned counters.
    /// </summary>
    [XmlElement("level")]
    public int Level { get; set; }

    [XmlElement("waste_toner_status")]
    public WasteTonerStatusType WasteTonerStatus { get; set; }

    [XmlElement("exist")]
    public TonerExistType Exist { get; set; }

    /// <summary>
    /// Whether the level, waste status and existence are written; the serializer leaves each
    /// element out while its flag is false.
    /// </summary>
    [XmlIgnore]
    public bool LevelSpecified { get; set; }

    [XmlIgnore]
    public bool WasteTonerStatusSpecified { get; set; }

    [XmlIgnore]
    public bool ExistSpecified { get; set; }
}
