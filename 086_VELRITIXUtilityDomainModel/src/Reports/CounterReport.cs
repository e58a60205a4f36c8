/*
 * Holds one device's counter reading as a flat record: identity and location text for the device,
 * two timestamps, and a large set of nullable 64-bit page counters. The counters are grouped by
 * function (copier, printer, fax), then by paper size, then by duplex, N-up, scan and result
 * totals. Every member is a private backing field behind a public get/set property with no logic,
 * so values go in and come out unchanged and nothing here computes, validates or cross-checks
 * them. The class has only the implicit parameterless constructor, so an instance starts empty and
 * is filled property by property, in any order.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using VELRITIX.Utility.DomainModel.Device;



namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// A new instance has every string and counter null, Rank at 0 and DiscoveredOn at
    /// DateTime.MinValue, because no constructor or field initialiser sets anything. Every property
    /// has a public setter and none is read-only, so the rule below that stored records are not
    /// changed is kept by callers, not by this class.
    /// </summary>
    public class CounterReport
    {
        //This model is designed for storing the device counter details.
        //Once the counter records got inserted into database its never should be modified.
        private Int64 _iRank; public Int64 Rank { get { return _iRank; } set { _iRank = value; } } //It used for index purpose in paggination-> showing 1 to 10.
        /// <summary>
        /// DeviceId is stored exactly as given, with no format or emptiness check. Null, empty and
        /// repeated ids are all accepted, so grouping one device's records depends on callers using
        /// the same id string every time.
        /// </summary>
        private string _szDeviceId; public string DeviceId { get { return _szDeviceId; } set { _szDeviceId = value; } } //This helps to do one fetch professional for device if required to take device level report, like history events and it is significantly improve the performance.         
        /// <summary>
        /// The IpAddress property is typed as DeviceAgentInformation, not string, and its backing
        /// field is spelled _objIPAddress. Code that reads or writes it must work with that type
        /// rather than with address text.
        /// </summary>
        private DeviceAgentInformation _objIPAddress; public DeviceAgentInformation IpAddress { get { return _objIPAddress; } set { _objIPAddress = value; } }
        /// <summary>
        /// SerialNumber through Tag are plain strings that default to null and are never checked or
        /// trimmed here, so report output has to allow for any of them being missing or empty.
        /// </summary>
        private string _szSerialNumber; public string SerialNumber { get { return _szSerialNumber; } set { _szSerialNumber = value; } }
        private string _szHostName; public string HostName { get { return _szHostName;} set { _szHostName = value; } }
        private string _szAssetNumber; public string AssetNumber { get { return _szAssetNumber; } set { _szAssetNumber = value; } }
        private string _szBrandName; public string BrandName { get { return _szBrandName; } set { _szBrandName = value; } }
        private string _szEquipmentID; public string EquipmentID { get { return _szEquipmentID; } set { _szEquipmentID = value; } }
        /// <summary>
        /// MacAddress is kept as assigned; no separator or letter-case normalisation happens, so
        /// the same address written two ways is stored as two different strings.
        /// </summary>
        private string _szMacAddress; public string MacAddress { get { return _szMacAddress; } set { _szMacAddress = value; } }
        private string _szModelName; public string ModelName { get { return _szModelName; } set { _szModelName = value; } }
        private string _szSysLocation; public string SysLocation { get { return _szSysLocation; } set { _szSysLocation = value; } }
        private string _szDescription; public string Description { get { return _szDescription; } set { _szDescription = value; } } 
        private string _szTag; public string Tag { get { return _szTag; } set { _szTag = value; } }
        /// <summary>
        /// DiscoveredOn cannot be null, unlike CounterAddedTime. A report where it was never set
        /// carries DateTime.MinValue, which a consumer can only tell apart from a real value by
        /// testing for that value explicitly.
        /// </summary>
        private DateTime _dtDiscoveredOn; public DateTime DiscoveredOn { get { return _dtDiscoveredOn; } set { _dtDiscoveredOn = value; } }
        /// <summary>
        /// CounterAddedTime is nullable, so null marks a report whose counter time was never
        /// supplied. Reading .Value without checking HasValue throws InvalidOperationException in
        /// that case.
        /// </summary>
        private DateTime? _dtCounterAddedTime; public DateTime? CounterAddedTime { get { return _dtCounterAddedTime; } set { _dtCounterAddedTime = value; } }

        #region Common ----------------------------------------------------------------
        /// <summary>
        /// Counters are Int64?, so a counter a reading does not include stays null, which is
        /// distinct from a real count of 0. Adding them with + uses C# lifted arithmetic: 120 +
        /// null gives null, not 120. Any sum built from these properties therefore needs
        /// GetValueOrDefault() or a null check for each term.
        /// </summary>
        private Int64? _iCopierBlackAndWhite; public Int64? CopierBlackAndWhite { get { return _iCopierBlackAndWhite; } set { _iCopierBlackAndWhite = value; } }
        private Int64? _iCopierFullColor; public Int64? CopierFullColor { get { return _iCopierFullColor; } set { _iCopierFullColor = value; } }
        /// <summary>
        /// The Low, Middle and High colour bands sit beside CopierFullColor, but nothing here adds
        /// them up. With Low 10, Middle 20 and High 5, CopierFullColor does not become 35; it keeps
        /// whatever was assigned, possibly null.
        /// </summary>
        private Int64? _iCopierFullColorLow; public Int64? CopierFullColorLow { get { return _iCopierFullColorLow; } set { _iCopierFullColorLow = value; } }
        private Int64? _iCopierFullColorMiddle; public Int64? CopierFullColorMiddle { get { return _iCopierFullColorMiddle; } set { _iCopierFullColorMiddle = value; } }
        private Int64? _iCopierFullColorHigh; public Int64? CopierFullColorHigh { get { return _iCopierFullColorHigh; } set { _iCopierFullColorHigh = value; } }
        private Int64? _iCopierSingleColor; public Int64? CopierSingleColor { get { return _iCopierSingleColor; } set { _iCopierSingleColor = value; } }
        /// <summary>
        /// The printer counters follow the copier set except that there is no PrinterSingleColor
        /// property. Code that loops over function groups cannot assume each one has a SingleColor
        /// member.
        /// </summary>
        private Int64? _iPrinterBlackAndWhite; public Int64? PrinterBlackAndWhite { get { return _iPrinterBlackAndWhite; } set { _iPrinterBlackAndWhite = value; } }
        private Int64? _iPrinterFullColor; public Int64? PrinterFullColor { get { return _iPrinterFullColor; } set { _iPrinterFullColor = value; } }
        private Int64? _iPrinterFullColorLow; public Int64? PrinterFullColorLow { get { return _iPrinterFullColorLow; } set { _iPrinterFullColorLow = value; } }
        private Int64? _iPrinterFullColorMiddle; public Int64? PrinterFullColorMiddle { get { return _iPrinterFullColorMiddle; } set { _iPrinterFullColorMiddle = value; } }
        private Int64? _iPrinterFullColorHigh; public Int64? PrinterFullColorHigh { get { return _iPrinterFullColorHigh; } set { _iPrinterFullColorHigh = value; } }
        /// <summary>
        /// Fax has only a black-and-white counter in this group; there are no colour or band
        /// counters for fax anywhere in the class.
        /// </summary>
        private Int64? _iFaxBlackAndWhite; public Int64? FaxBlackAndWhite { get { return _iFaxBlackAndWhite; } set { _iFaxBlackAndWhite = value; } }
        /// <summary>
        /// TotalTotal is stored on its own, not calculated. If the copier, printer and fax counters
        /// hold 100, 50 and 10, TotalTotal still reads null until something assigns it, and later
        /// changes to those counters never update it.
        /// </summary>
        private Int64? _iTotalTotal; public Int64? TotalTotal { get { return _iTotalTotal; } set { _iTotalTotal = value; } }



        
        #endregion

        #region SizeA3    ----------------------------------------------------------------
        /// <summary>
        /// Each paper-size group from A3 through Other2 has the same seven counters, with the size
        /// as the name prefix: BlackAndWhite, FullColor, the Low/Middle/High colour bands,
        /// SingleColor and Total. A new size keeps the layout consistent only if it adds all seven.
        /// </summary>
        private Int64? _iA3BlackAndWhite; public Int64? A3BlackAndWhite { get { return _iA3BlackAndWhite; } set { _iA3BlackAndWhite = value; } }
        private Int64? _iA3FullColor; public Int64? A3FullColor { get { return _iA3FullColor; } set { _iA3FullColor = value; } }
        private Int64? _iA3FullColorLow; public Int64? A3FullColorLow { get { return _iA3FullColorLow; } set { _iA3FullColorLow = value; } }
        private Int64? _iA3FullColorMiddle; public Int64? A3FullColorMiddle { get { return _iA3FullColorMiddle; } set { _iA3FullColorMiddle = value; } }
        private Int64? _iA3FullColorHigh; public Int64? A3FullColorHigh { get { return _iA3FullColorHigh; } set { _iA3FullColorHigh = value; } }
        private Int64? _iA3SingleColor; public Int64? A3SingleColor { get { return _iA3SingleColor; } set { _iA3SingleColor = value; } }
        /// <summary>
        /// A3Total is assigned independently. With A3BlackAndWhite at 40 and A3FullColor at 15 it
        /// does not become 55 by itself, and no code here adds it into TotalTotal.
        /// </summary>
        private Int64? _iA3Total; public Int64? A3Total { get { return _iA3Total; } set { _iA3Total = value; } }
        #endregion
        #region SizeB4    ----------------------------------------------------------------
        /// <summary>
        /// B4 counters behave like A3: each of the seven is set or left null on its own, so a
        /// reading can, for example, give B4BlackAndWhite while leaving B4Total null.
        /// </summary>
        private Int64? _iB4BlackAndWhite; public Int64? B4BlackAndWhite { get { return _iB4BlackAndWhite; } set { _iB4BlackAndWhite = value; } }
        private Int64? _iB4FullColor; public Int64? B4FullColor { get { return _iB4FullColor; } set { _iB4FullColor = value; } }
        private Int64? _iB4FullColorLow; public Int64? B4FullColorLow { get { return _iB4FullColorLow; } set { _iB4FullColorLow = value; } }
        private Int64? _iB4FullColorMiddle; public Int64? B4FullColorMiddle { get { return _iB4FullColorMiddle; } set { _iB4FullColorMiddle = value; } }
        private Int64? _iB4FullColorHigh; public Int64? B4FullColorHigh { get { return _iB4FullColorHigh; } set { _iB4FullColorHigh = value; } }
        private Int64? _iB4SingleColor; public Int64? B4SingleColor { get { return _iB4SingleColor; } set { _iB4SingleColor = value; } }
        private Int64? _iB4Total; public Int64? B4Total { get { return _iB4Total; } set { _iB4Total = value; } }
        #endregion
        #region SizeA4    ----------------------------------------------------------------
        /// <summary>
        /// Int64? holds counts up to Int64.MaxValue. Adding past that limit wraps to a negative
        /// number in an unchecked context, or throws OverflowException in a checked one; nothing
        /// here guards against either case.
        /// </summary>
        private Int64? _iA4BlackAndWhite; public Int64? A4BlackAndWhite { get { return _iA4BlackAndWhite; } set { _iA4BlackAndWhite = value; } }
        private Int64? _iA4FullColor; public Int64? A4FullColor { get { return _iA4FullColor; } set { _iA4FullColor = value; } }
        private Int64? _iA4FullColorLow; public Int64? A4FullColorLow { get { return _iA4FullColorLow; } set { _iA4FullColorLow = value; } }
        private Int64? _iA4FullColorMiddle; public Int64? A4FullColorMiddle { get { return _iA4FullColorMiddle; } set { _iA4FullColorMiddle = value; } }
        private Int64? _iA4FullColorHigh; public Int64? A4FullColorHigh { get { return _iA4FullColorHigh; } set { _iA4FullColorHigh = value; } }
        private Int64? _iA4SingleColor; public Int64? A4SingleColor { get { return _iA4SingleColor; } set { _iA4SingleColor = value; } }
        private Int64? _iA4Total; public Int64? A4Total { get { return _iA4Total; } set { _iA4Total = value; } }
        #endregion
        #region SizeB5  ----------------------------------------------------------------
        /// <summary>
        /// B5 counters have no link to the A5 or A4 groups. Each size is recorded separately, and
        /// no conversion or merging between sizes takes place in this class.
        /// </summary>
        private Int64? _iB5BlackAndWhite; public Int64? B5BlackAndWhite { get { return _iB5BlackAndWhite; } set { _iB5BlackAndWhite = value; } }
        private Int64? _iB5FullColor; public Int64? B5FullColor { get { return _iB5FullColor; } set { _iB5FullColor = value; } }
        private Int64? _iB5FullColorLow; public Int64? B5FullColorLow { get { return _iB5FullColorLow; } set { _iB5FullColorLow = value; } }
        private Int64? _iB5FullColorMiddle; public Int64? B5FullColorMiddle { get { return _iB5FullColorMiddle; } set { _iB5FullColorMiddle = value; } }
        private Int64? _iB5FullColorHigh; public Int64? B5FullColorHigh { get { return _iB5FullColorHigh; } set { _iB5FullColorHigh = value; } }
        private Int64? _iB5SingleColor; public Int64? B5SingleColor { get { return _iB5SingleColor; } set { _iB5SingleColor = value; } }
        private Int64? _iB5Total; public Int64? B5Total { get { return _iB5Total; } set { _iB5Total = value; } }
        #endregion
        #region SizeA5 ----------------------------------------------------------------
        private Int64? _iA5BlackAndWhite; public Int64? A5BlackAndWhite { get { return _iA5BlackAndWhite; } set { _iA5BlackAndWhite = value; } }
        private Int64? _iA5FullColor; public Int64? A5FullColor { get { return _iA5FullColor; } set { _iA5FullColor = value; } }
        private Int64? _iA5FullColorLow; public Int64? A5FullColorLow { get { return _iA5FullColorLow; } set { _iA5FullColorLow = value; } }
        private Int64? _iA5FullColorMiddle; public Int64? A5FullColorMiddle { get { return _iA5FullColorMiddle; } set { _iA5FullColorMiddle = value; } }
        private Int64? _iA5FullColorHigh; public Int64? A5FullColorHigh { get { return _iA5FullColorHigh; } set { _iA5FullColorHigh = value; } }
        private Int64? _iA5SingleColor; public Int64? A5SingleColor { get { return _iA5SingleColor; } set { _iA5SingleColor = value; } }
        private Int64? _iA5Total; public Int64? A5Total { get { return _iA5Total; } set { _iA5Total = value; } }
        #endregion
        #region SizeFolio ----------------------------------------------------------------
        /// <summary>
        /// Folio, Ledger, Legal, Letter and Statement sit beside the A and B sizes as separate
        /// field groups. A size that a reading does not cover simply stays null in all seven of its
        /// counters.
        /// </summary>
        private Int64? _iFolioBlackAndWhite; public Int64? FolioBlackAndWhite { get { return _iFolioBlackAndWhite; } set { _iFolioBlackAndWhite = value; } }
        private Int64? _iFolioFullColor; public Int64? FolioFullColor { get { return _iFolioFullColor; } set { _iFolioFullColor = value; } }
        private Int64? _iFolioFullColorLow; public Int64? FolioFullColorLow { get { return _iFolioFullColorLow; } set { _iFolioFullColorLow = value; } }
        private Int64? _iFolioFullColorMiddle; public Int64? FolioFullColorMiddle { get { return _iFolioFullColorMiddle; } set { _iFolioFullColorMiddle = value; } }
        private Int64? _iFolioFullColorHigh; public Int64? FolioFullColorHigh { get { return _iFolioFullColorHigh; } set { _iFolioFullColorHigh = value; } }
        private Int64? _iFolioSingleColor; public Int64? FolioSingleColor { get { return _iFolioSingleColor; } set { _iFolioSingleColor = value; } }
        private Int64? _iFolioTotal; public Int64? FolioTotal { get { return _iFolioTotal; } set { _iFolioTotal = value; } }
        #endregion
        #region SizeLedger ----------------------------------------------------------------
        private Int64? _iLedgerBlackAndWhite; public Int64? LedgerBlackAndWhite { get { return _iLedgerBlackAndWhite; } set { _iLedgerBlackAndWhite = value; } }
        private Int64? _iLedgerFullColor; public Int64? LedgerFullColor { get { return _iLedgerFullColor; } set { _iLedgerFullColor = value; } }
        private Int64? _iLedgerFullColorLow; public Int64? LedgerFullColorLow { get { return _iLedgerFullColorLow; } set { _iLedgerFullColorLow = value; } }
        private Int64? _iLedgerFullColorMiddle; public Int64? LedgerFullColorMiddle { get { return _iLedgerFullColorMiddle; } set { _iLedgerFullColorMiddle = value; } }
        private Int64? _iLedgerFullColorHigh; public Int64? LedgerFullColorHigh { get { return _iLedgerFullColorHigh; } set { _iLedgerFullColorHigh = value; } }
        private Int64? _iLedgerSingleColor; public Int64? LedgerSingleColor { get { return _iLedgerSingleColor; } set { _iLedgerSingleColor = value; } }
        private Int64? _iLedgerTotal; public Int64? LedgerTotal { get { return _iLedgerTotal; } set { _iLedgerTotal = value; } }
        #endregion
        #region SizeLegal ----------------------------------------------------------------
        private Int64? _iLegalBlackAndWhite; public Int64? LegalBlackAndWhite { get { return _iLegalBlackAndWhite; } set { _iLegalBlackAndWhite = value; } }
        private Int64? _iLegalFullColor; public Int64? LegalFullColor { get { return _iLegalFullColor; } set { _iLegalFullColor = value; } }
        private Int64? _iLegalFullColorLow; public Int64? LegalFullColorLow { get { return _iLegalFullColorLow; } set { _iLegalFullColorLow = value; } }
        private Int64? _iLegalFullColorMiddle; public Int64? LegalFullColorMiddle { get { return _iLegalFullColorMiddle; } set { _iLegalFullColorMiddle = value; } }
        private Int64? _iLegalFullColorHigh; public Int64? LegalFullColorHigh { get { return _iLegalFullColorHigh; } set { _iLegalFullColorHigh = value; } }
        private Int64? _iLegalSingleColor; public Int64? LegalSingleColor { get { return _iLegalSingleColor; } set { _iLegalSingleColor = value; } }
        private Int64? _iLegalTotal; public Int64? LegalTotal { get { return _iLegalTotal; } set { _iLegalTotal = value; } }
        #endregion
        #region SizeLetter  ----------------------------------------------------------------
        /// <summary>
        /// A Letter value and an A4 value on the same report are independent. No counter here is
        /// kept in proportion to, or excluded by, another size's counter.
        /// </summary>
        private Int64? _iLetterBlackAndWhite; public Int64? LetterBlackAndWhite { get { return _iLetterBlackAndWhite; } set { _iLetterBlackAndWhite = value; } }
        private Int64? _iLetterFullColor; public Int64? LetterFullColor { get { return _iLetterFullColor; } set { _iLetterFullColor = value; } }
        private Int64? _iLetterFullColorLow; public Int64? LetterFullColorLow { get { return _iLetterFullColorLow; } set { _iLetterFullColorLow = value; } }
        private Int64? _iLetterFullColorMiddle; public Int64? LetterFullColorMiddle { get { return _iLetterFullColorMiddle; } set { _iLetterFullColorMiddle = value; } }
        private Int64? _iLetterFullColorHigh; public Int64? LetterFullColorHigh { get { return _iLetterFullColorHigh; } set { _iLetterFullColorHigh = value; } }
        private Int64? _iLetterSingleColor; public Int64? LetterSingleColor { get { return _iLetterSingleColor; } set { _iLetterSingleColor = value; } }
        private Int64? _iLetterTotal; public Int64? LetterTotal { get { return _iLetterTotal; } set { _iLetterTotal = value; } }
        #endregion
        #region SizeStatement ----------------------------------------------------------------
        private Int64? _iStatementBlackAndWhite; public Int64? StatementBlackAndWhite { get { return _iStatementBlackAndWhite; } set { _iStatementBlackAndWhite = value; } }
        private Int64? _iStatementFullColor; public Int64? StatementFullColor { get { return _iStatementFullColor; } set { _iStatementFullColor = value; } }
        private Int64? _iStatementFullColorLow; public Int64? StatementFullColorLow { get { return _iStatementFullColorLow; } set { _iStatementFullColorLow = value; } }
        private Int64? _iStatementFullColorMiddle; public Int64? StatementFullColorMiddle { get { return _iStatementFullColorMiddle; } set { _iStatementFullColorMiddle = value; } }
        private Int64? _iStatementFullColorHigh; public Int64? StatementFullColorHigh { get { return _iStatementFullColorHigh; } set { _iStatementFullColorHigh = value; } }
        private Int64? _iStatementSingleColor; public Int64? StatementSingleColor { get { return _iStatementSingleColor; } set { _iStatementSingleColor = value; } }
        private Int64? _iStatementTotal; public Int64? StatementTotal { get { return _iStatementTotal; } set { _iStatementTotal = value; } }
        #endregion
        #region SizeBanner1 ----------------------------------------------------------------
        /// <summary>
        /// Banner1 and Banner2, like Other1 and Other2 further down, are numbered counter groups.
        /// Nothing in this class ties a number to a particular paper, so each holds whatever the
        /// filling code puts in it.
        /// </summary>
        private Int64? _iBanner1BlackAndWhite; public Int64? Banner1BlackAndWhite { get { return _iBanner1BlackAndWhite; } set { _iBanner1BlackAndWhite = value; } }
        private Int64? _iBanner1FullColor; public Int64? Banner1FullColor { get { return _iBanner1FullColor; } set { _iBanner1FullColor = value; } }
        private Int64? _iBanner1FullColorLow; public Int64? Banner1FullColorLow { get { return _iBanner1FullColorLow; } set { _iBanner1FullColorLow = value; } }
        private Int64? _iBanner1FullColorMiddle; public Int64? Banner1FullColorMiddle { get { return _iBanner1FullColorMiddle; } set { _iBanner1FullColorMiddle = value; } }
        private Int64? _iBanner1FullColorHigh; public Int64? Banner1FullColorHigh { get { return _iBanner1FullColorHigh; } set { _iBanner1FullColorHigh = value; } }
        private Int64? _iBanner1SingleColor; public Int64? Banner1SingleColor { get { return _iBanner1SingleColor; } set { _iBanner1SingleColor = value; } }
        private Int64? _iBanner1Total; public Int64? Banner1Total { get { return _iBanner1Total; } set { _iBanner1Total = value; } }
        #endregion
        #region SizeBanner2 ----------------------------------------------------------------
        private Int64? _iBanner2BlackAndWhite; public Int64? Banner2BlackAndWhite { get { return _iBanner2BlackAndWhite; } set { _iBanner2BlackAndWhite = value; } }
        private Int64? _iBanner2FullColor; public Int64? Banner2FullColor { get { return _iBanner2FullColor; } set { _iBanner2FullColor = value; } }
        private Int64? _iBanner2FullColorLow; public Int64? Banner2FullColorLow { get { return _iBanner2FullColorLow; } set { _iBanner2FullColorLow = value; } }
        private Int64? _iBanner2FullColorMiddle; public Int64? Banner2FullColorMiddle { get { return _iBanner2FullColorMiddle; } set { _iBanner2FullColorMiddle = value; } }
        private Int64? _iBanner2FullColorHigh; public Int64? Banner2FullColorHigh { get { return _iBanner2FullColorHigh; } set { _iBanner2FullColorHigh = value; } }
        private Int64? _iBanner2SingleColor; public Int64? Banner2SingleColor { get { return _iBanner2SingleColor; } set { _iBanner2SingleColor = value; } }
        private Int64? _iBanner2Total; public Int64? Banner2Total { get { return _iBanner2Total; } set { _iBanner2Total = value; } }
        #endregion
        #region SizeOther1 ----------------------------------------------------------------
        /// <summary>
        /// Other1 follows the same seven-counter layout, and its Total is again a stored value
        /// rather than a sum of the six counters above it.
        /// </summary>
        private Int64? _iOther1BlackAndWhite; public Int64? Other1BlackAndWhite { get { return _iOther1BlackAndWhite; } set { _iOther1BlackAndWhite = value; } }
        private Int64? _iOther1FullColor; public Int64? Other1FullColor { get { return _iOther1FullColor; } set { _iOther1FullColor = value; } }
        private Int64? _iOther1FullColorLow; public Int64? Other1FullColorLow { get { return _iOther1FullColorLow; } set { _iOther1FullColorLow = value; } }
        private Int64? _iOther1FullColorMiddle; public Int64? Other1FullColorMiddle { get { return _iOther1FullColorMiddle; } set { _iOther1FullColorMiddle = value; } }
        private Int64? _iOther1FullColorHigh; public Int64? Other1FullColorHigh { get { return _iOther1FullColorHigh; } set { _iOther1FullColorHigh = value; } }
        private Int64? _iOther1SingleColor; public Int64? Other1SingleColor { get { return _iOther1SingleColor; } set { _iOther1SingleColor = value; } }
        private Int64? _iOther1Total; public Int64? Other1Total { get { return _iOther1Total; } set { _iOther1Total = value; } }
        #endregion
        #region SizeOther2 ----------------------------------------------------------------
        /// <summary>
        /// Other2 is the last size group; the per-size totals from A3Total to Other2Total are not
        /// added up or compared anywhere in this class.
        /// </summary>
        private Int64? _iOther2BlackAndWhite; public Int64? Other2BlackAndWhite { get { return _iOther2BlackAndWhite; } set { _iOther2BlackAndWhite = value; } }
        private Int64? _iOther2FullColor; public Int64? Other2FullColor { get { return _iOther2FullColor; } set { _iOther2FullColor = value; } }
        private Int64? _iOther2FullColorLow; public Int64? Other2FullColorLow { get { return _iOther2FullColorLow; } set { _iOther2FullColorLow = value; } }
        private Int64? _iOther2FullColorMiddle; public Int64? Other2FullColorMiddle { get { return _iOther2FullColorMiddle; } set { _iOther2FullColorMiddle = value; } }
        private Int64? _iOther2FullColorHigh; public Int64? Other2FullColorHigh { get { return _iOther2FullColorHigh; } set { _iOther2FullColorHigh = value; } }
        private Int64? _iOther2SingleColor; public Int64? Other2SingleColor { get { return _iOther2SingleColor; } set { _iOther2SingleColor = value; } }
        private Int64? _iOther2Total; public Int64? Other2Total { get { return _iOther2Total; } set { _iOther2Total = value; } }
        #endregion



        #region Updated on 07-Feb-2012 -------------------------------
        /// <summary>
        /// Simplex and duplex counts are stored side by side with no relation enforced.
        /// SimplexTotal 300 and DuplexTotal 200 do not produce any combined figure here.
        /// </summary>
        private Int64? _iSimplexTotal; public Int64? SimplexTotal { get { return _iSimplexTotal; } set { _iSimplexTotal = value; } }
        private Int64? _iDuplexOneSided; public Int64? DuplexOneSided { get { return _iDuplexOneSided; } set { _iDuplexOneSided = value; } }
        private Int64? _iDuplexTwoSided; public Int64? DuplexTwoSided { get { return _iDuplexTwoSided; } set { _iDuplexTwoSided = value; } }
        /// <summary>
        /// DuplexTotal is not kept equal to DuplexOneSided + DuplexTwoSided. With 80 one-sided and
        /// 60 two-sided it stays null, or any other assigned value, because all three are set
        /// separately.
        /// </summary>
        private Int64? _iDuplexTotal; public Int64? DuplexTotal { get { return _iDuplexTotal; } set { _iDuplexTotal = value; } }
        /// <summary>
        /// OneInOneTotal, TwoInOneTotal and FourInOneTotal are separate counters. No
        /// sheets-to-pages conversion is applied, so each holds exactly the number assigned.
        /// </summary>
        private Int64? _iOneInOneTotal; public Int64? OneInOneTotal { get { return _iOneInOneTotal; } set { _iOneInOneTotal = value; } }
        private Int64? _iTwoInOneTotal; public Int64? TwoInOneTotal { get { return _iTwoInOneTotal; } set { _iTwoInOneTotal = value; } }
        private Int64? _iFourInOneTotal; public Int64? FourInOneTotal { get { return _iFourInOneTotal; } set { _iFourInOneTotal = value; } }
        /// <summary>
        /// The scan counters are spelled CopierTotalScaned, FaxTotalScaned and OtherTotalScaned,
        /// while the total further down is TotalScannedPagesResult. Any mapping by property name
        /// has to use these spellings as they stand.
        /// </summary>
        private Int64? _iCopierTotalScaned; public Int64? CopierTotalScaned { get { return _iCopierTotalScaned; } set { _iCopierTotalScaned = value; } }
        private Int64? _iFaxTotalScaned; public Int64? FaxTotalScaned { get { return _iFaxTotalScaned; } set { _iFaxTotalScaned = value; } }
        private Int64? _iOtherTotalScaned; public Int64? OtherTotalScaned { get { return _iOtherTotalScaned; } set { _iOtherTotalScaned = value; } }
        /// <summary>
        /// The Result properties are plain stored values like the rest. Nothing here derives
        /// TotalBlackWhiteResult from the black-and-white counters or TotalFullColorResult from the
        /// colour ones, so each has to be assigned directly.
        /// </summary>
        private Int64? _iTotalBlackWhiteResult; public Int64? TotalBlackWhiteResult { get { return _iTotalBlackWhiteResult; } set { _iTotalBlackWhiteResult = value; } }
        private Int64? _iTotalCopierPagesResult; public Int64? TotalCopierPagesResult { get { return _iTotalCopierPagesResult; } set { _iTotalCopierPagesResult = value; } }
        private Int64? _iTotalFullColorResult; public Int64? TotalFullColorResult { get { return _iTotalFullColorResult; } set { _iTotalFullColorResult = value; } }
        /// <summary>
        /// FullColorPrintedPagesLevel1 to Level3 are separate from the FullColorLow,
        /// FullColorMiddle and FullColorHigh properties in each group. No code here copies values
        /// between the two sets or compares them.
        /// </summary>
        private Int64? _iFullColorPrintedPagesLevel1; public Int64? FullColorPrintedPagesLevel1 { get { return _iFullColorPrintedPagesLevel1; } set { _iFullColorPrintedPagesLevel1 = value; } }
        private Int64? _iFullColorPrintedPagesLevel2; public Int64? FullColorPrintedPagesLevel2 { get { return _iFullColorPrintedPagesLevel2; } set { _iFullColorPrintedPagesLevel2 = value; } }
        private Int64? _iFullColorPrintedPagesLevel3; public Int64? FullColorPrintedPagesLevel3 { get { return _iFullColorPrintedPagesLevel3; } set { _iFullColorPrintedPagesLevel3 = value; } }
        /// <summary>
        /// TotalSingleColorResult is likewise not built from the SingleColor counters of the copier
        /// or of any paper size.
        /// </summary>
        private Int64? _iTotalSingleColorResult; public Int64? TotalSingleColorResult { get { return _iTotalSingleColorResult; } set { _iTotalSingleColorResult = value; } }
        /// <summary>
        /// TotalPrintedPagesResult is not checked against TotalTotal or the printer counters, so
        /// two totals on the same report can disagree without any error being raised.
        /// </summary>
        private Int64? _iTotalPrintedPagesResult; public Int64? TotalPrintedPagesResult { get { return _iTotalPrintedPagesResult; } set { _iTotalPrintedPagesResult = value; } }
        /// <summary>
        /// TotalScannedPagesResult is not derived from the three scan counters. With 30 copier, 5
        /// fax and 0 other pages scanned, it stays null unless something assigns it.
        /// </summary>
        private Int64? _iTotalScannedPagesResult; public Int64? TotalScannedPagesResult { get { return _iTotalScannedPagesResult; } set { _iTotalScannedPagesResult = value; } }
        #endregion     
    
    
    }
}
