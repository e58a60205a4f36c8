/*
 * Decides whether two device counter snapshots hold the same values, one property at a time.
 * AreCountersEqual first hands the pair to GeneralCountersComparer.AreEqual. It then checks the
 * page-size, color-tier, duplex and layout counters of DeviceCounters. AreGatewayCountersEqual
 * reuses that whole check for DeviceCountersGateway objects and adds the gateway-specific totals,
 * sums, scan, usage and other counters. Both methods are static and keep no state, so they need no
 * setup and can be called in any order from inside the assembly. Each returns true only when every
 * comparison in its chain holds.
 */
using VELRITIX.DataAccess.Data.Device.Helpers;
using VELRITIX.Utility.DomainModel.Device;

namespace DeviceQueries2
{
    /// <summary>
    /// Declares only static members and no fields, so an instance would carry nothing. Its internal
    /// visibility limits callers to this assembly.
    /// </summary>
    internal class CounterComparer
    {
        /// <summary>
        /// Returns true only when GeneralCountersComparer.AreEqual accepts the pair and each
        /// property listed below has equal values on first and second. The answer is a plain yes or
        /// no. It does not report which counter differed, so a caller that needs the differing
        /// field must compare again itself. Because DeviceCountersGateway objects are routed
        /// through this method too, any property added to or removed from this chain also changes
        /// the gateway comparison.
        /// </summary>
        internal static bool AreCountersEqual(DeviceCounters first, DeviceCounters second)
        {
            // The general comparer runs first, and && short-circuits, so the first mismatch ends
            // the chain. For example, say the general check passes and A3Total is 120 on first and
            // 121 on second. The A3 terms before A3Total pass, A3Total yields false, and none of
            // the A4 through TwoInOneTotal terms are evaluated. A DeviceCounters property that is
            // in neither this chain nor the general comparer never affects the result. Two
            // snapshots that differ only there count as equal, so a newly added counter has to be
            // appended here to be compared.
            return GeneralCountersComparer.AreEqual(first, second)
                && first.A3BlackAndWhite == second.A3BlackAndWhite
                && first.A3FullColor == second.A3FullColor
                && first.A3FullColorHigh == second.A3FullColorHigh
                && first.A3FullColorLow == second.A3FullColorLow
                && first.A3FullColorMiddle == second.A3FullColorMiddle
                && first.A3SingleColor == second.A3SingleColor
                && first.A3Total == second.A3Total
                && first.A4BlackAndWhite == second.A4BlackAndWhite
                && first.A4FullColor == second.A4FullColor
                && first.A4FullColorHigh == second.A4FullColorHigh
                && first.A4FullColorLow == second.A4FullColorLow
                && first.A4FullColorMiddle == second.A4FullColorMiddle
                && first.A4SingleColor == second.A4SingleColor
                && first.A4Total == second.A4Total
                && first.A5BlackAndWhite == second.A5BlackAndWhite
                && first.A5FullColor == second.A5FullColor
                && first.A5FullColorHigh == second.A5FullColorHigh
                && first.A5FullColorLow == second.A5FullColorLow
                && first.A5FullColorMiddle == second.A5FullColorMiddle
                && first.A5SingleColor == second.A5SingleColor
                && first.A5Total == second.A5Total
                && first.B4BlackAndWhite == second.B4BlackAndWhite
                && first.B4FullColor == second.B4FullColor
                && first.B4FullColorHigh == second.B4FullColorHigh
                && first.B4FullColorLow == second.B4FullColorLow
                && first.B4FullColorMiddle == second.B4FullColorMiddle
                && first.B4SingleColor == second.B4SingleColor
                && first.B4Total == second.B4Total
                && first.B5BlackAndWhite == second.B5BlackAndWhite
                && first.B5FullColor == second.B5FullColor
                && first.B5FullColorHigh == second.B5FullColorHigh
                && first.B5FullColorLow == second.B5FullColorLow
                && first.B5FullColorMiddle == second.B5FullColorMiddle
                && first.B5SingleColor == second.B5SingleColor
                && first.B5Total == second.B5Total
                && first.Banner1BlackAndWhite == second.Banner1BlackAndWhite
                && first.Banner1FullColor == second.Banner1FullColor
                && first.Banner1FullColorHigh == second.Banner1FullColorHigh
                && first.Banner1FullColorLow == second.Banner1FullColorLow
                && first.Banner1FullColorMiddle == second.Banner1FullColorMiddle
                && first.Banner1SingleColor == second.Banner1SingleColor
                && first.Banner1Total == second.Banner1Total
                && first.Banner2BlackAndWhite == second.Banner2BlackAndWhite
                && first.Banner2FullColor == second.Banner2FullColor
                && first.Banner2FullColorHigh == second.Banner2FullColorHigh
                && first.Banner2FullColorLow == second.Banner2FullColorLow
                && first.Banner2FullColorMiddle == second.Banner2FullColorMiddle
                && first.Banner2SingleColor == second.Banner2SingleColor
                && first.Banner2Total == second.Banner2Total
                && first.CopierFullColor == second.CopierFullColor
                && first.CopierFullColorHigh == second.CopierFullColorHigh
                && first.CopierFullColorLow == second.CopierFullColorLow
                && first.CopierFullColorMiddle == second.CopierFullColorMiddle
                && first.CopierSingleColor == second.CopierSingleColor
                && first.DuplexOneSided == second.DuplexOneSided
                && first.DuplexTotal == second.DuplexTotal
                && first.DuplexTwoSided == second.DuplexTwoSided
                && first.FolioBlackAndWhite == second.FolioBlackAndWhite
                && first.FolioFullColor == second.FolioFullColor
                && first.FolioFullColorHigh == second.FolioFullColorHigh
                && first.FolioFullColorLow == second.FolioFullColorLow
                && first.FolioFullColorMiddle == second.FolioFullColorMiddle
                && first.FolioSingleColor == second.FolioSingleColor
                && first.FolioTotal == second.FolioTotal
                && first.FourInOneTotal == second.FourInOneTotal
                && first.LedgerBlackAndWhite == second.LedgerBlackAndWhite
                && first.LedgerFullColor == second.LedgerFullColor
                && first.LedgerFullColorHigh == second.LedgerFullColorHigh
                && first.LedgerFullColorLow == second.LedgerFullColorLow
                && first.LedgerFullColorMiddle == second.LedgerFullColorMiddle
                && first.LedgerSingleColor == second.LedgerSingleColor
                && first.LedgerTotal == second.LedgerTotal
                && first.LegalBlackAndWhite == second.LegalBlackAndWhite
                && first.LegalFullColor == second.LegalFullColor
                && first.LegalFullColorHigh == second.LegalFullColorHigh
                && first.LegalFullColorLow == second.LegalFullColorLow
                && first.LegalFullColorMiddle == second.LegalFullColorMiddle
                && first.LegalSingleColor == second.LegalSingleColor
                && first.LegalTotal == second.LegalTotal
                && first.LetterBlackAndWhite == second.LetterBlackAndWhite
                && first.LetterFullColor == second.LetterFullColor
                && first.LetterFullColorHigh == second.LetterFullColorHigh
                && first.LetterFullColorLow == second.LetterFullColorLow
                && first.LetterFullColorMiddle == second.LetterFullColorMiddle
                && first.LetterSingleColor == second.LetterSingleColor
                && first.LetterTotal == second.LetterTotal
                && first.OneInOneTotal == second.OneInOneTotal
                && first.Other1BlackAndWhite == second.Other1BlackAndWhite
                && first.Other1FullColor == second.Other1FullColor
                && first.Other1FullColorHigh == second.Other1FullColorHigh
                && first.Other1FullColorLow == second.Other1FullColorLow
                && first.Other1FullColorMiddle == second.Other1FullColorMiddle
                && first.Other1SingleColor == second.Other1SingleColor
                && first.Other1Total == second.Other1Total
                && first.Other2BlackAndWhite == second.Other2BlackAndWhite
                && first.Other2FullColor == second.Other2FullColor
                && first.Other2FullColorHigh == second.Other2FullColorHigh
                && first.Other2FullColorLow == second.Other2FullColorLow
                && first.Other2FullColorMiddle == second.Other2FullColorMiddle
                && first.Other2SingleColor == second.Other2SingleColor
                && first.Other2Total == second.Other2Total
                && first.PrinterFullColor == second.PrinterFullColor
                && first.PrinterFullColorHigh == second.PrinterFullColorHigh
                && first.PrinterFullColorLow == second.PrinterFullColorLow
                && first.PrinterFullColorMiddle == second.PrinterFullColorMiddle
                && first.SimplexTotal == second.SimplexTotal
                && first.StatementBlackAndWhite == second.StatementBlackAndWhite
                && first.StatementFullColor == second.StatementFullColor
                && first.StatementFullColorHigh == second.StatementFullColorHigh
                && first.StatementFullColorLow == second.StatementFullColorLow
                && first.StatementFullColorMiddle == second.StatementFullColorMiddle
                && first.StatementSingleColor == second.StatementSingleColor
                && first.StatementTotal == second.StatementTotal
                && first.TwoInOneTotal == second.TwoInOneTotal;
        }

