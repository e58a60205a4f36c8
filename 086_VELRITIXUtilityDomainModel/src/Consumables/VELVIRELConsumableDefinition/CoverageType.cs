/*
 * Splits coverage by job type; four job types times the six channels in CoverageColor give 24
 * CoverageData entries per report.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

public class CoverageType
{
    [XmlElement("total")]
    public CoverageColor Total { get; set; }

    [XmlElement("copy")]
    public CoverageColor Copy { get; set; }

    [XmlElement("printer")]
    public CoverageColor Printer { get; set; }

    [XmlElement("fax")]
    public CoverageColor Fax  { get; set; }
}
