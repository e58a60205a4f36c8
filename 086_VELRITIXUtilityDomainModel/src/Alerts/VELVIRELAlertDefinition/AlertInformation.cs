/*
 * One detected error: the alert description under alert_information, its MIB fields under
 * alert_mib_information, plus a long time value and life, print-total and colour life counters as
 * ints.
 */
#region Using Directives

using System.Xml.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public class AlertInformation
{
    [XmlElement(ElementName = "alert_information")]
    public AlertDetailInformation AlertDetailInformation { get; set; }

    [XmlElement(ElementName = "time")]
    public long Time { get; set; }

    [XmlElement(ElementName = "life_counter")]
    public int LifeCounter { get; set; }

    [XmlElement(ElementName = "alert_mib_information")]
    public AlertMIBInformation AlertMIBInformation { get; set; }

    [XmlElement(ElementName = "print_total_counter")]
    public int PrintTotalCounter { get; set; }

    [XmlElement(ElementName = "color_life_counter")]
    public int ColorLifeCounter { get; set; }
}
