#pragma warning disable
using System;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel;

namespace VELRITIX.Utility.DomainModel.Device {
    
    
    /// <summary>
    /// Only members marked with DataMember take part in the data contract, so the private fields
    /// are never written directly; each value is serialized through its property under the name
    /// given in that attribute. The contract name set here is the root name a DataContract
    /// serializer writes and expects. Renaming the contract or any member name changes the
    /// serialized form, and payloads that use the old names will no longer bind to these members.
    /// </summary>
    [DataContractAttribute(Name="deviceCounters")]
    public class DeviceCounters : DeviceCountersBase {
        
        /// <summary>
        /// Every counter is a nullable long, so "not reported" (null) is kept apart from a real
        /// zero. For example, a payload that gives copierBlackAndWhite as 0 and leaves out
        /// copierFullColor produces 0 and null, not 0 and 0. A long holds counts up to
        /// 9,223,372,036,854,775,807.
        /// </summary>
        private System.Nullable<long> copierBlackAndWhite;

        private System.Nullable<long> copierFullColor;

        private System.Nullable<long> copierFullColorLow;

        private System.Nullable<long> copierFullColorMiddle;

        private System.Nullable<long> copierFullColorHigh;

        private System.Nullable<long> copierSingleColor;

        /// <summary>
        /// The printer group has black-and-white, full-color and three full-color sub-counters, but
        /// no single-color or total field, unlike the copier group above it and the paper-size
        /// groups below.
        /// </summary>
        private System.Nullable<long> printerBlackAndWhite;

        private System.Nullable<long> printerFullColor;

        private System.Nullable<long> printerFullColorLow;

        private System.Nullable<long> printerFullColorMiddle;

        private System.Nullable<long> printerFullColorHigh;

        /// <summary>
        /// In this class, fax has only a black-and-white count; no color or total counterpart is
        /// declared for it.
        /// </summary>
        private System.Nullable<long> faxBlackAndWhite;

        /// <summary>
        /// Grand total across the device. No code in this class fills it in or checks it against
        /// the per-function or per-size counters, so it stays null unless a caller or the
        /// serializer sets it.
        /// </summary>
        private System.Nullable<long> totalTotal;

        /// <summary>
        /// Each paper-size or category group from here to other2 has the same seven fields in the
        /// same order: black-and-white, full color, full color low, middle and high, single color,
        /// and total. The groups are a3, b4, a4, b5, a5, folio, ledger, legal, letter, statement,
        /// banner1, banner2, other1 and other2, so 98 fields in all.
        /// </summary>
        private System.Nullable<long> a3BlackAndWhite;

        private System.Nullable<long> a3FullColor;

        private System.Nullable<long> a3FullColorLow;

        private System.Nullable<long> a3FullColorMiddle;

        private System.Nullable<long> a3FullColorHigh;

        private System.Nullable<long> a3SingleColor;

        /// <summary>
        /// A3 total is stored on its own. It is not derived from the six A3 counters above it, so
        /// if A3BlackAndWhite is 40 and A3FullColor is 10, A3Total still reads null until something
        /// assigns it.
        /// </summary>
        private System.Nullable<long> a3Total;

        /// <summary>
        /// The B4 group follows the same seven-field pattern as A3.
        /// </summary>
        private System.Nullable<long> b4BlackAndWhite;

        private System.Nullable<long> b4FullColor;

        private System.Nullable<long> b4FullColorLow;

        private System.Nullable<long> b4FullColorMiddle;

        private System.Nullable<long> b4FullColorHigh;

        private System.Nullable<long> b4SingleColor;

        private System.Nullable<long> b4Total;

        /// <summary>
        /// The A4 group follows the same seven-field pattern; its total is likewise independent of
        /// the A4 parts.
        /// </summary>
        private System.Nullable<long> a4BlackAndWhite;

        private System.Nullable<long> a4FullColor;

        private System.Nullable<long> a4FullColorLow;

        private System.Nullable<long> a4FullColorMiddle;

        private System.Nullable<long> a4FullColorHigh;

        private System.Nullable<long> a4SingleColor;

        private System.Nullable<long> a4Total;

        /// <summary>
        /// The B5 group follows the same seven-field pattern.
        /// </summary>
        private System.Nullable<long> b5BlackAndWhite;

        private System.Nullable<long> b5FullColor;

        private System.Nullable<long> b5FullColorLow;

        private System.Nullable<long> b5FullColorMiddle;

        private System.Nullable<long> b5FullColorHigh;

        private System.Nullable<long> b5SingleColor;

        private System.Nullable<long> b5Total;

        /// <summary>
        /// The A5 group follows the same seven-field pattern.
        /// </summary>
        private System.Nullable<long> a5BlackAndWhite;

        private System.Nullable<long> a5FullColor;

        private System.Nullable<long> a5FullColorLow;

        private System.Nullable<long> a5FullColorMiddle;

        private System.Nullable<long> a5FullColorHigh;

