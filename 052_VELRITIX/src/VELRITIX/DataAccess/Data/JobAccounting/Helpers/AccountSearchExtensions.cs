using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.DataAccess.Data.JobAccounting.Helpers
{
    public static class AccountSearchExtensions
    {
        /// <summary>
        /// Indicates whether the given filter is an "all columns" one or not
        /// </summary>
        /// <param name="filter">The filter to be checked</param>
        /// <returns>TRUE if the filter is an "all columns" one, otherwise FALSE</returns>
        public static bool IsAllColumnsFilter(this Filter<AccountSearchColumnTypes> filter)
        {
            return filter.Property == AccountSearchColumnTypes.All;
        }

        /// <summary>
        /// Expands the given SearchExpression object by separating suitable the AccountStatuses filtering conditions
        /// into sub expressions and eliminating the corresponding filters from the Criterias collection.
        /// </summary>
        /// <param name="searchExpression">The expression object to be expanded</param>
        /// <param name="lang">Identifier of the language in which the expansion is to be made</param>
        /// <param name="descriptiveColumns">Columns which are considered as "descriptive" (i.e. key, text)</param>
        public static void ExpandExpression(this SearchExpression<AccountSearchColumnTypes> searchExpression, string lang, AccountSearchColumnTypes[] descriptiveColumns)
        {
            // Sub-expressions are expanded first, so those added below for this level are not
            // expanded again.
            foreach (var subExpression in searchExpression.SubExpressions)
            {
                ExpandExpression(subExpression, lang, descriptiveColumns);
            }
            var newCriteriaValues = new List<Filter<AccountSearchColumnTypes>>();

            foreach (var criteria in searchExpression.Criterias)
            {
                // An all-columns filter is moved out of Criterias and replaced with an OR
                // sub-expression over the descriptive columns.
                if (criteria.IsAllColumnsFilter())
                {
                    newCriteriaValues.Add(criteria);
                    searchExpression.SubExpressions.Add(CreateFrom(criteria.Value, lang, descriptiveColumns));
                }

                //check if the collection contains the given filter name as the SearchBulder object
                //so it has any special handling 
                if ((searchExpression.ExpressionType == ExpressionType.And && _searchBulders.Keys.Contains(criteria.Property)))
                {
                    newCriteriaValues.Add(criteria);
                    searchExpression.SubExpressions.Add(_searchBulders[criteria.Property](criteria.Property, criteria.Value, lang));
                }
            }
            //removing handled filters from the original criteria list
            searchExpression.Criterias = searchExpression.Criterias.Except(newCriteriaValues).ToList();
        }

        /// <summary>
        /// Accumulative search builder algorithm for enumerations
        /// </summary>
        /// <typeparam name="T">Type of the enumeration</typeparam>
        /// <param name="accountSearchColumnType">Type of the account search criteria</param>
        /// <param name="lang">Identifier of the language in which the expansion is to be made</param>
        /// <param name="searchValue">Value to be compared against the enumeration values</param>
        /// <returns>Search expression, which compares all the value to the original</returns>
        private static SearchExpression<AccountSearchColumnTypes> CreateFrom<T>(AccountSearchColumnTypes accountSearchColumnType, string searchValue, string lang)
            where T : struct, IConvertible
        {
            // The localizer for the requested language lets GetSearchValues match the search text
            // against localized enum names.
            var filter = new EnumerationFilterHelper<T>(IoC.Instance().Get<ILocalizer>().Get(lang));

            return new SearchExpression<AccountSearchColumnTypes>
            {
                ExpressionType = ExpressionType.Or,
                Criterias = filter.GetSearchValues(searchValue).Select(value => new Filter<AccountSearchColumnTypes>
                {
                    Property = accountSearchColumnType,
                    Condition = Condition.BEGIN,
                    Value = value.ToString()
                }).ToList()
            };
        }

        /// <summary>
        /// Columns in this map are searched through their localized enum values instead of raw
        /// text.
        /// </summary>
        private static readonly Dictionary<AccountSearchColumnTypes, Func<AccountSearchColumnTypes, string, string, SearchExpression<AccountSearchColumnTypes>>> _searchBulders =
           new Dictionary<AccountSearchColumnTypes, Func<AccountSearchColumnTypes, string, string, SearchExpression<AccountSearchColumnTypes>>>
           {
               {AccountSearchColumnTypes.AccountStatus, CreateFrom<AccountStatuses>},
           };

        /// <summary>
        /// Search builder algorithm in case of "all the columns" search instructions
        /// </summary>
        /// <param name="searchValue">Search value given</param>
        /// <param name="lang">Language ID provided</param>
        /// <param name="descriptiveColumns">Columns whose string values can be also used for checking "equality" except for the given ones</param>
        /// <returns>Search expression with the accumulated conditions</returns>
        private static SearchExpression<AccountSearchColumnTypes> CreateFrom(string searchValue, string lang, AccountSearchColumnTypes[] descriptiveColumns)
        {
            var searchExpression = new SearchExpression<AccountSearchColumnTypes>
            {
                ExpressionType = ExpressionType.Or,
                Criterias = descriptiveColumns.Where(e => !_searchBulders.Keys.Contains(e)).Select(column => new Filter<AccountSearchColumnTypes>
                {
                    Property = column,
                    Condition = Condition.EQ,
                    Value = searchValue
                }).ToList()
            };

            foreach (var builder in _searchBulders.Keys)
            {
                // A builder runs only when its column is among the descriptive columns.
                if (!descriptiveColumns.Contains(builder))
                {
                    continue;
                }
                var sub = _searchBulders[builder](builder, searchValue, lang);
                // An empty sub-expression is skipped so the OR group does not receive a clause
                // that matches nothing.
                if (sub.Criterias.Count != 0)
                {
                    // SubExpressions is not set in the initializer above, so it is created on
                    // first use.
                    if (searchExpression.SubExpressions == null)
                    {
                        searchExpression.SubExpressions = new List<SearchExpression<AccountSearchColumnTypes>>();
                    }
                    searchExpression.SubExpressions.Add(sub);
                }
            }
            return searchExpression;
        }
    }
}
