/*
 * One toner's configuration in XML: its TonerType enum, name, optional maximum capacity and RFID
 * details.
 */
#region Using Directives

using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public class TonerConfiguration
{
    [XmlElement(ElementName = "type")]
    public TonerType TonerType { get; set; }

    [XmlElement(ElementName = "name")]
    public string Name { get; set; }

    /// <summary>
    /// Nullable here, while TonerRFIDInformation holds its own max_capacity as a non-nullable uint.
    /// </summary>
    [XmlElement(ElementName = "max_capacity")]
    public int? MaxCapacity { get; set; }

    [XmlElement(ElementName = "rfid_information")]
    public TonerRFIDInformation RFIDInformation { get; set; }
}
