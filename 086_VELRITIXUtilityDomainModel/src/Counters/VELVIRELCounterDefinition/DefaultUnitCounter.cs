using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the default unit counter details.
    /// </summary>
    public class DefaultUnitCounter
    {
        /// <summary>
        /// Developer K Counter
        /// </summary>
        [XmlElement("developer_k_counter")]
        public uint? developer_k_counter { get; set; }

        /// <summary>
        /// Developer C Counter
        /// </summary>
        [XmlElement("developer_c_counter")]
        public uint? developer_c_counter { get; set; }

        /// <summary>
        /// Developer M Counter
        /// </summary>
        [XmlElement("developer_m_counter")]
        public uint? developer_m_counter { get; set; }

        /// <summary>
        /// Developer Y Counter
        /// </summary>
        [XmlElement("developer_y_counter")]
        public uint? developer_y_counter { get; set; }

        /// <summary>
        /// Drum K Counter
        /// </summary>
        [XmlElement("drum_k_counter")]
        public uint? drum_k_counter { get; set; }

        /// <summary>
        /// Drum C Counter
        /// </summary>
        [XmlElement("drum_c_counter")]
        public uint? drum_c_counter { get; set; }

        /// <summary>
        /// Drum M Counter
        /// </summary>
        [XmlElement("drum_m_counter")]
        public uint? drum_m_counter { get; set; }

        /// <summary>
        /// Drum Y Counter
        /// </summary>
        [XmlElement("drum_y_counter")]
        public uint? drum_y_counter { get; set; }

        /// <summary>
        /// Fuser Counter
        /// </summary>
        [XmlElement("fuser_counter")]
        public uint? fuser_counter { get; set; }

        /// <summary>
        /// Intermediate Transfer Counter
        /// </summary>
        [XmlElement("intermediate_transfer_counter")]
        public uint? intermediate_transfer_counter { get; set; }

        /// <summary>
        /// Second Transfer Counter
        /// </summary>
        [XmlElement("second_transfer_counter")]
        public uint? second_transfer_counter { get; set; }

        /// <summary>
        /// Separate Belt Counter
        /// </summary>
        [XmlElement("separate_belt_counter")]
        public uint? separate_belt_counter { get; set; }

        /// <summary>
        /// Charger K Counter
        /// </summary>
        [XmlElement("charger_k_counter")]
        public uint? charger_k_counter { get; set; }

        /// <summary>
        /// Charger C Counter
        /// </summary>
        [XmlElement("charger_c_counter")]
        public uint? charger_c_counter { get; set; }

        /// <summary>
        /// Charger M Counter
        /// </summary>
        [XmlElement("charger_m_counter")]
        public uint? charger_m_counter { get; set; }

        /// <summary>
        /// Charger Y Counter
        /// </summary>
        [XmlElement("charger_y_counter")]
        public uint? charger_y_counter { get; set; }
    }
}
