using System;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the accounting writing counter details.
    /// </summary>
    public class AccountingGeneralWriterCounter
    {
        /// <summary>
        /// Accounting Print Total Counter
        /// </summary>
        [XmlElement("accounting_print_total_counter")]
        public AccountingGeneralCounterType accounting_print_total_counter { get; set; }

        /// <summary>
        /// Accounting Print Printer Counter
        /// </summary>
        [XmlElement("accounting_print_printer_counter")]
        public AccountingGeneralCounterType accounting_print_printer_counter { get; set; }

        /// <summary>
        /// Accounting Print Copy Counter
        /// </summary>
        [XmlElement("accounting_print_copy_counter")]
        public AccountingGeneralCounterType accounting_print_copy_counter { get; set; }

        /// <summary>
        /// Accounting Print Fax Counter
        /// </summary>
        [XmlElement("accounting_print_fax_counter")]
        public AccountingGeneralCounterType accounting_print_fax_counter { get; set; }

        /// <summary>
        /// Accounting Print Other Counter
        /// </summary>
        [XmlElement("accounting_print_other_counter")]
        public AccountingGeneralCounterType accounting_print_other_counter { get; set; }

        /// <summary>
        /// Accounting Print Large Counter
        /// </summary>
        [XmlElement("accounting_print_large_counter")]
        public AccountingGeneralCounterType accounting_print_large_counter { get; set; }

        /// <summary>
        /// Accounting Print Usage Counter
        /// </summary>
        [XmlElement("accounting_print_usage_counter")]
        public AccountingGeneralCounterType accounting_print_usage_counter { get; set; }

        /// <summary>
        /// Accounting Print Double Click Counter
        /// </summary>
        [XmlElement("accounting_print_double_click_counter")]
        public AccountingGeneralCounterType accounting_print_double_click_counter { get; set; }

        /// <summary>
        /// Accounting Print Developments Counter
        /// </summary>
        [XmlElement("accounting_print_developments_counter")]
        public AccountingGeneralCounterType accounting_print_developments_counter { get; set; }
    }
}
