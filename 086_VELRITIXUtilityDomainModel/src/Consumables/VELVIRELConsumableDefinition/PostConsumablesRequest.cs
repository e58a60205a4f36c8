/*
 * Root request element wrapping one all_consumable element with the device's consumable details.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

[XmlRoot("request")]
public class PostConsumablesRequest
{
    [XmlElement("all_consumable")]
    public ConsumableDetails ConsumableDetails {  get; set; }
}
