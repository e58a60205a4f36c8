/*
 * Builds LIKE conditions for the tags column, with patterns that assume each tag sits between
 * double quotes in the stored text. Equality wraps the value as %"value"%, so a whole quoted tag
 * must match. Begins-with and ends-with anchor only the opening or the closing quote. Contains and
 * does-not-contain use the inherited builders, and a value that cannot be transformed yields
 * Empty.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders.ConstraintBuildRules.SpecialColumnRules
{
    internal sealed class TagsBuildRule : StringColumnBuildRule
    {
        public override string CanNotTransformValueResult => ConstraintBuildRule.Empty;

        public override bool CanCreateQueryPart(Filter<SearchColumnTypes> filter)
        {
            // Requires both the tags column and one of the base rule's six string conditions.
            return filter.Property.GetColumn() == ColumnsTypes.Tags && base.CanCreateQueryPart(filter);
        }

        protected override string CreateEqualsQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            bool isNullOrEmpty = string.IsNullOrEmpty(value);
            // For example, red gives the pattern %"red"%, which matches a stored "red" but not
            // "reddish".
            value = "%\"" + value + "\"%"; //Exact match
            var parameter = context.GetOrCreateParameter(value);

            if (!isNullOrEmpty)
            {
                return $@"{columnName} LIKE {parameter}";
            }

            // An empty value gives %""%, and empty-tag queries also accept NULL.
            return $@"{columnName} IS NULL OR {columnName} LIKE {parameter}";
        }

        protected override string CreateDoesNotEqualQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            bool isNullOrEmpty = string.IsNullOrEmpty(value);
            value = "%\"" + value + "\"%"; //Exact match
            var parameter = context.GetOrCreateParameter(value);

            if (!isNullOrEmpty)
            {
                return $@"{columnName} IS NULL OR {columnName} NOT LIKE {parameter}";
            }

            return $@"{columnName} IS NOT NULL AND {columnName} NOT LIKE {parameter}";
        }

        protected override string CreateStartWithQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            // Keeps only the opening quote: red becomes %"red%, which matches any tag starting
            // with red.
            value = "%\"" + value + "%";
            var parameter = context.GetOrCreateParameter(value);

            return $@"{columnName} LIKE {parameter}";
        }

        protected override string CreateEndsWithQueryPart(QueryBuilderContext context, string columnName, string value)
        {
            value = "%" + value + "\"%";
            var parameter = context.GetOrCreateParameter(value);

            return $@"{columnName} LIKE {parameter}";
        }
    }
}
