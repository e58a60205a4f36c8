using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the device life counter details.
    /// </summary>
    public class DeviceLifeCounter
    {
        /// <summary>
        /// Counter value.
        /// </summary>
        [XmlElement("counter")]
        public uint counter { get; set; }

        /// <summary>
        /// Color counter value.
        /// </summary>
        [XmlElement("color_counter")]
        public uint? color_counter { get; set; }
    }
}
