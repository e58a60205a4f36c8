/*
 * Decides whether a Toners reading matches a stored TonerModel by comparing their eight color
 * toner levels plus the waste level. Predicted dates and pages-to-empty values are not part of the
 * check.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.DataAccess.Data.Device.Models;
using System;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    internal class TonersComparer
    {
        /// <summary>
        /// Lazy&lt;T&gt; creates the single instance on the first read of Instance; its default
        /// mode lets only one thread run the factory.
        /// </summary>
        private static readonly Lazy<TonersComparer> lazyInstance = new Lazy<TonersComparer>(
            () => new TonersComparer()
        );

        internal static TonersComparer Instance => lazyInstance.Value;

        internal static bool AreEqual(Toners one, TonerModel another)
        {
            // A null on either side makes the result false, so two nulls do not count as equal.
            // Every level must match exactly for true.
            if (one != null &&
                another != null &&
                one.Black == another.Black &&
                one.Black2 == another.Black2 &&
                one.Cyan == another.Cyan &&
                one.Cyan2 == another.Cyan2 &&
                one.Magenta == another.Magenta &&
                one.Magenta2 == another.Magenta2 &&
                one.Yellow == another.Yellow &&
                one.Yellow2 == another.Yellow2 &&
                one.Waste == another.Waste)
            {
                return true;
            }

            return false;
        }
    }
}
