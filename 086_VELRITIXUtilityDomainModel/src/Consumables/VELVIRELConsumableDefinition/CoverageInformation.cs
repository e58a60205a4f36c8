/*
 * Pairs the coverage breakdown by job type with the period that breakdown covers.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

public class CoverageInformation
{
    [XmlElement("value")]
    public CoverageType Value { get; set; }

    [XmlElement("period")]
    public CoveragePeriod Period { get; set; }
}