        private System.Nullable<long> a5SingleColor;

        private System.Nullable<long> a5Total;

        /// <summary>
        /// The folio group follows the same seven-field pattern.
        /// </summary>
        private System.Nullable<long> folioBlackAndWhite;

        private System.Nullable<long> folioFullColor;

        private System.Nullable<long> folioFullColorLow;

        private System.Nullable<long> folioFullColorMiddle;

        private System.Nullable<long> folioFullColorHigh;

        private System.Nullable<long> folioSingleColor;

        private System.Nullable<long> folioTotal;

        /// <summary>
        /// The ledger group follows the same seven-field pattern.
        /// </summary>
        private System.Nullable<long> ledgerBlackAndWhite;

        private System.Nullable<long> ledgerFullColor;

        private System.Nullable<long> ledgerFullColorLow;

        private System.Nullable<long> ledgerFullColorMiddle;

        private System.Nullable<long> ledgerFullColorHigh;

        private System.Nullable<long> ledgerSingleColor;

        private System.Nullable<long> ledgerTotal;

        /// <summary>
        /// The legal group follows the same seven-field pattern.
        /// </summary>
        private System.Nullable<long> legalBlackAndWhite;

        private System.Nullable<long> legalFullColor;

        private System.Nullable<long> legalFullColorLow;

        private System.Nullable<long> legalFullColorMiddle;

        private System.Nullable<long> legalFullColorHigh;

        private System.Nullable<long> legalSingleColor;

        private System.Nullable<long> legalTotal;

        /// <summary>
        /// The letter group follows the same seven-field pattern.
        /// </summary>
        private System.Nullable<long> letterBlackAndWhite;

        private System.Nullable<long> letterFullColor;

        private System.Nullable<long> letterFullColorLow;

        private System.Nullable<long> letterFullColorMiddle;

        private System.Nullable<long> letterFullColorHigh;

        private System.Nullable<long> letterSingleColor;

        private System.Nullable<long> letterTotal;

        /// <summary>
        /// The statement group follows the same seven-field pattern.
        /// </summary>
        private System.Nullable<long> statementBlackAndWhite;

        private System.Nullable<long> statementFullColor;

        private System.Nullable<long> statementFullColorLow;

        private System.Nullable<long> statementFullColorMiddle;

        private System.Nullable<long> statementFullColorHigh;

        private System.Nullable<long> statementSingleColor;

        private System.Nullable<long> statementTotal;

        /// <summary>
        /// banner1 and banner2 are two separate groups with identical layouts; the code gives no
        /// meaning to the digit beyond keeping the two sets of counts apart.
        /// </summary>
        private System.Nullable<long> banner1BlackAndWhite;

        private System.Nullable<long> banner1FullColor;

        private System.Nullable<long> banner1FullColorLow;

        private System.Nullable<long> banner1FullColorMiddle;

        private System.Nullable<long> banner1FullColorHigh;

        private System.Nullable<long> banner1SingleColor;

        private System.Nullable<long> banner1Total;

        private System.Nullable<long> banner2BlackAndWhite;

        private System.Nullable<long> banner2FullColor;

        private System.Nullable<long> banner2FullColorLow;

        private System.Nullable<long> banner2FullColorMiddle;

        private System.Nullable<long> banner2FullColorHigh;

        private System.Nullable<long> banner2SingleColor;

        private System.Nullable<long> banner2Total;

        /// <summary>
        /// other1 and other2 are likewise two independent groups of seven with the same layout as
        /// the paper-size groups.
        /// </summary>
        private System.Nullable<long> other1BlackAndWhite;

        private System.Nullable<long> other1FullColor;

        private System.Nullable<long> other1FullColorLow;

        private System.Nullable<long> other1FullColorMiddle;

        private System.Nullable<long> other1FullColorHigh;

        private System.Nullable<long> other1SingleColor;

        private System.Nullable<long> other1Total;

        private System.Nullable<long> other2BlackAndWhite;

        private System.Nullable<long> other2FullColor;

        private System.Nullable<long> other2FullColorLow;

        private System.Nullable<long> other2FullColorMiddle;

        private System.Nullable<long> other2FullColorHigh;

        private System.Nullable<long> other2SingleColor;

        private System.Nullable<long> other2Total;

        /// <summary>
        /// Simplex and duplex counters. Like every total here, duplexTotal is stored, not computed,
        /// so a duplexOneSided of 30 and a duplexTwoSided of 70 do not set it to 100 or to any
        /// other value.
        /// </summary>
        private System.Nullable<long> simplexTotal;

        private System.Nullable<long> duplexOneSided;

        private System.Nullable<long> duplexTwoSided;

        private System.Nullable<long> duplexTotal;

        /// <summary>
        /// Counters for the oneInOne, twoInOne and fourInOne settings, each a separate nullable
        /// total with no link between them.
        /// </summary>
        private System.Nullable<long> oneInOneTotal;

        private System.Nullable<long> twoInOneTotal;

