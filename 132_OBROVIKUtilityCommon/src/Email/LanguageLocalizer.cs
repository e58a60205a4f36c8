using OBROVIK.Utility.Common.Email.Abstract;

namespace OBROVIK.Utility.Common.Email
{
    /// <summary>
    /// The texts of one language by resource key; a key without a text gives the key itself.
    /// </summary>
    public class LanguageLocalizer : ILanguageLocalizer
    {
        private readonly IReadOnlyDictionary<string, string> texts;

        public LanguageLocalizer(string language, IDictionary<string, string> texts)
        {
            Language = language;
            this.texts = texts == null
                ? new Dictionary<string, string>()
                : new Dictionary<string, string>(texts, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Culture name of the language, such as "en-US".
        /// </summary>
        public string Language { get; }

        /// <inheritdoc/>
        public string Localize(string resourceKey)
        {
            if (resourceKey == null)
            {
                return null;
            }

            return texts.TryGetValue(resourceKey, out var text) && text != null ? text : resourceKey;
        }
    }
}
