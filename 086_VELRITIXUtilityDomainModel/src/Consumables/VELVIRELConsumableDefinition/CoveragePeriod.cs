/*
 * Start and end of a coverage period, held as 64-bit integers rather than date types.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

public class CoveragePeriod
{
    [XmlElement("start_date")]
    public long StartDate { get; set; }

    [XmlElement("end_date")]
    public long EndDate { get; set; }
}
