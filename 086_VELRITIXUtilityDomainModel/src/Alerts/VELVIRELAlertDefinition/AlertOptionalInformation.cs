/*
 * One optional detail on an alert, pairing an enum type with a value that is always kept as a
 * string, whatever the type.
 */
#region Using Directives

using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public class AlertOptionalInformation
{
    [XmlElement(ElementName = "optional_information_type")]
    public AlertOptionalInformationType OptionalInformationType { get; set; }

    [XmlElement(ElementName = "optional_information_value")]
    public string OptionalInformationValue { get; set; }
}
