using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

/// <summary>
/// Notification setting of the cloud: which alerts are to be posted.
/// </summary>
public class NotificationSetting
{
    [XmlElement(ElementName = "alert_trigger_list")]
    public AlertTriggerList AlertTriggerList { get; set; }
}
