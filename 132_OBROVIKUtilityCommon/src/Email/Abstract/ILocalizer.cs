namespace OBROVIK.Utility.Common.Email.Abstract
{
    /// <summary>
    /// Hands out the localizer of a language; null gives the default language.
    /// </summary>
    public interface ILocalizer
    {
        /// <summary>
        /// Returns the localizer of the language (culture name such as "en-US"), or of the
        /// default language when it is null.
        /// </summary>
        ILanguageLocalizer Get(string language = null);

        /// <summary>
        /// Returns the localizers of all languages known.
        /// </summary>
        IReadOnlyCollection<ILanguageLocalizer> GetAllLocalizers();
    }
}
