using System.Reflection;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Searches and sorts a column that stores enumeration numbers by the values' localized texts
    /// (the text of each value's LocalizationKey, else its name) in one language.
    /// </summary>
    public class EnumerationFilterHelper<T>
        where T : struct, IConvertible
    {
        private readonly ILanguageLocalizer localizer;

        public EnumerationFilterHelper(ILanguageLocalizer localizer)
        {
            this.localizer = localizer;
        }

        /// <summary>
        /// Uses the localizer of the language (culture name such as "en-US").
        /// </summary>
        public EnumerationFilterHelper(string cultureName)
            : this(IoC.Instance().Get<ILocalizer>()?.Get(cultureName))
        {
        }

        /// <summary>
        /// Numbers of the values whose localized text contains the search text, ignoring case.
        /// </summary>
        public List<int> GetSearchValues(string searchValue)
        {
            var search = searchValue?.Trim() ?? string.Empty;
            return GetLocalizedValues()
                .Where(pair => pair.Value.Contains(search, StringComparison.CurrentCultureIgnoreCase))
                .Select(pair => Convert.ToInt32(pair.Key))
                .ToList();
        }

        /// <summary>
        /// Rank (0, 1, ...) of each value when the values are sorted by their localized texts.
        /// </summary>
        public IDictionary<T, int> GetOrders()
        {
            var orders = new Dictionary<T, int>();
            var rank = 0;
            foreach (var pair in GetLocalizedValues().OrderBy(pair => pair.Value, StringComparer.CurrentCultureIgnoreCase))
            {
                orders[pair.Key] = rank++;
            }

            return orders;
        }

        /// <summary>
        /// One "equals number" filter on the column for each value whose localized text contains
        /// the search text; the caller joins them with OR.
        /// </summary>
        public List<Filter<TColumn>> CreateEnumFilters<TColumn>(TColumn column, string searchValue)
        {
            return GetSearchValues(searchValue)
                .Select(value => new Filter<TColumn>
                {
                    Property = column,
                    Condition = Condition.EQ,
                    Value = value.ToString()
                })
                .ToList();
        }

        private IEnumerable<KeyValuePair<T, string>> GetLocalizedValues()
        {
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var value = (T)field.GetValue(null);
                var key = field.GetCustomAttribute<LocalizationKeyAttribute>()?.Key;
                var text = key != null && localizer != null ? localizer.Localize(key) : null;
                yield return new KeyValuePair<T, string>(value, string.IsNullOrEmpty(text) ? field.Name : text);
            }
        }
    }
}
