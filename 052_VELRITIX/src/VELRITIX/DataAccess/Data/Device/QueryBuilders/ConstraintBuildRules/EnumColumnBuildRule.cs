/*
 * Turns an equality or inequality filter on one enum-valued column into a LIKE condition against
 * the enum's integer value. Each instance is bound to a single column through its constructor.
 * CanCreateQueryPart also requires the condition to be Equals or DoesNotEqual. The filter text is
 * read as an integer first, then as a name of T. The resulting number is put into the context as a
 * parameter, and the returned text refers to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules
{
    internal class EnumColumnBuildRule<T> : ConstraintBuildRule
        where T : struct, Enum
    {
        /// <summary>
        /// Holds only the column passed to the constructor, so one instance covers exactly one
        /// column.
        /// </summary>
        private readonly ISet<ColumnsTypes> _supportedColumnTypes;

        private static readonly ISet<Condition> _supportedConditions = new SortedSet<Condition>()
        {
            Condition.Equals,
            Condition.DoesNotEqual
        };

        public EnumColumnBuildRule(ColumnsTypes supportedColumn)
        {
            _supportedColumnTypes = new SortedSet<ColumnsTypes>()
            {
                supportedColumn
            };
        }

        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            ColumnsTypes column = filter.Property.GetColumn();
            return _supportedColumnTypes.Contains(column) &&
                   _supportedConditions.Contains(filter.Condition);
        }

        public override string CreateQueryPart(QueryBuilderContext context,
                                               string columnName,
                                               Filter<SearchColumnTypes> filter)
        {
            switch (filter.Condition)
            {
                default:
                    return MoveToNextRule;
                case Condition.Equals:
                    return CreateEqualsQueryPart(context, columnName, filter.Value);
                case Condition.DoesNotEqual:
                    return CreateDoesNotEqualQueryPart(context, columnName, filter.Value);
            }
        }

        protected virtual string CreateEqualsQueryPart(QueryBuilderContext context,
                                                       string columnName,
                                                       string value)
        {
            int searchValue = GetSearchParameterValue(value);
            IDbDataParameter parameter = context.GetOrCreateParameter(searchValue);

            return $"{columnName} LIKE {parameter}";
        }

        protected virtual string CreateDoesNotEqualQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            int searchValue = GetSearchParameterValue(value);
            IDbDataParameter parameter = context.GetOrCreateParameter(searchValue);

            // Rows where the column is NULL count as not equal, which is why the IS NULL branch is
            // there.
            return $"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";
        }

        protected int GetSearchParameterValue(string value)
        {
            // Numeric text is tried before names. For example, "2" gives 2, and a member name of T
            // gives its underlying value through Convert.ToInt32. Text that matches neither gives
            // -100.
            if (int.TryParse(value, out int resultFrom))
                return resultFrom;

            if (Enum.TryParse(value, out T resultTo))
                return Convert.ToInt32(resultTo);

            return -100;
        }
    }
}