        private System.Nullable<long> fourInOneTotal;

        /// <summary>
        /// Scan counters, keeping the "Scaned" spelling that the serialized names also use;
        /// changing the spelling in the DataMember names would change the wire format.
        /// </summary>
        private System.Nullable<long> copierTotalScaned;

        private System.Nullable<long> faxTotalScaned;

        private System.Nullable<long> otherTotalScaned;

        /// <summary>
        /// Result totals. Nothing in this class fills them from the detailed counters above, so
        /// they carry only what was assigned or deserialized.
        /// </summary>
        private System.Nullable<long> totalBlackWhiteResult;

        private System.Nullable<long> totalCopierPagesResult;

        private System.Nullable<long> totalFullColorResult;

        /// <summary>
        /// Three full-color printed-page counters numbered 1 to 3, separate from the Low, Middle
        /// and High counters in each paper-size group; no code here relates the two sets.
        /// </summary>
        private System.Nullable<long> fullColorPrintedPagesLevel1;

        private System.Nullable<long> fullColorPrintedPagesLevel2;

        private System.Nullable<long> fullColorPrintedPagesLevel3;

        private System.Nullable<long> totalSingleColorResult;

        private System.Nullable<long> totalPrintedPagesResult;

        /// <summary>
        /// Last counter field. Together with the fields above, every counter starts as null on a
        /// new instance, because no initializer is given for any of them.
        /// </summary>
        private System.Nullable<long> totalScannedPagesResult;
        /// <summary>
        /// The constructor body is empty; the only state it leaves set is the Added timestamp from
        /// its field initializer. A DataContract serializer creates instances without running this
        /// constructor or field initializers, so deserialized objects get nothing from here.
        /// </summary>
        public DeviceCounters() {
        }
        
        /// <summary>
        /// Initialized to the current UTC time when an instance is built with new. On
        /// deserialization field initializers do not run, so if the payload has no "added" member
        /// the value is default(DateTime), DateTime.MinValue, not the current time.
        /// </summary>
        private System.DateTime added = System.DateTime.UtcNow;
        
        /// <summary>
        /// Timestamp member, serialized as "added". Unlike the counters it is a non-nullable
        /// DateTime, so it always has a value, either the creation time, an assigned value or what
        /// was deserialized.
        /// </summary>
        [DataMemberAttribute(Name="added")]
        public System.DateTime Added {
            get {
                return this.added;
            }
            set {
                this.added = value;
            }
        }
        
        /// <summary>
        /// Each counter property below is a plain pass-through: the setter stores the value as
        /// given with no range check, so negative numbers, null, or a value lower than an earlier
        /// reading are all accepted and kept.
        /// </summary>
        [DataMemberAttribute(Name="copierBlackAndWhite")]
        public System.Nullable<long> CopierBlackAndWhite {
            get {
                return copierBlackAndWhite;
            }
            set {
                copierBlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="copierFullColor")]
        public System.Nullable<long> CopierFullColor {
            get {
                return copierFullColor;
            }
            set {
                copierFullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="copierFullColorLow")]
        public System.Nullable<long> CopierFullColorLow {
            get {
                return copierFullColorLow;
            }
            set {
                copierFullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="copierFullColorMiddle")]
        public System.Nullable<long> CopierFullColorMiddle {
            get {
                return copierFullColorMiddle;
            }
            set {
                copierFullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="copierFullColorHigh")]
        public System.Nullable<long> CopierFullColorHigh {
            get {
                return copierFullColorHigh;
            }
            set {
                copierFullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="copierSingleColor")]
        public System.Nullable<long> CopierSingleColor {
            get {
                return copierSingleColor;
            }
            set {
                copierSingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="printerBlackAndWhite")]
        public System.Nullable<long> PrinterBlackAndWhite {
            get {
                return printerBlackAndWhite;
            }
            set {
                printerBlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="printerFullColor")]
        public System.Nullable<long> PrinterFullColor {
            get {
                return printerFullColor;
            }
            set {
                printerFullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="printerFullColorLow")]
        public System.Nullable<long> PrinterFullColorLow {
            get {
                return printerFullColorLow;
            }
            set {
                printerFullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="printerFullColorMiddle")]
        public System.Nullable<long> PrinterFullColorMiddle {
            get {
                return printerFullColorMiddle;
            }
            set {
                printerFullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="printerFullColorHigh")]
        public System.Nullable<long> PrinterFullColorHigh {
            get {
                return printerFullColorHigh;
            }
            set {
                printerFullColorHigh = value;
            }
        }
        
        /// <summary>
        /// Serialized under the same name as its field, as every counter here is; the DataMember
        /// name, not the property name, decides what appears in the payload.
        /// </summary>
        [DataMemberAttribute(Name="faxBlackAndWhite")]
        public System.Nullable<long> FaxBlackAndWhite {
            get {
                return faxBlackAndWhite;
            }
            set {
                faxBlackAndWhite = value;
            }
        }
        
