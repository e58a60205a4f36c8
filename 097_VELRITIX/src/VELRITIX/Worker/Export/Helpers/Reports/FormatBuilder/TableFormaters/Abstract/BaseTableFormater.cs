/*
 * Turns entries of type M into localized header cells and string row cells by reflecting over the
 * entry type's public instance properties, minus names in the skip set. The header and row methods
 * all walk the same filtered property sequence, so cells line up with headers while reflection
 * returns a stable order. Each value goes through a formatter registered for its property name,
 * otherwise through ToString. Subclasses can supply a header key, extend the skip set and override
 * sorting.
 */
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.ColumnFormater;
using System.Reflection;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract
{
    internal class BaseTableFormater<M> : ITableFormater
    {
        public Type EntryType { get; private set; }

        /// <summary>
        /// Each access builds a new Lazy, so the property list is read again by reflection on every
        /// call. Because the filter runs on access, names a subclass adds to the skip set in its
        /// constructor still apply.
        /// </summary>
        public Lazy<IEnumerable<PropertyInfo>> EntryProperties => new Lazy<IEnumerable<PropertyInfo>>(() => EntryType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => !SkkipedEntryProperties.Contains(p.Name)));

        protected HashSet<string> SkkipedEntryProperties = new HashSet<string>{ "DeviceId" };

        public Dictionary<string, IColumnFormater> ColumnFormaters { get; private set; }

        public BaseTableFormater() : this(typeof(M))
        {
        }

        public BaseTableFormater(Type entryType)
        {
            EntryType = entryType;
            // Formatters are keyed by property name, so a cell for an IpAddress property is
            // formatted by DeviceAgentFormater instead of ToString.
            ColumnFormaters = new Dictionary<string, IColumnFormater>
            {
                {"IpAddress", new DeviceAgentFormater()}
            };
        }

        protected virtual string HeaderLocalizationKey => null;

        public string GetLocalizedHeaderTitle(ILanguageLocalizer localizer)
        {
            // Without a key the title is null, not an empty string.
            if (!string.IsNullOrEmpty(HeaderLocalizationKey))
            {
                return localizer.Localize(HeaderLocalizationKey);
            }

            return null;
        }

        public IEnumerable<string> GetHeaderRow(ILanguageLocalizer localizer)
        {
            return EntryProperties.Value.Select(p => localizer.Localize(GetResourceKey(p.Name)));
        }

        public IEnumerable<string> GetTableRow<T>(FormatColumnParameters parameters, T entry)
        {
            return EntryProperties.Value.Select(p => GetFormatedCellValue(p, entry, parameters));
        }

        public IDictionary<string, string> GetTableRowWithKeys<T>(FormatColumnParameters parameters, T entry)
        {
            return EntryProperties.Value.ToDictionary(p => p.Name, p => GetFormatedCellValue(p, entry, parameters));
        }

        public string GetResourceKey(string propertyName)
        {
            // For example, IpAddress becomes RPT_COLUMN_IPADDRESS.
            return "RPT_COLUMN_" + propertyName.ToUpperInvariant();
        }

        protected string GetFormatedCellValue<T>(PropertyInfo property, T entry, FormatColumnParameters parameters)
        {
            // The property is read from the entry, which must be an instance of the type that
            // declares it or GetValue throws.
            var value = property.GetValue(entry, null);
            return GetFormatedCellValue(property.Name, value, parameters);
        }

        public string GetFormatedCellValue<T>(string propertyName, T value, FormatColumnParameters parameters)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (ColumnFormaters.TryGetValue(propertyName, out var formatter))
            {
                return formatter.FormatValue(parameters, value);
            }

            return value.ToString();
        }

        public IEnumerable<object> SortEntries(IEnumerable<object> entries)
        {
            // Entries that are not M, including nulls, are dropped before the typed sort runs.
            return SortEntries(entries.OfType<M>()).OfType<object>();
        }

        protected virtual IEnumerable<M> SortEntries(IEnumerable<M> entries)
        {
            return entries;
        }
    }
}
