/*
 * Turns a search filter on a date/time column into SQL condition text with bound parameters,
 * working at whole-minute resolution. CanCreateQueryPart accepts a filter only when its column is
 * in SupportedColumnTypes and its condition is in SupportedConditions. CreateQueryPart then parses
 * the filter's text, drops the seconds and dispatches on the condition to one of six builders.
 * Each builder adds new parameters to the given QueryBuilderContext and returns text that refers
 * to them, so the text only works together with that context's parameters. An empty or unparseable
 * value returns CanNotTransformValueResult, which is MoveToNextRule by default. An unsupported
 * condition returns MoveToNextRule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules
{
    internal class DateTimeColumnBuildRule : ConstraintBuildRule
    {
        /// <summary>
        /// Virtual so a subclass can return something other than MoveToNextRule when the filter
        /// value is empty or not a date. CreateQueryPart passes it through unchanged.
        /// </summary>
        public virtual string CanNotTransformValueResult => MoveToNextRule;

        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            // The rule applies only when both the column returned by GetColumn and the filter's
            // condition are in the two sets below. Removing an entry from either set makes this
            // return false for it.
            ColumnsTypes column = filter.Property.GetColumn();
            return SupportedColumnTypes.Contains(column) &&
                             SupportedConditions.Contains(filter.Condition);
        }

        public override string CreateQueryPart(QueryBuilderContext context, string columnName, Filter<SearchColumnTypes> filter)
        {
            // Parsing happens before dispatch, so a bad value returns CanNotTransformValueResult
            // even for a supported condition. After a successful parse, value is never null.
            if (!TryTransformValue(filter.Value, out DateTime? value))
                return CanNotTransformValueResult;

            return CreateQueryPart(context, columnName, filter.Condition, value);
        }

        protected virtual string CreateQueryPart(QueryBuilderContext context,
                                                 string columnName,
                                                 Condition condition,
                                                 DateTime? value)
        {
            // Any condition outside the six supported ones returns MoveToNextRule; the position of
            // default in the switch has no effect.
            switch (condition)
            {
                default:
                    return MoveToNextRule;
                case Condition.Equals:
                    return CreateEqualsQueryPart(context, columnName, value);
                case Condition.DoesNotEqual:
                    return CreateDoesNotEqualQueryPart(context, columnName, value);
                case Condition.MoreThan:
                    return CreateMoreThanQueryPart(context, columnName, value);
                case Condition.GreatherThanOrEqual:
                    return CreateGreaterThanOrEqualQueryPart(context, columnName, value);
                case Condition.LessThan:
                    return CreateLessThanQueryPart(context, columnName, value);
                case Condition.LessThanOrEqual:
                    return CreateLessThanOrEqualQueryPart(context, columnName, value);
            }
        }

        protected virtual string CreateEqualsQueryPart(QueryBuilderContext context,
                                                       string columnName,
                                                       DateTime? valueNullable)
        {
            // TryTransformValue never yields null on success, so a null only arrives through a
            // subclass or a direct call. Such a call gets Empty.
            if (!valueNullable.HasValue)
                return Empty;

            DateTime value = valueNullable.Value;
            // Builds a one-minute window. For example, 10:15:42 gives start 10:15:00 and end
            // 10:16:00, and each bound becomes its own new parameter.
            DateTime start = value.AddSeconds(-value.Second);
            DateTime end = start.AddMinutes(1);

            IDbDataParameter startParameter = context.CreateParameter(start);
            IDbDataParameter endParameter = context.CreateParameter(end);

            return $"{columnName} BETWEEN {startParameter} AND {endParameter}";
        }

        protected virtual string CreateDoesNotEqualQueryPart(QueryBuilderContext context,
                                                             string columnName,
                                                             DateTime? valueNullable)
        {
            if (!valueNullable.HasValue)
                return Empty;

            DateTime value = valueNullable.Value;
            // Uses the same window as equality, negated. For example, 10:15:42 gives NOT BETWEEN
            // 10:15:00 AND 10:16:00.
            DateTime start = value.AddSeconds(-value.Second);
            DateTime end = start.AddMinutes(1);

            IDbDataParameter startParameter = context.CreateParameter(start);
            IDbDataParameter endParameter = context.CreateParameter(end);

            return $"{columnName} NOT BETWEEN {startParameter} AND {endParameter}";
        }

        protected virtual string CreateMoreThanQueryPart(QueryBuilderContext context,
                                                         string columnName,
                                                         DateTime? valueNullable)
        {
            if (!valueNullable.HasValue)
                return Empty;

            DateTime value = valueNullable.Value;
            // Moving to the start of the next minute excludes the whole given minute. For example,
            // 10:15:42 gives > 10:16:00, so a row at 10:15:59 does not match.
            value = value.AddSeconds(-value.Second);
            value = value.AddMinutes(1);

            IDbDataParameter valueParameter = context.CreateParameter(value);

            return $"{columnName} > {valueParameter}";
        }

        protected virtual string CreateGreaterThanOrEqualQueryPart(QueryBuilderContext context,
                                                                   string columnName,
                                                                   DateTime? valueNullable)
        {
            if (!valueNullable.HasValue)
                return Empty;

            DateTime value = valueNullable.Value;
            // Comparing from the start of the minute includes the whole minute. For example,
            // 10:15:42 gives >= 10:15:00, so a row at 10:15:05 matches.
            value = value.AddSeconds(-value.Second);

            IDbDataParameter valueParameter = context.CreateParameter(value);

            return $"{columnName} >= {valueParameter}";
        }

        protected virtual string CreateLessThanQueryPart(QueryBuilderContext context,
                                                         string columnName,
                                                         DateTime? valueNullable)
        {
            if (!valueNullable.HasValue)
                return Empty;

            DateTime value = valueNullable.Value;
            // Comparing against the start of the minute excludes the whole minute. For example,
            // 10:15:42 gives < 10:15:00, so a row at 10:15:10 does not match.
            value = value.AddSeconds(-value.Second);

            IDbDataParameter valueParameter = context.CreateParameter(value);

            return $"{columnName} < {valueParameter}";
        }

        /// <summary>
        /// Includes the whole minute: 10:15:42 gives &lt; 10:16:00, so a row at
        /// 10:15:30 matches.
        /// </summary>
        protected virtual string CreateLessThanOrEqualQueryPart(QueryBuilderContext context,
                                                                string columnName,
                                                                DateTime? valueNullable)
        {
            if (!valueNullable.HasValue)
                return Empty;

            DateTime value = valueNullable.Value;
            value = value.AddSeconds(-value.Second);
            value = value.AddMinutes(1);

            IDbDataParameter valueParameter = context.CreateParameter(value);

            return $"{columnName} < {valueParameter}";
        }


        protected virtual bool TryTransformValue(string value, out DateTime? result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result = null;
                return false;
            }

            // DateTime.TryParse without a format or provider follows the current culture's date
            // order. Subtracting the Second component turns 10:15:42 into 10:15:00.
            if (DateTime.TryParse(value, out DateTime transformed))
            {
                result = transformed.AddSeconds(-transformed.Second);
                return true;
            }

            result = null;
            return false;
        }

        /// <summary>
        /// The field is readonly only as a reference. A subclass can add or remove conditions in
        /// the set and so change what CanCreateQueryPart accepts.
        /// </summary>
        protected readonly ISet<Condition> SupportedConditions = new SortedSet<Condition>()
        {
            Condition.Equals,
            Condition.DoesNotEqual,

            Condition.MoreThan,
            Condition.GreatherThanOrEqual,

            Condition.LessThan,
            Condition.LessThanOrEqual
        };

        /// <summary>
        /// These are the date columns this rule handles. A filter's column must be one of them for
        /// CanCreateQueryPart to return true.
        /// </summary>
        protected readonly ISet<ColumnsTypes> SupportedColumnTypes = new SortedSet<ColumnsTypes>()
        {
            ColumnsTypes.LastSeen,
            ColumnsTypes.AddedDate,
            ColumnsTypes.DeviceLastConfiguredDate,
            ColumnsTypes.DeviceLastRestartDate,
            ColumnsTypes.DeletedDate,
            ColumnsTypes.LastStatusChangeDate,
            ColumnsTypes.CertificateExpirationDate,
            ColumnsTypes.LastTonerReplacementDate,

            ColumnsTypes.CountersLastRefreshTime,
            ColumnsTypes.TonersLastRefreshTime,
            ColumnsTypes.AlertsLastRefreshTime,
            ColumnsTypes.GeneralInfoLastRefreshTime,
            ColumnsTypes.FirmwareLastRefreshTime
        };
    }
}
