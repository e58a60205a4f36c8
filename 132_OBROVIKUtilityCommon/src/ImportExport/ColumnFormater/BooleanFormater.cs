/*
 * Exports a bool as the localized text of one of two resource keys and reads such text back into a
 * bool. Without a localizer it writes bool.ToString and reads with bool.TryParse.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    /// <summary>
    /// Writes true and false as the localized texts of two resource keys, and reads them back.
    /// </summary>
    public class BooleanFormater : TypedColumnFormater<bool>, IImportFormater
    {
        private readonly string trueKey;
        private readonly string falseKey;

        public BooleanFormater(string trueKey, string falseKey)
        {
            this.trueKey = trueKey;
            this.falseKey = falseKey;
        }

        /// <inheritdoc/>
        public override string FormatTypedValue(FormatColumnParameters parameters, bool value)
        {
            var key = value ? trueKey : falseKey;
            // Without a localizer the result is "True" or "False".
            return parameters?.Localizer != null ? parameters.Localizer.Localize(key) : value.ToString();
        }

        /// <inheritdoc/>
        public object ConvertBack(FormatColumnParameters parameters, string value)
        {
            if (value == null)
            {
                return null;
            }

            // Input is trimmed and compared without case, first with the localized texts, then as
            // a plain bool, so " TRUE " gives true.
            var text = value.Trim();
            if (parameters?.Localizer != null)
            {
                if (string.Equals(text, parameters.Localizer.Localize(trueKey), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                if (string.Equals(text, parameters.Localizer.Localize(falseKey), StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            // Unrecognized text gives null instead of throwing.
            return bool.TryParse(text, out var result) ? result : null;
        }
    }
}
