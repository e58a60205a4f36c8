using System;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the accounting writing counter details.
    /// </summary>
    public class AccountingWritingCounter
    {
        /// <summary>
        /// Accounting Print Full Color Copy Counter
        /// </summary>
        [XmlElement("accounting_print_fullcolor_copy_counter")]
        public uint? accounting_print_fullcolor_copy_counter { get; set; }

        /// <summary>
        /// Accounting Print Single Color Copy Counter
        /// </summary>
        [XmlElement("accounting_print_single_color_copy_counter")]
        public uint? accounting_print_single_color_copy_counter { get; set; }

        /// <summary>
        /// Accounting Print Color Printer Counter
        /// </summary>
        [XmlElement("accounting_print_color_printer_counter")]
        public uint? accounting_print_color_printer_counter { get; set; }

        /// <summary>
        /// Accounting Print Black and White Copy Counter
        /// </summary>
        [XmlElement("accounting_print_black_and_white_copy_counter")]
        public uint? accounting_print_black_and_white_copy_counter { get; set; }

        /// <summary>
        /// Accounting Print Black and White Printer Counter
        /// </summary>
        [XmlElement("accounting_print_black_and_white_printer_counter")]
        public uint? accounting_print_black_and_white_printer_counter { get; set; }

        /// <summary>
        /// Accounting Print Black and White Fax Counter
        /// </summary>
        [XmlElement("accounting_print_black_and_white_fax_counter")]
        public uint? accounting_print_black_and_white_fax_counter { get; set; }
        /// <summary>
        /// Accounting Print Duplex Counter-1Sided
        /// </summary>
        [XmlElement("accounting_print_duplex_1sided_counter")]
        public uint? accounting_print_duplex_1sided_counter { get; set; }
        /// <summary>
        /// Accounting Print Duplex Counter-2Sidedd
        /// </summary>
        [XmlElement("accounting_print_duplex_2sided_counter")]
        public uint? accounting_print_duplex_2sided_counter { get; set; }
    }
}
