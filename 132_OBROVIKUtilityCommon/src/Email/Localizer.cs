using System.Collections.Concurrent;
using OBROVIK.Utility.Common.Email.Abstract;

namespace OBROVIK.Utility.Common.Email
{
    /// <summary>
    /// Hands out the texts of each language from the language files of the program: one JSON
    /// object of resource key -> text per language, named after the culture ("en-US.json"), in the
    /// folder <see cref="DefaultFolder"/> beside the program. A language without a file falls back
    /// to its neutral culture ("en"), then to the default language.
    /// </summary>
    public class Localizer : ILocalizer
    {
        /// <summary>
        /// Language used when none is asked for or the asked one has no texts.
        /// </summary>
        public const string DefaultLanguage = "en-US";

        /// <summary>
        /// Folder of the language files, below the program's folder.
        /// </summary>
        public const string DefaultFolder = "Localization";

        private readonly string folder;
        private readonly ConcurrentDictionary<string, LanguageLocalizer> localizers =
            new ConcurrentDictionary<string, LanguageLocalizer>(StringComparer.OrdinalIgnoreCase);

        public Localizer()
            : this(Path.Combine(AppContext.BaseDirectory, DefaultFolder))
        {
        }

        public Localizer(string folder)
        {
            this.folder = folder;
        }

        /// <inheritdoc/>
        public ILanguageLocalizer Get(string language = null)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                language = DefaultLanguage;
            }

            var localizer = Load(language);
            if (localizer == null && language.Contains('-'))
            {
                localizer = Load(language.Substring(0, language.IndexOf('-')));
            }

            return localizer ?? Load(DefaultLanguage) ?? localizers.GetOrAdd(DefaultLanguage, key => new LanguageLocalizer(key, null));
        }

        /// <inheritdoc/>
        public IReadOnlyCollection<ILanguageLocalizer> GetAllLocalizers()
        {
            var all = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.json").Select(file => Load(Path.GetFileNameWithoutExtension(file))).Where(l => l != null).ToList()
                : new List<LanguageLocalizer>();
            if (all.Count == 0)
            {
                all.Add((LanguageLocalizer)Get(DefaultLanguage));
            }

            return all;
        }

        /// <summary>
        /// The localizer of the language file, read once; null when the language has no file.
        /// </summary>
        private LanguageLocalizer Load(string language)
        {
            if (localizers.TryGetValue(language, out var loaded))
            {
                return loaded;
            }

            var file = Path.Combine(folder, language + ".json");
            if (!File.Exists(file))
            {
                return null;
            }

            var texts = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file));
            return localizers.GetOrAdd(language, key => new LanguageLocalizer(key, texts));
        }
    }
}
