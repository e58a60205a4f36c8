/*
 * Converts columns of the current reader row into nullable CLR values. Every converter finds its
 * column by name through one shared lookup that turns both SQL NULL and an absent column into
 * null. Each converter then switches on the runtime type the provider returned, so the same code
 * reads Firebird and SQL Server results whose columns come back as different types, such as flags
 * or enums stored as text.
 */
using System;
using System.Data;
using System.Globalization;

namespace OBROVIK.DataAccess.DbController.Extensions
{
    /// <summary>
    /// Reads a column of the current row by name; a NULL column gives null (or the default of the
    /// enum for <see cref="GetEnum{T}"/>).
    /// </summary>
    public static class DataReaderExtensions
    {
        public static string GetStringNullable(this IDataRecord record, string columnName)
        {
            // Text is returned as is, a byte array is decoded as UTF-8, and any other value is
            // formatted with the invariant culture, so a decimal 1.5 gives "1.5" on every machine.
            var value = GetRaw(record, columnName);
            switch (value)
            {
                case null:
                    return null;
                case string text:
                    return text;
                case byte[] bytes:
                    return System.Text.Encoding.UTF8.GetString(bytes);
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public static int? GetIntNullable(this IDataRecord record, string columnName)
        {
            var value = GetRaw(record, columnName);
            // A value outside the Int32 range makes Convert throw OverflowException instead of
            // wrapping.
            return value == null ? (int?)null : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static long? GetLongNullable(this IDataRecord record, string columnName)
        {
            var value = GetRaw(record, columnName);
            return value == null ? (long?)null : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        public static decimal? GetDecimalNullable(this IDataRecord record, string columnName)
        {
            var value = GetRaw(record, columnName);
            return value == null ? (decimal?)null : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        public static bool? GetBooleanNullable(this IDataRecord record, string columnName)
        {
            var value = GetRaw(record, columnName);
            switch (value)
            {
                case null:
                    return null;
                case bool flag:
                    return flag;
                case string text:
                    // Text is trimmed first. "true" or "False" parse as booleans, "0" and blank
                    // text give false, and any other text such as "1" or "Y" gives true.
                    text = text.Trim();
                    if (bool.TryParse(text, out var parsed))
                    {
                        return parsed;
                    }

                    return text != "0" && text.Length > 0;
                default:
                    // A number counts as true when it is non-zero after conversion to Int64, so 1
                    // and -1 give true and 0 gives false.
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
        }

        public static DateTime? GetDateTimeNullable(this IDataRecord record, string columnName)
        {
            var value = GetRaw(record, columnName);
            switch (value)
            {
                case null:
                    return null;
                case DateTime dateTime:
                    return dateTime;
                case DateTimeOffset offset:
                    // An offset value is converted to UTC, so 10:00 at +02:00 reads as 08:00; a
                    // DateTime keeps whatever kind the provider gave it.
                    return offset.UtcDateTime;
                default:
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads an enum stored as its number or its name; NULL gives default(T).
        /// </summary>
        public static T GetEnum<T>(this IDataRecord record, string columnName)
            where T : struct, Enum
        {
            return GetEnumNullable<T>(record, columnName) ?? default(T);
        }

        public static T? GetEnumNullable<T>(this IDataRecord record, string columnName)
            where T : struct, Enum
        {
            var value = GetRaw(record, columnName);
            switch (value)
            {
                case null:
                    return null;
                case string text:
                    text = text.Trim();
                    // Numeric text such as "3" becomes the member with that number. Other text is
                    // matched by name ignoring case, and an unknown name makes Enum.Parse throw.
                    if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                    {
                        return (T)Enum.ToObject(typeof(T), number);
                    }

                    return (T)Enum.Parse(typeof(T), text, true);
                case bool flag:
                    // A boolean column maps false to 0 and true to 1.
                    return (T)Enum.ToObject(typeof(T), flag ? 1 : 0);
                default:
                    // Enum.ToObject does not check the number, so a value without a named member
                    // still yields a T holding that value.
                    return (T)Enum.ToObject(typeof(T), Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// A column the query does not select reads as null: converters are shared by queries
        /// that select fewer columns (052's toner reader and its latest-toner-levels query).
        /// </summary>
        private static object GetRaw(IDataRecord record, string columnName)
        {
            // Scans the column names one by one, ignoring case; the first matching column wins.
            for (var ordinal = 0; ordinal < record.FieldCount; ordinal++)
            {
                if (string.Equals(record.GetName(ordinal), columnName, StringComparison.OrdinalIgnoreCase))
                {
                    return record.IsDBNull(ordinal) ? null : record.GetValue(ordinal);
                }
            }

            return null;
        }
    }
}
