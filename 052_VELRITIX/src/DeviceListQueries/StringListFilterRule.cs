/*
 * Filters the single list-valued text column LAN_TAB_US_ENERGY with LIKE patterns that look for a
 * double-quoted entry anywhere in the stored text. Each pattern is bound as a parameter through
 * the context. Empty input gets its own NULL handling in the equality overrides.
 */
using System.Data;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
using static VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRule;
using DeviceQueries3;


namespace DeviceListQueries
{
    internal sealed class StringListFilterRule : WildcardConstraintRule
    {
        public override string EmptyFallback
        {
            get { return Empty; }
        }

        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            return
                filter.Property.GetColumn() == ColumnsTypes.LAN_TAB_US_ENERGY &&
                base.CanCreateQueryPart(filter);
        }

        protected override string EqualsPattern(QueryBuilderContext context, string columnName, string value)
        {
            var isNull = string.IsNullOrEmpty(value); 
            // For "abc" the pattern is %"abc"%, which matches a whole quoted entry. Null or empty
            // input gives %""%, which is why NULL columns are also accepted in that case.
            value = "%\""+value+"\"%";
            IDbDataParameter parameter = context.GetOrCreateParameter(value);

            if (!isNull)
                return $"{columnName} LIKE {parameter}";

            return $"{columnName} IS NULL OR {columnName} LIKE {parameter}";
        }

        protected override string NotEqualsPattern(QueryBuilderContext context, string columnName, string value)
        {
            var isNull = string.IsNullOrEmpty(value);
            value = "%\""+value+"\"%";
            IDbDataParameter parameter = context.GetOrCreateParameter(value);
            // A NULL column holds no entry, so it counts as not equal to a real value; for empty
            // input, NULLs are excluded instead.
            if (!isNull)
                return $"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";

            return $"{columnName} IS NOT NULL AND {columnName} NOT LIKE {parameter}";
        }

        protected override string StartsWithPattern(QueryBuilderContext context, string columnName, string value)
        {
            // Only the opening quote is kept, so "ab" matches any entry that starts with ab.
            value = "%\"" + value + "%";

            IDbDataParameter parameter = context.GetOrCreateParameter(value);
            return $"{columnName} LIKE {parameter}";
        }

        protected override string EndsWithPattern(QueryBuilderContext context, string columnName, string value)
        {
            // Only the closing quote is kept, so the entry must end with the value.
            value = "%"+value+"\"%";

            IDbDataParameter parameter = context.GetOrCreateParameter(value);

            return $"{columnName} LIKE {parameter}";
        }
    }
}
