/*
 * MIB fields of an alert: severity, training level, group, group index, location and code, each a
 * nullable int so a missing value stays distinct from zero.
 */
#region Using Directives

using System.Xml.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public class AlertMIBInformation
{
    [XmlElement(ElementName = "alert_severity_level")]
    public int? AlertSeverityLevel { get; set; }

    [XmlElement(ElementName = "alert_training_level")]
    public int? AlertTrainingLevel { get; set; }

    [XmlElement(ElementName = "alert_group")]
    public int? AlertGroup { get; set; }

    [XmlElement(ElementName = "alert_group_index")]
    public int? AlertGroupIndex { get; set; }

    [XmlElement(ElementName = "alert_location")]
    public int? AlertLocation { get; set; }

    [XmlElement(ElementName = "alert_code")]
    public int? AlertCode { get; set; }
}
