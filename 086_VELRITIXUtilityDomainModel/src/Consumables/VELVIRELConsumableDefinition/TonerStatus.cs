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
}
