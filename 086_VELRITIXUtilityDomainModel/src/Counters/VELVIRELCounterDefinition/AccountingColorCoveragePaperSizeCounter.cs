/*
 * Breaks a color coverage reading down by paper size: fourteen properties, from a3 through
 * banner2, each hold their own high/middle/low reading mapped to an XML element of the same name.
 * XmlSerializer creates a separate AccountingColorCoverageCounterColor for each element it finds
 * and assigns it through the setter, and sizes with no element stay null. Nothing here validates,
 * sums or relates the sizes to each other.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingColorCoveragePaperSizeCounter
    {
        /// <summary>
        /// One backing field per paper size, fourteen in all, each null until its setter runs; the
        /// setters store the reference they are given, so assigning one instance to two sizes makes
        /// both share it.
        /// </summary>
        private AccountingColorCoverageCounterColor _accountingPrintA3Counter;
        private AccountingColorCoverageCounterColor _accountingPrintB4Counter;
        private AccountingColorCoverageCounterColor _accountingPrintA4Counter;
        private AccountingColorCoverageCounterColor _accountingPrintB5Counter;
        private AccountingColorCoverageCounterColor _accountingPrintA5Counter;
        private AccountingColorCoverageCounterColor _accountingPrintLedgerCounter;
        private AccountingColorCoverageCounterColor _accountingPrintFolioCounter;
        private AccountingColorCoverageCounterColor _accountingPrintLegalCounter;
        private AccountingColorCoverageCounterColor _accountingPrintLetterCounter;
        private AccountingColorCoverageCounterColor _accountingPrintStatementCounter;
        private AccountingColorCoverageCounterColor _accountingPrintOther1Counter;
        private AccountingColorCoverageCounterColor _accountingPrintOther2Counter;
        private AccountingColorCoverageCounterColor _accountingPrintBanner1Counter;
        private AccountingColorCoverageCounterColor _accountingPrintBanner2Counter;

        /// <summary>
        /// The XmlElement string is what ties a property to the XML: if it no longer matches the
        /// input, XmlSerializer skips the unknown element by default and the property stays null
        /// without raising an error.
        /// </summary>
        [XmlElement("accounting_print_a3_counter")]
        public AccountingColorCoverageCounterColor accounting_print_a3_counter
        {
            get { return _accountingPrintA3Counter; }
            set { _accountingPrintA3Counter = value; }
        }

        [XmlElement("accounting_print_b4_counter")]
        public AccountingColorCoverageCounterColor accounting_print_b4_counter
        {
            get { return _accountingPrintB4Counter; }
            set { _accountingPrintB4Counter = value; }
        }

        [XmlElement("accounting_print_a4_counter")]
        public AccountingColorCoverageCounterColor accounting_print_a4_counter
        {
            get { return _accountingPrintA4Counter; }
            set { _accountingPrintA4Counter = value; }
        }

        [XmlElement("accounting_print_b5_counter")]
        public AccountingColorCoverageCounterColor accounting_print_b5_counter
        {
            get { return _accountingPrintB5Counter; }
            set { _accountingPrintB5Counter = value; }
        }

        [XmlElement("accounting_print_a5_counter")]
        public AccountingColorCoverageCounterColor accounting_print_a5_counter
        {
            get { return _accountingPrintA5Counter; }
            set { _accountingPrintA5Counter = value; }
        }

        /// <summary>
        /// Ledger, folio, legal, letter and statement follow the same pattern as the metric sizes
        /// above; each is read and written on its own, with no shared state.
        /// </summary>
        [XmlElement("accounting_print_ledger_counter")]
        public AccountingColorCoverageCounterColor accounting_print_ledger_counter
        {
            get { return _accountingPrintLedgerCounter; }
            set { _accountingPrintLedgerCounter = value; }
        }

        [XmlElement("accounting_print_folio_counter")]
        public AccountingColorCoverageCounterColor accounting_print_folio_counter
        {
            get { return _accountingPrintFolioCounter; }
            set { _accountingPrintFolioCounter = value; }
        }

        [XmlElement("accounting_print_legal_counter")]
        public AccountingColorCoverageCounterColor accounting_print_legal_counter
        {
            get { return _accountingPrintLegalCounter; }
            set { _accountingPrintLegalCounter = value; }
        }

        [XmlElement("accounting_print_letter_counter")]
        public AccountingColorCoverageCounterColor accounting_print_letter_counter
        {
            get { return _accountingPrintLetterCounter; }
            set { _accountingPrintLetterCounter = value; }
        }

        [XmlElement("accounting_print_statement_counter")]
        public AccountingColorCoverageCounterColor accounting_print_statement_counter
        {
            get { return _accountingPrintStatementCounter; }
            set { _accountingPrintStatementCounter = value; }
        }

        /// <summary>
        /// other1 and other2 are two separate buckets with their own elements; nothing in this
        /// class merges them or maps them onto any named size.
        /// </summary>
        [XmlElement("accounting_print_other1_counter")]
        public AccountingColorCoverageCounterColor accounting_print_other1_counter
        {
            get { return _accountingPrintOther1Counter; }
            set { _accountingPrintOther1Counter = value; }
        }

        [XmlElement("accounting_print_other2_counter")]
        public AccountingColorCoverageCounterColor accounting_print_other2_counter
        {
            get { return _accountingPrintOther2Counter; }
            set { _accountingPrintOther2Counter = value; }
        }

        /// <summary>
        /// The banner counters close the list; a sum over all fourteen sizes has to skip null
        /// entries, since any size may be absent from the input, e.g. if only a4 and letter are
        /// present, twelve of the properties are null.
        /// </summary>
        [XmlElement("accounting_print_banner1_counter")]
        public AccountingColorCoverageCounterColor accounting_print_banner1_counter
        {
            get { return _accountingPrintBanner1Counter; }
            set { _accountingPrintBanner1Counter = value; }
        }

        [XmlElement("accounting_print_banner2_counter")]
        public AccountingColorCoverageCounterColor accounting_print_banner2_counter
        {
            get { return _accountingPrintBanner2Counter; }
            set { _accountingPrintBanner2Counter = value; }
        }

    }
}
