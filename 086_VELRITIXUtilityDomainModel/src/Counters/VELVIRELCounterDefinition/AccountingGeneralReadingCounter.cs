using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the accounting reading counter details.
    /// </summary>
    public class AccountingGeneralReadingCounter
    {
        /// <summary>
        /// Accounting Scan Total Counter
        /// </summary>
        [XmlElement("accounting_scan_total_counter")]
        public AccountingGeneralCounterType accounting_scan_total_counter { get; set; }

        /// <summary>
        /// Accounting Scan Copy Counter
        /// </summary>
        [XmlElement("accounting_scan_copy_counter")]
        public AccountingGeneralCounterType accounting_scan_copy_counter { get; set; }

        /// <summary>
        /// Accounting Scan Fax Counter
        /// </summary>
        [XmlElement("accounting_scan_fax_counter")]
        public AccountingGeneralCounterType accounting_scan_fax_counter { get; set; }

        /// <summary>
        /// Accounting Scan Email Counter
        /// </summary>
        [XmlElement("accounting_scan_email_counter")]
        public AccountingGeneralCounterType accounting_scan_email_counter { get; set; }

        /// <summary>
        /// Accounting Scan Net Counter
        /// </summary>
        [XmlElement("accounting_scan_net_counter")]
        public AccountingGeneralCounterType accounting_scan_net_counter { get; set; }

        /// <summary>
        /// Accounting Scan Usage Counter
        /// </summary>
        [XmlElement("accounting_scan_usage_counter")]
        public AccountingGeneralCounterType accounting_scan_usage_counter { get; set; }
    }
}
