/*
 * Holds a fixed set of on/off switches, one for each device counter category: copier, printer and
 * fax color modes, a grand total, fourteen size groups such as A3, Letter and Banner 1, duplex,
 * multi-layout, scan and result counts. Each public property reads and writes only its own private
 * field. There is no validation and no link between flags, so setting a total flag never changes
 * the flags it sums up, and the reverse is also true. Every property is marked IgnoreDataMember,
 * so a data-contract serializer neither writes nor reads them. ToString walks the declared public
 * properties by reflection and prints one indented line per flag with its current value.
 */
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The contract name sets the type name that the data-contract serializer uses, whatever the
    /// CLR class is called, so renaming the class leaves the serialized name unchanged. No member
    /// declared here carries DataMember, and every property is IgnoreDataMember, so this type adds
    /// no data of its own to the serialized form.
    /// </summary>
    [DataContract(Name = "deviceCountersBase")]
    public class DeviceCountersBase
    {
        #region Amounts of prints

        /// <summary>
        /// Copier group: six flags for black and white, unrestricted full color, the low, middle
        /// and high full-color levels, and single color. Like every property in this class, each
        /// getter and setter goes straight to the matching private field. There is no change
        /// notification and no cross-check between flags, so any mix of true and false is accepted.
        /// </summary>
        [IgnoreDataMember]
        public bool CopierBlackAndWhiteFlag { get => _copierBlackAndWhiteFlag; set => _copierBlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool CopierFullColorFlag { get => _copierFullColorFlag; set => _copierFullColorFlag = value; }

        [IgnoreDataMember]
        public bool CopierFullColorLowFlag { get => _copierFullColorLowFlag; set => _copierFullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool CopierFullColorMiddleFlag { get => _copierFullColorMiddleFlag; set => _copierFullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool CopierFullColorHighFlag { get => _copierFullColorHighFlag; set => _copierFullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool CopierSingleColorFlag { get => _copierSingleColorFlag; set => _copierSingleColorFlag = value; }

        /// <summary>
        /// Printer group: five flags, the copier set without single color. There is no
        /// PrinterSingleColorFlag, so code that builds property names from the copier pattern will
        /// not find one here.
        /// </summary>
        [IgnoreDataMember]
        public bool PrinterBlackAndWhiteFlag { get => _printerBlackAndWhiteFlag; set => _printerBlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool PrinterFullColorFlag { get => _printerFullColorFlag; set => _printerFullColorFlag = value; }

        [IgnoreDataMember]
        public bool PrinterFullColorLowFlag { get => _printerFullColorLowFlag; set => _printerFullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool PrinterFullColorMiddleFlag { get => _printerFullColorMiddleFlag; set => _printerFullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool PrinterFullColorHighFlag { get => _printerFullColorHighFlag; set => _printerFullColorHighFlag = value; }

        /// <summary>
        /// Fax has one black-and-white flag and no color variants.
        /// </summary>
        [IgnoreDataMember]
        public bool FaxBlackAndWhiteFlag { get => _faxBlackAndWhiteFlag; set => _faxBlackAndWhiteFlag = value; }

        /// <summary>
        /// TotalTotalFlag is a standalone switch. It is not computed from the copier, printer or
        /// fax flags, and setting it does not change them.
        /// </summary>
        [IgnoreDataMember]
        public bool TotalTotalFlag { get => _totalTotalFlag; set => _totalTotalFlag = value; }

        /// <summary>
        /// First of fourteen size groups (A3, B4, A4, B5, A5, Folio, Ledger, Legal, Letter,
        /// Statement, Banner 1, Banner 2, Other 1, Other 2). Each group has the same seven flags:
        /// black and white, full color, its low, middle and high levels, single color, and total.
        /// That makes 98 of the 129 properties in this class.
        /// </summary>
        [IgnoreDataMember]
        public bool A3BlackAndWhiteFlag { get => _a3BlackAndWhiteFlag; set => _a3BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool A3FullColorFlag { get => _a3FullColorFlag; set => _a3FullColorFlag = value; }

        [IgnoreDataMember]
        public bool A3FullColorLowFlag { get => _a3FullColorLowFlag; set => _a3FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool A3FullColorMiddleFlag { get => _a3FullColorMiddleFlag; set => _a3FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool A3FullColorHighFlag { get => _a3FullColorHighFlag; set => _a3FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool A3SingleColorFlag { get => _a3SingleColorFlag; set => _a3SingleColorFlag = value; }

        /// <summary>
        /// Each size group's Total flag is stored like its siblings, not derived from them. For
        /// example, turning on A3BlackAndWhiteFlag leaves A3TotalFlag false, so a caller that wants
        /// the total flagged must set it separately.
        /// </summary>
        [IgnoreDataMember]
        public bool A3TotalFlag { get => _a3TotalFlag; set => _a3TotalFlag = value; }

        /// <summary>
        /// B4 repeats the A3 layout, and each property reads and writes only its own _b4 field.
        /// </summary>
        [IgnoreDataMember]
        public bool B4BlackAndWhiteFlag { get => _b4BlackAndWhiteFlag; set => _b4BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool B4FullColorFlag { get => _b4FullColorFlag; set => _b4FullColorFlag = value; }

        [IgnoreDataMember]
        public bool B4FullColorLowFlag { get => _b4FullColorLowFlag; set => _b4FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool B4FullColorMiddleFlag { get => _b4FullColorMiddleFlag; set => _b4FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool B4FullColorHighFlag { get => _b4FullColorHighFlag; set => _b4FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool B4SingleColorFlag { get => _b4SingleColorFlag; set => _b4SingleColorFlag = value; }

        [IgnoreDataMember]
        public bool B4TotalFlag { get => _b4TotalFlag; set => _b4TotalFlag = value; }

        [IgnoreDataMember]
        public bool A4BlackAndWhiteFlag { get => _a4BlackAndWhiteFlag; set => _a4BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool A4FullColorFlag { get => _a4FullColorFlag; set => _a4FullColorFlag = value; }

        [IgnoreDataMember]
        public bool A4FullColorLowFlag { get => _a4FullColorLowFlag; set => _a4FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool A4FullColorMiddleFlag { get => _a4FullColorMiddleFlag; set => _a4FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool A4FullColorHighFlag { get => _a4FullColorHighFlag; set => _a4FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool A4SingleColorFlag { get => _a4SingleColorFlag; set => _a4SingleColorFlag = value; }

        [IgnoreDataMember]
        public bool A4TotalFlag { get => _a4TotalFlag; set => _a4TotalFlag = value; }

        [IgnoreDataMember]
        public bool B5BlackAndWhiteFlag { get => _b5BlackAndWhiteFlag; set => _b5BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool B5FullColorFlag { get => _b5FullColorFlag; set => _b5FullColorFlag = value; }

        [IgnoreDataMember]
        public bool B5FullColorLowFlag { get => _b5FullColorLowFlag; set => _b5FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool B5FullColorMiddleFlag { get => _b5FullColorMiddleFlag; set => _b5FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool B5FullColorHighFlag { get => _b5FullColorHighFlag; set => _b5FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool B5SingleColorFlag { get => _b5SingleColorFlag; set => _b5SingleColorFlag = value; }

        [IgnoreDataMember]
        public bool B5TotalFlag { get => _b5TotalFlag; set => _b5TotalFlag = value; }

        [IgnoreDataMember]
        public bool A5BlackAndWhiteFlag { get => _a5BlackAndWhiteFlag; set => _a5BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool A5FullColorFlag { get => _a5FullColorFlag; set => _a5FullColorFlag = value; }

        [IgnoreDataMember]
        public bool A5FullColorLowFlag { get => _a5FullColorLowFlag; set => _a5FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool A5FullColorMiddleFlag { get => _a5FullColorMiddleFlag; set => _a5FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool A5FullColorHighFlag { get => _a5FullColorHighFlag; set => _a5FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool A5SingleColorFlag { get => _a5SingleColorFlag; set => _a5SingleColorFlag = value; }

        [IgnoreDataMember]
        public bool A5TotalFlag { get => _a5TotalFlag; set => _a5TotalFlag = value; }

        /// <summary>
        /// Folio, Ledger, Legal, Letter and Statement continue the same seven-flag pattern. Each
        /// property maps to the field that has the matching lowercase prefix.
        /// </summary>
        [IgnoreDataMember]
        public bool FolioBlackAndWhiteFlag { get => _folioBlackAndWhiteFlag; set => _folioBlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool FolioFullColorFlag { get => _folioFullColorFlag; set => _folioFullColorFlag = value; }

        [IgnoreDataMember]
        public bool FolioFullColorLowFlag { get => _folioFullColorLowFlag; set => _folioFullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool FolioFullColorMiddleFlag { get => _folioFullColorMiddleFlag; set => _folioFullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool FolioFullColorHighFlag { get => _folioFullColorHighFlag; set => _folioFullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool FolioSingleColorFlag { get => _folioSingleColorFlag; set => _folioSingleColorFlag = value; }

        [IgnoreDataMember]
        public bool FolioTotalFlag { get => _folioTotalFlag; set => _folioTotalFlag = value; }

        [IgnoreDataMember]
        public bool LedgerBlackAndWhiteFlag { get => _ledgerBlackAndWhiteFlag; set => _ledgerBlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool LedgerFullColorFlag { get => _ledgerFullColorFlag; set => _ledgerFullColorFlag = value; }

        [IgnoreDataMember]
        public bool LedgerFullColorLowFlag { get => _ledgerFullColorLowFlag; set => _ledgerFullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool LedgerFullColorMiddleFlag { get => _ledgerFullColorMiddleFlag; set => _ledgerFullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool LedgerFullColorHighFlag { get => _ledgerFullColorHighFlag; set => _ledgerFullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool LedgerSingleColorFlag { get => _ledgerSingleColorFlag; set => _ledgerSingleColorFlag = value; }

        [IgnoreDataMember]
        public bool LedgerTotalFlag { get => _ledgerTotalFlag; set => _ledgerTotalFlag = value; }

        [IgnoreDataMember]
        public bool LegalBlackAndWhiteFlag { get => _legalBlackAndWhiteFlag; set => _legalBlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool LegalFullColorFlag { get => _legalFullColorFlag; set => _legalFullColorFlag = value; }

        [IgnoreDataMember]
        public bool LegalFullColorLowFlag { get => _legalFullColorLowFlag; set => _legalFullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool LegalFullColorMiddleFlag { get => _legalFullColorMiddleFlag; set => _legalFullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool LegalFullColorHighFlag { get => _legalFullColorHighFlag; set => _legalFullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool LegalSingleColorFlag { get => _legalSingleColorFlag; set => _legalSingleColorFlag = value; }

        [IgnoreDataMember]
        public bool LegalTotalFlag { get => _legalTotalFlag; set => _legalTotalFlag = value; }

        [IgnoreDataMember]
        public bool LetterBlackAndWhiteFlag { get => _letterBlackAndWhiteFlag; set => _letterBlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool LetterFullColorFlag { get => _letterFullColorFlag; set => _letterFullColorFlag = value; }

        [IgnoreDataMember]
        public bool LetterFullColorLowFlag { get => _letterFullColorLowFlag; set => _letterFullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool LetterFullColorMiddleFlag { get => _letterFullColorMiddleFlag; set => _letterFullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool LetterFullColorHighFlag { get => _letterFullColorHighFlag; set => _letterFullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool LetterSingleColorFlag { get => _letterSingleColorFlag; set => _letterSingleColorFlag = value; }

        [IgnoreDataMember]
        public bool LetterTotalFlag { get => _letterTotalFlag; set => _letterTotalFlag = value; }

        [IgnoreDataMember]
        public bool StatementBlackAndWhiteFlag { get => _statementBlackAndWhiteFlag; set => _statementBlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool StatementFullColorFlag { get => _statementFullColorFlag; set => _statementFullColorFlag = value; }

        [IgnoreDataMember]
        public bool StatementFullColorLowFlag { get => _statementFullColorLowFlag; set => _statementFullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool StatementFullColorMiddleFlag { get => _statementFullColorMiddleFlag; set => _statementFullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool StatementFullColorHighFlag { get => _statementFullColorHighFlag; set => _statementFullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool StatementSingleColorFlag { get => _statementSingleColorFlag; set => _statementSingleColorFlag = value; }

        [IgnoreDataMember]
        public bool StatementTotalFlag { get => _statementTotalFlag; set => _statementTotalFlag = value; }

        /// <summary>
        /// Banner 1 and Banner 2 are separate groups with separate fields, so a flag set in one has
        /// no effect on the other.
        /// </summary>
        [IgnoreDataMember]
        public bool Banner1BlackAndWhiteFlag { get => _banner1BlackAndWhiteFlag; set => _banner1BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool Banner1FullColorFlag { get => _banner1FullColorFlag; set => _banner1FullColorFlag = value; }

        [IgnoreDataMember]
        public bool Banner1FullColorLowFlag { get => _banner1FullColorLowFlag; set => _banner1FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool Banner1FullColorMiddleFlag { get => _banner1FullColorMiddleFlag; set => _banner1FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool Banner1FullColorHighFlag { get => _banner1FullColorHighFlag; set => _banner1FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool Banner1SingleColorFlag { get => _banner1SingleColorFlag; set => _banner1SingleColorFlag = value; }

        [IgnoreDataMember]
        public bool Banner1TotalFlag { get => _banner1TotalFlag; set => _banner1TotalFlag = value; }

        [IgnoreDataMember]
        public bool Banner2BlackAndWhiteFlag { get => _banner2BlackAndWhiteFlag; set => _banner2BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool Banner2FullColorFlag { get => _banner2FullColorFlag; set => _banner2FullColorFlag = value; }

        [IgnoreDataMember]
        public bool Banner2FullColorLowFlag { get => _banner2FullColorLowFlag; set => _banner2FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool Banner2FullColorMiddleFlag { get => _banner2FullColorMiddleFlag; set => _banner2FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool Banner2FullColorHighFlag { get => _banner2FullColorHighFlag; set => _banner2FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool Banner2SingleColorFlag { get => _banner2SingleColorFlag; set => _banner2SingleColorFlag = value; }

        [IgnoreDataMember]
        public bool Banner2TotalFlag { get => _banner2TotalFlag; set => _banner2TotalFlag = value; }

        /// <summary>
        /// Other 1 and Other 2 follow the same rule as the banner groups: two independent sets of
        /// seven, each with its own Total flag.
        /// </summary>
        [IgnoreDataMember]
        public bool Other1BlackAndWhiteFlag { get => _other1BlackAndWhiteFlag; set => _other1BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool Other1FullColorFlag { get => _other1FullColorFlag; set => _other1FullColorFlag = value; }

        [IgnoreDataMember]
        public bool Other1FullColorLowFlag { get => _other1FullColorLowFlag; set => _other1FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool Other1FullColorMiddleFlag { get => _other1FullColorMiddleFlag; set => _other1FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool Other1FullColorHighFlag { get => _other1FullColorHighFlag; set => _other1FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool Other1SingleColorFlag { get => _other1SingleColorFlag; set => _other1SingleColorFlag = value; }

        [IgnoreDataMember]
        public bool Other1TotalFlag { get => _other1TotalFlag; set => _other1TotalFlag = value; }

        [IgnoreDataMember]
        public bool Other2BlackAndWhiteFlag { get => _other2BlackAndWhiteFlag; set => _other2BlackAndWhiteFlag = value; }

        [IgnoreDataMember]
        public bool Other2FullColorFlag { get => _other2FullColorFlag; set => _other2FullColorFlag = value; }

        [IgnoreDataMember]
        public bool Other2FullColorLowFlag { get => _other2FullColorLowFlag; set => _other2FullColorLowFlag = value; }

        [IgnoreDataMember]
        public bool Other2FullColorMiddleFlag { get => _other2FullColorMiddleFlag; set => _other2FullColorMiddleFlag = value; }

        [IgnoreDataMember]
        public bool Other2FullColorHighFlag { get => _other2FullColorHighFlag; set => _other2FullColorHighFlag = value; }

        [IgnoreDataMember]
        public bool Other2SingleColorFlag { get => _other2SingleColorFlag; set => _other2SingleColorFlag = value; }

        [IgnoreDataMember]
        public bool Other2TotalFlag { get => _other2TotalFlag; set => _other2TotalFlag = value; }

        /// <summary>
        /// Duplex has three flags (one-sided, two-sided and total) and no color split.
        /// DuplexTotalFlag is again independent of the other two.
        /// </summary>
        [IgnoreDataMember]
        public bool DuplexOneSidedFlag { get => _duplexOneSidedFlag; set => _duplexOneSidedFlag = value; }

        [IgnoreDataMember]
        public bool DuplexTwoSidedFlag { get => _duplexTwoSidedFlag; set => _duplexTwoSidedFlag = value; }

        [IgnoreDataMember]
        public bool DuplexTotalFlag { get => _duplexTotalFlag; set => _duplexTotalFlag = value; }

        /// <summary>
        /// Each multi-layout mode (1-in-1, 2-in-1 and 4-in-1) has only a total flag, with no color
        /// or size breakdown.
        /// </summary>
        [IgnoreDataMember]
        public bool OneInOneTotalFlag { get => _oneInOneTotalFlag; set => _oneInOneTotalFlag = value; }

        [IgnoreDataMember]
        public bool TwoInOneTotalFlag { get => _twoInOneTotalFlag; set => _twoInOneTotalFlag = value; }

        [IgnoreDataMember]
        public bool FourInOneTotalFlag { get => _fourInOneTotalFlag; set => _fourInOneTotalFlag = value; }

        /// <summary>
        /// Scan flags for copier, fax and other sources. ToString prints property names exactly as
        /// declared, so these names appear in its output unchanged.
        /// </summary>
        [IgnoreDataMember]
        public bool CopierTotalScanedFlag { get => _copierTotalScanedFlag; set => _copierTotalScanedFlag = value; }

        [IgnoreDataMember]
        public bool FaxTotalScanedFlag { get => _faxTotalScanedFlag; set => _faxTotalScanedFlag = value; }

        [IgnoreDataMember]
        public bool OtherTotalScanedFlag { get => _otherTotalScanedFlag; set => _otherTotalScanedFlag = value; }

        /// <summary>
        /// Nine result flags: black and white, copier pages, full color, the three full-color
        /// printed-page levels, single color, printed pages and scanned pages. They are plain
        /// stored values like the rest, not results calculated from the flags above.
        /// </summary>
        [IgnoreDataMember]
        public bool TotalBlackWhiteResultFlag { get => _totalBlackWhiteResultFlag; set => _totalBlackWhiteResultFlag = value; }

        [IgnoreDataMember]
        public bool TotalCopierPagesResultFlag { get => _totalCopierPagesResultFlag; set => _totalCopierPagesResultFlag = value; }

        [IgnoreDataMember]
        public bool TotalFullColorResultFlag { get => _totalFullColorResultFlag; set => _totalFullColorResultFlag = value; }

        /// <summary>
        /// Level1, Level2 and Level3 are numbered, whereas the source and size groups use low,
        /// middle and high. Nothing in this class ties the two schemes together, so each flag has
        /// to be set on its own.
        /// </summary>
        [IgnoreDataMember]
        public bool FullColorPrintedPagesLevel1Flag { get => _fullColorPrintedPagesLevel1Flag; set => _fullColorPrintedPagesLevel1Flag = value; }

        [IgnoreDataMember]
        public bool FullColorPrintedPagesLevel2Flag { get => _fullColorPrintedPagesLevel2Flag; set => _fullColorPrintedPagesLevel2Flag = value; }

        [IgnoreDataMember]
        public bool FullColorPrintedPagesLevel3Flag { get => _fullColorPrintedPagesLevel3Flag; set => _fullColorPrintedPagesLevel3Flag = value; }

        [IgnoreDataMember]
        public bool TotalSingleColorResultFlag { get => _totalSingleColorResultFlag; set => _totalSingleColorResultFlag = value; }

        [IgnoreDataMember]
        public bool TotalPrintedPagesResultFlag { get => _totalPrintedPagesResultFlag; set => _totalPrintedPagesResultFlag = value; }

        [IgnoreDataMember]
        public bool TotalScannedPagesResultFlag { get => _totalScannedPagesResultFlag; set => _totalScannedPagesResultFlag = value; }

        #endregion

        #region Copier ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, single color without limitation, black and white})
        /// <summary>
        /// Backing fields for the properties above, grouped by the same categories. None has an
        /// initializer and the class declares no constructor, so every flag is false on a new
        /// instance until a setter changes it.
        /// </summary>
        private bool _copierBlackAndWhiteFlag;
        private bool _copierFullColorFlag;
        private bool _copierFullColorLowFlag;
        private bool _copierFullColorMiddleFlag;
        private bool _copierFullColorHighFlag;
        private bool _copierSingleColorFlag;
        #endregion

        #region Printer ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white})
        /// <summary>
        /// Printer fields: five, with no single-color entry, matching the five printer properties.
        /// </summary>
        private bool _printerBlackAndWhiteFlag;
        private bool _printerFullColorFlag;
        private bool _printerFullColorLowFlag;
        private bool _printerFullColorMiddleFlag;
        private bool _printerFullColorHighFlag;
        #endregion

        #region Fax (black and white)
        private bool _faxBlackAndWhiteFlag;
        #endregion

        #region Total (total)
        /// <summary>
        /// Grand-total field, separate from the per-size total fields in the regions below.
        /// </summary>
        private bool _totalTotalFlag;
        #endregion

        #region A3 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        /// <summary>
        /// Each size region holds seven fields in the same order as its properties: black and
        /// white, full color, low, middle, high, single color, total.
        /// </summary>
        private bool _a3BlackAndWhiteFlag;
        private bool _a3FullColorFlag;
        private bool _a3FullColorLowFlag;
        private bool _a3FullColorMiddleFlag;
        private bool _a3FullColorHighFlag;
        private bool _a3SingleColorFlag;
        private bool _a3TotalFlag;
        #endregion

        #region B4 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _b4BlackAndWhiteFlag;
        private bool _b4FullColorFlag;
        private bool _b4FullColorLowFlag;
        private bool _b4FullColorMiddleFlag;
        private bool _b4FullColorHighFlag;
        private bool _b4SingleColorFlag;
        private bool _b4TotalFlag;
        #endregion

        #region A4 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _a4BlackAndWhiteFlag;
        private bool _a4FullColorFlag;
        private bool _a4FullColorLowFlag;
        private bool _a4FullColorMiddleFlag;
        private bool _a4FullColorHighFlag;
        private bool _a4SingleColorFlag;
        private bool _a4TotalFlag;
        #endregion

        #region B5 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _b5BlackAndWhiteFlag;
        private bool _b5FullColorFlag;
        private bool _b5FullColorLowFlag;
        private bool _b5FullColorMiddleFlag;
        private bool _b5FullColorHighFlag;
        private bool _b5SingleColorFlag;
        private bool _b5TotalFlag;
        #endregion

        #region A5 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _a5BlackAndWhiteFlag;
        private bool _a5FullColorFlag;
        private bool _a5FullColorLowFlag;
        private bool _a5FullColorMiddleFlag;
        private bool _a5FullColorHighFlag;
        private bool _a5SingleColorFlag;
        private bool _a5TotalFlag;
        #endregion

        #region Folio ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _folioBlackAndWhiteFlag;
        private bool _folioFullColorFlag;
        private bool _folioFullColorLowFlag;
        private bool _folioFullColorMiddleFlag;
        private bool _folioFullColorHighFlag;
        private bool _folioSingleColorFlag;
        private bool _folioTotalFlag;
        #endregion

        #region Ledger ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _ledgerBlackAndWhiteFlag;
        private bool _ledgerFullColorFlag;
        private bool _ledgerFullColorLowFlag;
        private bool _ledgerFullColorMiddleFlag;
        private bool _ledgerFullColorHighFlag;
        private bool _ledgerSingleColorFlag;
        private bool _ledgerTotalFlag;
        #endregion

        #region Legal ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _legalBlackAndWhiteFlag;
        private bool _legalFullColorFlag;
        private bool _legalFullColorLowFlag;
        private bool _legalFullColorMiddleFlag;
        private bool _legalFullColorHighFlag;
        private bool _legalSingleColorFlag;
        private bool _legalTotalFlag;
        #endregion

        #region Letter ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _letterBlackAndWhiteFlag;
        private bool _letterFullColorFlag;
        private bool _letterFullColorLowFlag;
        private bool _letterFullColorMiddleFlag;
        private bool _letterFullColorHighFlag;
        private bool _letterSingleColorFlag;
        private bool _letterTotalFlag;
        #endregion

        #region Statement ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _statementBlackAndWhiteFlag;
        private bool _statementFullColorFlag;
        private bool _statementFullColorLowFlag;
        private bool _statementFullColorMiddleFlag;
        private bool _statementFullColorHighFlag;
        private bool _statementSingleColorFlag;
        private bool _statementTotalFlag;
        #endregion

        #region Banner 1 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _banner1BlackAndWhiteFlag;
        private bool _banner1FullColorFlag;
        private bool _banner1FullColorLowFlag;
        private bool _banner1FullColorMiddleFlag;
        private bool _banner1FullColorHighFlag;
        private bool _banner1SingleColorFlag;
        private bool _banner1TotalFlag;
        #endregion

        #region Banner 2 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _banner2BlackAndWhiteFlag;
        private bool _banner2FullColorFlag;
        private bool _banner2FullColorLowFlag;
        private bool _banner2FullColorMiddleFlag;
        private bool _banner2FullColorHighFlag;
        private bool _banner2SingleColorFlag;
        private bool _banner2TotalFlag;
        #endregion

        #region Other 1 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _other1BlackAndWhiteFlag;
        private bool _other1FullColorFlag;
        private bool _other1FullColorLowFlag;
        private bool _other1FullColorMiddleFlag;
        private bool _other1FullColorHighFlag;
        private bool _other1SingleColorFlag;
        private bool _other1TotalFlag;
        #endregion

        #region Other 2 ({full color without limitation, full color low limitation, full color middle limitation, full color high limitation, black and white, single color without limitation} + total
        private bool _other2BlackAndWhiteFlag;
        private bool _other2FullColorFlag;
        private bool _other2FullColorLowFlag;
        private bool _other2FullColorMiddleFlag;
        private bool _other2FullColorHighFlag;
        private bool _other2SingleColorFlag;
        private bool _other2TotalFlag;
        #endregion

        #region Duplex
        /// <summary>
        /// Duplex fields back the three duplex properties. The total field is written only through
        /// DuplexTotalFlag.
        /// </summary>
        private bool _duplexOneSidedFlag;
        private bool _duplexTwoSidedFlag;
        private bool _duplexTotalFlag;
        #endregion

        #region Multilayout 1-in-1
        /// <summary>
        /// Each multi-layout region holds a single total field, matching its single property.
        /// </summary>
        private bool _oneInOneTotalFlag;
        #endregion

        #region Multilayout 2-in-1
        private bool _twoInOneTotalFlag;
        #endregion

        #region Multilayout 4-in-1
        private bool _fourInOneTotalFlag;
        #endregion

        #region Scanned Counts
        /// <summary>
        /// Scan fields, one per source, each written only through its own property.
        /// </summary>
        private bool _copierTotalScanedFlag;

        private bool _faxTotalScanedFlag;

        private bool _otherTotalScanedFlag;
        #endregion

        #region Result Count
        private bool _totalBlackWhiteResultFlag;

        private bool _totalCopierPagesResultFlag;

        private bool _totalFullColorResultFlag;

        /// <summary>
        /// The three level fields are independent of the FullColorLow, FullColorMiddle and
        /// FullColorHigh fields in the source and size regions.
        /// </summary>
        private bool _fullColorPrintedPagesLevel1Flag;

        private bool _fullColorPrintedPagesLevel2Flag;

        private bool _fullColorPrintedPagesLevel3Flag;

        private bool _totalSingleColorResultFlag;

        private bool _totalPrintedPagesResultFlag;

        private bool _totalScannedPagesResultFlag;
        #endregion

        /// <summary>
        /// Builds a text listing of every flag declared on this class, one per line, each showing
        /// the property name and its current value. The result starts with a line break rather than
        /// ending with one, and each line is indented by a run of spaces. On a new instance every
        /// line ends in False.
        /// </summary>
        public override string ToString()
        {
            // Looks up public instance properties declared directly on this class. The "*" name
            // matches every member name. The type is fixed as typeof(DeviceCountersBase), not
            // GetType(), so on a derived instance only the 129 flags declared here are listed and
            // any properties the derived class adds are left out. Reflection does not promise an
            // order, so the line order may not follow the declaration order.
            MemberInfo[] members = typeof(DeviceCountersBase).GetMember(
                "*",
                MemberTypes.Property,
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.DeclaredOnly
            );

            // Folds the members into one string, starting from empty. Each PropertyInfo adds CRLF,
            // the indentation, the name, " - " and the boxed bool's text, which is True or False.
            // For example, with only CopierBlackAndWhiteFlag set, its line reads
            // "CopierBlackAndWhiteFlag - True" and the other 128 lines end in False. Members that
            // are not properties leave the string unchanged, and the Property filter above already
            // excludes them.
            return members.Aggregate(
                string.Empty,
                (s, m) => (m is PropertyInfo p)
                    ? s + $"\r\n                    {p.Name} - {p.GetValue(this)}"
                    : s
                );
        }
    }
}
