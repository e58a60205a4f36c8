using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Writes an enum value as the localized text of the resource key the subclass gives for it;
    /// without a localizer the key itself is written.
    /// </summary>
    public abstract class EnumFormater<T> : TypedColumnFormater<T> where T : struct, Enum
    {
        /// <summary>
        /// Resource key of the value's text.
        /// </summary>
        protected abstract string GetLocalizationKey(T value);

        /// <inheritdoc/>
        public override string FormatTypedValue(FormatColumnParameters parameters, T value)
        {
            var key = GetLocalizationKey(value);
            return parameters?.Localizer != null ? parameters.Localizer.Localize(key) : key;
        }
    }
}
