using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    /// <summary>
    /// Base class for operators which read from the table
    /// "IN TRAY STATUS".
    /// </summary>
    public class BaseInputOp : BaseOperator
    {
        const string TABLE_START_MARKER = "IN TRAY STATUS";
        int columnIndex;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="columnIndex">Index of the column in the table.</param>
        public BaseInputOp(int columnIndex)
        {
            this.columnIndex = columnIndex;
        }

        public override string GetCommand(string initResponse)
        {
            return "@PJL INFO KINTRAYSTATUS";
        }

        /// <summary>
        /// An index of 0 returns the column for every row, joined with ";". An index of n returns
        /// row n, counting from 1. A non-numeric count in the first line makes int.Parse throw.
        /// </summary>
        public override string GetValue(string response, int index)
        {
            string result = "";
            string tableValue = response.Substring(
                response.IndexOf(TABLE_START_MARKER)
                + TABLE_START_MARKER.Length);
            string[] tableRows = tableValue.Split(
                new string[] { "\r\n" },
                StringSplitOptions.RemoveEmptyEntries);

            // The number of lines is located in the first line.
            int linesNumber = int.Parse(tableRows[0].Split(
                    new char[] { ' ', '[' },
                    StringSplitOptions.RemoveEmptyEntries)[0]) - 1;

            // According to the HCPDL output, the first line
            // of the table contains the number of lines,
            // then follows one line with whitespaces. The content starts
            // from the third line.
            List<string> tableContent = new List<string>(linesNumber);

            for (int i = 0; i < linesNumber; ++i)
            {
                tableContent.Add(tableRows[2 + i]);
            }

            // An index larger than the row count, or a table with no rows, ends in the exception
            // below.
            if (tableContent.Count > 0 && tableContent.Count >= index)
            {
                if (0 == index)
                {
                    // The GetAll() call, return all values, separated
                    // with ';'.
                    for (int i = 0; i < tableContent.Count; ++i)
                    {
                        string value = tableContent[i]
                                .Split(
                                    BaseOperator.whiteSpaces,
                                    StringSplitOptions.RemoveEmptyEntries)[columnIndex];

                        result += ParseValue(value) + ";";
                    }

                    // Drops the trailing separator, so "A;B;" becomes "A;B".
                    return result.Substring(0, result.Length - 1);
                }

                // Shifts the 1-based index to the 0-based list position.
                string line = tableContent[index - 1];
                line = line.Trim(BaseOperator.whiteSpaces);
                // columnIndex counts whitespace-separated cells, so a cell that contains spaces
                // moves the columns after it.
                string parameterValue = line.Split(
                                    BaseOperator.whiteSpaces,
                                    StringSplitOptions.RemoveEmptyEntries)[columnIndex];

                return ParseValue(parameterValue);
            }

            throw new CommandCodecException(
                string.Format("Index {0} isn't supported by current device.", index));
        }

        /// <summary>
        /// Overridable method for parsing and trasforming the
        /// value from the table cell.
        /// </summary>
        /// <param name="value">Value as string.</param>
        /// <returns>Parsed value as string.</returns>
        protected virtual string ParseValue(string value)
        {
            return value;
        }
    }
}
