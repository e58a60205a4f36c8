using System;
using System.Globalization;

namespace OBROVIK.Utility.Services.Language
{
    /// <summary>
    /// Turns a language code as the UI sends it ("en-US", "de", "ja_JP") into a culture.
    /// </summary>
    public static class LanguageCulture
    {
        public const string DefaultLanguage = "en-US";

        /// <summary>
        /// The culture of the code, or of DefaultLanguage when the code is empty or unknown.
        /// </summary>
        public static CultureInfo Parse(string languageCode)
        {
            if (!string.IsNullOrWhiteSpace(languageCode))
            {
                try
                {
                    return CultureInfo.GetCultureInfo(languageCode.Trim().Replace('_', '-'), true);
                }
                catch (CultureNotFoundException)
                {
                }
            }

            return CultureInfo.GetCultureInfo(DefaultLanguage);
        }
    }
}
