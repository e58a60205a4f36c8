using System;
using System.Globalization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Util
{
    /// <summary>
    /// Conversions between <see cref="DateTime"/> and the Unix times (milliseconds or seconds
    /// since 1970-01-01 UTC) that tasks and results store.
    /// </summary>
    public static class DateTimeUtil
    {
        /// <summary>
        /// Milliseconds since the Unix epoch. A local or unspecified time is taken as local time
        /// and converted to UTC first.
        /// </summary>
        public static long DateTimeToMilliSec(DateTime dateTime)
        {
            return new DateTimeOffset(ToUtc(dateTime)).ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// The UTC time for milliseconds since the Unix epoch.
        /// </summary>
        public static DateTime MilliSecToDateTime(this long milliSeconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(milliSeconds).UtcDateTime;
        }

        /// <summary>
        /// Seconds since the Unix epoch.
        /// </summary>
        public static long ToUnixTimeInSeconds(DateTime dateTime)
        {
            return new DateTimeOffset(ToUtc(dateTime)).ToUnixTimeSeconds();
        }

        /// <summary>
        /// Seconds since the Unix epoch; 0 when no time is given.
        /// </summary>
        public static long ToUnixTimeInSeconds(DateTime? dateTime)
        {
            return dateTime.HasValue ? ToUnixTimeInSeconds(dateTime.Value) : 0;
        }

        /// <summary>
        /// The date and time pattern (short date, long time) of the named culture; the invariant
        /// culture's pattern when the name is empty or unknown.
        /// </summary>
        public static string GetDateFormat(string cultureName)
        {
            CultureInfo culture;
            try
            {
                culture = string.IsNullOrEmpty(cultureName) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(cultureName);
            }
            catch (CultureNotFoundException)
            {
                culture = CultureInfo.InvariantCulture;
            }
            return culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern;
        }

        private static DateTime ToUtc(DateTime dateTime)
        {
            return dateTime.Kind == DateTimeKind.Utc ? dateTime : dateTime.ToUniversalTime();
        }
    }
}
