/*
 * Base for rules that each decide whether they handle a search filter and, if they do, build a
 * query fragment for a column. Empty and null serve as shared return values.
 */
using System;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.DataAccess.Data.Device.QueryBuilders
{
    public abstract class ConstraintBuildRule
    {
        public static readonly String Empty = String.Empty;
        public static readonly String MoveToNextRule = null;

        protected ConstraintBuildRule()
        { }

        public abstract Boolean CanCreateQueryPart(Filter<SearchColumnTypes> filter);
        public abstract String CreateQueryPart(QueryBuilderContext context, String columnName, Filter<SearchColumnTypes> filter);
    }
}
