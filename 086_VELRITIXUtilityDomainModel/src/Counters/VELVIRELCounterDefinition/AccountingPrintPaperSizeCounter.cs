using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    /// <summary>
    /// Class containing the accounting print paper size counter details.
    /// </summary>
    public class AccountingPrintPaperSizeCounter
    {
        /// <summary>
        /// Accounting Print A3 Counter
        /// </summary>
        [XmlElement("accounting_print_a3_counter")]
        public AccountingColorModeCounter accounting_print_a3_counter { get; set; }

        /// <summary>
        /// Accounting Print B4 Counter
        /// </summary>
        [XmlElement("accounting_print_b4_counter")]
        public AccountingColorModeCounter accounting_print_b4_counter { get; set; }

        /// <summary>
        /// Accounting Print A4 Counter
        /// </summary>
        [XmlElement("accounting_print_a4_counter")]
        public AccountingColorModeCounter accounting_print_a4_counter { get; set; }

        /// <summary>
        /// Accounting Print B5 Counter
        /// </summary>
        [XmlElement("accounting_print_b5_counter")]
        public AccountingColorModeCounter accounting_print_b5_counter { get; set; }

        /// <summary>
        /// Accounting Print A5 Counter
        /// </summary>
        [XmlElement("accounting_print_a5_counter")]
        public AccountingColorModeCounter accounting_print_a5_counter { get; set; }

        /// <summary>
        /// Accounting Print Ledger Counter
        /// </summary>
        [XmlElement("accounting_print_ledger_counter")]
        public AccountingColorModeCounter accounting_print_ledger_counter { get; set; }

        /// <summary>
        /// Accounting Print Folio Counter
        /// </summary>
        [XmlElement("accounting_print_folio_counter")]
        public AccountingColorModeCounter accounting_print_folio_counter { get; set; }

        /// <summary>
        /// Accounting Print Legal Counter
        /// </summary>
        [XmlElement("accounting_print_legal_counter")]
        public AccountingColorModeCounter accounting_print_legal_counter { get; set; }

        /// <summary>
        /// Accounting Print Letter Counter
        /// </summary>
        [XmlElement("accounting_print_letter_counter")]
        public AccountingColorModeCounter accounting_print_letter_counter { get; set; }

        /// <summary>
        /// Accounting Print Statement Counter
        /// </summary>
        [XmlElement("accounting_print_statement_counter")]
        public AccountingColorModeCounter accounting_print_statement_counter { get; set; }

        /// <summary>
        /// Accounting Print Other1 Counter
        /// </summary>
        [XmlElement("accounting_print_other1_counter")]
        public AccountingColorModeCounter accounting_print_other1_counter { get; set; }

        /// <summary>
        /// Accounting Print Other2 Counter
        /// </summary>
        [XmlElement("accounting_print_other2_counter")]
        public AccountingColorModeCounter accounting_print_other2_counter { get; set; }

        /// <summary>
        /// Accounting Print Banner1 Counter
        /// </summary>
        [XmlElement("accounting_print_banner1_counter")]
        public AccountingColorModeCounter accounting_print_banner1_counter { get; set; }

        /// <summary>
        /// Accounting Print Banner2 Counter
        /// </summary>
        [XmlElement("accounting_print_banner2_counter")]
        public AccountingColorModeCounter accounting_print_banner2_counter { get; set; }
    }
}
