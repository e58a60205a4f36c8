/*
 * XML root named request, wrapping the alert details in a notification_event element.
 */
#region Using Directives

using System.Xml.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

[XmlRoot("request")]
public class PostAlertRequest
{
    [XmlElement("notification_event")]
    public AlertDetails AlertDetails { get; set; }
}