        /// <summary>
        /// Grand total property. Reading it never adds up other counters; a caller that needs a sum
        /// must compute it from the individual properties and handle nulls itself, for example by
        /// treating null as not reported rather than as zero.
        /// </summary>
        [DataMemberAttribute(Name="totalTotal")]
        public System.Nullable<long> TotalTotal {
            get {
                return totalTotal;
            }
            set {
                totalTotal = value;
            }
        }
        
        /// <summary>
        /// The A3 properties start the repeated per-size pattern; each of the fourteen groups
        /// exposes its seven fields through seven properties in the same order as the fields.
        /// </summary>
        [DataMemberAttribute(Name="a3BlackAndWhite")]
        public System.Nullable<long> A3BlackAndWhite {
            get {
                return a3BlackAndWhite;
            }
            set {
                a3BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="a3FullColor")]
        public System.Nullable<long> A3FullColor {
            get {
                return a3FullColor;
            }
            set {
                a3FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="a3FullColorLow")]
        public System.Nullable<long> A3FullColorLow {
            get {
                return a3FullColorLow;
            }
            set {
                a3FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="a3FullColorMiddle")]
        public System.Nullable<long> A3FullColorMiddle {
            get {
                return a3FullColorMiddle;
            }
            set {
                a3FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="a3FullColorHigh")]
        public System.Nullable<long> A3FullColorHigh {
            get {
                return a3FullColorHigh;
            }
            set {
                a3FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="a3SingleColor")]
        public System.Nullable<long> A3SingleColor {
            get {
                return a3SingleColor;
            }
            set {
                a3SingleColor = value;
            }
        }
        
        /// <summary>
        /// Reading A3Total returns the stored value only. With A3BlackAndWhite 40, A3FullColor 10
        /// and A3Total never set, this returns null, not 50.
        /// </summary>
        [DataMemberAttribute(Name="a3Total")]
        public System.Nullable<long> A3Total {
            get {
                return a3Total;
            }
            set {
                a3Total = value;
            }
        }
        
        [DataMemberAttribute(Name="b4BlackAndWhite")]
        public System.Nullable<long> B4BlackAndWhite {
            get {
                return b4BlackAndWhite;
            }
            set {
                b4BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="b4FullColor")]
        public System.Nullable<long> B4FullColor {
            get {
                return b4FullColor;
            }
            set {
                b4FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="b4FullColorLow")]
        public System.Nullable<long> B4FullColorLow {
            get {
                return b4FullColorLow;
            }
            set {
                b4FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="b4FullColorMiddle")]
        public System.Nullable<long> B4FullColorMiddle {
            get {
                return b4FullColorMiddle;
            }
            set {
                b4FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="b4FullColorHigh")]
        public System.Nullable<long> B4FullColorHigh {
            get {
                return b4FullColorHigh;
            }
            set {
                b4FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="b4SingleColor")]
        public System.Nullable<long> B4SingleColor {
            get {
                return b4SingleColor;
            }
            set {
                b4SingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="b4Total")]
        public System.Nullable<long> B4Total {
            get {
                return b4Total;
            }
            set {
                b4Total = value;
            }
        }
        
        /// <summary>
        /// The A4 properties follow the same pattern; assigning A4Total leaves the six A4 parts
        /// unchanged, and assigning a part leaves A4Total unchanged.
        /// </summary>
        [DataMemberAttribute(Name="a4BlackAndWhite")]
        public System.Nullable<long> A4BlackAndWhite {
            get {
                return a4BlackAndWhite;
            }
            set {
                a4BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="a4FullColor")]
        public System.Nullable<long> A4FullColor {
            get {
                return a4FullColor;
            }
            set {
                a4FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="a4FullColorLow")]
        public System.Nullable<long> A4FullColorLow {
            get {
                return a4FullColorLow;
            }
            set {
                a4FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="a4FullColorMiddle")]
        public System.Nullable<long> A4FullColorMiddle {
            get {
                return a4FullColorMiddle;
            }
            set {
                a4FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="a4FullColorHigh")]
        public System.Nullable<long> A4FullColorHigh {
            get {
                return a4FullColorHigh;
            }
            set {
                a4FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="a4SingleColor")]
        public System.Nullable<long> A4SingleColor {
            get {
                return a4SingleColor;
            }
            set {
                a4SingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="a4Total")]
        public System.Nullable<long> A4Total {
            get {
                return a4Total;
            }
            set {
                a4Total = value;
            }
        }
        
