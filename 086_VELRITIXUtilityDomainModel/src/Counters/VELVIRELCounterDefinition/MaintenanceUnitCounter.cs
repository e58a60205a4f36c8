/*
 * Usage counters for maintenance kits a through e, one nullable unsigned property per kit, so an
 * absent value stays null rather than becoming zero.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;

public class MaintenanceUnitCounter
{
    [XmlElement("maintenance_kit_a_counter")]
    public uint? maintenance_kit_a_counter { get; set; }

    [XmlElement("maintenance_kit_b_counter")]
    public uint? maintenance_kit_b_counter { get; set; }

    [XmlElement("maintenance_kit_c_counter")]
    public uint? maintenance_kit_c_counter { get; set; }

    [XmlElement("maintenance_kit_d_counter")]
    public uint? maintenance_kit_d_counter { get; set; }

    [XmlElement("maintenance_kit_e_counter")]
    public uint? maintenance_kit_e_counter { get; set; }
}
