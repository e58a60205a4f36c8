using System.Reflection;
using System.Text;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport
{
    /// <summary>
    /// Writes entries as CSV text: a header row with the property names, then one row per entry.
    /// A column with a formater is written by it, any other with ToString.
    /// </summary>
    public abstract class Exporter<T>
    {
        protected Exporter(string userLanguage)
        {
            FormatParameters = new FormatColumnParameters(userLanguage);
            Properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            ColumnFormaters = new Dictionary<string, IColumnFormater>();
        }

        /// <summary>
        /// Names of the properties that are not written.
        /// </summary>
        public virtual List<string> NotExportedColumns => new List<string>();

        /// <summary>
        /// Formaters by property name.
        /// </summary>
        protected IDictionary<string, IColumnFormater> ColumnFormaters { get; set; }

        /// <summary>
        /// Language and formats of the export.
        /// </summary>
        protected FormatColumnParameters FormatParameters { get; private set; }

        /// <summary>
        /// Public properties of the entry type.
        /// </summary>
        protected PropertyInfo[] Properties { get; private set; }

        /// <summary>
        /// CSV text of the entries.
        /// </summary>
        public string Export(IEnumerable<T> items)
        {
            var notExported = new HashSet<string>(NotExportedColumns ?? new List<string>());
            var columns = Properties.Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !notExported.Contains(p.Name)).ToList();

            var text = new StringBuilder();
            AppendRow(text, columns.Select(c => c.Name));
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                if (item == null)
                {
                    continue;
                }

                AppendRow(text, columns.Select(c => FormatValue(c, c.GetValue(item))));
            }

            return text.ToString();
        }

        private string FormatValue(PropertyInfo property, object value)
        {
            if (ColumnFormaters != null && ColumnFormaters.TryGetValue(property.Name, out var formater) && formater != null)
            {
                return formater.FormatValue(FormatParameters, value);
            }

            return value == null ? string.Empty : Convert.ToString(value, FormatParameters.Culture);
        }

        private static void AppendRow(StringBuilder text, IEnumerable<string> values)
        {
            text.Append(string.Join(",", values.Select(Escape)));
            text.Append("\r\n");
        }

        private static string Escape(string value)
        {
            value ??= string.Empty;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
