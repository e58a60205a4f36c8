/*
 * Base for column formaters of one type: FormatValue sends values of type T to FormatTypedValue,
 * converts other values with Convert.ChangeType and falls back to ToString when conversion fails.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Column formater for values of one type; a value of another type is written with ToString.
    /// </summary>
    public abstract class TypedColumnFormater<T> : IColumnFormater
    {
        /// <summary>
        /// GetLazy runs at construction, so IoC must be ready before any formater is built.
        /// </summary>
        private readonly Lazy<ILogger<TypedColumnFormater<T>>> lazyLog = IoC.Instance().GetLazy<ILogger<TypedColumnFormater<T>>>();

        protected ILogger<TypedColumnFormater<T>> Log => lazyLog.Value;

        /// <summary>
        /// Text of the typed value for export.
        /// </summary>
        public abstract string FormatTypedValue(FormatColumnParameters parameters, T value);

        /// <inheritdoc/>
        public string FormatValue(FormatColumnParameters parameters, object value)
        {
            if (value is T typed)
            {
                return FormatTypedValue(parameters, typed);
            }

            if (value == null)
            {
                // For a reference or Nullable T, null is passed on to FormatTypedValue; for a
                // plain value type it becomes an empty string.
                return default(T) == null ? FormatTypedValue(parameters, default) : string.Empty;
            }

            try
            {
                // Converts to the underlying type of a Nullable, so a long 5 for T int? is
                // formatted as 5.
                return FormatTypedValue(parameters, (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)));
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                Log?.LogDebug("FormatValue. Value '{0}' of type {1} is not a {2}, written as it is.", value, value.GetType(), typeof(T));
                // Values that cannot be converted are exported as their ToString text.
                return value.ToString();
            }
        }
    }
}