        /// <summary>
        /// Extends the base check to gateway snapshots. Both arguments are passed unchanged to
        /// AreCountersEqual, which accepts them where DeviceCounters is expected. The gateway-only
        /// counters are read only after that call returns true, so a base mismatch decides the
        /// answer on its own.
        /// </summary>
        internal static bool AreGatewayCountersEqual(DeviceCountersGateway first, DeviceCountersGateway second)
        {
            // Take two gateway snapshots whose base counters all match but whose FaxTotal is 40 on
            // one and 41 on the other. AreCountersEqual returns true, and the CopierSum through
            // PrinterSingleColor terms pass. FaxTotal then fails, and the method returns false
            // without reading FaxSum or any later property. If instead a base counter such as
            // LetterTotal differed, false would come back before any gateway-only property is
            // read. PrinterSingleColor and OtherBlackAndWhite are compared only in this chain, not
            // in the base list above. As in the base method, a gateway property missing from this
            // chain never influences the result.
            return AreCountersEqual(first, second)
                && first.CopierSum == second.CopierSum
                && first.CopierTwoColor == second.CopierTwoColor
                && first.PrinterSum == second.PrinterSum
                && first.PrinterTwoColor == second.PrinterTwoColor
                && first.PrinterSingleColor == second.PrinterSingleColor
                && first.FaxTotal == second.FaxTotal
                && first.FaxSum == second.FaxSum
                && first.OtherTotal == second.OtherTotal
                && first.OtherSum == second.OtherSum
                && first.OtherFullColor == second.OtherFullColor
                && first.OtherTwoColor == second.OtherTwoColor
                && first.OtherSingleColor == second.OtherSingleColor
                && first.TotalSum == second.TotalSum
                && first.TotalTwoColor == second.TotalTwoColor
                && first.TotalLow == second.TotalLow
                && first.TotalMiddle == second.TotalMiddle
                && first.TotalHigh == second.TotalHigh
                && first.LargeTotal == second.LargeTotal
                && first.LargeBlackAndWhite == second.LargeBlackAndWhite
                && first.LargeSum == second.LargeSum
                && first.LargeFullColor == second.LargeFullColor
                && first.LargeTwoColor == second.LargeTwoColor
                && first.LargeSingleColor == second.LargeSingleColor
                && first.DuplexLarge == second.DuplexLarge
                && first.DuplexDoubleClick == second.DuplexDoubleClick
                && first.ScannedCopierBlackAndWhite == second.ScannedCopierBlackAndWhite
                && first.ScannedCopierSum == second.ScannedCopierSum
                && first.ScannedFaxBlackAndWhite == second.ScannedFaxBlackAndWhite
                && first.ScannedFaxSum == second.ScannedFaxSum
                && first.ScannedEmailTotal == second.ScannedEmailTotal
                && first.ScannedEmailBlackAndWhite == second.ScannedEmailBlackAndWhite
                && first.ScannedEmailSum == second.ScannedEmailSum
                && first.ScannedNetTotal == second.ScannedNetTotal
                && first.ScannedNetBlackAndWhite == second.ScannedNetBlackAndWhite
                && first.ScannedNetSum == second.ScannedNetSum
                && first.ScannedTotalBlackAndWhite == second.ScannedTotalBlackAndWhite
                && first.ScannedTotalSum == second.ScannedTotalSum
                && first.UsagePrintTotal == second.UsagePrintTotal
                && first.UsagePrintBlackAndWhite == second.UsagePrintBlackAndWhite
                && first.UsagePrintSum == second.UsagePrintSum
                && first.UsagePrintFullColor == second.UsagePrintFullColor
                && first.UsagePrintTwoColor == second.UsagePrintTwoColor
                && first.UsagePrintSingleColor == second.UsagePrintSingleColor
                && first.UsageScanTotal == second.UsageScanTotal
                && first.UsageScanBlackAndWhite == second.UsageScanBlackAndWhite
                && first.UsageScanSum == second.UsageScanSum
                && first.UsageProfessionalTotal == second.UsageProfessionalTotal
                && first.UsageProfessionalAccentTotal == second.UsageProfessionalAccentTotal
                && first.UsageOfficeTotal == second.UsageOfficeTotal
                && first.UsageOfficeAccentTotal == second.UsageOfficeAccentTotal
                && first.OtherDevelopTotal == second.OtherDevelopTotal
                && first.OtherDevelopBlackAndWhite == second.OtherDevelopBlackAndWhite
                && first.OtherDevelopSum == second.OtherDevelopSum
                && first.OtherStapleTotal == second.OtherStapleTotal
                && first.OtherDoubleClickTotal == second.OtherDoubleClickTotal
                && first.OtherDoubleClickBlackAndWhite == second.OtherDoubleClickBlackAndWhite
                && first.OtherDoubleClickSum == second.OtherDoubleClickSum
                && first.OtherDoubleClickFullColor == second.OtherDoubleClickFullColor
                && first.OtherDoubleClickTwoColor == second.OtherDoubleClickTwoColor
                && first.OtherDoubleClickSingleColor == second.OtherDoubleClickSingleColor
                && first.OtherFaxSendTotal == second.OtherFaxSendTotal
                && first.OtherFaxReceiveTotal == second.OtherFaxReceiveTotal
                && first.OtherConfigurationTotal == second.OtherConfigurationTotal
                && first.OtherLinearFeetTotal == second.OtherLinearFeetTotal
                && first.LifeCountTotal == second.LifeCountTotal
                && first.ColorLifeCountTotal == second.ColorLifeCountTotal
                && first.OtherBlackAndWhite == second.OtherBlackAndWhite;
        }
    }
}
