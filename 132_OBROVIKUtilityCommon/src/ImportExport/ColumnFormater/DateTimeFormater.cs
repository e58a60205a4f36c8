using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Writes a date and time with the date format of the parameters, as it is stored.
    /// </summary>
    public class DateTimeFormater : TypedColumnFormater<DateTime>
    {
        public static DateTimeFormater Instance { get; } = new DateTimeFormater();

        /// <inheritdoc/>
        public override string FormatTypedValue(FormatColumnParameters parameters, DateTime value)
        {
            return Format(parameters, value);
        }

        internal static string Format(FormatColumnParameters parameters, DateTime value)
        {
            if (value == DateTime.MinValue)
            {
                return string.Empty;
            }

            return string.IsNullOrEmpty(parameters?.DateFormat)
                ? value.ToString(System.Globalization.CultureInfo.InvariantCulture)
                : value.ToString(parameters.DateFormat, parameters.Culture);
        }
    }
}
