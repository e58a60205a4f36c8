using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Writes a UTC date and time in the local time of the server, with the date format of the
    /// parameters.
    /// </summary>
    public class LocalDateTimeFormater : TypedColumnFormater<DateTime>
    {
        public static LocalDateTimeFormater Instance { get; } = new LocalDateTimeFormater();

        /// <inheritdoc/>
        public override string FormatTypedValue(FormatColumnParameters parameters, DateTime value)
        {
            if (value == DateTime.MinValue)
            {
                return string.Empty;
            }

            var local = value.Kind == DateTimeKind.Local ? value : DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime();
            return DateTimeFormater.Format(parameters, local);
        }
    }
}
