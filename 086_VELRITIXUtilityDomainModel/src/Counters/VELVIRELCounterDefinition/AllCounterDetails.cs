using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// All the counter details.
    /// </summary>
    public class AllCounterDetails
    {
        /// <summary>
        /// is the device id of the printer
        /// </summary>
        [XmlElement("device_id")]
        public string DeviceId { get; set; }

        /// <summary>
        /// is the timestamp of the counter
        /// </summary>
        [XmlElement("time")]
        public long Time { get; set; }

        /// <summary>
        /// Accounting counter Object
        /// </summary>
        [XmlElement("accounting_counter")]
        public AccountingCounter AccountingCounter { get; set; }

        /// <summary>
        /// Device life counter Object
        /// </summary>
        [XmlElement("device_life_counter")]
        public DeviceLifeCounter DeviceLifeCounter { get; set; }

        /// <summary>
        /// Accounting general counter Object
        /// </summary>
        [XmlElement("accounting_general_counter")]
        public AccountingGeneralCounter AccountingGeneralCounter { get; set; }

        /// <summary>
        /// Device unit counter Object
        /// </summary>
        [XmlElement("device_unit_counter")]
        public DeviceUnitCounter DeviceUnitCounter { get; set; }
    }
}
