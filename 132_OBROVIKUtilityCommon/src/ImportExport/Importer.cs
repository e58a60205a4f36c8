using System.Reflection;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport
{
    /// <summary>
    /// Base of the readers of imported CSV files: the language, the entry properties and the
    /// formaters that turn the texts back into values.
    /// </summary>
    public abstract class Importer<T>
    {
        private const char Quote = '"';

        protected Importer(string language)
        {
            FormatParameters = new FormatColumnParameters(language);
            Properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            ColumnFormaters = new Dictionary<string, IImportFormater>();
        }

        /// <summary>
        /// Import formaters by property name.
        /// </summary>
        protected IDictionary<string, IImportFormater> ColumnFormaters { get; set; }

        /// <summary>
        /// Language and formats of the import.
        /// </summary>
        protected FormatColumnParameters FormatParameters { get; private set; }

        /// <summary>
        /// Public properties of the entry type.
        /// </summary>
        protected PropertyInfo[] Properties { get; private set; }

        /// <summary>
        /// Column names of a header row, in their order, trimmed and without enclosing quotes.
        /// </summary>
        protected List<string> GetPropertyNames(IEnumerable<string> headerRow)
        {
            return (headerRow ?? Enumerable.Empty<string>())
                .Select(h => (h ?? string.Empty).Trim())
                .Select(h => h.Length >= 2 && h[0] == Quote && h[h.Length - 1] == Quote ? h.Substring(1, h.Length - 2) : h)
                .ToList();
        }
    }
}
