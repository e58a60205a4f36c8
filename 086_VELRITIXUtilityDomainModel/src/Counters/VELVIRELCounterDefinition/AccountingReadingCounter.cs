using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the accounting reading counter details.
    /// </summary>
    public class AccountingReadingCounter
    {
        /// <summary>
        /// Accounting Scan Fax Counter
        /// </summary>
        [XmlElement("accounting_scan_fax_counter")]
        public uint? accounting_scan_fax_counter { get; set; }

        /// <summary>
        /// Accounting Scan Copy Counter
        /// </summary>
        [XmlElement("accounting_scan_copy_counter")]
        public uint? accounting_scan_copy_counter { get; set; }

        /// <summary>
        /// Accounting Scan Other Counter
        /// </summary>
        [XmlElement("accounting_scan_other_counter")]
        public uint? accounting_scan_other_counter { get; set; }
    }
}
