/*
 * Describes one toner cartridge by its type, name, status and RFID data; ConsumableDetails holds a
 * list of these.
 */
using VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

public class TonerInformation
{
    /// <summary>
    /// XmlSerializer writes enum values as their member names unless the enum gives them XmlEnum
    /// names.
    /// </summary>
    [XmlElement("type")]
    public TonerType TonerType { get; set; }

    [XmlElement("name")]
    public string Name { get; set; }

    [XmlElement("status")]
    public TonerStatus TonerStatus {  get; set; }

    [XmlElement("rfid_information")]
    public TonerRFIDInformation TonerRFIDInformation { get; set; }
}
