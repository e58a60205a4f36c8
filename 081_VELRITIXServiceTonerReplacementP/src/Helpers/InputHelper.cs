using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;
using System;
using System.Collections.Generic;
using System.IO;

namespace VELRITIX.Service.TonerReplacementPrediction.Helpers
{
    /// <summary>
    /// Turns the raw device history CSV into typed toner and counter readings. A row is rejected
    /// only when its date or toner level fails to parse.
    /// </summary>
    public class InputHelper
    {
        /// <summary>
        /// Parses the given string as a System.DateTime.
        /// </summary>
        /// <param name="str">The string to parse.</param>
        /// <param name="result">
        /// When the method returns, contains the result of successfully parsing
        /// or DateTime.MinValue on failure.
        /// </param>
        /// <returns>
        /// true if str was successfully parsed;
        /// otherwise, false.
        /// </returns>
        private static bool TryParse(string str, out DateTime result)
        {
            // Convert.ToDateTime follows the current culture, so the same text may parse
            // differently on another host.
            try
            {
                result = Convert.ToDateTime(str);
                return true;
            }
            catch
            {
                // DateTime.MinValue is returned only with false, and callers act on the bool
                // alone.
                result = DateTime.MinValue;
                return false;
            }
        }

        /// <summary>
        /// Parses the given string as a System.UInt16.
        /// </summary>
        /// <param name="str">The string to parse.</param>
        /// <param name="result">
        /// When the method returns, contains the result of successfully parsing
        /// or 0 on failure.
        /// </param>
        /// <returns>
        /// true if str was successfully parsed;
        /// otherwise, false.
        /// </returns>
        private static bool TryParse(string str, out ushort result)
        {
            try
            {
                // A leading '-' is rejected before conversion, so "-0" also counts as invalid
                // rather than parsing to 0.
                if (str.Length > 0 && str[0] == '-')
                {
                    throw new InvalidDataException("The level should be positive integer");
                }
                // Values above 65535, blanks and non-digits throw here and end up as a false
                // return.
                result = Convert.ToUInt16(str);
                return true;
            }
            catch
            {
                result = 0;
                return false;
            }
        }

        /// <summary>
        /// Parses the given string as a System.UInt32.
        /// </summary>
        /// <param name="str">The string to parse.</param>
        /// <param name="result">
        /// When the method returns, contains the result of successfully parsing
        /// or 0 on failure.
        /// </param>
        /// <returns>
        /// true if str was successfully parsed;
        /// otherwise, false.
        /// </returns>
        private static bool TryParse(string str, out uint result)
        {
            try
            {
                // A leading '-' is rejected before conversion, so "-0" also counts as invalid
                // rather than parsing to 0.
                if (str.Length > 0 && str[0] == '-')
                {
                    throw new InvalidDataException("The counter should be positive integer");
                }
                // Values above 4294967295, blanks and non-digits throw here and end up as a false
                // return.
                result = Convert.ToUInt32(str);
                return true;
            }
            catch
            {
                result = 0;
                return false;
            }
        }
        /// <summary>
        /// Parses the device history CSV file into toner level readings and device counter readings.
        /// </summary>
        /// <param name="deviceHistoryCsv">The CSV file that contains devices history.</param>
        /// <param name="tonerHistory">List<Tuple<date, tonerLevel>>.</param>
        /// <param name="counterHistory">List<Tuple<date, counter>>.</param>
        /// <param name="invalidRows">Rows that could not be parsed.</param>
        public static void ParseDeviceHistoryCsv(
            DeviceHistoryCsv deviceHistoryCsv, 
            out IList<Tuple<DateTime, ushort>> tonerHistory, 
            out IList<Tuple<DateTime, uint>> counterHistory,
            out IList<string> invalidRows)
        {
            // All three lists are created before any parsing, so callers always get non-null
            // lists, even for empty data.
            invalidRows = new List<string>();
            tonerHistory = new List<Tuple<DateTime, ushort>>();
            counterHistory = new List<Tuple<DateTime, uint>>();
            // Both CRLF and LF endings are accepted. Empty lines are kept, and a trailing newline
            // produces a final empty row that fails the date parse and goes to invalidRows.
            var rows = deviceHistoryCsv.Data.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            foreach (var row in rows)
            {
                // The split is a plain comma split, so quoted fields that contain commas shift the
                // column positions.
                var cols = row.Split(',');

                // Column 0 holds the date. A row without a valid date is kept verbatim in
                // invalidRows.
                if (!InputHelper.TryParse(cols[0], out DateTime date))
                {
                    invalidRows.Add(row);
                    continue;
                }

                // Column 2 holds the toner level, which must fit a ushort. A bad or missing level
                // rejects the whole row, even when its counter is valid.
                if (cols.Length < 3 || !InputHelper.TryParse(cols[2], out ushort tonerLevel))
                {
                    invalidRows.Add(row);
                    continue;
                }

                // The toner reading is recorded before the counter check, so counterHistory can
                // have fewer entries than tonerHistory.
                tonerHistory.Add(new Tuple<DateTime, ushort>(date, tonerLevel));

                // Column 5 holds the page counter. An unparsable or missing counter is dropped
                // silently, and the row is not marked invalid.
                if (cols.Length > 5 && InputHelper.TryParse(cols[5], out uint counter))
                {
                    counterHistory.Add(new Tuple<DateTime, uint>(date, counter));
                }
            }
        }
    }
}
