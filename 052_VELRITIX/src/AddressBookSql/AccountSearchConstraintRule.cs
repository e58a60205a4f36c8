using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace AddressBookSql
{
    /// <summary>
    /// Builds text matching constraints on lower-cased account counter columns.
    /// </summary>
    internal class AccountSearchConstraintRule : ConstraintBuildRule
    {
        /// <summary>
        /// Only these six conditions are handled by this rule; any other condition makes
        /// CanCreateQueryPart return false so a later rule can take the filter.
        /// </summary>
        private static readonly ISet<Condition> conditionSet = new SortedSet<Condition>
        {
            Condition.EQ,
            Condition.NE,
            Condition.BEGIN,
            Condition.END,
            Condition.BEGIN_NE,
            Condition.END_NE
        };

        /// <summary>
        /// Gets the text which tells the query builder to move to the next rule.
        /// </summary>
        /// <returns>
        /// The next rule marker.
        /// </returns>
        public virtual string GetNextRuleText()
        {
            return MoveToNextRule;
        }
        
        /// <summary>
        /// Checks operator to determine whether we can make search with them.
        /// </summary>
        /// <param name="filter">Filter.</param>
        /// <returns>
        /// True if we can make search with the entered operator; false otherwise.
        /// </returns>
        public override bool CanCreateQueryPart(Filter<AccountSearchColumnTypes> filter)
        {
            return conditionSet.Contains(filter.Condition);
        }

        /// <summary>
        /// Makes query with concrete search condition.
        /// </summary>
        /// <param name="context">Query builder context.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="filter">Filter.</param>
        /// <returns>
        /// SQL query with concrete search condition.
        /// </returns>
        public override string CreateQueryPart(QueryBuilderContext context, string columnName, Filter<AccountSearchColumnTypes> filter)
        {
            string searchValue;
            // TryGetLowerValue here returns false for a null value, so the next-rule branch is
            // reached for a null value or through an override that rejects the value.
            if (!TryGetLowerValue(filter.Value, out searchValue))
            {
                return GetNextRuleText();
            }

            // Both sides are lower-cased, the value by TryGetLowerValue and the column by LOWER,
            // so matching ignores case on every database.
            columnName = WrapLowerColumn(columnName);
            return BuildConditionClause(context, columnName, filter.Condition, searchValue);
        }

        /// <summary>
        /// Expands search condition.
        /// </summary>
        /// <param name="context">Query builder context.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="condition">Condition.</param>
        /// <param name="searchValue">Search value.</param>
        /// <returns>
        /// A condition expanded with the given column name.
        /// </returns>
        protected virtual string BuildConditionClause(QueryBuilderContext context, string columnName, Condition condition, string searchValue)
        {
            // "&&" is checked before "||", so AND binds looser than OR: "a||b&&c" becomes (a OR b)
            // AND (c).
            if (searchValue.Contains("&&"))
            {
                // Each part is trimmed and recursed, so a part may itself hold "||" or a leading
                // "!"; results that are blank or whitespace are dropped before joining.
                var splitValues = searchValue.Split(new string[] { "&&" }, System.StringSplitOptions.None)
                    .Select(v => BuildConditionClause(context, columnName, condition, v.Trim()))
                    .Where(s => !string.IsNullOrWhiteSpace(s));

                // Each part is wrapped in its own parentheses because BuildNotContainsClause and
                // the null-matching builders return unparenthesized OR expressions.
                return "(" + string.Join(") AND (", splitValues) + ")";
            }

            if (searchValue.Contains("||"))
            {
                var splitValues = searchValue.Split(new string[] { "||" }, System.StringSplitOptions.None)
                    .Select(v => BuildConditionClause(context, columnName, condition, v.Trim()))
                    .Where(s => !string.IsNullOrWhiteSpace(s));

                return "(" + string.Join(") OR (", splitValues) + ")";
            }

            // User wildcards become SQL LIKE wildcards: "?" matches one character as "_", "*"
            // matches any run as "%". A literal "_" or "%" typed by the user already acts as a
            // wildcard.
            searchValue = searchValue.Replace('?', '_');
            searchValue = searchValue.Replace('*', '%');

            // Despite their names, EQ and NE mean contains and does-not-contain, BEGIN and END
            // mean raw LIKE and NOT LIKE with null handling, and BEGIN_NE and END_NE build the
            // prefix and suffix matches.
            switch (condition)
            {
                case Condition.EQ:
                    return BuildContainsClause(context, columnName, searchValue);
                case Condition.NE:
                    return BuildNotContainsClause(context, columnName, searchValue);
                case Condition.BEGIN:
                    return BuildLikeOrNullClause(context, columnName, searchValue);
                case Condition.END:
                    return BuildNotLikeOrNullClause(context, columnName, searchValue);
                case Condition.BEGIN_NE:
                    return BuildPrefixClause(context, columnName, searchValue);
                case Condition.END_NE:
                    return BuildSuffixClause(context, columnName, searchValue);
                default:
                    // Unreachable for the six conditions in conditionSet; hands the filter to the
                    // next rule if this method is called with another condition.
                    return MoveToNextRule;
            }
        }
        /// <summary>
        /// Makes word EQUALS condition string.
        /// </summary>
        /// <param name="context">Query builder context.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="searchValue">Search value.</param>
        /// <returns>
        /// SQL EQUALS condition.
        /// </returns>
        protected virtual string BuildContainsClause(QueryBuilderContext context, string columnName, string searchValue)
        {
            // A leading "!" negates the rest; several "!" nest as NOT (NOT (...)). Rows where the
            // column is NULL satisfy neither the LIKE nor its NOT.
            if (searchValue.StartsWith("!"))
            {
                return "NOT (" + BuildContainsClause(context, columnName, searchValue.Substring(1).Trim()) + ")";
            }

            // Existing edge "%" signs are kept, so "*abc" becomes "%abc%", not "%%abc%".
            if (!searchValue.StartsWith("%"))
            {
                searchValue = "%" + searchValue;
            }
            if (!searchValue.EndsWith("%"))
            {
                searchValue = searchValue + "%";
            }

            // The value is passed as a parameter, never inlined, so quotes in user input cannot
            // alter the SQL.
            var searchValueParameter = context.GetOrCreateParameter(searchValue);
            
            return $"{columnName} LIKE {searchValueParameter}";
        }
        /// <summary>
        /// Makes word NOT EQUALS condition string.
        /// </summary>
        /// <param name="context">Query builder context.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="searchValue">Search value.</param>
        /// <returns>
        /// SQL NOT EQUALS condition.
        /// </returns>
        protected virtual string BuildNotContainsClause(QueryBuilderContext context, string columnName, string searchValue)
        {
            if (searchValue.StartsWith("!"))
            {
                return "NOT (" + BuildNotContainsClause(context, columnName, searchValue.Substring(1).Trim()) + ")";
            }

            if (!searchValue.StartsWith("%"))
            {
                searchValue = "%" + searchValue;
            }
            if (!searchValue.EndsWith("%"))
            {
                searchValue = searchValue + "%";
            }

            var searchValueParameter = context.GetOrCreateParameter(searchValue);

            // NULL counts as not containing the value, since NOT LIKE alone is unknown for NULL
            // and would drop those rows.
            return $"{columnName} IS NULL OR {columnName} NOT LIKE {searchValueParameter}";
        }

        protected virtual string BuildPrefixClause(QueryBuilderContext context, string columnName, string searchValue)
        {
            if (searchValue.StartsWith("!"))
            {
                return "NOT (" + BuildPrefixClause(context, columnName, searchValue.Substring(1).Trim()) + ")";
            }

            // Only a trailing "%" is added, so "ab" becomes "ab%" and matches values starting with
            // "ab".
            if (!searchValue.EndsWith("%"))
            {
                searchValue = searchValue + "%";
            }

            var searchValueParameter = context.GetOrCreateParameter(searchValue);

            return $"{columnName} LIKE {searchValueParameter}";
        }

        protected virtual string BuildSuffixClause(QueryBuilderContext context, string columnName, string searchValue)
        {
            if (searchValue.StartsWith("!"))
            {
                return "NOT (" + BuildSuffixClause(context, columnName, searchValue.Substring(1).Trim()) + ")";
            }

            // Only a leading "%" is added, so "ab" becomes "%ab" and matches values ending with
            // "ab".
            if (!searchValue.StartsWith("%"))
            {
                searchValue = "%" + searchValue;
            }

            var searchValueParameter = context.GetOrCreateParameter(searchValue);

            return $"{columnName} LIKE {searchValueParameter}";
        }
        
        /// <summary>
        /// Makes word LIKE condition string; an empty value also matches NULL.
        /// </summary>
        /// <param name="context">Query builder context.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="searchValue">Search value.</param>
        /// <returns>
        /// SQL LIKE condition.
        /// </returns>
        protected virtual string BuildLikeOrNullClause(QueryBuilderContext context, string columnName, string searchValue)
        {
            if (searchValue.StartsWith("!"))
            {
                return "NOT (" + BuildLikeOrNullClause(context, columnName, searchValue.Substring(1).Trim()) + ")";
            }
            var searchValueParameter = context.GetOrCreateParameter(searchValue);

            // An empty value matches only an empty string through LIKE, so NULL is added as the
            // other form of "empty".
            return !string.IsNullOrEmpty(searchValue)
                ? $"{columnName} LIKE {searchValueParameter}"
                : $"{columnName} IS NULL OR {columnName} LIKE {searchValueParameter}";
        }
        /// <summary>
        /// Makes word NOT LIKE condition string; a non-empty value also matches NULL.
        /// </summary>
        /// <param name="context">Query builder context.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="searchValue">Search value.</param>
        /// <returns>
        /// SQL NOT LIKE condition.
        /// </returns>
        protected virtual string BuildNotLikeOrNullClause(QueryBuilderContext context, string columnName, string searchValue)
        {
            if (searchValue.StartsWith("!"))
            {
                return "NOT (" + BuildNotLikeOrNullClause(context, columnName, searchValue.Substring(1).Trim()) + ")";
            }
            var searchValueParameter = context.GetOrCreateParameter(searchValue);

            // For a non-empty value NULL counts as a non-match; for an empty value only non-NULL,
            // non-empty columns qualify.
            return !string.IsNullOrEmpty(searchValue)
                ? $"{columnName} IS NULL OR {columnName} NOT LIKE {searchValueParameter}"
                : $"{columnName} IS NOT NULL AND {columnName} NOT LIKE {searchValueParameter}";
        }

        /// <summary>
        /// Expands search value.
        /// </summary>
        /// <param name="originalSearchValue">Search value.</param>
        /// <param name="postprocessedSearchValue">Lower-cased search value.</param>
        /// <returns>
        /// True if we can make search with expanded search value; false otherwise.
        /// </returns>
        protected virtual bool TryGetLowerValue(string originalSearchValue, out string postprocessedSearchValue)
        {
            // A null value stays null and is rejected, so the filter moves to the next rule.
            postprocessedSearchValue = originalSearchValue?.ToLower();
            return postprocessedSearchValue != null;
        }

        /// <summary>
        /// Wraps the account counter column name in a LOWER call.
        /// </summary>
        /// <param name="columnName">Column name.</param>
        /// <returns>
        /// Lower-cased column expression.
        /// </returns>
        protected virtual string WrapLowerColumn(string columnName)
        {
            return "LOWER(AccountCounters." + columnName + ")";
        }
    }
}