        [DataMemberAttribute(Name="b5BlackAndWhite")]
        public System.Nullable<long> B5BlackAndWhite {
            get {
                return b5BlackAndWhite;
            }
            set {
                b5BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="b5FullColor")]
        public System.Nullable<long> B5FullColor {
            get {
                return b5FullColor;
            }
            set {
                b5FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="b5FullColorLow")]
        public System.Nullable<long> B5FullColorLow {
            get {
                return b5FullColorLow;
            }
            set {
                b5FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="b5FullColorMiddle")]
        public System.Nullable<long> B5FullColorMiddle {
            get {
                return b5FullColorMiddle;
            }
            set {
                b5FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="b5FullColorHigh")]
        public System.Nullable<long> B5FullColorHigh {
            get {
                return b5FullColorHigh;
            }
            set {
                b5FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="b5SingleColor")]
        public System.Nullable<long> B5SingleColor {
            get {
                return b5SingleColor;
            }
            set {
                b5SingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="b5Total")]
        public System.Nullable<long> B5Total {
            get {
                return b5Total;
            }
            set {
                b5Total = value;
            }
        }
        
        /// <summary>
        /// The A5 properties follow the same pass-through pattern as every other size group.
        /// </summary>
        [DataMemberAttribute(Name="a5BlackAndWhite")]
        public System.Nullable<long> A5BlackAndWhite {
            get {
                return a5BlackAndWhite;
            }
            set {
                a5BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="a5FullColor")]
        public System.Nullable<long> A5FullColor {
            get {
                return a5FullColor;
            }
            set {
                a5FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="a5FullColorLow")]
        public System.Nullable<long> A5FullColorLow {
            get {
                return a5FullColorLow;
            }
            set {
                a5FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="a5FullColorMiddle")]
        public System.Nullable<long> A5FullColorMiddle {
            get {
                return a5FullColorMiddle;
            }
            set {
                a5FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="a5FullColorHigh")]
        public System.Nullable<long> A5FullColorHigh {
            get {
                return a5FullColorHigh;
            }
            set {
                a5FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="a5SingleColor")]
        public System.Nullable<long> A5SingleColor {
            get {
                return a5SingleColor;
            }
            set {
                a5SingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="a5Total")]
        public System.Nullable<long> A5Total {
            get {
                return a5Total;
            }
            set {
                a5Total = value;
            }
        }
        
        /// <summary>
        /// The folio properties follow the same pattern.
        /// </summary>
        [DataMemberAttribute(Name="folioBlackAndWhite")]
        public System.Nullable<long> FolioBlackAndWhite {
            get {
                return folioBlackAndWhite;
            }
            set {
                folioBlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="folioFullColor")]
        public System.Nullable<long> FolioFullColor {
            get {
                return folioFullColor;
            }
            set {
                folioFullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="folioFullColorLow")]
        public System.Nullable<long> FolioFullColorLow {
            get {
                return folioFullColorLow;
            }
            set {
                folioFullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="folioFullColorMiddle")]
        public System.Nullable<long> FolioFullColorMiddle {
            get {
                return folioFullColorMiddle;
            }
            set {
                folioFullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="folioFullColorHigh")]
        public System.Nullable<long> FolioFullColorHigh {
            get {
                return folioFullColorHigh;
            }
            set {
                folioFullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="folioSingleColor")]
        public System.Nullable<long> FolioSingleColor {
            get {
                return folioSingleColor;
            }
            set {
                folioSingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="folioTotal")]
        public System.Nullable<long> FolioTotal {
            get {
                return folioTotal;
            }
            set {
                folioTotal = value;
            }
        }
        
        /// <summary>
        /// The ledger properties follow the same pattern.
        /// </summary>
        [DataMemberAttribute(Name="ledgerBlackAndWhite")]
        public System.Nullable<long> LedgerBlackAndWhite {
            get {
                return ledgerBlackAndWhite;
            }
            set {
                ledgerBlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="ledgerFullColor")]
        public System.Nullable<long> LedgerFullColor {
            get {
                return ledgerFullColor;
            }
            set {
                ledgerFullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="ledgerFullColorLow")]
        public System.Nullable<long> LedgerFullColorLow {
            get {
                return ledgerFullColorLow;
            }
            set {
                ledgerFullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="ledgerFullColorMiddle")]
        public System.Nullable<long> LedgerFullColorMiddle {
            get {
                return ledgerFullColorMiddle;
            }
            set {
                ledgerFullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="ledgerFullColorHigh")]
        public System.Nullable<long> LedgerFullColorHigh {
            get {
                return ledgerFullColorHigh;
            }
            set {
                ledgerFullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="ledgerSingleColor")]
        public System.Nullable<long> LedgerSingleColor {
            get {
                return ledgerSingleColor;
            }
            set {
                ledgerSingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="ledgerTotal")]
        public System.Nullable<long> LedgerTotal {
            get {
                return ledgerTotal;
            }
            set {
                ledgerTotal = value;
            }
        }
        
