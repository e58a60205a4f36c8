/*
 * Defines the fixed set of columns a report template can contain, numbered 1 to 218 with no gaps,
 * and tags each column with a ColumnCategory value. The categories used are Ignore, Common,
 * Consumables, Counters, AccountCounters and AccountsList. A column's category follows from its
 * attribute alone, not from where it sits in the list, because Common columns appear in three
 * separate ranges. The enum is exposed as a data contract, so each member's name is also its
 * serialized text.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Reports.Templates.Attributes;
// ReSharper disable UnusedMember.Global
// ReSharper disable InconsistentNaming
namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums
{
    /// <summary>
    /// The contract is named "reportColumn" and gives no Namespace, so the contract namespace is
    /// derived from the CLR namespace. Every member carries EnumMember with no Value, so a member
    /// serializes as its own name: renaming a member changes the data contract, while renumbering
    /// it changes the integer any cast maps to it. No member has the value 0, so
    /// default(ReportColumn) is not a contract member, and DataContractSerializer rejects enum
    /// values outside the contract.
    /// </summary>
    [DataContract(Name = "reportColumn")]
    public enum ReportColumn
    {
        /// <summary>
        /// Numbering starts at 1, not 0. Rank is one of nine Ignore columns; the other eight are
        /// the two colour sets Black through Yellow (30–33) and Black2 through Yellow2 (191–194).
        /// Whatever reads the attribute treats all nine alike.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Ignore)] Rank = 1,
        /// <summary>
        /// Common is the category with the most members. It covers the device identity and
        /// capability columns 2–29, the event counts and device fields 39–50, and the option kit
        /// columns 182–190, so a range check on the numeric values cannot stand in for reading the
        /// attribute.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Common)] DeviceId = 2,
        [EnumMember] [ColumnCategory(Category.Common)] IpAddress = 3,
        [EnumMember] [ColumnCategory(Category.Common)] SerialNumber = 4,
        [EnumMember] [ColumnCategory(Category.Common)] HostName = 5,
        [EnumMember] [ColumnCategory(Category.Common)] AssetNumber = 6,
        [EnumMember] [ColumnCategory(Category.Common)] BrandName = 7,
        [EnumMember] [ColumnCategory(Category.Common)] MacAddress = 8,
        [EnumMember] [ColumnCategory(Category.Common)] ModelName = 9,
        [EnumMember] [ColumnCategory(Category.Common)] SysLocation = 10,
        [EnumMember] [ColumnCategory(Category.Common)] Description = 11,
        [EnumMember] [ColumnCategory(Category.Common)] Tag = 12,
        /// <summary>
        /// DiscoveredOn is the first time-valued column. Its Consumables and Counters counterparts,
        /// TonerAddedTime and CounterAddedTime, sit in their own categories rather than in Common.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Common)] DiscoveredOn = 13,
        [EnumMember] [ColumnCategory(Category.Common)] IsColor = 14,
        [EnumMember] [ColumnCategory(Category.Common)] IsSupportDuplex = 15,
        [EnumMember] [ColumnCategory(Category.Common)] TotalMemory = 16,
        [EnumMember] [ColumnCategory(Category.Common)] IsSupportHddSsd = 17,
        [EnumMember] [ColumnCategory(Category.Common)] IsSupportStaple = 18,
        [EnumMember] [ColumnCategory(Category.Common)] IsSupportPunch = 19,
        [EnumMember] [ColumnCategory(Category.Common)] Status = 20,
        [EnumMember] [ColumnCategory(Category.Common)] SystemFirmware = 21,
        [EnumMember] [ColumnCategory(Category.Common)] EngineFirmware = 22,
        [EnumMember] [ColumnCategory(Category.Common)] FaxFirmwarePort1 = 23,
        [EnumMember] [ColumnCategory(Category.Common)] FaxFirmwarePort2 = 24,
        [EnumMember] [ColumnCategory(Category.Common)] NicFirmware = 25,
        [EnumMember] [ColumnCategory(Category.Common)] ScannerFirmware = 26,
        [EnumMember] [ColumnCategory(Category.Common)] PanelFirmware = 27,
        [EnumMember] [ColumnCategory(Category.Common)] HyPasFirmware = 28,
        [EnumMember] [ColumnCategory(Category.Common)] BrowserFirmware = 29,
        /// <summary>
        /// Black, Cyan, Magenta and Yellow (30–33) carry Ignore, unlike the Consumables columns
        /// that follow. A second set with the same colour names and the suffix 2 repeats this
        /// pattern at 191–194.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Ignore)] Black = 30,
        [EnumMember] [ColumnCategory(Category.Ignore)] Cyan = 31,
        [EnumMember] [ColumnCategory(Category.Ignore)] Magenta = 32,
        [EnumMember] [ColumnCategory(Category.Ignore)] Yellow = 33,
        /// <summary>
        /// Only these five members, values 34 to 38, carry the Consumables category. They form a
        /// contiguous block between the firmware columns and the event count columns.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Consumables)] Toner = 34,
        [EnumMember] [ColumnCategory(Category.Consumables)] Level = 35,
        [EnumMember] [ColumnCategory(Category.Consumables)] DateOfEmpty = 36,
        [EnumMember] [ColumnCategory(Category.Consumables)] DateOfLow = 37,
        [EnumMember] [ColumnCategory(Category.Consumables)] TonerAddedTime = 38,
        /// <summary>
        /// From PaperJamCount (39) to EquipmentId (50) the category returns to Common. These are
        /// event counts plus print speed and equipment id, not Counters, even though several names
        /// end in Count.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Common)] PaperJamCount = 39,
        [EnumMember] [ColumnCategory(Category.Common)] CoverOpenCount = 40,
        [EnumMember] [ColumnCategory(Category.Common)] TonerLowCount = 41,
        [EnumMember] [ColumnCategory(Category.Common)] TonerEmptyCount = 42,
        [EnumMember] [ColumnCategory(Category.Common)] LowPaperCount = 43,
        [EnumMember] [ColumnCategory(Category.Common)] NoPaperCount = 44,
        [EnumMember] [ColumnCategory(Category.Common)] WasteTonerAlmostFullCount = 45,
        [EnumMember] [ColumnCategory(Category.Common)] WasteTonerFullCount = 46,
        [EnumMember] [ColumnCategory(Category.Common)] CallForServiceCount = 47,
        [EnumMember] [ColumnCategory(Category.Common)] MkChangeCount = 48,
        [EnumMember] [ColumnCategory(Category.Common)] PrintSpeed = 49,
        [EnumMember] [ColumnCategory(Category.Common)] EquipmentId = 50,
        //Counters
        [EnumMember] [ColumnCategory(Category.Counters)] CounterAddedTime = 51,
        /// <summary>
        /// The Counters category runs without a break from CounterAddedTime (51) to
        /// TotalScannedPagesResult (181). The copier block 52–57 has six variants ending in
        /// SingleColor. The printer block 58–62 has only five, with no SingleColor member, so
        /// copier and printer values are not a fixed offset apart.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] CopierBlackAndWhite = 52,
        [EnumMember] [ColumnCategory(Category.Counters)] CopierFullColor = 53,
        [EnumMember] [ColumnCategory(Category.Counters)] CopierFullColorLow = 54,
        [EnumMember] [ColumnCategory(Category.Counters)] CopierFullColorMiddle = 55,
        [EnumMember] [ColumnCategory(Category.Counters)] CopierFullColorHigh = 56,
        [EnumMember] [ColumnCategory(Category.Counters)] CopierSingleColor = 57,
        [EnumMember] [ColumnCategory(Category.Counters)] PrinterBlackAndWhite = 58,
        [EnumMember] [ColumnCategory(Category.Counters)] PrinterFullColor = 59,
        [EnumMember] [ColumnCategory(Category.Counters)] PrinterFullColorLow = 60,
        [EnumMember] [ColumnCategory(Category.Counters)] PrinterFullColorMiddle = 61,
        [EnumMember] [ColumnCategory(Category.Counters)] PrinterFullColorHigh = 62,
        /// <summary>
        /// FaxBlackAndWhite (63) and TotalTotal (64) close the function-based counters.
        /// Per-paper-size blocks start at 65.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] FaxBlackAndWhite = 63,
        [EnumMember] [ColumnCategory(Category.Counters)] TotalTotal = 64,

        /// <summary>
        /// Each paper size from A3 to Other2 takes seven consecutive values in the same order:
        /// BlackAndWhite, FullColor, FullColorLow, FullColorMiddle, FullColorHigh, SingleColor,
        /// Total. A block starts at 65 + 7 × k, where k is the size's position in this sequence.
        /// For example, Letter is k = 8, so LetterBlackAndWhite = 65 + 56 = 121 and LetterTotal =
        /// 121 + 6 = 127.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] A3BlackAndWhite = 65,
        [EnumMember] [ColumnCategory(Category.Counters)] A3FullColor = 66,
        [EnumMember] [ColumnCategory(Category.Counters)] A3FullColorLow = 67,
        [EnumMember] [ColumnCategory(Category.Counters)] A3FullColorMiddle = 68,
        [EnumMember] [ColumnCategory(Category.Counters)] A3FullColorHigh = 69,
        [EnumMember] [ColumnCategory(Category.Counters)] A3SingleColor = 70,
        [EnumMember] [ColumnCategory(Category.Counters)] A3Total = 71,

        [EnumMember] [ColumnCategory(Category.Counters)] B4BlackAndWhite = 72,
        [EnumMember] [ColumnCategory(Category.Counters)] B4FullColor = 73,
        [EnumMember] [ColumnCategory(Category.Counters)] B4FullColorLow = 74,
        [EnumMember] [ColumnCategory(Category.Counters)] B4FullColorMiddle = 75,
        [EnumMember] [ColumnCategory(Category.Counters)] B4FullColorHigh = 76,
        [EnumMember] [ColumnCategory(Category.Counters)] B4SingleColor = 77,
        [EnumMember] [ColumnCategory(Category.Counters)] B4Total = 78,

        /// <summary>
        /// A4 is k = 2 in the size sequence, so its block spans 79 to 85. This matches the 65 + 7 ×
        /// k rule.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] A4BlackAndWhite = 79,
        [EnumMember] [ColumnCategory(Category.Counters)] A4FullColor = 80,
        [EnumMember] [ColumnCategory(Category.Counters)] A4FullColorLow = 81,
        [EnumMember] [ColumnCategory(Category.Counters)] A4FullColorMiddle = 82,
        [EnumMember] [ColumnCategory(Category.Counters)] A4FullColorHigh = 83,
        [EnumMember] [ColumnCategory(Category.Counters)] A4SingleColor = 84,
        [EnumMember] [ColumnCategory(Category.Counters)] A4Total = 85,

        [EnumMember] [ColumnCategory(Category.Counters)] B5BlackAndWhite = 86,
        [EnumMember] [ColumnCategory(Category.Counters)] B5FullColor = 87,
        [EnumMember] [ColumnCategory(Category.Counters)] B5FullColorLow = 88,
        [EnumMember] [ColumnCategory(Category.Counters)] B5FullColorMiddle = 89,
        [EnumMember] [ColumnCategory(Category.Counters)] B5FullColorHigh = 90,
        [EnumMember] [ColumnCategory(Category.Counters)] B5SingleColor = 91,
        [EnumMember] [ColumnCategory(Category.Counters)] B5Total = 92,

        [EnumMember] [ColumnCategory(Category.Counters)] A5BlackAndWhite = 93,
        [EnumMember] [ColumnCategory(Category.Counters)] A5FullColor = 94,
        [EnumMember] [ColumnCategory(Category.Counters)] A5FullColorLow = 95,
        [EnumMember] [ColumnCategory(Category.Counters)] A5FullColorMiddle = 96,
        [EnumMember] [ColumnCategory(Category.Counters)] A5FullColorHigh = 97,
        [EnumMember] [ColumnCategory(Category.Counters)] A5SingleColor = 98,
        [EnumMember] [ColumnCategory(Category.Counters)] A5Total = 99,

        /// <summary>
        /// Folio begins the sizes after A5 at k = 5, giving 100 to 106. Folio, Ledger, Legal,
        /// Letter and Statement continue the same seven-step pattern.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] FolioBlackAndWhite = 100,
        [EnumMember] [ColumnCategory(Category.Counters)] FolioFullColor = 101,
        [EnumMember] [ColumnCategory(Category.Counters)] FolioFullColorLow = 102,
        [EnumMember] [ColumnCategory(Category.Counters)] FolioFullColorMiddle = 103,
        [EnumMember] [ColumnCategory(Category.Counters)] FolioFullColorHigh = 104,
        [EnumMember] [ColumnCategory(Category.Counters)] FolioSingleColor = 105,
        [EnumMember] [ColumnCategory(Category.Counters)] FolioTotal = 106,

        [EnumMember] [ColumnCategory(Category.Counters)] LedgerBlackAndWhite = 107,
        [EnumMember] [ColumnCategory(Category.Counters)] LedgerFullColor = 108,
        [EnumMember] [ColumnCategory(Category.Counters)] LedgerFullColorLow = 109,
        [EnumMember] [ColumnCategory(Category.Counters)] LedgerFullColorMiddle = 110,
        [EnumMember] [ColumnCategory(Category.Counters)] LedgerFullColorHigh = 111,
        [EnumMember] [ColumnCategory(Category.Counters)] LedgerSingleColor = 112,
        [EnumMember] [ColumnCategory(Category.Counters)] LedgerTotal = 113,

        [EnumMember] [ColumnCategory(Category.Counters)] LegalBlackAndWhite = 114,
        [EnumMember] [ColumnCategory(Category.Counters)] LegalFullColor = 115,
        [EnumMember] [ColumnCategory(Category.Counters)] LegalFullColorLow = 116,
        [EnumMember] [ColumnCategory(Category.Counters)] LegalFullColorMiddle = 117,
        [EnumMember] [ColumnCategory(Category.Counters)] LegalFullColorHigh = 118,
        [EnumMember] [ColumnCategory(Category.Counters)] LegalSingleColor = 119,
        [EnumMember] [ColumnCategory(Category.Counters)] LegalTotal = 120,

        [EnumMember] [ColumnCategory(Category.Counters)] LetterBlackAndWhite = 121,
        [EnumMember] [ColumnCategory(Category.Counters)] LetterFullColor = 122,
        [EnumMember] [ColumnCategory(Category.Counters)] LetterFullColorLow = 123,
        [EnumMember] [ColumnCategory(Category.Counters)] LetterFullColorMiddle = 124,
        [EnumMember] [ColumnCategory(Category.Counters)] LetterFullColorHigh = 125,
        [EnumMember] [ColumnCategory(Category.Counters)] LetterSingleColor = 126,
        [EnumMember] [ColumnCategory(Category.Counters)] LetterTotal = 127,

        [EnumMember] [ColumnCategory(Category.Counters)] StatementBlackAndWhite = 128,
        [EnumMember] [ColumnCategory(Category.Counters)] StatementFullColor = 129,
        [EnumMember] [ColumnCategory(Category.Counters)] StatementFullColorLow = 130,
        [EnumMember] [ColumnCategory(Category.Counters)] StatementFullColorMiddle = 131,
        [EnumMember] [ColumnCategory(Category.Counters)] StatementFullColorHigh = 132,
        [EnumMember] [ColumnCategory(Category.Counters)] StatementSingleColor = 133,
        [EnumMember] [ColumnCategory(Category.Counters)] StatementTotal = 134,

        /// <summary>
        /// Banner1 and Banner2 are k = 11 and 12, spanning 135 to 148. Other1 and Other2 follow as
        /// k = 13 and 14, so Other2Total = 65 + 91 + 6 = 162, the last per-size value.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] Banner1BlackAndWhite = 135,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner1FullColor = 136,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner1FullColorLow = 137,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner1FullColorMiddle = 138,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner1FullColorHigh = 139,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner1SingleColor = 140,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner1Total = 141,

        [EnumMember] [ColumnCategory(Category.Counters)] Banner2BlackAndWhite = 142,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner2FullColor = 143,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner2FullColorLow = 144,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner2FullColorMiddle = 145,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner2FullColorHigh = 146,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner2SingleColor = 147,
        [EnumMember] [ColumnCategory(Category.Counters)] Banner2Total = 148,

        [EnumMember] [ColumnCategory(Category.Counters)] Other1BlackAndWhite = 149,
        [EnumMember] [ColumnCategory(Category.Counters)] Other1FullColor = 150,
        [EnumMember] [ColumnCategory(Category.Counters)] Other1FullColorLow = 151,
        [EnumMember] [ColumnCategory(Category.Counters)] Other1FullColorMiddle = 152,
        [EnumMember] [ColumnCategory(Category.Counters)] Other1FullColorHigh = 153,
        [EnumMember] [ColumnCategory(Category.Counters)] Other1SingleColor = 154,
        [EnumMember] [ColumnCategory(Category.Counters)] Other1Total = 155,

        [EnumMember] [ColumnCategory(Category.Counters)] Other2BlackAndWhite = 156,
        [EnumMember] [ColumnCategory(Category.Counters)] Other2FullColor = 157,
        [EnumMember] [ColumnCategory(Category.Counters)] Other2FullColorLow = 158,
        [EnumMember] [ColumnCategory(Category.Counters)] Other2FullColorMiddle = 159,
        [EnumMember] [ColumnCategory(Category.Counters)] Other2FullColorHigh = 160,
        [EnumMember] [ColumnCategory(Category.Counters)] Other2SingleColor = 161,
        [EnumMember] [ColumnCategory(Category.Counters)] Other2Total = 162,

        /// <summary>
        /// SimplexTotal and the three duplex members take 163–166. They do not follow the
        /// seven-member size pattern; DuplexTotal is listed after DuplexOneSided and
        /// DuplexTwoSided.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] SimplexTotal = 163,
        [EnumMember] [ColumnCategory(Category.Counters)] DuplexOneSided = 164,
        [EnumMember] [ColumnCategory(Category.Counters)] DuplexTwoSided = 165,
        [EnumMember] [ColumnCategory(Category.Counters)] DuplexTotal = 166,

        /// <summary>
        /// The page-combine totals take three values, 167–169, and have no colour breakdown.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] OneInOneTotal = 167,
        [EnumMember] [ColumnCategory(Category.Counters)] TwoInOneTotal = 168,
        [EnumMember] [ColumnCategory(Category.Counters)] FourInOneTotal = 169,

        /// <summary>
        /// Each scan counter name, spelled as it stands, is its serialized text. Correcting a
        /// spelling therefore changes what is written to and read from serialized data.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] CopierTotalScaned = 170,
        [EnumMember] [ColumnCategory(Category.Counters)] FaxTotalScaned = 171,
        [EnumMember] [ColumnCategory(Category.Counters)] OtherTotalScaned = 172,

        /// <summary>
        /// The result totals take 173–181. FullColorPrintedPagesLevel1 to Level3 sit between
        /// TotalFullColorResult and TotalSingleColorResult, so the Level members are not at the end
        /// of the block.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Counters)] TotalBlackWhiteResult = 173,
        [EnumMember] [ColumnCategory(Category.Counters)] TotalCopierPagesResult = 174,
        [EnumMember] [ColumnCategory(Category.Counters)] TotalFullColorResult = 175,
        [EnumMember] [ColumnCategory(Category.Counters)] FullColorPrintedPagesLevel1 = 176,
        [EnumMember] [ColumnCategory(Category.Counters)] FullColorPrintedPagesLevel2 = 177,
        [EnumMember] [ColumnCategory(Category.Counters)] FullColorPrintedPagesLevel3 = 178,
        [EnumMember] [ColumnCategory(Category.Counters)] TotalSingleColorResult = 179,
        [EnumMember] [ColumnCategory(Category.Counters)] TotalPrintedPagesResult = 180,
        [EnumMember] [ColumnCategory(Category.Counters)] TotalScannedPagesResult = 181,

        /// <summary>
        /// The option kit columns 182–190 return to Common. The SecurityKitF spelling is kept
        /// exactly, since it is the contract name.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Common)] SecurityKit = 182,
        [EnumMember] [ColumnCategory(Category.Common)] DocumentGuardKit = 183,
        [EnumMember] [ColumnCategory(Category.Common)] InternetFaxKit = 184,
        [EnumMember] [ColumnCategory(Category.Common)] IcCardAuthenticationKit = 185,
        [EnumMember] [ColumnCategory(Category.Common)] ThinprintKit = 186,
        [EnumMember] [ColumnCategory(Category.Common)] PrinterEmulationKit = 187,
        [EnumMember] [ColumnCategory(Category.Common)] SecurityKitF = 188,
        [EnumMember] [ColumnCategory(Category.Common)] SearchablePdfKit = 189,
        [EnumMember] [ColumnCategory(Category.Common)] Fips1402IpSecKit = 190,

        /// <summary>
        /// The second colour set, 191–194, carries Ignore like the first set at 30–33. The two sets
        /// share the same name order, so Black2 − Black = 161 and each colour pairs with the member
        /// 161 above it.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.Ignore)] Black2 = 191,
        [EnumMember] [ColumnCategory(Category.Ignore)] Cyan2 = 192,
        [EnumMember] [ColumnCategory(Category.Ignore)] Magenta2 = 193,
        [EnumMember] [ColumnCategory(Category.Ignore)] Yellow2 = 194,

        // Account counters
        [EnumMember] [ColumnCategory(Category.AccountCounters)] PrintTotal = 195,
        /// <summary>
        /// After PrintTotal (195), the print block follows the same order as the copy block that
        /// begins at 202: Total, FullColor, FullColorLevel1–3, SingleColor, MonoColor. Each Copy
        /// member is therefore its Print counterpart plus 7; for example, CopyFullColor = 196 + 7 =
        /// 203.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.AccountCounters)] PrintFullColor = 196,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] PrintFullColorLevel1 = 197,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] PrintFullColorLevel2 = 198,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] PrintFullColorLevel3 = 199,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] PrintSingleColor = 200,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] PrintMonoColor = 201,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] CopyTotal = 202,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] CopyFullColor = 203,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] CopyFullColorLevel1 = 204,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] CopyFullColorLevel2 = 205,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] CopyFullColorLevel3 = 206,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] CopySingleColor = 207,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] CopyMonoColor = 208,
        /// <summary>
        /// FAXReceive, the four scan members and the two fax transmission members (209–215) end the
        /// AccountCounters category. Unlike the print and copy blocks, they have no colour
        /// breakdown.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.AccountCounters)] FAXReceive = 209,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] ScanTotal = 210,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] ScanCopy = 211,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] ScanFAX = 212,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] ScanOther = 213,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] FAXTransmissionPages = 214,
        [EnumMember] [ColumnCategory(Category.AccountCounters)] FAXTransmissionTime = 215,
        /// <summary>
        /// The three AccountsList members are the last values, 216–218. C# allows two members to
        /// share a value, and the names would then both map to one number, so any new member needs
        /// a value not already in use, such as 219 onward.
        /// </summary>
        [EnumMember] [ColumnCategory(Category.AccountsList)] AccountStatus = 216,
        [EnumMember] [ColumnCategory(Category.AccountsList)] AccountId = 217,
        [EnumMember] [ColumnCategory(Category.AccountsList)] AccountName = 218,
    }
}
