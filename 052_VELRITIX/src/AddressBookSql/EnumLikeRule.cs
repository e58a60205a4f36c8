/*
 * Turns an equal or not-equal filter on one account column into a LIKE or NOT LIKE test against an
 * integer parameter. The filter text may be either a number or a member name of the enum T.
 * CanCreateQueryPart limits the rule to its single column and to those two conditions.
 * CreateQueryPart then picks BuildLike or BuildNotLike, and both convert the text with ParseValue
 * and bind the result through the shared QueryBuilderContext.
 */
using VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.Utility.DomainModel.Search;
using System.Collections.Generic;
using System.Linq;

namespace AddressBookSql
{
    internal class EnumLikeRule<T> : ConstraintBuildRule where T : struct, System.Enum
    {
        private readonly ISet<AccountColumnsTypes> supportedColumns;

        public EnumLikeRule(AccountColumnsTypes column)
        {
            // The set holds exactly the one column given here, so each instance serves one column
            // only.
            this.supportedColumns = new SortedSet<AccountColumnsTypes> { column };
        }

        public override bool CanCreateQueryPart(Filter<AccountSearchColumnTypes> filter)
        {
            var searchFilterType = filter.Property.GetColumn();
            // Both the column and the condition must match; any other filter falls through to the
            // rules after this one.
            return supportedColumns.Contains(searchFilterType) && supportedConditions.Contains(filter.Condition);
        }

        private static readonly ISet<Condition> supportedConditions = new SortedSet<Condition>
        {
            Condition.Equal, Condition.NotEqual
        };

        public override string CreateQueryPart(QueryBuilderContext context, string columnName, Filter<AccountSearchColumnTypes> filter)
        {
            switch (filter.Condition)
            {
                case Condition.Equal:
                    return BuildLike(context, columnName, filter.Value);
                case Condition.NotEqual:
                    return BuildNotLike(context, columnName, filter.Value);
                default:
                    return MoveToNextRule;
            }
        }

        protected virtual string BuildLike(QueryBuilderContext context, string columnName, string value)
        {
            // The parsed integer, not the filter text, is bound, so "2" and a member name whose
            // value is 2 produce the same SQL.
            var code = ParseValue(value);
            var parameter = context.GetOrCreateParameter(code);
            return $@"{columnName} LIKE {parameter}";
        }

        protected virtual string BuildNotLike(QueryBuilderContext context, string columnName, string value)
        {
            var code = ParseValue(value);
            var parameter = context.GetOrCreateParameter(code);
            // The OR is left bare; ConstraintPartQueryBuilder wraps each returned part in
            // parentheses when it joins them, and rows with NULL count as not equal.
            return $@"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";
        }

        /// <summary>
        /// Numeric text is tried first, so "3" gives 3 even if no member has that value; otherwise
        /// a member name whose value is 2 gives 2.
        /// </summary>
        protected int ParseValue(string value)
        {
            int intValue;

            if (int.TryParse(value, out intValue))
            {
                return intValue;
            }

            T oEnum;
            if (System.Enum.TryParse<T>(value, out oEnum))
            {
                return System.Convert.ToInt32(oEnum);
            }

            // Text that is neither a number nor a member name gives -100, which is still bound, so
            // the filter is not dropped.
            return -100;
        }
    }
}