        /// <summary>
        /// The legal properties follow the same pattern.
        /// </summary>
        [DataMemberAttribute(Name="legalBlackAndWhite")]
        public System.Nullable<long> LegalBlackAndWhite {
            get {
                return legalBlackAndWhite;
            }
            set {
                legalBlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="legalFullColor")]
        public System.Nullable<long> LegalFullColor {
            get {
                return legalFullColor;
            }
            set {
                legalFullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="legalFullColorLow")]
        public System.Nullable<long> LegalFullColorLow {
            get {
                return legalFullColorLow;
            }
            set {
                legalFullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="legalFullColorMiddle")]
        public System.Nullable<long> LegalFullColorMiddle {
            get {
                return legalFullColorMiddle;
            }
            set {
                legalFullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="legalFullColorHigh")]
        public System.Nullable<long> LegalFullColorHigh {
            get {
                return legalFullColorHigh;
            }
            set {
                legalFullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="legalSingleColor")]
        public System.Nullable<long> LegalSingleColor {
            get {
                return legalSingleColor;
            }
            set {
                legalSingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="legalTotal")]
        public System.Nullable<long> LegalTotal {
            get {
                return legalTotal;
            }
            set {
                legalTotal = value;
            }
        }
        
        /// <summary>
        /// The letter properties follow the same pattern.
        /// </summary>
        [DataMemberAttribute(Name="letterBlackAndWhite")]
        public System.Nullable<long> LetterBlackAndWhite {
            get {
                return letterBlackAndWhite;
            }
            set {
                letterBlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="letterFullColor")]
        public System.Nullable<long> LetterFullColor {
            get {
                return letterFullColor;
            }
            set {
                letterFullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="letterFullColorLow")]
        public System.Nullable<long> LetterFullColorLow {
            get {
                return letterFullColorLow;
            }
            set {
                letterFullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="letterFullColorMiddle")]
        public System.Nullable<long> LetterFullColorMiddle {
            get {
                return letterFullColorMiddle;
            }
            set {
                letterFullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="letterFullColorHigh")]
        public System.Nullable<long> LetterFullColorHigh {
            get {
                return letterFullColorHigh;
            }
            set {
                letterFullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="letterSingleColor")]
        public System.Nullable<long> LetterSingleColor {
            get {
                return letterSingleColor;
            }
            set {
                letterSingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="letterTotal")]
        public System.Nullable<long> LetterTotal {
            get {
                return letterTotal;
            }
            set {
                letterTotal = value;
            }
        }
        
        /// <summary>
        /// The statement properties follow the same pattern.
        /// </summary>
        [DataMemberAttribute(Name="statementBlackAndWhite")]
        public System.Nullable<long> StatementBlackAndWhite {
            get {
                return statementBlackAndWhite;
            }
            set {
                statementBlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="statementFullColor")]
        public System.Nullable<long> StatementFullColor {
            get {
                return statementFullColor;
            }
            set {
                statementFullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="statementFullColorLow")]
        public System.Nullable<long> StatementFullColorLow {
            get {
                return statementFullColorLow;
            }
            set {
                statementFullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="statementFullColorMiddle")]
        public System.Nullable<long> StatementFullColorMiddle {
            get {
                return statementFullColorMiddle;
            }
            set {
                statementFullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="statementFullColorHigh")]
        public System.Nullable<long> StatementFullColorHigh {
            get {
                return statementFullColorHigh;
            }
            set {
                statementFullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="statementSingleColor")]
        public System.Nullable<long> StatementSingleColor {
            get {
                return statementSingleColor;
            }
            set {
                statementSingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="statementTotal")]
        public System.Nullable<long> StatementTotal {
            get {
                return statementTotal;
            }
            set {
                statementTotal = value;
            }
        }
        
        /// <summary>
        /// The banner1 properties, with banner2 below, expose two independent groups; writing one
        /// group never touches the other.
        /// </summary>
        [DataMemberAttribute(Name="banner1BlackAndWhite")]
        public System.Nullable<long> Banner1BlackAndWhite {
            get {
                return banner1BlackAndWhite;
            }
            set {
                banner1BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="banner1FullColor")]
        public System.Nullable<long> Banner1FullColor {
            get {
                return banner1FullColor;
            }
            set {
                banner1FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="banner1FullColorLow")]
        public System.Nullable<long> Banner1FullColorLow {
            get {
                return banner1FullColorLow;
            }
            set {
                banner1FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="banner1FullColorMiddle")]
        public System.Nullable<long> Banner1FullColorMiddle {
            get {
                return banner1FullColorMiddle;
            }
            set {
                banner1FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="banner1FullColorHigh")]
        public System.Nullable<long> Banner1FullColorHigh {
            get {
                return banner1FullColorHigh;
            }
            set {
                banner1FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="banner1SingleColor")]
        public System.Nullable<long> Banner1SingleColor {
            get {
                return banner1SingleColor;
            }
            set {
                banner1SingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="banner1Total")]
        public System.Nullable<long> Banner1Total {
            get {
                return banner1Total;
            }
            set {
                banner1Total = value;
            }
        }
        
