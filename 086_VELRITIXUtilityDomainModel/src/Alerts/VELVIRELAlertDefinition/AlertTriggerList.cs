using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

/// <summary>
/// The "alert_trigger" entries of a notification setting.
/// </summary>
public class AlertTriggerList
{
    [XmlElement(ElementName = "alert_trigger")]
    public List<AlertTrigger> AlertTrigger { get; set; } = new List<AlertTrigger>();
}
