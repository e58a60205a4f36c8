/*
 * Turns a search expression tree or a view's filter list into one parenthesised SQL-style
 * condition string. Each filter is mapped to a full column name and handed to the ordered
 * BuildRules list. Rule results equal to ConstraintBuildRule.Empty are dropped before joining, and
 * an all-empty input yields Empty.
 */
using System.Collections.Generic;
using System.Linq;
using DeviceListDateQueries;
using DeviceListQueries;
using DeviceQueries2;
using DeviceQueries3;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
namespace VELRITIX.DataAccess.Data.Device.QueryBuilders {
	public class ConstraintPartQueryBuilder {
		public ConstraintPartQueryBuilder() {
			// Order matters, because BuildFromFilter keeps the first applicable rule result that
			// is not MoveToNextRule.
			BuildRules = new List<ConstraintBuildRule>{new StringListFilterRule(), new IpRangeRule(), new DateFilterRule(), new EnrolledStatusRule(), new DeviceStatusRule(), new EnumLikeConstraintRule<ManagementStatus>(ColumnsTypes.ManagementStatus), new BooleanFilterRule(), new ManagedDeviceRule(), new LongConstraintRule(), new DateTimeConstraintRule(), new WildcardConstraintRule()};
		}

		public List<ConstraintBuildRule> BuildRules {
			get;
			set;
		}

		/// <summary>
		/// Recurses into sub-expressions, whose parts follow the criteria parts. The operator is
		/// the ExpressionType name in upper case, so parts "a" and "b" with And give "(a) AND (b)".
		/// </summary>
		public string Build(QueryBuilderContext context, SearchExpression<SearchColumnTypes> SearchExpresson) {
			IEnumerable<string> enumerable = from subExpression in SearchExpresson.SubExpressions
				select Build(context, subExpression);
			List<string> source = (from part in SearchExpresson.Criterias.Select((Filter<SearchColumnTypes> criteria) => BuildFromFilter(context, criteria)).Concat(enumerable)
				where part != ConstraintBuildRule.Empty
				select part).ToList();
			string logicalOperator = SearchExpresson.ExpressionType.ToString().ToUpperInvariant();
			if(source.Count <= 0) {
				return ConstraintBuildRule.Empty;
			}
			return "(" + string.Join(") " + logicalOperator + " (", source) + ")";
		}

		public string Build(QueryBuilderContext context, Constraint viewConstraints) {
			IEnumerable<string> source = from x in viewConstraints.Filters
				select BuildFromFilter(context, new Filter<SearchColumnTypes>{
					Property = x.Property.GetSearchExpressionColumn(), Condition = x.Condition, Value = x.Value
				}) into part
				where part != ConstraintBuildRule.Empty
				select part;
			// Each filter is converted to a search filter so it goes through the same rule chain
			// as search criteria.
			string logicalOperator = (viewConstraints.MatchAllCriteria ? "AND " : "OR ");
			if(source.Count() <= 0) {
				return ConstraintBuildRule.Empty;
			}
			return "(" + string.Join(") " + logicalOperator + " (", source) + ")";
		}

		protected string BuildFromFilter(QueryBuilderContext context, Filter<SearchColumnTypes> filter) {
			ColumnsTypes column = filter.Property.GetColumn();
			string columnName = context.GetFullColumnName(ColumnIdToDbNameConverter.MapFilterColumn(column, filter.Condition));
			// Select is lazy, so rules after the first accepted result are never asked to build a
			// part.
			return (from x in BuildRules
				where x.CanCreateQueryPart(filter)
				select x.CreateQueryPart(context, columnName, filter)).FirstOrDefault((string d) => d != ConstraintBuildRule.MoveToNextRule) ?? ConstraintBuildRule.Empty;
		}
	}
}
