using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace ReportExport
{
    /// <summary>
    /// Represents the description of a column like its name and its value
    /// </summary>
    internal class FormattedValue<T> : IColumnRenderer
    {
        /// <summary>
        /// Gets or sets the description of the column
        /// </summary>
        public string Caption { get; private set; }

        /// <summary>
        /// Gets or sets the value of the column
        /// </summary>
        public T GetValue { get; private set; }

        /// <summary>
        /// Null when the column was built without a formatter; Render then never calls it.
        /// </summary>
        public IColumnFormater GetFormatter { get; private set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public FormattedValue(string columnName, T columnValue, IColumnFormater colFormatter = null)
        {
            Caption = columnName;
            GetValue = columnValue;
            GetFormatter = colFormatter;
        }

        /// <summary>
        /// Formats the result as string
        /// </summary>
        public string Render(FormatColumnParameters parameters = null)
        {
            // A null value renders as an empty cell instead of throwing, so missing counters still
            // produce a row.
            if(GetValue is null)
            {
                return string.Empty;
            }                

            // Without both a formatter and parameters the cell falls back to the value's own
            // ToString, so omitting either one means plain unformatted text.
            if (GetFormatter is null || parameters is null)
            {
                return GetValue.ToString();
            }                

            return GetFormatter.FormatValue(parameters, GetValue);
        }
    }
}
