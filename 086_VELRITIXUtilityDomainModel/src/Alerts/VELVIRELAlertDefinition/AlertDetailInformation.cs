/*
 * Describes one alert in XML: a status identifier, an AlertType enum, an integer priority, a code
 * name, a description and optional extra items. Element names are the snake_case names given in
 * each attribute.
 */
#region Using Directives

using System.Collections.Generic;
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public class AlertDetailInformation
{
    [XmlElement(ElementName = "status_identifier")]
    public string StatusIndentifier { get; set; }

    [XmlElement(ElementName = "type")]
    public AlertType AlertType { get; set; }

    [XmlElement(ElementName = "priority")]
    public int Priority { get; set; }

    [XmlElement(ElementName = "alert_code_name")]
    public string AlertCodeName { get; set; }

    [XmlElement(ElementName = "alert_description")]
    public string AlertDescription { get; set; }

    /// <summary>
    /// XmlElement on a list writes each item as its own repeated element, with no wrapping element.
    /// </summary>
    [XmlElement(ElementName = "alert_optional_information")]
    public List<AlertOptionalInformation> AlertOptionalInformation { get; set; }
}
