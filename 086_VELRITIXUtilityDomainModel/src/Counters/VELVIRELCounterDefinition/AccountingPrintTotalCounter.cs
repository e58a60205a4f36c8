using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the accounting print total counter details.
    /// </summary>
    public class AccountingPrintTotalCounter
    {
        /// <summary>
        /// Counter value.
        /// </summary>
        [XmlElement("counter")]
        public uint Counter { get; set; }
    }
}
