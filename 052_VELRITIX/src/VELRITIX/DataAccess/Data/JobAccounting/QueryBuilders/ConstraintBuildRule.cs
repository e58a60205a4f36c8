/*
 * Base for the rules ConstraintPartQueryBuilder tries in order: CanCreateQueryPart screens a
 * filter; CreateQueryPart returns SQL, Empty to add nothing, or MoveToNextRule (null) to defer.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.Utility.DomainModel.Search;

namespace VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders
{
    public abstract class ConstraintBuildRule
    {
        public static readonly string Empty = string.Empty;
        public static readonly string MoveToNextRule = null;

        public abstract bool CanCreateQueryPart(Filter<AccountSearchColumnTypes> filter);
        public abstract string CreateQueryPart(QueryBuilderContext context, string columnName, Filter<AccountSearchColumnTypes> filter);
    }
}
