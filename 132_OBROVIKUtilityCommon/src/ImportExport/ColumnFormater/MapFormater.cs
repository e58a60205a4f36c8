using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Writes each known value as its localized text and reads the texts back to the values;
    /// unknown values are written and read as they are.
    /// </summary>
    public class MapFormater<T> : TypedColumnFormater<T>, IImportFormater
    {
        private readonly Dictionary<T, string> valueToText = new Dictionary<T, string>();
        private readonly Dictionary<string, T> textToValue = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Maps the value to the text of the resource key in the localizer's language.
        /// </summary>
        public void AddValueToLocalizationMap(string localizationKey, T value, ILanguageLocalizer localizer)
        {
            var text = localizer != null ? localizer.Localize(localizationKey) : localizationKey;
            valueToText[value] = text;
            if (text != null)
            {
                textToValue[text] = value;
            }
        }

        /// <inheritdoc/>
        public override string FormatTypedValue(FormatColumnParameters parameters, T value)
        {
            if (value != null && valueToText.TryGetValue(value, out var text))
            {
                return text;
            }

            return value?.ToString() ?? string.Empty;
        }

        /// <inheritdoc/>
        public object ConvertBack(FormatColumnParameters parameters, string value)
        {
            if (value == null)
            {
                return null;
            }

            if (textToValue.TryGetValue(value.Trim(), out var mapped))
            {
                return mapped;
            }

            try
            {
                return Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return null;
            }
        }
    }
}
