/*
 * Counters for the finishing side, covering finisher, punch, staple, booklet, main tray, double
 * fold and triple fold; these seven nullable unsigned values keep unreported counts null, not
 * zero.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;

public class StackerUnitCounter
{
    [XmlElement("finisher_counter")]
    public uint? finisher_counter { get; set; }

    [XmlElement("punch_counter")]
    public uint? punch_counter { get; set; }

    [XmlElement("staple_counter")]
    public uint? staple_counter { get; set; }

    [XmlElement("booklet_counter")]
    public uint? booklet_counter { get; set; }

    [XmlElement("finisher_main_tray_counter")]
    public uint? finisher_main_tray_counter { get; set; }

    /// <summary>
    /// Folding is counted separately by fold type, with one property for each.
    /// </summary>
    [XmlElement("double_fold_counter")]
    public uint? double_fold_counter { get; set; }

    [XmlElement("triple_fold_counter")]
    public uint? triple_fold_counter { get; set; }
}
