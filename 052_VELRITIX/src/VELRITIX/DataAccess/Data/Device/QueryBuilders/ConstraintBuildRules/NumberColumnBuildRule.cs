/*
 * Turns a numeric filter into SQL condition text with bound parameters. It works for any column,
 * because CanCreateQueryPart checks only the condition. CreateQueryPart branches on the condition.
 * InRange keeps the raw text and goes to the range builder. Every other condition first parses the
 * text as a long and dispatches to one of six comparison builders. Parameters come from
 * context.GetOrCreateParameter, and the returned text refers to them. A value that fails to parse
 * returns FailedTransformValueResult, which is MoveToNextRule by default. A malformed range throws
 * an exception instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules
{
    internal class NumberColumnBuildRule : ConstraintBuildRule
    {
        /// <summary>
        /// Virtual so a subclass can choose what an empty or non-numeric value returns.
        /// </summary>
        public virtual string FailedTransformValueResult => MoveToNextRule;

        private static readonly ISet<Condition> _supportedConditions = new SortedSet<Condition>()
        {
            Condition.Equals,
            Condition.DoesNotEqual,

            Condition.LessThan,
            Condition.LessThanOrEqual,

            Condition.MoreThan,
            Condition.GreatherThanOrEqual,

            Condition.InRange
        };

        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            // There is no column check, so any column whose condition is in the set above is
            // accepted.
            return _supportedConditions.Contains(filter.Condition);
        }

        public override string CreateQueryPart(QueryBuilderContext context,
                                               string columnName,
                                               Filter<SearchColumnTypes> filter)
        {
            // An InRange value such as "10 - 20" is not a single number, so it skips the long
            // parse and goes to the string overload.
            if (IsComplexValueFilter(filter))
                return CreateQueryPart(context, columnName, filter.Condition, filter.Value);

            // long.TryParse accepts an optional leading sign and surrounding whitespace. Text like
            // "12.5" or an empty value fails and returns FailedTransformValueResult.
            if (!TryTransformValue(filter.Value, out long? value))
                return FailedTransformValueResult;

            return CreateQueryPart(context, columnName, filter.Condition, value);
        }

        protected virtual string CreateQueryPart(QueryBuilderContext context,
                                                 string columnName,
                                                 Condition condition,
                                                 long? value)
        {
            // This overload handles single-number conditions. InRange reaching it falls to default
            // and returns MoveToNextRule.
            switch (condition)
            {
                default:
                    return MoveToNextRule;
                case Condition.Equals:
                    return CreateEqualsQueryPart(context, columnName, value);
                case Condition.DoesNotEqual:
                    return CreateDoesNotEqualQueryPart(context, columnName, value);
                case Condition.LessThan:
                    return CreateLessThanQueryPart(context, columnName, value);
                case Condition.LessThanOrEqual:
                    return CreateLessThanOrEqualQueryPart(context, columnName, value);
                case Condition.MoreThan:
                    return CreateMoreThanQueryPart(context, columnName, value);
                case Condition.GreatherThanOrEqual:
                    return CreateGreaterThanOrEqualQueryPart(context, columnName, value);
            }
        }

        protected virtual string CreateQueryPart(QueryBuilderContext context,
                                                string columnName,
                                                Condition condition,
                                                string value)
        {
            // This overload handles raw-text conditions, and only InRange among them.
            switch (condition)
            {
                default:
                    return MoveToNextRule;
                case Condition.InRange:
                    return CreateInRangeNumberQueryPart(context, columnName, value);
            }
        }

        protected virtual string CreateEqualsQueryPart(QueryBuilderContext context,
                                                       string columnName,
                                                       long? value)
        {
            IDbDataParameter valueParameter = context.GetOrCreateParameter(value);

            // With a value, the condition is a LIKE against the parameter. With null, the IS NULL
            // branch also lets rows without a value match.
            return value.HasValue
                   ? $"{columnName} LIKE {valueParameter}"
                   : $"{columnName} IS NULL OR {columnName} LIKE {valueParameter}";
        }

        protected virtual string CreateDoesNotEqualQueryPart(QueryBuilderContext context, string columnName, long? value)
        {
            IDbDataParameter valueParameter = context.GetOrCreateParameter(value);

            // With a value, NULL rows count as different. With null, only non-NULL rows can
            // qualify.
            return value.HasValue
                   ? $"{columnName} IS NULL OR {columnName} NOT LIKE {valueParameter}"
                   : $"{columnName} IS NOT NULL AND {columnName} NOT LIKE {valueParameter}";
        }

        protected virtual string CreateLessThanQueryPart(QueryBuilderContext context, string columnName, long? value)
        {
            IDbDataParameter valueParameter = context.GetOrCreateParameter(value);
            return $"{columnName} < {valueParameter}";
        }

        protected virtual string CreateLessThanOrEqualQueryPart(QueryBuilderContext context, string columnName, long? value)
        {
            IDbDataParameter valueParameter = context.GetOrCreateParameter(value);
            return $"{columnName} <= {valueParameter}";
        }

        protected virtual string CreateMoreThanQueryPart(QueryBuilderContext context, string columnName, long? value)
        {
            IDbDataParameter valueParameter = context.GetOrCreateParameter(value);
            return $"{columnName} > {valueParameter}";
        }

        protected virtual string CreateGreaterThanOrEqualQueryPart(QueryBuilderContext context, string columnName, long? value)
        {
            IDbDataParameter valueParameter = context.GetOrCreateParameter(value);
            return $"{columnName} >= {valueParameter}";
        }

        /// <summary>
        /// InRange is the only condition whose value is not a single number.
        /// </summary>
        protected bool IsComplexValueFilter(Filter<SearchColumnTypes> filter) => filter.Condition == Condition.InRange;

        private string CreateInRangeNumberQueryPart(QueryBuilderContext context,
                                                    string columnName,
                                                    string value)
        {
            // Splits on every '-'. For example, "10 - 20" gives two parts, 10 and 20, each trimmed
            // and parsed as an int. A negative bound such as "-5 - 10" gives three parts and
            // throws ArgumentException. A part that is not an integer makes int.Parse throw
            // FormatException.
            var lowHighArray = value.Split('-');

            if (lowHighArray.Length != 2)
                throw new ArgumentException("Invalid range value " + value);

            int lowValue = int.Parse(lowHighArray[0].Trim());
            IDbDataParameter lowParameter = context.GetOrCreateParameter(lowValue);

            int highValue = int.Parse(lowHighArray[1].Trim());
            IDbDataParameter highParameter = context.GetOrCreateParameter(highValue);

            // BETWEEN includes both bounds, so the range "10 - 20" matches both 10 and 20.
            return $"{columnName} BETWEEN {lowParameter} AND {highParameter}";
        }

        /// <summary>
        /// Public and virtual, so other code can call this check and a subclass can change what
        /// counts as a number. Success always yields a non-null result.
        /// </summary>
        public virtual bool TryTransformValue(string value, out long? result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result = null;
                return false;
            }

            if (long.TryParse(value, out long transformed))
            {
                result = transformed;
                return true;
            }

            result = null;
            return false;
        }
    }
}
