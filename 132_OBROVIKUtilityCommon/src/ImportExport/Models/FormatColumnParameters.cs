using System.Globalization;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.ImportExport.Models
{
    /// <summary>
    /// Language and date formats with which column values are formatted for export (and read back
    /// on import).
    /// </summary>
    public class FormatColumnParameters
    {
        /// <summary>
        /// Takes the localizer and the date formats of the locale (culture name such as "en-US";
        /// null or unknown gives the invariant formats and the default language).
        /// </summary>
        public FormatColumnParameters(string locale)
        {
            Locale = locale;
            Culture = GetCulture(locale);
            Localizer = IoC.Instance().Get<ILocalizer>()?.Get(locale);
            SimpleDateFormat = Culture.DateTimeFormat.ShortDatePattern;
            DateFormat = Culture.DateTimeFormat.ShortDatePattern + " " + Culture.DateTimeFormat.LongTimePattern;
        }

        /// <summary>
        /// Culture name the parameters were made for.
        /// </summary>
        public string Locale { get; private set; }

        /// <summary>
        /// Culture of <see cref="Locale"/>.
        /// </summary>
        public CultureInfo Culture { get; private set; }

        /// <summary>
        /// Localizer of the language of <see cref="Locale"/>.
        /// </summary>
        public ILanguageLocalizer Localizer { get; set; }

        /// <summary>
        /// Date and time format.
        /// </summary>
        public string DateFormat { get; set; }

        /// <summary>
        /// Date format without the time.
        /// </summary>
        public string SimpleDateFormat { get; set; }

        private static CultureInfo GetCulture(string locale)
        {
            if (string.IsNullOrEmpty(locale))
            {
                return CultureInfo.InvariantCulture;
            }

            try
            {
                return CultureInfo.GetCultureInfo(locale);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }
    }
}
