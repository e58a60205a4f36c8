/*
 * Formats column values with a function given by the caller and, on import, reads text back with
 * an optional second function.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Formats with a given function and, on import, reads back with a second one.
    /// </summary>
    public class FormulaFormater<T> : TypedColumnFormater<T>, IImportFormater
    {
        private readonly Func<T, string> format;
        private readonly Func<string, T> convertBack;

        public FormulaFormater(Func<T, string> format, Func<string, T> convertBack = null)
        {
            // The format function is required, while the read-back function is optional.
            this.format = format ?? throw new ArgumentNullException(nameof(format));
            this.convertBack = convertBack;
        }

        /// <inheritdoc/>
        public override string FormatTypedValue(FormatColumnParameters parameters, T value)
        {
            return format(value);
        }

        /// <inheritdoc/>
        public object ConvertBack(FormatColumnParameters parameters, string value)
        {
            // Without a read-back function the raw string is returned; exceptions from the
            // function reach the caller.
            return convertBack != null ? convertBack(value) : value;
        }
    }
}
