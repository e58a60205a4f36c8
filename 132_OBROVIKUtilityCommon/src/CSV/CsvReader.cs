/*
 * Reads CSV text one row at a time as a small state machine over characters, tracking whether it
 * is inside a quoted field. Rows end at CR, LF or CRLF outside quotes; a line break inside quotes
 * stays in the field. ReadAllLines repeats ReadLine until it returns null.
 */
using System.Text;

namespace OBROVIK.Utility.Common.CSV
{
    /// <summary>
    /// Reads CSV rows (comma separated; quoted fields may hold commas, doubled quotes and line
    /// breaks). The encoding is taken from the byte order mark, UTF-8 without one.
    /// </summary>
    public class CsvReader
    {
        private const char Separator = ',';
        private readonly TextReader reader;

        public CsvReader(Stream stream)
        {
            // The third argument turns on byte order mark detection, with UTF-8 as the default;
            // the reader is never disposed, so the stream stays open.
            reader = new StreamReader(stream, Encoding.UTF8, true);
        }

        /// <summary>
        /// Reads all remaining rows.
        /// </summary>
        public IList<IList<string>> ReadAllLines()
        {
            var result = new List<IList<string>>();
            List<string> line;
            while ((line = ReadLine()) != null)
            {
                result.Add(line);
            }

            return result;
        }

        /// <summary>
        /// Reads the next row; null at the end of the stream.
        /// </summary>
        public List<string> ReadLine()
        {
            // Null is returned only when the stream is already at its end, so an empty line yields
            // a row with one empty field.
            var next = reader.Read();
            if (next < 0)
            {
                return null;
            }

            var fields = new List<string>();
            var field = new StringBuilder();
            var inQuotes = false;
            var fieldWasQuoted = false;

            while (next >= 0)
            {
                var c = (char)next;
                if (inQuotes)
                {
                    if (c == '"')
                    {
                        // A doubled quote inside quotes stands for one quote character: "a""b"
                        // reads as a"b.
                        if (reader.Peek() == '"')
                        {
                            field.Append('"');
                            reader.Read();
                        }
                        else
                        {
                            // Text after the closing quote is appended to the same field, so "ab"c
                            // reads as abc.
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"' && field.Length == 0 && !fieldWasQuoted)
                {
                    inQuotes = true;
                    fieldWasQuoted = true;
                }
                else if (c == Separator)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    fieldWasQuoted = false;
                }
                else if (c == '\r' || c == '\n')
                {
                    // CRLF is consumed as one line end, so it does not produce an extra empty row.
                    if (c == '\r' && reader.Peek() == '\n')
                    {
                        reader.Read();
                    }

                    break;
                }
                else
                {
                    field.Append(c);
                }

                next = reader.Read();
            }

            // The last field is always added, so "a,b," gives three fields, the last one empty; an
            // unclosed quote reads to the end of the stream into one field.
            fields.Add(field.ToString());
            return fields;
        }
    }
}
