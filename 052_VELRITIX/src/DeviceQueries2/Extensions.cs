/*
 * Small helpers for dashboard lists: two comparison methods that fit the Comparison delegate taken
 * by List.Sort, and a formatter that renders strings as a quoted, comma-separated list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeviceQueries2
{
    internal static class SortComparers
    {
        #region Internal Methods

        /// <summary>
        /// Orders by Total ascending with null totals first: null against 5 gives -1, 7 against 5
        /// gives 1, and two nulls count as equal.
        /// </summary>
        internal static int CompareByTotal (VELRITIX.Utility.DomainModel.Dashboard.HighestDeviceCountersPerModel device1,
                                            VELRITIX.Utility.DomainModel.Dashboard.HighestDeviceCountersPerModel highestDevice2)
        {
            if (device1.Total == null && highestDevice2.Total == null)
                return 0;

            if (device1.Total == null)
                return -1;

            if (highestDevice2.Total == null)
                return 1;

            if (device1.Total > highestDevice2.Total)
                return 1;

            if (device1.Total < highestDevice2.Total)
                return -1;

            return 0;
        }

        /// <summary>
        /// Ascending by remaining days, so 3 sorts before 10; ReadFewestRemainingDays uses it to
        /// put the most urgent toners first.
        /// </summary>
        internal static int CompareByRemainingDays (VELRITIX.Utility.DomainModel.Dashboard.FewestRemainingDaysPerModel device1,
                                                    VELRITIX.Utility.DomainModel.Dashboard.FewestRemainingDaysPerModel device2)
        {
            if (device1.ExpectedRemainingDays > device2.ExpectedRemainingDays)
                return 1;

            if (device1.ExpectedRemainingDays < device2.ExpectedRemainingDays)
                return -1;

            return 0;
        }

        #endregion Internal Methods
    }

    internal static class QuotedListFormatter
    {
        #region Internal Methods

        /// <summary>
        /// Wraps each item in single quotes and joins with commas, so a and b give 'a','b'; an
        /// empty sequence gives an empty string.
        /// </summary>
        internal static String JoinQuoted (IEnumerable<string> list)
        {
            return string.Join (",", list.Select (item => "'" + item + "'"));
        }

        #endregion Internal Methods
    }
}
