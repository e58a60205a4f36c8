/*
 * Holds one device's consumable snapshot, made up of toner entries, coverage statistics and
 * general consumables, tagged with a device id and a numeric time.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

public class ConsumableDetails
{
    [XmlElement("device_id")]
    public string DeviceId { get; set; }

    [XmlElement("time")]
    public long Time { get; set; }

    /// <summary>
    /// XmlElement on a list writes each item as a repeated toner_information element with no
    /// wrapper element around them.
    /// </summary>
    [XmlElement("toner_information")]
    public List<TonerInformation> TonerInformation { get; set; }

    [XmlElement("coverage_information")]
    public CoverageInformation CoverageInformation { get; set; }

    [XmlElement("general_consumable_information")]
    public List<GeneralConsumable> GeneralConsumableInformation { get; set; }
}
