/*
 * Handles IP address filters with the conditions MatchesNetworkCard, InRange and NotInRange on top
 * of the string rule. The inherited public CreateQueryPart lower-cases the value and wraps the
 * column in LOWER before it reaches the override here. A range becomes a BETWEEN over two
 * converted addresses, NotInRange negates that, and MatchesNetworkCard uses the inherited equals
 * builder.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.Search;
using System;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules.SpecialColumnRules
{
    internal sealed class IpAddressBuildRule : StringColumnBuildRule
    {
        /// <summary>
        /// If transforming the value fails, the filter produces Empty instead of being passed to
        /// the next rule.
        /// </summary>
        public override string CanNotTransformValueResult => ConstraintBuildRule.Empty;

        /// <summary>
        /// The rule is chosen by condition alone, not by column, so any column filtered with one of
        /// these three conditions reaches it.
        /// </summary>
        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            return filter.Condition == Condition.MatchesNetworkCard ||
                   filter.Condition == Condition.InRange ||
                   filter.Condition == Condition.NotInRange;
        }

        protected override string CreateQueryPart(QueryBuilderContext context, string columnName, Condition condition, string value)
        {
            switch (condition)
            {
                case Condition.InRange:
                    return CreateInRangeIpQueryPart(context, columnName, value);
                case Condition.NotInRange:
                    return $@"NOT ({CreateInRangeIpQueryPart(context, columnName, value)})";
                case Condition.MatchesNetworkCard:
                    // Equality here is the inherited LIKE test. When the value is empty, it
                    // becomes IS NULL OR LIKE.
                    return CreateEqualsQueryPart(context, columnName, value);
                // Other conditions fall back to the string rule's splitting, wildcard and
                // per-operator handling.
                default:
                    return base.CreateQueryPart(context, columnName, condition, value);
            }
        }

        private string CreateInRangeIpQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            var parts = value.Split('-');

            if (parts.Length != 2)
            {
                throw new ArgumentException("Invalid range value " + value);
            }

            // Both endpoints go through IpHelper.GetConvertedIpAddress before binding, so the
            // column is compared in that converted form. The start must not exceed the end, or
            // BETWEEN matches nothing.
            string startingValue = IpHelper.GetConvertedIpAddress(parts[0].Trim());
            var startingParameter = context.GetOrCreateParameter(startingValue);

            string finishingValue = IpHelper.GetConvertedIpAddress(parts[1].Trim());
            var finishingParameter = context.GetOrCreateParameter(finishingValue);

            return $@"{columnName} BETWEEN {startingParameter} AND {finishingParameter}";
        }
    }
}