        [DataMemberAttribute(Name="banner2BlackAndWhite")]
        public System.Nullable<long> Banner2BlackAndWhite {
            get {
                return banner2BlackAndWhite;
            }
            set {
                banner2BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="banner2FullColor")]
        public System.Nullable<long> Banner2FullColor {
            get {
                return banner2FullColor;
            }
            set {
                banner2FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="banner2FullColorLow")]
        public System.Nullable<long> Banner2FullColorLow {
            get {
                return banner2FullColorLow;
            }
            set {
                banner2FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="banner2FullColorMiddle")]
        public System.Nullable<long> Banner2FullColorMiddle {
            get {
                return banner2FullColorMiddle;
            }
            set {
                banner2FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="banner2FullColorHigh")]
        public System.Nullable<long> Banner2FullColorHigh {
            get {
                return banner2FullColorHigh;
            }
            set {
                banner2FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="banner2SingleColor")]
        public System.Nullable<long> Banner2SingleColor {
            get {
                return banner2SingleColor;
            }
            set {
                banner2SingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="banner2Total")]
        public System.Nullable<long> Banner2Total {
            get {
                return banner2Total;
            }
            set {
                banner2Total = value;
            }
        }
        
        /// <summary>
        /// The other1 properties, with other2 below, are the last two seven-member groups, again
        /// independent of each other and of the named sizes.
        /// </summary>
        [DataMemberAttribute(Name="other1BlackAndWhite")]
        public System.Nullable<long> Other1BlackAndWhite {
            get {
                return other1BlackAndWhite;
            }
            set {
                other1BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="other1FullColor")]
        public System.Nullable<long> Other1FullColor {
            get {
                return other1FullColor;
            }
            set {
                other1FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="other1FullColorLow")]
        public System.Nullable<long> Other1FullColorLow {
            get {
                return other1FullColorLow;
            }
            set {
                other1FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="other1FullColorMiddle")]
        public System.Nullable<long> Other1FullColorMiddle {
            get {
                return other1FullColorMiddle;
            }
            set {
                other1FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="other1FullColorHigh")]
        public System.Nullable<long> Other1FullColorHigh {
            get {
                return other1FullColorHigh;
            }
            set {
                other1FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="other1SingleColor")]
        public System.Nullable<long> Other1SingleColor {
            get {
                return other1SingleColor;
            }
            set {
                other1SingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="other1Total")]
        public System.Nullable<long> Other1Total {
            get {
                return other1Total;
            }
            set {
                other1Total = value;
            }
        }
        
        [DataMemberAttribute(Name="other2BlackAndWhite")]
        public System.Nullable<long> Other2BlackAndWhite {
            get {
                return other2BlackAndWhite;
            }
            set {
                other2BlackAndWhite = value;
            }
        }
        
        [DataMemberAttribute(Name="other2FullColor")]
        public System.Nullable<long> Other2FullColor {
            get {
                return other2FullColor;
            }
            set {
                other2FullColor = value;
            }
        }
        
        [DataMemberAttribute(Name="other2FullColorLow")]
        public System.Nullable<long> Other2FullColorLow {
            get {
                return other2FullColorLow;
            }
            set {
                other2FullColorLow = value;
            }
        }
        
        [DataMemberAttribute(Name="other2FullColorMiddle")]
        public System.Nullable<long> Other2FullColorMiddle {
            get {
                return other2FullColorMiddle;
            }
            set {
                other2FullColorMiddle = value;
            }
        }
        
        [DataMemberAttribute(Name="other2FullColorHigh")]
        public System.Nullable<long> Other2FullColorHigh {
            get {
                return other2FullColorHigh;
            }
            set {
                other2FullColorHigh = value;
            }
        }
        
        [DataMemberAttribute(Name="other2SingleColor")]
        public System.Nullable<long> Other2SingleColor {
            get {
                return other2SingleColor;
            }
            set {
                other2SingleColor = value;
            }
        }
        
        [DataMemberAttribute(Name="other2Total")]
        public System.Nullable<long> Other2Total {
            get {
                return other2Total;
            }
            set {
                other2Total = value;
            }
        }
        
        /// <summary>
        /// Start of the counters outside the per-size groups. When a DataContract serializer writes
        /// members without an explicit Order, it sorts them alphabetically by name, so moving these
        /// declarations does not change their position in the output.
        /// </summary>
        [DataMemberAttribute(Name="simplexTotal")]
        public System.Nullable<long> SimplexTotal {
            get {
                return simplexTotal;
            }
            set {
                simplexTotal = value;
            }
        }
        
        [DataMemberAttribute(Name="duplexOneSided")]
        public System.Nullable<long> DuplexOneSided {
            get {
                return duplexOneSided;
            }
            set {
                duplexOneSided = value;
            }
        }
        
        [DataMemberAttribute(Name="duplexTwoSided")]
        public System.Nullable<long> DuplexTwoSided {
            get {
                return duplexTwoSided;
            }
            set {
                duplexTwoSided = value;
            }
        }
        
        /// <summary>
        /// The duplex total is independent of DuplexOneSided and DuplexTwoSided; none of the three
        /// setters updates the others.
        /// </summary>
        [DataMemberAttribute(Name="duplexTotal")]
        public System.Nullable<long> DuplexTotal {
            get {
                return duplexTotal;
            }
            set {
                duplexTotal = value;
            }
        }
        
