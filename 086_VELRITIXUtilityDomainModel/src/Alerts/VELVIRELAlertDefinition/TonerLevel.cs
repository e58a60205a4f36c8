#region Using Directives

using System.Xml.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public class TonerLevel
{
    /// <summary>
    /// Black is always written; the colour levels can be null, and then their elements are left
    /// out.
    /// </summary>
    [XmlElement(ElementName = "black")]
    public int Black { get; set; }

    [XmlElement(ElementName = "cyan")]
    public int? Cyan { get; set; }

    [XmlElement(ElementName = "magenta")]
    public int? Magenta { get; set; }

    [XmlElement(ElementName = "yellow")]
    public int? Yellow { get; set; }

    /// <summary>
    /// Whether the colour level is written; the serializer leaves the element out while false.
    /// </summary>
    [XmlIgnore]
    public bool CyanSpecified { get; set; }

    [XmlIgnore]
    public bool MagentaSpecified { get; set; }

    [XmlIgnore]
    public bool YellowSpecified { get; set; }
}
