/*
 * Top of the notification_event payload: a device id, lists of detected errors and events, the
 * current toner level, an acquisition time as a long, a panel message and per-toner configuration.
 */
#region Using Directives

using System.Collections.Generic;
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public class AlertDetails
{
    [XmlElement(ElementName = "device_id")]
    public string DeviceId { get; set; }

    /// <summary>
    /// Like the other lists here, items appear as repeated detected_errors elements directly inside
    /// the parent, not inside a wrapper.
    /// </summary>
    [XmlElement(ElementName = "detected_errors")]
    public List<AlertInformation> DetectedErrors { get; set; }

    [XmlElement(ElementName = "detected_event")]
    public List<EventType> DetectedEvent { get; set; }

    [XmlElement(ElementName = "current_toner_level")]
    public TonerLevel CurrentTonerLevel { get; set; }

    [XmlElement(ElementName = "acquired_time")]
    public long AcquiredTime { get; set; }

    [XmlElement(ElementName = "panel_message")]
    public string PanelMessage { get; set; }

    [XmlElement(ElementName = "toner_information")]
    public List<TonerConfiguration> TonerConfiguration { get; set; }
}
