/*
 * Builds SQL date predicates for the warranty and last-supply columns, where each filter value is
 * a whole number of days from today instead of a literal date. CreateQueryPart answers RANGE
 * itself and hands every other condition to the base rule. The overridden hooks supply the date
 * parsing and the SQL shapes. Dates go in as parameters of the shared QueryBuilderContext, and
 * upper bounds sit one day past the parsed instant.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.Utility.DomainModel.DeviceList;
using static VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRule;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using DeviceQueries3;

namespace DeviceListDateQueries
{
    internal sealed class DateFilterRule : DateTimeConstraintRule
    {
        /// <summary>
        /// A column outside this set fails CanCreateQueryPart before the base check runs.
        /// </summary>
        private static readonly ISet<ColumnsTypes> supported = new SortedSet<ColumnsTypes>
            {
                ColumnsTypes.WARRANTY_END_DATE, 
                ColumnsTypes.WARRANTY_END_TERM,
                ColumnsTypes.WARRANTY_START_DATE,
                ColumnsTypes.WARRANTY_START_TERM,
                ColumnsTypes.WARRANTY_WARNING_DATE,
                ColumnsTypes.WARRANTY_TIMEZONE,
                ColumnsTypes.LAST_SUPPLY_INFO_PATROL_TIME,
                ColumnsTypes.LAST_SUPPLY_INFO_REPLACE_TIME,
                ColumnsTypes.LAST_SUPPLY_INFO_ACTION_TIME,
                ColumnsTypes.LAST_SUPPLY_INFO_OTHER_TIME,
            };

        public DateFilterRule()
        {
            // RANGE is added to the base conditions and is handled only by
            // CreateExpressionForRangeCondition.
            SupportedConditions.Add(Condition.RANGE);
        }

        public override string FallbackPart
        {
            get => Empty;
        }

        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            ColumnsTypes columnType = filter.Property.GetColumn();

            return supported.Contains(columnType) && base.CanCreateQueryPart(filter);
        }

        public override string CreateQueryPart(QueryBuilderContext context, string columnName,
            Filter<SearchColumnTypes> filter)
        {
            if (filter.Condition == Condition.RANGE)
                return CreateExpressionForRangeCondition(context, columnName, filter.Value);

            // A zero day count is rewritten in the passed filter itself, so callers see the new
            // Value and Condition. NOT_EQUAL and LOWER get -1, which TryParseDate maps to the SQL
            // datetime minimum. EQUAL becomes LOWER with 1, and LOWER_OR_EQUAL is normalised, so
            // "00" becomes "0".
            int value;
            if (int.TryParse(filter.Value, out value) && 0 == value)
            {
                switch (filter.Condition)
                {
                    case Condition.NOT_EQUAL:
                    case Condition.LOWER:
                        filter.Value = "-1";
                        break;

                    case Condition.EQUAL:
                        filter.Value = "1";
                        filter.Condition = Condition.LOWER;
                        break;

                    case Condition.LOWER_OR_EQUAL:
                        filter.Value = "0";
                        break;
                }
            }
            return base.CreateQueryPart(context, columnName, filter);
        }

        /// <summary>
        /// The window spans one day, from the parsed instant to the same instant a day later, with
        /// both ends inclusive; a null value gives null for both bounds.
        /// </summary>
        protected override string MinuteWindowBetween(QueryBuilderContext context, string columnName, DateTime? value)
        {
            IDbDataParameter left = context.GetOrCreateParameter(value);
            IDbDataParameter right = context.GetOrCreateParameter(value == null ? (DateTime?)null : value.Value.AddDays(1));
            return $"{columnName} BETWEEN {left} AND {right}";
        }

        protected override string MinuteWindowNotBetween(QueryBuilderContext context, string columnName, DateTime? value)
        {
            IDbDataParameter left = context.GetOrCreateParameter(value);
            IDbDataParameter right = context.GetOrCreateParameter(value == null ? (DateTime?)null : value.Value.AddDays(1));
            return $"{columnName} NOT BETWEEN {left} AND {right}";
        }
 

        /// <summary>
        /// The cutoff is one day past the parsed instant. For "3" parsed by TryParseDate, that is
        /// today's local midnight in UTC plus four days and 12 hours.
        /// </summary>
        protected override string GreaterThanCutoff(QueryBuilderContext context, string columnName, DateTime? value)
        {
            IDbDataParameter parameter = context.GetOrCreateParameter(value == null ? (DateTime?)null : value.Value.AddDays(1));
            return $"{columnName} > {parameter}";
        }

        protected override string LessOrEqualCutoff(QueryBuilderContext context, string columnName, DateTime? value)
        {
            IDbDataParameter parameter = context.GetOrCreateParameter(value == null ? (DateTime?)null : value.Value.AddDays(1));
            return $"{columnName} <= {parameter}";
        }

        /// <summary>
        /// A positive n gives today's local midnight in UTC plus n days and 12 hours, zero gives
        /// the same without added days, and any negative number gives the SQL datetime minimum.
        /// Non-integer text returns false with null, so a true result always carries a value.
        /// </summary>
        protected override bool TryParseDate(string value, out DateTime? calculated)
        {
            if (int.TryParse(value, out int days))
            {
                if (days > 0)
                {
                    calculated = DateTime.Today.ToUniversalTime().AddDays(days).AddHours(12);
                }
                else if (days == 0)
                {
                    calculated = DateTime.Today.ToUniversalTime().AddHours(12);
                }
                else
                {
                    calculated = SqlDateTime.MinValue.Value;
                }
                return true;
            }
            calculated = null;
            return false;
        }

        private string CreateExpressionForRangeCondition(QueryBuilderContext context, string columnName, string value)
        {
            // The range reads from-to, as in "0-7". Because '-' is also the separator, a negative
            // bound or a single number fails this check.
            var columnValues = value.Split('-');
            if (columnValues.Length != 2)
                throw new ArgumentException("Invalid range value " + value);

            DateTime? importDateFrom;
            if (!TryParseDate(columnValues[0].Trim(), out importDateFrom))
                throw new ArgumentException("The starting value of the range is not correct: " + value);

            DateTime? importDateTo;
            if (!TryParseDate(columnValues[1].Trim(), out importDateTo))
                throw new ArgumentException("The finishing value of the range is not correct: " + value);

            IDbDataParameter left = context.GetOrCreateParameter(importDateFrom);
            // The upper bound also gains a day, so "0-7" runs from today's start plus 12 hours to
            // eight days beyond that.
            IDbDataParameter right = context.GetOrCreateParameter(importDateTo.Value.AddDays(1));
            return $"{columnName} BETWEEN {left} AND {right}";
        }
    }
}
