/*
 * Root request element wrapping one all_counter element that holds the full counter set.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;

[XmlRoot("request")]
public class PostCountersRequest
{
    [XmlElement("all_counter")]
    public AllCounterDetails AllCounterDetails { get; set; }
}
