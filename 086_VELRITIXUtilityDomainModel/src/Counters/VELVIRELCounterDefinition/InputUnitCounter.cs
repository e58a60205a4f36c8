/*
 * Counters for the dp unit, split by single-side, inverted both-side and simultaneous both-side
 * passes; each is nullable, so an unreported value stays null.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;

public class InputUnitCounter
{
    [XmlElement("dp_single_side_counter")]
    public uint? dp_single_side_counter { get; set; }

    [XmlElement("dp_both_sides_inversion_counter")]
    public uint? dp_both_sides_inversion_counter { get; set; }

    [XmlElement("dp_both_sides_simultaneity_counter")]
    public uint? dp_both_sides_simultaneity_counter { get; set; }
}
