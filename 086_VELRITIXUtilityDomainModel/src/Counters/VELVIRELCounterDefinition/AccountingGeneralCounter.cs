/*
 * Groups four general accounting counters (writing, reading, fax and extended) as XML child
 * elements, each left null when absent from the input.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingGeneralCounter
    {
        private AccountingGeneralWriterCounter _accountingGeneralWritingCounter;
        private AccountingGeneralReadingCounter _accountingGeneralReadingCounter;
        private AccountingGeneralFaxCounter _accountingGeneralFaxCounter;
        private AccountingGeneralExtendedCounter _accountingGeneralExtendedCounter;


        /// <summary>
        /// accounting_writing_counter and accounting_reading_counter are also element names in
        /// AccountingCounter, but there they map to other types; which class XmlSerializer is asked
        /// to read decides which shape the same element is parsed into. Here the writing element
        /// goes into AccountingGeneralWriterCounter.
        /// </summary>
        [XmlElement("accounting_writing_counter")]
        public AccountingGeneralWriterCounter accounting_writing_counter
        {
            get { return _accountingGeneralWritingCounter; }
            set { _accountingGeneralWritingCounter = value; }
        }

        [XmlElement("accounting_reading_counter")]
        public AccountingGeneralReadingCounter accounting_reading_counter
        {
            get { return _accountingGeneralReadingCounter; }
            set { _accountingGeneralReadingCounter = value; }
        }

        [XmlElement("accounting_fax_counter")]
        public AccountingGeneralFaxCounter accounting_fax_counter
        {
            get { return _accountingGeneralFaxCounter; }
            set { _accountingGeneralFaxCounter = value; }
        }

        [XmlElement("accounting_extended_counter")]
        public AccountingGeneralExtendedCounter accounting_extended_counter
        {
            get { return _accountingGeneralExtendedCounter; }
            set { _accountingGeneralExtendedCounter = value; }
        }
    }
}
