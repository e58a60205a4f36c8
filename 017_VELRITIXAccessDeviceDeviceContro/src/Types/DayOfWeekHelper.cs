using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    ///  Helper class for work with days
    /// </summary>
    public sealed class DayOfWeekHelper
    {

        #region DAYS

        /// <summary>
        ///  Sunday
        /// </summary>
        public const string Sunday = "Sunday";

        /// <summary>
        ///  Monday
        /// </summary>
        public const string Monday = "Monday";

        /// <summary>
        ///  Tuesday
        /// </summary>
        public const string Tuesday = "Tuesday";

        /// <summary>
        ///  Wednesday
        /// </summary>
        public const string Wednesday = "Wednesday";

        /// <summary>
        ///  Thursday
        /// </summary>
        public const string Thursday = "Thursday";

        /// <summary>
        ///  Friday
        /// </summary>
        public const string Friday = "Friday";

        /// <summary>
        ///  Saturday
        /// </summary>
        public const string Saturday = "Saturday";

        #endregion

        /// <summary>
        /// Determines whether object's dayOfWeek have value Sunday
        /// </summary>
        /// <param name="dayOfWeek">DayOfWeek</param>
        /// <returns>true-if dayOfWeek==Sunday; otherwise, false</returns>
        public static bool IsSunday(string dayOfWeek)
        {
            // Day names are compared as ordinal, case-sensitive English strings, so "sunday" does
            // not match. A null dayOfWeek throws NullReferenceException, as in every check below.
            return dayOfWeek.Equals(Sunday);
        }

        /// <summary>
        /// Determines whether object's dayOfWeek have value Monday
        /// </summary>
        /// <param name="dayOfWeek">DayOfWeek</param>
        /// <returns>true-if dayOfWeek==Monday; otherwise, false</returns>
        public static bool IsMonday(string dayOfWeek)
        {
            // Case-sensitive match against "Monday".
            return dayOfWeek.Equals(Monday);
        }

        /// <summary>
        /// Determines whether object's dayOfWeek have value Tuesday
        /// </summary>
        /// <param name="dayOfWeek">DayOfWeek</param>
        /// <returns>true-if dayOfWeek==Tuesday; otherwise, false</returns>
        public static bool IsTuesday(string dayOfWeek)
        {
            // Case-sensitive match against "Tuesday".
            return dayOfWeek.Equals(Tuesday);
        }

        /// <summary>
        /// Determines whether object's dayOfWeek have value Wednesday
        /// </summary>
        /// <param name="dayOfWeek">DayOfWeek</param>
        /// <returns>true-if dayOfWeek==Wednesday; otherwise, false</returns>
        public static bool IsWednesday(string dayOfWeek)
        {
            // Case-sensitive match against "Wednesday".
            return dayOfWeek.Equals(Wednesday);
        }

        /// <summary>
        /// Determines whether object's dayOfWeek have value Thursday
        /// </summary>
        /// <param name="dayOfWeek">DayOfWeek</param>
        /// <returns>true-if dayOfWeek==Thursday; otherwise, false</returns>
        public static bool IsThursday(string dayOfWeek)
        {
            // Case-sensitive match against "Thursday".
            return dayOfWeek.Equals(Thursday);
        }

        /// <summary>
        /// Determines whether object's dayOfWeek have value Friday
        /// </summary>
        /// <param name="dayOfWeek">DayOfWeek</param>
        /// <returns>true-if dayOfWeek==Friday; otherwise, false</returns>
        public static bool IsFriday(string dayOfWeek)
        {
            // Case-sensitive match against "Friday".
            return dayOfWeek.Equals(Friday);
        }

        /// <summary>
        /// Determines whether object's dayOfWeek have value Saturday 
        /// </summary>
        /// <param name="dayOfWeek">DayOfWeek</param>
        /// <returns>true-if dayOfWeek==Saturday; otherwise, false</returns>
        public static bool IsSaturday(string dayOfWeek)
        {
            // Case-sensitive match against "Saturday".
            return dayOfWeek.Equals(Saturday);
        }

    }
}
