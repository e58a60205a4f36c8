/*
 * Decides whether two device counter snapshots carry the same readings by comparing them value by
 * value. The plain DeviceCounters overload first asks GeneralCountersComparer about the shared
 * counters, then checks the paper-size, duplex, layout and colour-tier properties itself. The
 * DeviceCountersGateway overload reuses that result and then checks the extra counters only the
 * gateway type exposes. Both overloads keep no state, so they can be called in any order and as
 * often as needed.
 */
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    /// <summary>
    /// Holds only static methods and no fields, so it is used as a plain function container and
    /// never needs an instance; being internal, it is visible only inside this assembly.
    /// </summary>
    internal class CountersComparer
    {
        /// <summary>
        /// Returns true only when the general counters match and every property named in the chain
        /// below is equal in both objects. A property that the chain does not name is ignored, so
        /// two objects that differ only there still compare as equal. Any counter added to
        /// DeviceCounters must also be added here if a change in it should count as a difference.
        /// </summary>
        internal static bool AreEqual(DeviceCounters one, DeviceCounters another)
        {
            // The && chain short-circuits at the first mismatch, so later properties are not read
            // once one pair differs. Example: two snapshots equal in everything except A4Total
            // (500 against 501) pass the general check and the A3 group, fail at A4Total, and the
            // method returns false without reading the A5 group or anything after it. Neither
            // argument is checked for null before its properties are read, so callers should pass
            // two real objects. The order of the comparisons does not affect the result, only how
            // soon a difference is found.
            if (GeneralCountersComparer.AreEqual(one, another)
             && one.A3BlackAndWhite == another.A3BlackAndWhite
             && one.A3FullColor == another.A3FullColor
             && one.A3FullColorHigh == another.A3FullColorHigh
             && one.A3FullColorLow == another.A3FullColorLow
             && one.A3FullColorMiddle == another.A3FullColorMiddle
             && one.A3SingleColor == another.A3SingleColor
             && one.A3Total == another.A3Total
             && one.A4BlackAndWhite == another.A4BlackAndWhite
             && one.A4FullColor == another.A4FullColor
             && one.A4FullColorHigh == another.A4FullColorHigh
             && one.A4FullColorLow == another.A4FullColorLow
             && one.A4FullColorMiddle == another.A4FullColorMiddle
             && one.A4SingleColor == another.A4SingleColor
             && one.A4Total == another.A4Total
             && one.A5BlackAndWhite == another.A5BlackAndWhite
             && one.A5FullColor == another.A5FullColor
             && one.A5FullColorHigh == another.A5FullColorHigh
             && one.A5FullColorLow == another.A5FullColorLow
             && one.A5FullColorMiddle == another.A5FullColorMiddle
             && one.A5SingleColor == another.A5SingleColor
             && one.A5Total == another.A5Total
             && one.B4BlackAndWhite == another.B4BlackAndWhite
             && one.B4FullColor == another.B4FullColor
             && one.B4FullColorHigh == another.B4FullColorHigh
             && one.B4FullColorLow == another.B4FullColorLow
             && one.B4FullColorMiddle == another.B4FullColorMiddle
             && one.B4SingleColor == another.B4SingleColor
             && one.B4Total == another.B4Total
             && one.B5BlackAndWhite == another.B5BlackAndWhite
             && one.B5FullColor == another.B5FullColor
             && one.B5FullColorHigh == another.B5FullColorHigh
             && one.B5FullColorLow == another.B5FullColorLow
             && one.B5FullColorMiddle == another.B5FullColorMiddle
             && one.B5SingleColor == another.B5SingleColor
             && one.B5Total == another.B5Total
             && one.Banner1BlackAndWhite == another.Banner1BlackAndWhite
             && one.Banner1FullColor == another.Banner1FullColor
             && one.Banner1FullColorHigh == another.Banner1FullColorHigh
             && one.Banner1FullColorLow == another.Banner1FullColorLow
             && one.Banner1FullColorMiddle == another.Banner1FullColorMiddle
             && one.Banner1SingleColor == another.Banner1SingleColor
             && one.Banner1Total == another.Banner1Total
             && one.Banner2BlackAndWhite == another.Banner2BlackAndWhite
             && one.Banner2FullColor == another.Banner2FullColor
             && one.Banner2FullColorHigh == another.Banner2FullColorHigh
             && one.Banner2FullColorLow == another.Banner2FullColorLow
             && one.Banner2FullColorMiddle == another.Banner2FullColorMiddle
             && one.Banner2SingleColor == another.Banner2SingleColor
             && one.Banner2Total == another.Banner2Total
             && one.CopierFullColor == another.CopierFullColor
             && one.CopierFullColorHigh == another.CopierFullColorHigh
             && one.CopierFullColorLow == another.CopierFullColorLow
             && one.CopierFullColorMiddle == another.CopierFullColorMiddle
             && one.CopierSingleColor == another.CopierSingleColor
             && one.DuplexOneSided == another.DuplexOneSided
             && one.DuplexTotal == another.DuplexTotal
             && one.DuplexTwoSided == another.DuplexTwoSided
             && one.FolioBlackAndWhite == another.FolioBlackAndWhite
             && one.FolioFullColor == another.FolioFullColor
             && one.FolioFullColorHigh == another.FolioFullColorHigh
             && one.FolioFullColorLow == another.FolioFullColorLow
             && one.FolioFullColorMiddle == another.FolioFullColorMiddle
             && one.FolioSingleColor == another.FolioSingleColor
             && one.FolioTotal == another.FolioTotal
             && one.FourInOneTotal == another.FourInOneTotal
             && one.LedgerBlackAndWhite == another.LedgerBlackAndWhite
             && one.LedgerFullColor == another.LedgerFullColor
             && one.LedgerFullColorHigh == another.LedgerFullColorHigh
             && one.LedgerFullColorLow == another.LedgerFullColorLow
             && one.LedgerFullColorMiddle == another.LedgerFullColorMiddle
             && one.LedgerSingleColor == another.LedgerSingleColor
             && one.LedgerTotal == another.LedgerTotal
             && one.LegalBlackAndWhite == another.LegalBlackAndWhite
             && one.LegalFullColor == another.LegalFullColor
             && one.LegalFullColorHigh == another.LegalFullColorHigh
             && one.LegalFullColorLow == another.LegalFullColorLow
             && one.LegalFullColorMiddle == another.LegalFullColorMiddle
             && one.LegalSingleColor == another.LegalSingleColor
             && one.LegalTotal == another.LegalTotal
             && one.LetterBlackAndWhite == another.LetterBlackAndWhite
             && one.LetterFullColor == another.LetterFullColor
             && one.LetterFullColorHigh == another.LetterFullColorHigh
             && one.LetterFullColorLow == another.LetterFullColorLow
             && one.LetterFullColorMiddle == another.LetterFullColorMiddle
             && one.LetterSingleColor == another.LetterSingleColor
             && one.LetterTotal == another.LetterTotal
             && one.OneInOneTotal == another.OneInOneTotal
             && one.Other1BlackAndWhite == another.Other1BlackAndWhite
             && one.Other1FullColor == another.Other1FullColor
             && one.Other1FullColorHigh == another.Other1FullColorHigh
             && one.Other1FullColorLow == another.Other1FullColorLow
             && one.Other1FullColorMiddle == another.Other1FullColorMiddle
             && one.Other1SingleColor == another.Other1SingleColor
             && one.Other1Total == another.Other1Total
             && one.Other2BlackAndWhite == another.Other2BlackAndWhite
             && one.Other2FullColor == another.Other2FullColor
             && one.Other2FullColorHigh == another.Other2FullColorHigh
             && one.Other2FullColorLow == another.Other2FullColorLow
             && one.Other2FullColorMiddle == another.Other2FullColorMiddle
             && one.Other2SingleColor == another.Other2SingleColor
             && one.Other2Total == another.Other2Total
             && one.PrinterFullColor == another.PrinterFullColor
             && one.PrinterFullColorHigh == another.PrinterFullColorHigh
             && one.PrinterFullColorLow == another.PrinterFullColorLow
             && one.PrinterFullColorMiddle == another.PrinterFullColorMiddle
             && one.SimplexTotal == another.SimplexTotal
             && one.StatementBlackAndWhite == another.StatementBlackAndWhite
             && one.StatementFullColor == another.StatementFullColor
             && one.StatementFullColorHigh == another.StatementFullColorHigh
             && one.StatementFullColorLow == another.StatementFullColorLow
             && one.StatementFullColorMiddle == another.StatementFullColorMiddle
             && one.StatementSingleColor == another.StatementSingleColor
             && one.StatementTotal == another.StatementTotal
             && one.TwoInOneTotal == another.TwoInOneTotal)
            {
                // Reached only when the general comparer and every listed property agree, meaning
                // no tracked counter differs between the two snapshots.
                return true;
            }

            // Reached as soon as any single comparison in the chain is false, including a mismatch
            // found by GeneralCountersComparer before any size-specific property is read.
            return false;
        }

        /// <summary>
        /// Extends the base comparison with the counters that exist only on DeviceCountersGateway,
        /// such as the fax, scan, usage, large-format, double-click and life-count values. The
        /// result is true only if both the inherited DeviceCounters properties and every gateway
        /// property listed below match. A gateway counter missing from this chain is not compared.
        /// </summary>
        internal static bool AreEqual(DeviceCountersGateway one, DeviceCountersGateway another)
        {
            // The casts to DeviceCounters are needed so the call binds to the base overload.
            // Without them, overload resolution would pick this gateway overload again as the
            // closer match, and the method would call itself without end until the stack
            // overflows. The base comparison runs first, so a difference in any shared counter
            // returns false before any gateway-only property is read. Example: gateways whose
            // shared counters all match but whose FaxTotal values are 120 and 121 get through the
            // base call and the printer and copier sum checks, then fail at FaxTotal.
            if (AreEqual((DeviceCounters)one, (DeviceCounters)another)
                    && one.CopierSum == another.CopierSum
                    && one.CopierTwoColor == another.CopierTwoColor
                    && one.PrinterSum == another.PrinterSum
                    && one.PrinterTwoColor == another.PrinterTwoColor
                    && one.PrinterSingleColor == another.PrinterSingleColor
                    && one.FaxTotal == another.FaxTotal
                    && one.FaxSum == another.FaxSum
                    && one.OtherTotal == another.OtherTotal
                    && one.OtherSum == another.OtherSum
                    && one.OtherFullColor == another.OtherFullColor
                    && one.OtherTwoColor == another.OtherTwoColor
                    && one.OtherSingleColor == another.OtherSingleColor
                    && one.TotalSum == another.TotalSum
                    && one.TotalTwoColor == another.TotalTwoColor
                    && one.TotalLow == another.TotalLow
                    && one.TotalMiddle == another.TotalMiddle
                    && one.TotalHigh == another.TotalHigh
                    && one.LargeTotal == another.LargeTotal
                    && one.LargeBlackAndWhite == another.LargeBlackAndWhite
                    && one.LargeSum == another.LargeSum
                    && one.LargeFullColor == another.LargeFullColor
                    && one.LargeTwoColor == another.LargeTwoColor
                    && one.LargeSingleColor == another.LargeSingleColor
                    && one.DuplexLarge == another.DuplexLarge
                    && one.DuplexDoubleClick == another.DuplexDoubleClick
                    && one.ScannedCopierBlackAndWhite == another.ScannedCopierBlackAndWhite
                    && one.ScannedCopierSum == another.ScannedCopierSum
                    && one.ScannedFaxBlackAndWhite == another.ScannedFaxBlackAndWhite
                    && one.ScannedFaxSum == another.ScannedFaxSum
                    && one.ScannedEmailTotal == another.ScannedEmailTotal
                    && one.ScannedEmailBlackAndWhite == another.ScannedEmailBlackAndWhite
                    && one.ScannedEmailSum == another.ScannedEmailSum
                    && one.ScannedNetTotal == another.ScannedNetTotal
                    && one.ScannedNetBlackAndWhite == another.ScannedNetBlackAndWhite
                    && one.ScannedNetSum == another.ScannedNetSum
                    && one.ScannedTotalBlackAndWhite == another.ScannedTotalBlackAndWhite
                    && one.ScannedTotalSum == another.ScannedTotalSum
                    && one.UsagePrintTotal == another.UsagePrintTotal
                    && one.UsagePrintBlackAndWhite == another.UsagePrintBlackAndWhite
                    && one.UsagePrintSum == another.UsagePrintSum
                    && one.UsagePrintFullColor == another.UsagePrintFullColor
                    && one.UsagePrintTwoColor == another.UsagePrintTwoColor
                    && one.UsagePrintSingleColor == another.UsagePrintSingleColor
                    && one.UsageScanTotal == another.UsageScanTotal
                    && one.UsageScanBlackAndWhite == another.UsageScanBlackAndWhite
                    && one.UsageScanSum == another.UsageScanSum
                    && one.UsageProfessionalTotal == another.UsageProfessionalTotal
                    && one.UsageProfessionalAccentTotal == another.UsageProfessionalAccentTotal
                    && one.UsageOfficeTotal == another.UsageOfficeTotal
                    && one.UsageOfficeAccentTotal == another.UsageOfficeAccentTotal
                    && one.OtherDevelopTotal == another.OtherDevelopTotal
                    && one.OtherDevelopBlackAndWhite == another.OtherDevelopBlackAndWhite
                    && one.OtherDevelopSum == another.OtherDevelopSum
                    && one.OtherStapleTotal == another.OtherStapleTotal
                    && one.OtherDoubleClickTotal == another.OtherDoubleClickTotal
                    && one.OtherDoubleClickBlackAndWhite == another.OtherDoubleClickBlackAndWhite
                    && one.OtherDoubleClickSum == another.OtherDoubleClickSum
                    && one.OtherDoubleClickFullColor == another.OtherDoubleClickFullColor
                    && one.OtherDoubleClickTwoColor == another.OtherDoubleClickTwoColor
                    && one.OtherDoubleClickSingleColor == another.OtherDoubleClickSingleColor
                    && one.OtherFaxSendTotal == another.OtherFaxSendTotal
                    && one.OtherFaxReceiveTotal == another.OtherFaxReceiveTotal
                    && one.OtherConfigurationTotal == another.OtherConfigurationTotal
                    && one.OtherLinearFeetTotal == another.OtherLinearFeetTotal
                    && one.LifeCountTotal == another.LifeCountTotal
                    && one.ColorLifeCountTotal == another.ColorLifeCountTotal
                    && one.OtherBlackAndWhite == another.OtherBlackAndWhite)
            {
                // Reached only when the base overload returned true and every gateway-specific
                // property in the chain is equal as well.
                return true;
            }

            // Returned for the first mismatch either in the shared DeviceCounters properties or in
            // any gateway-only counter; the caller cannot tell from the result which property
            // differed.
            return false;
        }
    }
}
