/*
 * Turns search filters into a SQL condition fragment by asking a list of rules, in order, to
 * render each filter, then joins the rendered parts with AND or OR inside parentheses. One Build
 * overload walks a SearchExpression recursively and the other walks a view's flat Constraint list.
 * Both pass single filters through BuildFromFilter, which first rewrites the column name and
 * retention times. All parameters land on the one QueryBuilderContext passed in, so that context
 * must belong to the command that will run the text.
 */
using AccountQueries;
using AddressBookSql;
using DeviceListQueries;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.Utility.DomainModel.Search;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders
{
    public class ConstraintPartQueryBuilder 
    {
        private List<ConstraintBuildRule> buildRules;

        public ConstraintPartQueryBuilder()
        {
            // Order matters: the first rule that accepts a filter and returns non-null text wins,
            // and NumericComparisonRule accepts any column, so placed earlier it would take the
            // later rules' filters whenever the value is numeric.
            BuildRules = new List<ConstraintBuildRule>
            {
                new AccountStatusRule(),
                new PrintCounterConstraintRule(),

                new NumericComparisonRule(),
                new AccountSearchConstraintRule()
            };
        }

        /// <summary>
        /// Settable, so callers may replace or reorder the rules after construction.
        /// </summary>
        public List<ConstraintBuildRule> BuildRules
        {
            get { return buildRules; }
            set { buildRules = value; }
        }

        public string Build(QueryBuilderContext context, SearchExpression<AccountSearchColumnTypes> SearchExpresson)
        {
            // Criteria come before sub-expressions, and any part rendered as "" is dropped before
            // joining, including an empty sub-expression.
            var queryParts = (SearchExpresson.Criterias.Select(d => BuildFromFilter(context, d))
                            .Concat(SearchExpresson.SubExpressions.Select(d => Build(context, d)))
                            .Where(d => d != ConstraintBuildRule.Empty)).ToList();
            var ExpressionType = SearchExpresson.ExpressionType.ToString().ToUpperInvariant();

            // Example: parts a and b with ExpressionType And give "(a) AND (b)"; one part gives
            // "(a)"; no parts give "".
            return queryParts.Count > 0 ?
            $@"({string.Join($@") {ExpressionType} (", queryParts)})" :
            ConstraintBuildRule.Empty;
        }


        public string Build(QueryBuilderContext context, Constraint viewConstraints, AccountViewType accountViewType = AccountViewType.Transactions)
        {
            // MatchAllCriteria picks AND, otherwise OR; each filter is copied into a search filter
            // whose column is mapped by GetSearchExpressionColumn.
            var joinMatchType = viewConstraints.MatchAllCriteria ? "AND " : "OR ";
            // Empty parts are dropped so that a filter nobody handled does not add "()" to the
            // join.
            var queryParts = viewConstraints.Filters.Select(d => BuildFromFilter(context, new Filter<AccountSearchColumnTypes>
            {
                Property = d.Property.GetSearchExpressionColumn(),
                Condition = d.Condition,
                Value = d.Value
            }, accountViewType)).Where(d => d != ConstraintBuildRule.Empty).ToList();
            return queryParts.Count() > 0 ?
                $@"({string.Join($@") {joinMatchType} (", queryParts)})" :
                ConstraintBuildRule.Empty;
        }

        protected string BuildFromFilter(QueryBuilderContext context, Filter<AccountSearchColumnTypes> filter, AccountViewType accountViewType = AccountViewType.Transactions)
        {
            var searchColumn = filter.Property.GetColumn();
            // Undefined yields an empty name; otherwise the db name from ColumnIdToDbNameMap is
            // resolved through the context and wrapped in double quotes.
            var columnName = searchColumn == AccountColumnsTypes.Undefined ? "" : $@"""{context.GetFullColumnName(AccountUtilities.ColumnIdToDbNameMap[searchColumn])}""";
            // These tests see the name after GetFullColumnName, so they match only when the map
            // left it unqualified. Status 0-1 maps to 1, 2-3 to 2 and anything else to 4, and
            // every other column except account_id treats -1 as 0.
            if (columnName == "\"account_status\"")
                columnName = "CASE WHEN \"account_status\" BETWEEN 0 AND 1 THEN 1 WHEN \"account_status\" BETWEEN 2 AND 3 THEN 2 ELSE 4 END";
            else if (columnName != "\"account_id\"")
                columnName = $"case when {columnName} = -1 then 0 else {columnName} end";
            // Retention times are converted to seconds: "5m" becomes 300, "2h" becomes 7200, and
            // "30s" or "30" stay 30. Text with no digits makes long.Parse throw, and the rules see
            // the rewritten value.
            if (filter.Property == AccountSearchColumnTypes.RetentionTime)
            {
                const long min = 60;
                const long hour = 60 * 60;
                var time = long.Parse(System.Text.RegularExpressions.Regex.Match(filter.Value,@"\d+").Value);
                var type = System.Text.RegularExpressions.Regex.Match(filter.Value,"[smh]").Value;
                if (type == "m") time *= min;
                else if (type == "h") time *= hour;
                filter.Value = time.ToString();
            }

            // Where and Select are lazy, so rules run one at a time and stop at the first non-null
            // result; if every rule defers, ?? turns null into Empty, which the Build methods
            // drop.
            return (BuildRules.Where(d => d.CanCreateQueryPart(filter))
                                .Select(d => d.CreateQueryPart(context, columnName, filter))
                                .FirstOrDefault(d => d != ConstraintBuildRule.MoveToNextRule)) ?? ConstraintBuildRule.Empty;
        }
    }
}
