/*
 * One coverage figure made of an average value and a usage page count, both unsigned.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

public class CoverageData
{
    [XmlElement("average")]
    public uint Avergae { get; set; }

    [XmlElement("usage_page")]
    public uint UsagePage { get; set; }
}
