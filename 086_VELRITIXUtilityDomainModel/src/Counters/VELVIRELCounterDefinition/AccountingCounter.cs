/*
 * Top-level accounting counter read from XML: five child elements, each deserialized by
 * XmlSerializer into its own type, cover print totals, read and write counts, and the paper size
 * and color coverage breakdowns. Any child missing from the input leaves its property null, so
 * each level of this tree can be null.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingCounter
    {
        private AccountingPrintTotalCounter _accountPrintTotalCounter;
        private AccountingWritingCounter _accountingWritingCounter;
        private AccountingReadingCounter _accountingReadingCounter;
        private AccountingPrintPaperSizeCounter _accountingPrintPaperSizeCounter;
        private AccountingColorCoverageCounter _accountingColorCoverageCounter;

        [XmlElement("accounting_print_total_counter")]
        public AccountingPrintTotalCounter AccountingPrintTotalCounter
        {
            get { return _accountPrintTotalCounter; }
            set { _accountPrintTotalCounter = value; }
        }

        [XmlElement("accounting_writing_counter")]
        public AccountingWritingCounter AccountingWritingCounter
        {
            get { return _accountingWritingCounter; }
            set { _accountingWritingCounter = value; }
        }

        [XmlElement("accounting_reading_counter")]
        public AccountingReadingCounter AccountingReadingCounter
        {
            get { return _accountingReadingCounter; }
            set { _accountingReadingCounter = value; }
        }

        /// <summary>
        /// The XML side follows the attribute string, accounting_paper_size_counter, not the
        /// property name; renaming the property is harmless, changing the string is not.
        /// </summary>
        [XmlElement("accounting_paper_size_counter")]
        public AccountingPrintPaperSizeCounter AccountingPrintPaperSizeCounter
        {
            get { return _accountingPrintPaperSizeCounter; }
            set { _accountingPrintPaperSizeCounter = value; }
        }

        /// <summary>
        /// Color coverage nests deepest: two color readings plus fourteen paper sizes give up to
        /// sixteen high/middle/low triples under this one property.
        /// </summary>
        [XmlElement("accounting_color_coverage_counter")]
        public AccountingColorCoverageCounter AccountingColorCoverageCounter
        {
            get { return _accountingColorCoverageCounter; }
            set { _accountingColorCoverageCounter = value; }
        }
    }
}
