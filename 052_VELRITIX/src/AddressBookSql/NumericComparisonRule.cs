/*
 * Builds numeric comparisons for any column. A range filter becomes a BETWEEN clause. For every
 * other condition the filter text is parsed as a long and emitted as LIKE, NOT LIKE or a
 * relational operator against a parameter from QueryBuilderContext. CreateQueryPart sends range
 * filters to CreateRangeQueryPart before any parsing and sends the rest through TryParseLong and
 * CreateNumericPart. Returning MoveToNextRule when the text is not a whole number lets
 * ConstraintPartQueryBuilder hand the filter to the next rule, and most builders are virtual so a
 * subclass can change single operators.
 */
using VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.Utility.DomainModel.Search;
using System.Collections.Generic;
using System.Linq;

namespace AddressBookSql
{
    internal class NumericComparisonRule : ConstraintBuildRule
    {
        /// <summary>
        /// No column is checked, so the rule accepts every filter with one of these conditions and
        /// only declines later, in CreateQueryPart.
        /// </summary>
        private static readonly ISet<Condition> supportedConditions = new SortedSet<Condition>
        {
            Condition.Equal, Condition.NotEqual, Condition.Less, Condition.LessOrEqual, Condition.Greater, Condition.GreaterOrEquals,Condition.Range
        };

        /// <summary>
        /// Wraps MoveToNextRule (null) so that a subclass can override what an unparsable value
        /// returns.
        /// </summary>
        public virtual string SkipToNextRule
        {
            get { return MoveToNextRule; }
        }

        public override bool CanCreateQueryPart(Filter<AccountSearchColumnTypes> filter)
        {
            return supportedConditions.Contains(filter.Condition);
        }

        public override string CreateQueryPart(QueryBuilderContext context, string columnName, Filter<AccountSearchColumnTypes> filter)
        {
            // Range is handled before parsing because its text, such as "10-20", is not a single
            // long.
            if(IsRangeFilter(filter))
            {
                return CreateRangeQueryPart(context, columnName, filter.Condition, filter.Value);
            }

            long? value;
            // Empty, null or non-numeric text such as "abc" or "1.5" yields null, and the filter
            // goes on to the next rule.
            if (!TryParseLong(filter.Value, out value))
            {
                return SkipToNextRule;
            }

            // This matches only the bare quoted name, that is, when the context map did not
            // qualify account_id; the column is then rewritten as
            // LOWER("AccountCounters"."account_id").
            if (columnName.Equals("\"account_id\""))
            {
                columnName = WrapLowerColumn(columnName);
            }
            return CreateNumericPart(context, columnName, filter.Condition, value);
        }

        /// <summary>
        /// Range never reaches here from CreateQueryPart, so the default returns MoveToNextRule for
        /// it, as for any other unlisted condition.
        /// </summary>
        protected virtual string CreateNumericPart(QueryBuilderContext context, string columnName, Condition condition, long? value)
        {
            switch (condition)
            {
                case Condition.Equal:
                    return CreateEqualsPart(context, columnName, value);
                case Condition.NotEqual:
                    return CreateNotEqualsPart(context, columnName, value);
                case Condition.Less:
                    return CreateLessThanPart(context, columnName, value);
                case Condition.LessOrEqual:
                    return CreateLessOrEqualPart(context, columnName, value);
                case Condition.Greater:
                    return CreateGreaterThanPart(context, columnName, value);
                case Condition.GreaterOrEquals:
                    return CreateGreaterOrEqualPart(context, columnName, value);
                default:
                    return MoveToNextRule;
            }
        }

        protected virtual string CreateRangeQueryPart(QueryBuilderContext context, string columnName, Condition condition, string value)
        {
            if(condition == Condition.Range)
            {
                return CreateRange(context, columnName, value);
            }

            return MoveToNextRule;
        }

        protected virtual string CreateEqualsPart(QueryBuilderContext context, string columnName, long? value)
        {
            var parameter = context.GetOrCreateParameter(value);
            // A null value adds an IS NULL alternative. With a value, 42 becomes "col LIKE"
            // followed by a parameter holding 42, reused if one already exists.
            if (!value.HasValue)
            {
                return $@"{columnName} IS NULL OR {columnName} LIKE {parameter}";
            }
            else
            {
                return $@"{columnName} LIKE {parameter}";
            }
        }

        protected virtual string CreateNotEqualsPart(QueryBuilderContext context, string columnName, long? value)
        {
            var parameter = context.GetOrCreateParameter(value);
            // Null rows count as different from a given value, hence IS NULL OR in the value
            // branch; the null branch instead excludes null rows.
            if (!value.HasValue)
            {
                return $@"{columnName} IS NOT NULL AND {columnName} NOT LIKE {parameter}";
            }
            else
            {
                return $@"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";
            }
        }

        protected virtual string CreateLessThanPart(QueryBuilderContext context, string columnName, long? value)
        {
            var parameter = context.GetOrCreateParameter(value);
            return $@"{columnName} < {parameter}";
        }

        protected virtual string CreateLessOrEqualPart(QueryBuilderContext context, string columnName, long? value)
        {
            var parameter = context.GetOrCreateParameter(value);
            return $@"{columnName} <= {parameter}";
        }

        protected virtual string CreateGreaterThanPart(QueryBuilderContext context, string columnName, long? value)
        {
            var parameter = context.GetOrCreateParameter(value);
            return $@"{columnName} > {parameter}";
        }

        protected virtual string CreateGreaterOrEqualPart(QueryBuilderContext context, string columnName, long? value)
        {
            var parameter = context.GetOrCreateParameter(value);
            return $@"{columnName} >= {parameter}";
        }

        protected bool IsRangeFilter(Filter<AccountSearchColumnTypes> filter)
        {
            return filter.Condition == Condition.Range;
        }

        private string CreateRange(QueryBuilderContext context, string columnName, string value)
        {
            // Example: "10 - 20" splits into "10 " and " 20", which trim and parse to 10 and 20
            // and give "col BETWEEN p AND q". A value such as "1-2-3" or one with no hyphen throws
            // ArgumentException, and non-numeric halves make int.Parse throw FormatException.
            var splittedValues = value.Split('-');
            if(splittedValues.Count() != 2)
            {
                throw new System.ArgumentException("Invalid range value " + value);
            }

            var fromValue = int.Parse(splittedValues[0].Trim());
            // The bounds are ints, so they never share a parameter with an equal long value bound
            // by the other comparisons.
            var fromParameter = context.GetOrCreateParameter(fromValue);

            var toValue = int.Parse(splittedValues[1].Trim());
            var toParameter = context.GetOrCreateParameter(toValue);
            return $@"{columnName} BETWEEN {fromParameter} AND {toParameter}";
        }

        /// <summary>
        /// Public so callers can test text the same way; number is null on every false return.
        /// </summary>
        public virtual bool TryParseLong(string value, out long? number)
        {
            if (string.IsNullOrEmpty(value))
            {
                number = null;
                return false;
            }
            long parseResult;
            if (long.TryParse(value, out parseResult))
            {
                number = parseResult;
                return true;
            }
            number = null;
            return false;
        }

        protected virtual string WrapLowerColumn(string columnName)
        {
            // The qualifier is fixed, so this assumes "AccountCounters" is in scope in the query
            // that uses the result.
            return $@"LOWER(""AccountCounters"".{columnName})";
        }
    }
}
