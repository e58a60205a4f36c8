using System;
using System.Linq;
using System.Text;
using OBROVIK.Utility.Common.Filters;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    /// <summary>
    /// Sorts a column that stores enumeration numbers by the values' localized texts in the user's
    /// language: the ORDER BY part maps each stored number to the rank of its text.
    /// </summary>
    internal class GenericCustomSorter
    {
        private readonly string userLanguage;

        internal GenericCustomSorter(string userLanguage)
        {
            this.userLanguage = userLanguage;
        }

        /// <summary>
        /// A CASE expression over the column giving each value of T its rank by localized text; a
        /// number that is no value of T gets the rank of defaultValue. Only numbers enter the SQL.
        /// </summary>
        internal string GetLocalizedSortQueryPart<T>(string columnName, T defaultValue)
            where T : struct, IConvertible
        {
            var orders = new EnumerationFilterHelper<T>(userLanguage).GetOrders();

            var query = new StringBuilder("CASE ").Append(columnName);
            foreach (var order in orders.OrderBy(pair => pair.Value))
            {
                query.Append(" WHEN ").Append(Convert.ToInt32(order.Key)).Append(" THEN ").Append(order.Value);
            }

            var defaultRank = orders.TryGetValue(defaultValue, out var rank) ? rank : orders.Count;
            return query.Append(" ELSE ").Append(defaultRank).Append(" END").ToString();
        }
    }
}
