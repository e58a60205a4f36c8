using System;
using System.Xml.Serialization;


namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    ///  Helper class for report interval representation
    /// </summary>
    public sealed class ScheduledReportIntervalHelper
    {
        #region REPORT INTERVAL

        /// <summary>
        /// No scheduled report.
        /// </summary>
        public const string None = "None";

        /// <summary>
        /// Monthly report.
        /// </summary>
        public const string Month = "Monthly";

        /// <summary>
        /// Weekly report.
        /// </summary>
        public const string Week = "Weekly";

        /// <summary>
        /// Daily report.
        /// </summary>
        public const string Day = "Daily";

        /// <summary>
        /// Hourly report.
        /// </summary>
        public const string Time = "Hourly";
        #endregion

        /// <summary>
        /// Determines whether object's reportInterval have value None
        /// </summary>
        /// <param name="reportInterval">value of reportInterval</param>
        /// <returns>true-if reportInterval==None; otherwise, false</returns>
        public static bool IsNone(string reportInterval)
        {
            // Ordinal, case-sensitive match, so "none" does not equal None. A null reportInterval
            // throws NullReferenceException.
            return reportInterval.Equals(None);
        }

        /// <summary>
        /// Determines whether object's reportInterval have value Monthly
        /// </summary>
        /// <param name="reportInterval">value of reportInterval</param>
        /// <returns>true-if reportInterval==Monthly; otherwise, false</returns>
        public static bool IsMonth(string reportInterval)
        {
            // Ordinal, case-sensitive match against "Monthly". A null argument throws.
            return reportInterval.Equals(Month);
        }

        /// <summary>
        /// Determines whether object's reportInterval have value Weekly
        /// </summary>
        /// <param name="reportInterval">value of reportInterval</param>
        /// <returns>true-if reportInterval==Weekly; otherwise, false</returns>
        public static bool IsWeek(string reportInterval)
        {
            // Ordinal, case-sensitive match against "Weekly". A null argument throws.
            return reportInterval.Equals(Week);
        }

        /// <summary>
        /// Determines whether object's reportInterval have value Daily
        /// </summary>
        /// <param name="reportInterval">reportInterval</param>
        /// <returns>true-if reportInterval==Daily; otherwise, false</returns>
        public static bool IsDay(string reportInterval)
        {
            // Ordinal, case-sensitive match against "Daily". A null argument throws.
            return reportInterval.Equals(Day);
        }

        /// <summary>
        /// Determines whether object's reportInterval have value  Hourly
        /// </summary>
        /// <param name="reportInterval">value of reportInterval</param>
        /// <returns>true-if reportInterval== Hourly; otherwise, false</returns>
        public static bool IsTime(string reportInterval)
        {
            // The constant is named Time but holds "Hourly". A null argument throws.
            return reportInterval.Equals(Time);
        }
    }
}
