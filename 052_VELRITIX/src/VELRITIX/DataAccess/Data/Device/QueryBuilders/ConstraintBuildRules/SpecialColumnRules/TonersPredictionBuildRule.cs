/*
 * Filters toner and maintenance prediction date columns by a number of days from today instead of
 * by a literal date. Each value is parsed as an integer day count and turned into today's local
 * midnight converted to UTC, plus the days and 12 hours; negative counts map to the smallest SQL
 * date. Equals, does-not-equal, more-than and less-than-or-equal bounds are pushed one day forward
 * to cover whole days. A value of exactly 0 has its condition rewritten before the base date rule
 * runs. The added MoreThanDays condition takes a "from-to" day range.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules.SpecialColumnRules
{
    internal sealed class TonersPredictionBuildRule : DateTimeColumnBuildRule
    {
        public TonersPredictionBuildRule()
        {
            // Adds MoreThanDays to the inherited SupportedConditions collection for this instance.
            SupportedConditions.Add(Condition.MoreThanDays);
        }

        /// <summary>
        /// Overrides the untransformable-value result, so an unparseable day count yields Empty.
        /// </summary>
        public override string CanNotTransformValueResult => ConstraintBuildRule.Empty;

        /// <summary>
        /// Static and shared by all instances; together with the base check, membership here
        /// decides which columns this rule claims.
        /// </summary>
        private static readonly ISet<ColumnsTypes> _supportedColumnTypes = new SortedSet<ColumnsTypes>
        {
            ColumnsTypes.MandatoryDate,
            ColumnsTypes.BlackCartridgeDepraction,
            ColumnsTypes.BlackTechnicalExpectedEndDate,
            ColumnsTypes.BlackTechnicalEndDate,
            ColumnsTypes.WasteContainerTechnicalEndDate,
            ColumnsTypes.LegalWarningTechnicalEndDate,
            ColumnsTypes.MonoTechnicalEndDate,
            ColumnsTypes.ColorTechnicalEndDate,
            ColumnsTypes.WasteTechnicalEndDate,
            ColumnsTypes.LegalWarningExpectedTechnicalEndDate,
        };

        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            var column = filter.Property.GetColumn();
            return _supportedColumnTypes.Contains(column) && base.CanCreateQueryPart(filter);
        }

        public override string CreateQueryPart(QueryBuilderContext context, string columnName, Filter<SearchColumnTypes> filter)
        {
            // MoreThanDays skips the base rule and builds its own BETWEEN from a day range.
            if (filter.Condition == Condition.MoreThanDays)
            {
                return CreateInRangeNumberQueryPart(context, columnName, filter.Value);
            }

            // The flag is true only when the value parses as exactly 0, which also covers forms
            // such as "00" or "+0".
            bool isPositiveOrNegative = int.TryParse(filter.Value, out var value) && value == 0;
            if (isPositiveOrNegative)
            {
                // The filter object is changed in place before the base rule sees it. Equals and
                // MoreThanOrEqual with 0 become LessThanOrEqual with 1. MoreThan keeps 0 in
                // normalised form. LessThanOrEqual and LessThan become -1, which maps to the
                // minimum SQL date.
                switch (filter.Condition)
                {
                    case Condition.Equals:
                    case Condition.MoreThanOrEqual:
                        filter.Value = "1";
                        filter.Condition = Condition.LessThanOrEqual;
                        break;
                    case Condition.MoreThan:
                        filter.Value = "0";
                        break;
                    case Condition.LessThanOrEqual:
                    case Condition.LessThan:
                    case Condition.MoreThanDays:
                        filter.Value = "-1";
                        break;
                }
            }

            return base.CreateQueryPart(context, columnName, filter);
        }

        protected override string CreateEqualsQueryPart(QueryBuilderContext context, string columnName, DateTime? value)
        {
            // Equals matches the 24-hour window that starts at the transformed moment. A null
            // value passes null as both bounds.
            var startValue = context.GetOrCreateParameter(value);
            var to = context.GetOrCreateParameter(value.HasValue ? value.Value.AddDays(1) : (DateTime?)null);

            return $@"{columnName} BETWEEN {startValue} AND {to}";
        }

        protected override string CreateDoesNotEqualQueryPart(QueryBuilderContext context, string columnName, DateTime? value)
        {
            var startValue = context.GetOrCreateParameter(value);
            var to = context.GetOrCreateParameter(value.HasValue ? value.Value.AddDays(1): (DateTime?)null);

            return $@"{columnName} NOT BETWEEN {startValue} AND {to}";
        }

        /// <summary>
        /// This bound is shifted one day forward, as in the less-than-or-equal builder. For 3 days,
        /// the cutoff is today's midnight in UTC plus 4 days and 12 hours.
        /// </summary>
        protected override string CreateMoreThanQueryPart(QueryBuilderContext context, string columnName, DateTime? value)
        {
            var valueParameter = context.GetOrCreateParameter(value.HasValue ? value.Value.AddDays(1) : (DateTime?)null);

            return $@"{columnName} > {valueParameter}";
        }

        protected override string CreateLessThanOrEqualQueryPart(QueryBuilderContext context, string columnName, DateTime? value)
        {
            var valueParameter = context.GetOrCreateParameter(value.HasValue ? value.Value.AddDays(1) : (DateTime?)null);

            return $@"{columnName} <= {valueParameter}";
        }

        protected override bool TryTransformValue(string value, out DateTime? result)
        {
            if (!int.TryParse(value, out int days))
            {
                result = null;
                return false;
            }

            // Example: 2 gives today's local midnight in UTC plus 2 days and 12 hours, and 0 gives
            // the same without days.
            if (days > 0)
            {
                result = DateTime.Today.ToUniversalTime().AddDays(days).AddHours(12);
            }
            else if (days == 0)
            {
                result = DateTime.Today.ToUniversalTime().AddHours(12);
            }
            else {
                result = SqlDateTime.MinValue.Value; //otherwise invalid SQL request
            }

            return true;
        }

        private string CreateInRangeNumberQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            // Expects exactly one hyphen, so "5-10" works. A negative bound such as "-3-10" splits
            // into "", "3" and "10" and throws.
            var parts = value.Split('-');

            if (parts.Length != 2)
            {
                throw new ArgumentException("Invalid range value " + value);
            }

            if (!TryTransformValue(parts[0].Trim(), out var startingValue))
            {
                throw new ArgumentException("The starting value of the range is not correct: " + value);
            }

            if (!TryTransformValue(parts[1].Trim(), out var finishingValue))
            {
                throw new ArgumentException("The finishing value of the range is not correct: " + value);
            }
            var startingParameter = context.GetOrCreateParameter(startingValue);
            // The finishing bound moves one more day so the whole last day is included. It is
            // never null here, because TryTransformValue set a value when it returned true.
            var finishingParameter = context.GetOrCreateParameter(finishingValue.Value.AddDays(1));

            return $@"{columnName} BETWEEN {startingParameter} AND {finishingParameter}";
        }
    }
}
