/*
 * Groups the parts of a color coverage reading as XML: two high/middle/low readings, one for the
 * full_color_copy element and one for color_printer, plus a breakdown by paper size. XmlSerializer
 * fills each property through its setter, and a child element missing from the input leaves that
 * property null.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingColorCoverageCounter
    {
        private AccountingColorCoverageCounterColor _fullColorCopy;
        private AccountingColorCoverageCounterColor _colorPrinter;
        private AccountingColorCoveragePaperSizeCounter _sizeCounter;

        [XmlElement("full_color_copy")]
        public AccountingColorCoverageCounterColor full_color_copy
        {
            get { return _fullColorCopy; }
            set { _fullColorCopy = value; }
        }

        [XmlElement("color_printer")]
        public AccountingColorCoverageCounterColor color_printer
        {
            get { return _colorPrinter; }
            set { _colorPrinter = value; }
        }

        [XmlElement("size_counter")]
        public AccountingColorCoveragePaperSizeCounter size_counter
        {
            get { return _sizeCounter; }
            set { _sizeCounter = value; }
        }

    }
}
