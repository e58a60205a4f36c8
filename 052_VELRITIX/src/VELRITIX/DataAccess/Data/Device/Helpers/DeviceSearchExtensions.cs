using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.DataAccess.Data.Device.Helpers
{
    /// <summary>
    /// Expansion of device list search expressions before they are turned into SQL.
    /// </summary>
    public static class DeviceSearchExtensions
    {
        /// <summary>
        /// Replaces, in place and at every level, each "all columns" filter by an OR sub-expression
        /// of the same condition and value over the descriptive columns. The language is passed on
        /// for the columns whose values are localized; the constraint rules localize those.
        /// </summary>
        public static void ExpandExpression(this SearchExpression<SearchColumnTypes> searchExpression, string lang, SearchColumnTypes[] descriptiveColumns)
        {
            // Sub-expressions are expanded first, so those added below for this level are not
            // expanded again.
            foreach (var subExpression in searchExpression.SubExpressions)
            {
                ExpandExpression(subExpression, lang, descriptiveColumns);
            }

            var handled = new List<Filter<SearchColumnTypes>>();

            foreach (var criteria in searchExpression.Criterias.Where(c => c.Property == SearchColumnTypes.AllColumns))
            {
                handled.Add(criteria);
                searchExpression.SubExpressions.Add(new SearchExpression<SearchColumnTypes>
                {
                    ExpressionType = ExpressionType.Or,
                    Criterias = descriptiveColumns.Select(column => new Filter<SearchColumnTypes>
                    {
                        Property = column,
                        Condition = criteria.Condition,
                        Value = criteria.Value
                    }).ToList()
                });
            }

            searchExpression.Criterias = searchExpression.Criterias.Except(handled).ToList();
        }
    }
}