        /// <summary>
        /// The n-in-one totals are separate values; setting one to 0 does not clear or change the
        /// other two.
        /// </summary>
        [DataMemberAttribute(Name="oneInOneTotal")]
        public System.Nullable<long> OneInOneTotal {
            get {
                return oneInOneTotal;
            }
            set {
                oneInOneTotal = value;
            }
        }
        
        [DataMemberAttribute(Name="twoInOneTotal")]
        public System.Nullable<long> TwoInOneTotal {
            get {
                return twoInOneTotal;
            }
            set {
                twoInOneTotal = value;
            }
        }
        
        [DataMemberAttribute(Name="fourInOneTotal")]
        public System.Nullable<long> FourInOneTotal {
            get {
                return fourInOneTotal;
            }
            set {
                fourInOneTotal = value;
            }
        }
        
        /// <summary>
        /// The serialized name keeps the "Scaned" spelling, so correcting it in the DataMember
        /// attribute would stop existing payloads from filling this property.
        /// </summary>
        [DataMemberAttribute(Name="copierTotalScaned")]
        public System.Nullable<long> CopierTotalScaned {
            get {
                return copierTotalScaned;
            }
            set {
                copierTotalScaned = value;
            }
        }
        
        [DataMemberAttribute(Name="faxTotalScaned")]
        public System.Nullable<long> FaxTotalScaned {
            get {
                return faxTotalScaned;
            }
            set {
                faxTotalScaned = value;
            }
        }
        
        [DataMemberAttribute(Name="otherTotalScaned")]
        public System.Nullable<long> OtherTotalScaned {
            get {
                return otherTotalScaned;
            }
            set {
                otherTotalScaned = value;
            }
        }
        
        /// <summary>
        /// Result properties return exactly what was stored, whether by a caller or by
        /// deserialization; none of them derives its value from the detailed counters.
        /// </summary>
        [DataMemberAttribute(Name="totalBlackWhiteResult")]
        public System.Nullable<long> TotalBlackWhiteResult {
            get {
                return totalBlackWhiteResult;
            }
            set {
                totalBlackWhiteResult = value;
            }
        }
        
        [DataMemberAttribute(Name="totalCopierPagesResult")]
        public System.Nullable<long> TotalCopierPagesResult {
            get {
                return totalCopierPagesResult;
            }
            set {
                totalCopierPagesResult = value;
            }
        }
        
        [DataMemberAttribute(Name="totalFullColorResult")]
        public System.Nullable<long> TotalFullColorResult {
            get {
                return totalFullColorResult;
            }
            set {
                totalFullColorResult = value;
            }
        }
        
        /// <summary>
        /// The Level1 to Level3 properties are three independent values; setting Level1 to 5 leaves
        /// Level2 and Level3 as they were, null on a new instance.
        /// </summary>
        [DataMemberAttribute(Name="fullColorPrintedPagesLevel1")]
        public System.Nullable<long> FullColorPrintedPagesLevel1 {
            get {
                return fullColorPrintedPagesLevel1;
            }
            set {
                fullColorPrintedPagesLevel1 = value;
            }
        }
        
        [DataMemberAttribute(Name="fullColorPrintedPagesLevel2")]
        public System.Nullable<long> FullColorPrintedPagesLevel2 {
            get {
                return fullColorPrintedPagesLevel2;
            }
            set {
                fullColorPrintedPagesLevel2 = value;
            }
        }
        
        [DataMemberAttribute(Name="fullColorPrintedPagesLevel3")]
        public System.Nullable<long> FullColorPrintedPagesLevel3 {
            get {
                return fullColorPrintedPagesLevel3;
            }
            set {
                fullColorPrintedPagesLevel3 = value;
            }
        }
        
        [DataMemberAttribute(Name="totalSingleColorResult")]
        public System.Nullable<long> TotalSingleColorResult {
            get {
                return totalSingleColorResult;
            }
            set {
                totalSingleColorResult = value;
            }
        }
        
        /// <summary>
        /// Printed-page result total, with no tie to TotalTotal or to the per-size totals; the two
        /// can differ freely.
        /// </summary>
        [DataMemberAttribute(Name="totalPrintedPagesResult")]
        public System.Nullable<long> TotalPrintedPagesResult {
            get {
                return totalPrintedPagesResult;
            }
            set {
                totalPrintedPagesResult = value;
            }
        }
        
        /// <summary>
        /// Last member of the contract. A payload that omits "totalScannedPagesResult" leaves it
        /// null, the same as every other counter missing from the input.
        /// </summary>
        [DataMemberAttribute(Name="totalScannedPagesResult")]
        public System.Nullable<long> TotalScannedPagesResult {
            get {
                return totalScannedPagesResult;
            }
            set {
                totalScannedPagesResult = value;
            }
        }
    }
}
