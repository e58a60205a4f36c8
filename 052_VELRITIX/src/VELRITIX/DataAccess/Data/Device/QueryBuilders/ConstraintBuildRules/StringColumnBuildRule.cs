/*
 * Base rule that turns text filters into SQL LIKE conditions on a lower-cased column. The public
 * CreateQueryPart first transforms the value, lower-casing it by default, and wraps the column in
 * LOWER. It then hands off to the protected overload, which splits on && or || into grouped
 * sub-conditions, converts ? and * wildcards to _ and %, and dispatches by condition to one
 * builder per operator. Each builder is virtual, negates itself on a leading !, and binds its
 * pattern through the context's parameters. Subclasses change behaviour by overriding the
 * transform, the column decoration or single builders.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules
{
    internal class StringColumnBuildRule : ConstraintBuildRule
    {
        /// <summary>
        /// Returned when TryTransformValue fails. The default MoveToNextRule lets a later rule try
        /// the filter, and subclasses may return Empty instead.
        /// </summary>
        public virtual string CanNotTransformValueResult => ConstraintBuildRule.MoveToNextRule;

        /// <summary>
        /// Accepts any column; only the condition is checked against the six in
        /// _supportedConditions.
        /// </summary>
        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
            => _supportedConditions.Contains(filter.Condition);

        public override string CreateQueryPart(QueryBuilderContext context, string columnName, Filter<SearchColumnTypes> filter)
        {
            string value;

            if (!TryTransformValue(filter.Value, out value))
            {
                return CanNotTransformValueResult;
            }

            // Column and value are both lower-cased, so LIKE ignores case: a stored Name matches
            // the filter name.
            columnName = DecorateStringColumnName(columnName);

            return CreateQueryPart(context, columnName, filter.Condition, value);
        }

        protected virtual string CreateQueryPart(QueryBuilderContext context, string columnName, Condition condition, string value)
        {
            // && is tested before ||. For example, "a||b&&c" splits first into "a||b" and "c", and
            // the first part then splits on ||, giving ((A) OR (B)) AND (C).
            if (value.Contains("&&"))
            {
                var parts = value.Split(new[] { "&&" }, StringSplitOptions.None)
                    .Select(c => CreateQueryPart(context, columnName, condition, c.Trim()));

                // Sub-conditions that come back blank are dropped from the join; if every part is
                // blank, the result is "()".
                return "(" + string.Join(") AND (", parts.Where(q => !string.IsNullOrWhiteSpace(q))) + ")";
            }
            else if (value.Contains("||"))
            {
                var parts = value.Split(new[] { "||" }, StringSplitOptions.None)
                    .Select(c => CreateQueryPart(context, columnName, condition, c.Trim()));

                return "(" + string.Join(") OR (", parts.Where(q => !string.IsNullOrWhiteSpace(q))) + ")";
            }

            // Wildcards are converted after splitting, so ab*c? becomes ab%c_. A % or _ already in
            // the value passes through and also acts as a wildcard.
            value = value.Replace('?', '_');
            value = value.Replace('*', '%');

            switch (condition)
            {
                case Condition.Contains:
                    return CreateContainsQueryPart(context, columnName, value);
                case Condition.DoesNotContain:
                    return CreateDoesNotContainQueryPart(context, columnName, value);
                case Condition.BeginsWith:
                    return CreateStartWithQueryPart(context, columnName, value);
                case Condition.EndsWith:
                    return CreateEndsWithQueryPart(context, columnName, value);
                case Condition.Equals:
                    return CreateEqualsQueryPart(context, columnName, value);
                case Condition.DoesNotEqual:
                    return CreateDoesNotEqualQueryPart(context, columnName, value);
            }

            // A condition without a builder here leaves the filter to the next rule.
            return ConstraintBuildRule.MoveToNextRule;
        }

        protected virtual string CreateContainsQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            // A leading ! negates the result: !abc gives NOT (column LIKE parameter) with the
            // parameter %abc%. Repeated ! characters nest further NOTs.
            if (value.StartsWith("!"))
            {
                return "NOT (" + CreateContainsQueryPart(context, columnName, value.Substring(1).Trim()) + ")";
            }
            // Percent signs are added only where missing, so a value that is already %abc% is not
            // wrapped twice.
            if (!value.StartsWith("%"))
            {
                value = "%" + value;
            }

            if (!value.EndsWith("%"))
            {
                value += "%";
            }

            var parameter = context.GetOrCreateParameter(value);

            return $@"{columnName} LIKE {parameter}";
        }

        protected virtual string CreateDoesNotContainQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            if (value.StartsWith("!"))
            {
                return "NOT (" + CreateDoesNotContainQueryPart(context, columnName, value.Substring(1).Trim()) + ")";
            }
            if (!value.StartsWith("%"))
            {
                value = "%" + value;
            }

            if (!value.EndsWith("%"))
            {
                value += "%";
            }

            var parameter = context.GetOrCreateParameter(value);
            // NULL columns count as not containing the value; NOT LIKE alone would leave them out
            // under SQL null logic.
            return $@"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";
        }

        protected virtual string CreateStartWithQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            if (value.StartsWith("!"))
            {
                return "NOT (" + CreateStartWithQueryPart(context, columnName, value.Substring(1).Trim()) + ")";
            }
            // Only a trailing % is added, so the start of the column stays anchored.
            if (!value.EndsWith("%"))
            {
                value += "%";
            }

            var parameter = context.GetOrCreateParameter(value);

            return $@"{columnName} LIKE {parameter}";
        }

        protected virtual string CreateEndsWithQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            if (value.StartsWith("!"))
            {
                return "NOT (" + CreateEndsWithQueryPart(context, columnName, value.Substring(1).Trim()) + ")";
            }
            // Only a leading % is added, so the end of the column stays anchored.
            if (!value.StartsWith("%"))
            {
                value = "%" + value;
            }

            var parameter = context.GetOrCreateParameter(value);

            return $@"{columnName} LIKE {parameter}";
        }

        protected virtual string CreateEqualsQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            if (value.StartsWith("!"))
            {
                return "NOT (" + CreateEqualsQueryPart(context, columnName, value.Substring(1).Trim()) + ")";
            }
            // Without wildcards, LIKE acts as an equality test on the lower-cased column.
            var parameter = context.GetOrCreateParameter(value);

            if (!string.IsNullOrEmpty(value))
            {
                return $@"{columnName} LIKE {parameter}";
            }

            // An empty value also matches NULL columns, so an empty equals filter finds unset
            // values.
            return $@"{columnName} IS NULL OR {columnName} LIKE {parameter}";
        }

        protected virtual string CreateDoesNotEqualQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            if (value.StartsWith("!"))
            {
                return "NOT (" + CreateDoesNotEqualQueryPart(context, columnName, value.Substring(1).Trim()) + ")";
            }
            var parameter = context.GetOrCreateParameter(value);

            if (!string.IsNullOrEmpty(value))
            {
                return $@"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";
            }

            // For an empty value, rows must be non-NULL and must not match the empty pattern.
            return $@"{columnName} IS NOT NULL AND {columnName} NOT LIKE {parameter}";
        }

        protected virtual bool TryTransformValue(string value, out string result)
        {
            // Lower-cases the value and always reports success; a null value passes through as
            // null.
            result = value?.ToLower();
            return true;
        }

        /// <summary>
        /// Paired with the lowered value so that matches ignore case. Subclasses can override it to
        /// leave the column as it is.
        /// </summary>
        protected virtual string DecorateStringColumnName(string columnName) => $"LOWER({columnName})";

        /// <summary>
        /// A static set shared by all instances; its sort order has no effect on the Contains
        /// checks.
        /// </summary>
        private static readonly ISet<Condition> _supportedConditions = new SortedSet<Condition>
        {
            Condition.Contains,
            Condition.DoesNotContain,
            Condition.BeginsWith,
            Condition.EndsWith,
            Condition.Equals,
            Condition.DoesNotEqual,
        };
    }
}
