using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Writes the date of a UTC date and time in the local time of the server, with the short
    /// (date only) format of the parameters.
    /// </summary>
    public class SimpleLocalDateTimeFormater : TypedColumnFormater<DateTime>
    {
        public static SimpleLocalDateTimeFormater Instance { get; } = new SimpleLocalDateTimeFormater();

        /// <inheritdoc/>
        public override string FormatTypedValue(FormatColumnParameters parameters, DateTime value)
        {
            if (value == DateTime.MinValue)
            {
                return string.Empty;
            }

            var local = value.Kind == DateTimeKind.Local ? value : DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime();
            return string.IsNullOrEmpty(parameters?.SimpleDateFormat)
                ? local.ToString("d", System.Globalization.CultureInfo.InvariantCulture)
                : local.ToString(parameters.SimpleDateFormat, parameters.Culture);
        }
    }
}
