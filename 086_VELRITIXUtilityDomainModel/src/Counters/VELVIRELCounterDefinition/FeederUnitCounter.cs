/*
 * Per-source feed counters for mpt, seven cassettes, duplex and lpf, each an optional unsigned
 * count so an unreported source stays null instead of zero.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;

public class FeederUnitCounter
{
    [XmlElement("mpt_counter")]
    public uint? mpt_counter { get; set; }

    /// <summary>
    /// Cassettes are numbered 1 through 7 with one property each, so an eighth cassette would need
    /// a new property and element name.
    /// </summary>
    [XmlElement("cass_1_counter")]
    public uint? cass_1_counter { get; set; }

    [XmlElement("cass_2_counter")]
    public uint? cass_2_counter { get; set; }

    [XmlElement("cass_3_counter")]
    public uint? cass_3_counter { get; set; }

    [XmlElement("cass_4_counter")]
    public uint? cass_4_counter { get; set; }

    [XmlElement("cass_5_counter")]
    public uint? cass_5_counter { get; set; }

    [XmlElement("cass_6_counter")]
    public uint? cass_6_counter { get; set; }

    [XmlElement("cass_7_counter")]
    public uint? cass_7_counter { get; set; }

    [XmlElement("duplex_counter")]
    public uint? duplex_counter { get; set; }

    [XmlElement("lpf_counter")]
    public uint? lpf_counter { get; set; }
}
