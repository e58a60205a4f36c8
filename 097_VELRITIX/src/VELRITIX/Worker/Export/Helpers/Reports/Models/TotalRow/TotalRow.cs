/*
 * Describes a table's total row: a label column, a position, and total cells keyed by model
 * property name. AddTotalValue registers cells. GetTotalRowValues builds the row in property
 * order, with the localized label first, then each property's formatted total or an empty string.
 * GetTotalRowValuesMap returns the same formatted totals keyed by property name instead.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models.TotalRow
{
    using System.Collections.Generic;
    using System.Linq;

    using Abstract;

    using OBROVIK.Utility.Common.Email.Abstract;
    using OBROVIK.Utility.Common.ImportExport.Models;

    using System.Reflection;

    internal class TotalRow
    {
        private const string                            defaultColumnLocalizationKey = "RPT_COLUMN_TOTALTOTAL";
        /// <summary>
        /// Keys are model property names, which GetTotalRowValues matches against
        /// PropertyInfo.Name.
        /// </summary>
        private Dictionary<string, ITotalValue> totalValues = new Dictionary<string, ITotalValue>();

        public TotalRow(Position position = Position.Bottom, string localizationKey = defaultColumnLocalizationKey)
        {
            ColumnLocalizationKey   = localizationKey;
            Position                = position;
        }

        public string   ColumnLocalizationKey   { get; private set; }
        public Position Position                { get; private set; }

        public bool IsTotalRowAvailable()
        {
            return totalValues.Any();
        }

        public int GetTotalValuesCount()
        {
            return totalValues.Count;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when a property name is already present. Values
        /// added earlier in the same call stay registered.
        /// </summary>
        public void AddTotalValue(params ITotalValue[] totalValues)
        {
            foreach (var totalValue in totalValues)
            {
                this.totalValues.Add(totalValue.ModelPropertyName, totalValue);
            }
        }

        public string GetLocalizedTotalColumn(ILanguageLocalizer localizer)
        {
            return localizer.Localize(ColumnLocalizationKey);
        }

        /// <summary>
        /// Example: with properties Name, Count and Cost and a total only for Count, the result is
        /// the localized label, Count's formatted total, and an empty string.
        /// </summary>
        public IEnumerable<string> GetTotalRowValues(IEnumerable<PropertyInfo> properties, FormatColumnParameters formatParams)
        {
            var list = new List<string>();

            bool columnPrinted = false;
            foreach (var prop in properties)
            {
                // The first property's cell always holds the label, so a total registered for that
                // property never appears in this row.
                if (!columnPrinted)
                {
                    list.Add(formatParams.Localizer.Localize(ColumnLocalizationKey));
                    columnPrinted = true;

                    continue;
                }

                if (!totalValues.TryGetValue(prop.Name, out var totalValue))
                {
                    list.Add(string.Empty);

                    continue;
                }

                var value = totalValue.GetValue(formatParams);
                
                list.Add(value);
            }

            return list;
        }

        /// <summary>
        /// Holds one formatted entry for every stored total, keyed by property name.
        /// </summary>
        public IDictionary<string, string> GetTotalRowValuesMap<T>(IEnumerable<T> values, IEnumerable<PropertyInfo> properties, FormatColumnParameters formatParams)
        {
            var map = new Dictionary<string, string>();
            foreach (var item in totalValues)
            {
                map.Add(item.Key, item.Value.GetValue(formatParams));
            }

            return map;
        }
    }
}
