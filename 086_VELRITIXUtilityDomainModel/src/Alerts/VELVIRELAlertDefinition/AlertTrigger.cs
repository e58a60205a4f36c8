using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

/// <summary>
/// An alert the notification setting asks for: its status id and, optionally, the sub codes it is
/// limited to (element names of the gateway's XML).
/// </summary>
public class AlertTrigger
{
    [XmlElement(ElementName = "status_id")]
    public string StatusId { get; set; }

    [XmlElement(ElementName = "status_sub_code")]
    public List<string> StatusSubCode { get; set; } = new List<string>();
}
