using System;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Contains methods to validate a filter value.
    /// </summary>
    public static class FilterValueValidator
    {
        /// <summary>
        /// Checks if the value is a valid bool.
        /// </summary>
        /// <param name="value">a value to check</param>
        /// <returns>true, if the value is a valid bool, othwerwise, false.</returns>
        public static bool IsValidBool(string value)
        {
            // Only the exact, case-sensitive strings "Yes" and "No" count; "yes" or "true" fail.
            return value == "Yes" || value == "No";
        }

        /// <summary>
        /// Checks if the value is a valid int.
        /// </summary>
        /// <param name="value">a value to check</param>
        /// <returns>true, if the value is a valid int, othwerwise, false.</returns>
        public static bool IsValidInt(string value)
        {
            return int.TryParse(value, out _);
        }

        /// <summary>
        /// Checks if the range value is a valid.
        /// </summary>
        /// <param name="value">a range to check, e.g. 2-3</param>
        /// <returns>true, if the value is a valid range, otherwise, false.</returns>
        public static bool IsValidIntRange(string value)
        {
            // Splitting on '-' means negative bounds never pass: "-2-3" yields three items and is
            // rejected.
            var items = value.Split('-');
            if (items.Length != 2)
            {
                return false;
            }

            if (!int.TryParse(items[0], out int first))
            {
                return false;
            }

            if (!int.TryParse(items[1], out int second))
            {
                return false;
            }

            // The int range must be strictly increasing, so "3-3" fails here although the long and
            // toner ranges accept equal bounds.
            return first < second;
        }

        /// <summary>
        /// Checks if the value is a valid long.
        /// </summary>
        /// <param name="value">a value to check</param>
        /// <returns>true, if the value is a valid long, othwerwise, false.</returns>
        public static bool IsValidLong(string value)
        {
            return long.TryParse(value, out _);
        }

        /// <summary>
        /// Checks if the range value is a valid.
        /// </summary>
        /// <param name="value">a range to check, e.g. 2-3</param>
        /// <returns>true, if the value is a valid range, otherwise, false.</returns>
        public static bool IsValidLongRange(string value)
        {
            var items = value.Split('-');
            if (items.Length != 2)
            {
                return false;
            }

            if (!long.TryParse(items[0], out long first))
            {
                return false;
            }

            if (!long.TryParse(items[1], out long second))
            {
                return false;
            }

            // Equal bounds are allowed, so "5-5" is a valid long range.
            return first <= second;
        }

        /// <summary>
        /// Checks if the value is a valid date and time.
        /// </summary>
        /// <param name="value">a value to check</param>
        /// <returns>true, if the value is a valid date, othwerwise, false.</returns>
        public static bool IsValidDateTime(string value)
        {
            // Parsing follows the current culture, so the same text can pass on one server and
            // fail on another.
            return DateTime.TryParse(value, out _);
        }

        /// <summary>
        /// Checks if the value is a valid enum constant name for a specified type.
        /// </summary>
        /// <typeparam name="T">an enumerated type</typeparam>
        /// <param name="value">a value to check</param>
        /// <returns>true, if the value is a valid enum, othwerwise, false.</returns>
        public static bool IsValidEnum<T>(string value) where T : struct
        {
            // Enum.TryParse also accepts numeric text such as "42" even when no constant has that
            // value.
            return Enum.TryParse(value, out T _);
        }

        /// <summary>
        /// Checks if the value is a valid toner prediction.
        /// </summary>
        /// <param name="value">a value to check</param>
        /// <returns>true, if the value is a valid toner prediction, otherwise, false.</returns>
        public static bool IsValidTonerPrediction(string value)
        {
            if (!int.TryParse(value, out int days))
            {
                return false;
            }

            // The limit shrinks as time passes; days past it would overflow when added to the
            // current date.
            return !(days > (DateTime.MaxValue - DateTime.Now).TotalDays - 1);
        }

        /// <summary>
        /// Checks if the value is a valid toner prediction range, e.g. 1-2.
        /// </summary>
        /// <param name="value">a value to check</param>
        /// <returns>true, if the value is a valid toner prediction range, otherwise, false.</returns>
        public static bool IsValidTonerPredictionRange(string value)
        {
            var items = value.Split('-');
            if (items.Length != 2)
            {
                return false;
            }

            // Computed once so both bounds are checked against the same limit.
            var days = (DateTime.MaxValue - DateTime.Now).TotalDays - 1;
            if (!int.TryParse(items[0], out int first) || first > days)
            {
                return false;
            }

            if (!int.TryParse(items[1], out int second) || second > days)
            {
                return false;
            }

            return first <= second;
        }
    }
}
