using System.Text;

namespace OBROVIK.Utility.Common.CSV
{
    /// <summary>
    /// Writes CSV rows (comma separated, CRLF line ends, fields quoted as RFC 4180 asks).
    /// </summary>
    public static class CsvWriter
    {
        private const char Separator = ',';
        private const string LineEnd = "\r\n";

        /// <summary>
        /// Writes one row. With <paramref name="quoteAll"/> every field is enclosed in double
        /// quotes, else only fields that hold a separator, quote or line break.
        /// </summary>
        public static void WriteCsvRow(StreamWriter writer, IEnumerable<string> values, bool quoteAll = true)
        {
            var line = new StringBuilder();
            var first = true;
            foreach (var value in values ?? Enumerable.Empty<string>())
            {
                if (!first)
                {
                    line.Append(Separator);
                }

                line.Append(Escape(value, quoteAll));
                first = false;
            }

            line.Append(LineEnd);
            writer.Write(line.ToString());
        }

        /// <summary>
        /// Writes the given number of empty rows.
        /// </summary>
        public static void WriteEmptyRows(StreamWriter writer, int count)
        {
            for (var i = 0; i < count; i++)
            {
                writer.Write(LineEnd);
            }
        }

        private static string Escape(string value, bool quoteAll)
        {
            value ??= string.Empty;
            var needsQuotes = quoteAll || value.IndexOfAny(new[] { Separator, '"', '\r', '\n' }) >= 0;
            return needsQuotes ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}
