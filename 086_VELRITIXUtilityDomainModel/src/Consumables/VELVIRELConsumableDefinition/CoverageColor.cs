/*
 * Breaks coverage down per colour channel, each with its own CoverageData pair; black appears
 * three times, as total, colour and monochrome figures.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

public class CoverageColor
{
    [XmlElement("black_total")]
    public CoverageData BlackTotal { get; set; }

    [XmlElement("black_color")]
    public CoverageData BlackColor { get; set; }

    [XmlElement("black_monochrome")]
    public CoverageData BlackMonochrome { get; set; }

    [XmlElement("cyan")]
    public CoverageData Cyan { get; set; }

    [XmlElement("magenta")]
    public CoverageData Magenta { get; set; }

    [XmlElement("yellow")]
    public CoverageData Yellow { get; set; }
}
