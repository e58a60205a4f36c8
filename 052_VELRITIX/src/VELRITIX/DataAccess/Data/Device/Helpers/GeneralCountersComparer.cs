/*
 * Decides whether two DeviceCounters hold identical values for sixteen general counters, the same
 * set and order that the counters overload of DbColumnsHelper ends with; all other counters are
 * ignored.
 */
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    internal class GeneralCountersComparer
    {
        /// <summary>
        /// Returns false when either argument is null, including when both are. The &amp;&amp;
        /// chain stops at the first null check or differing field, so fields after a mismatch are
        /// never read.
        /// </summary>
        internal static bool AreEqual(DeviceCounters one, DeviceCounters another)
        {
            return one != null && another != null && (
                one.TotalBlackWhiteResult == another.TotalBlackWhiteResult &&
                one.TotalCopierPagesResult == another.TotalCopierPagesResult &&
                one.FaxBlackAndWhite == another.FaxBlackAndWhite &&
                one.TotalPrintedPagesResult == another.TotalPrintedPagesResult &&
                one.TotalTotal == another.TotalTotal &&
                one.TotalScannedPagesResult == another.TotalScannedPagesResult &&
                one.TotalFullColorResult == another.TotalFullColorResult &&
                one.FullColorPrintedPagesLevel1 == another.FullColorPrintedPagesLevel1 &&
                one.FullColorPrintedPagesLevel2 == another.FullColorPrintedPagesLevel2 &&
                one.FullColorPrintedPagesLevel3 == another.FullColorPrintedPagesLevel3 &&
                one.TotalSingleColorResult == another.TotalSingleColorResult &&
                one.CopierTotalScaned == another.CopierTotalScaned &&
                one.FaxTotalScaned == another.FaxTotalScaned &&
                one.OtherTotalScaned == another.OtherTotalScaned &&
                one.CopierBlackAndWhite == another.CopierBlackAndWhite &&
                one.PrinterBlackAndWhite == another.PrinterBlackAndWhite);
        }
    }
}
