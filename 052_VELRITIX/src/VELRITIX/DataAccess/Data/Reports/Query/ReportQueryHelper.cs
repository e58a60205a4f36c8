/*
 * Builds the SQL text for listing stored reports and counting them, and turns grid search input
 * into filter constraint groups. BuildQuery and BuildCountQuery take a ready WHERE expression from
 * the caller and, only when it is empty, build one from the first search column and value of the
 * request. The list query numbers the matching Reports rows with ROW_NUMBER, keeps one page when
 * both page number and page size are set, and sorts again in the outer SELECT. Enum columns are
 * matched with integer IN lists and ranked with CASE maps from EnumerationFilterHelper, and text
 * columns use the @searchValue parameter the executing code must bind. CreateConstraint works
 * separately: it converts parallel column, condition and value sequences into FilterConstraint
 * groups, expanding a None column into an OR over several columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.Reports.Query
{
    using static VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators.BasicHelper;

    internal sealed class ReportQueryHelper
    {
        /// <summary>
        /// A non-empty whereExpression is used exactly as given; only when it is empty does the
        /// request's own search input build the filter.
        /// </summary>
        internal string BuildQuery(GetReportRequest request, string whereExpression, string lang)
        {
            var langLocalizer = IoC.Instance().Get<ILocalizer>().Get(lang);

            if (string.IsNullOrEmpty(whereExpression))
            {
                // Only the first column and value are used; a null list gives null here and so no
                // filter, while a non-null list must hold at least one item for First to succeed.
                var searchColumn = request.SearchColumns?.First();
                var searchValue = request.SearchValues?.First();
                whereExpression = BuildWhereExpression(searchColumn, searchValue, langLocalizer);
            }

            // Without both values no rownumber filter is written and every matching row is
            // returned; with PageNumber 2 and ItemsPerPage 25 the window is rownumber BETWEEN 26
            // AND 50.
            var paginationEnabled = request.PageNumber != null && request.ItemsPerPage != null;

            // Any SortOrder other than Descending sorts ascending.
            var orderByDirection = request.SortOrder == SortingOrder.Descending ? "DESC" : "ASC";
            // source_count and source_type are stored columns of Reports, so the same order
            // expression works inside ROW_NUMBER and in the outer ORDER BY.
            var queryResult = $@"SELECT * FROM (
                        SELECT
                             ROW_NUMBER() OVER(ORDER BY {BuildOrderByExpression(request.SortByColumn, langLocalizer, orderByDirection, true)} {orderByDirection}) AS rownumber
                            ,[report_id]
                            ,[report_name]
                            ,[report_template_id]
                            ,[report_template_name]                            
                            ,[priority_flag]
                            ,[file_size]
                            ,[file_format]
                            ,[generated_time]
                            ,[creator_user_id]
                            ,[unique_file_id]
                            ,[source_count]
                            ,[source_type] 
                            ,[result]                          
                            FROM [Reports] AS rs
                                {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}
                            ) res

                        {(!paginationEnabled ? string.Empty : $"WHERE rownumber BETWEEN {(request.PageNumber - 1) * request.ItemsPerPage + 1} AND {((request.PageNumber - 1) * request.ItemsPerPage) + request.ItemsPerPage}")}

                    ORDER BY {BuildOrderByExpression(request.SortByColumn, langLocalizer, orderByDirection, false)} {orderByDirection}";

            return queryResult;
        }

        /// <summary>
        /// Uses the same fallback as BuildQuery, so with equal inputs the total counts exactly the
        /// rows the list query pages through.
        /// </summary>
        internal string BuildCountQuery(GetReportRequest request, string whereExpression, string lang)
        {
            var langLocalizer = IoC.Instance().Get<ILocalizer>().Get(lang);

            if (string.IsNullOrEmpty(whereExpression))
            {
                var searchColumn = request.SearchColumns?.First();
                var searchValue = request.SearchValues?.First();
                whereExpression = BuildWhereExpression(searchColumn, searchValue, langLocalizer);
            }

            var queryResult = $@"SELECT COUNT(*) AS total_count
                    FROM [Reports] AS rs
                    {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}";

            return queryResult;
        }

        /// <summary>
        /// Returns an expression without the WHERE keyword, or an empty string when there is
        /// nothing to filter.
        /// </summary>
        private string BuildWhereExpression(ReportGridColumn? column, string value,
            ILanguageLocalizer langLocalizer)
        {
            // Only a null column skips filtering; the value is not checked, so a column with an
            // empty value still produces a condition.
            if (column == null)
            {
                return string.Empty;
            }

            var query = new StringBuilder();
            switch (column)
            {
                case ReportGridColumn.ColumnName:
                    AppendLikeExpression(query, "report_name");
                    break;

                case ReportGridColumn.Priority:
                    AppendLikeExpression(query, "priority_flag");
                    break;

                // Matches the source type through its enum integers or the stored count through
                // LIKE, joined by OR.
                case ReportGridColumn.SourceCount:
                    var types = new EnumerationFilterHelper<ReportSourceType>(langLocalizer)
                        .GetSearchValues(value);
                    AppendEnum(query, "source_type", types);
                    query.Append(" OR ");
                    AppendLikeExpression(query, "source_count");
                    break;

                // The search text becomes the matching ReportFileFormat integers; if none match,
                // the term is "file_format IN (NULL) " and matches nothing.
                case ReportGridColumn.FileFormat:
                    AppendInRangeExpression<ReportFileFormat>(query, "file_format", value, langLocalizer);
                    break;

                case ReportGridColumn.GeneratedDate:
                    AppendLikeExpression(query, "generated_time");
                    break;

                // None and columns without their own case, such as FileSize or Status, search five
                // terms at once: "report_name LIKE ... OR priority_flag LIKE ... OR file_format IN
                // (...) OR source_type IN (...) OR source_count LIKE ...".
                default:
                    AppendLikeExpression(query, "report_name");
                    query.Append(" OR ");
                    AppendLikeExpression(query, "priority_flag");
                    query.Append(" OR ");
                    AppendInRangeExpression<ReportFileFormat>(query, "file_format", value, langLocalizer);
                    query.Append(" OR ");
                    var sources = new EnumerationFilterHelper<ReportSourceType>(langLocalizer)
                        .GetSearchValues(value);
                    AppendEnum(query, "source_type", sources);
                    query.Append(" OR ");
                    AppendLikeExpression(query, "source_count");
                    break;
            }

            return query.ToString();
        }

        /// <summary>
        /// Returns the sort key text; the caller appends the direction after it.
        /// </summary>
        private string BuildOrderByExpression(ReportGridColumn? column,
            ILanguageLocalizer localizer,
            string ascOrDesc,
            bool isRowNumberExpr)
        {
            if (column != null)
            {
                var orderByExpr = new StringBuilder(string.Empty);
                switch (column.Value)
                {
                    case ReportGridColumn.ColumnName:
                        return "report_name";

                    case ReportGridColumn.Priority:
                        return "priority_flag";

                    // Yields " [source_count] DESC,  CASE source_type WHEN ... END" for a
                    // descending sort, and the caller's trailing DESC then applies to the CASE
                    // rank, so both keys run the same way.
                    case ReportGridColumn.SourceCount:
                        var sourceTypeOrders = new EnumerationFilterHelper<ReportSourceType>(localizer)
                            .GetOrders();
                        // Sorts first by source_count, then by the localized source type rank,
                        // as the Firebird helper does.
                        orderByExpr.Append($" [source_count] {ascOrDesc}, ");
                        AppendOrderBy(orderByExpr, "source_type", sourceTypeOrders);
                        return orderByExpr.ToString();

                    case ReportGridColumn.FileFormat:
                        var fileFormatOrders = new EnumerationFilterHelper<ReportFileFormat>(localizer)
                        .GetOrders();
                        AppendOrderBy(orderByExpr, "file_format", fileFormatOrders);
                        return orderByExpr.ToString();

                    case ReportGridColumn.FileSize:
                        return "file_size";

                    case ReportGridColumn.GeneratedDate:
                        return "generated_time";

                    case ReportGridColumn.Status:
                        return "result";
                    
                    default:
                        break;
                }
            }

            // A null column and columns without a case, such as TemplateName, sort by report id.
            return "report_id";
        }

        /// <summary>
        /// Maps the search text to the integer values of the matching T members and writes them as
        /// an IN list over the column.
        /// </summary>
        private static void AppendInRangeExpression<T>(StringBuilder query,
            string columnName,
            string value,
            ILanguageLocalizer localizer)
            where T : struct, IConvertible
        {
            // columnName is hardcoded here, so sql injection wouldn't happen
            var statuses = new EnumerationFilterHelper<T>(localizer).GetSearchValues(value);
            AppendEnum(query, columnName, statuses);
        }

        /// <summary>
        /// The leading space keeps the term apart from text already in the builder, such as an
        /// earlier " OR ".
        /// </summary>
        private static void AppendLikeExpression(StringBuilder query, string columnName)
        {
            // columnName is hardcoded here, so sql injection wouldn't happen
            query.Append($" {columnName} LIKE @searchValue");
        }

        /// <summary>
        /// Builds " CASE column WHEN 'v' THEN rank ... ELSE column END" so that enum columns sort
        /// by the ranks GetOrders returns; each key is parsed back to its enum member by name,
        /// ignoring case, to get its integer v.
        /// </summary>
        private static void AppendOrderBy<T>(StringBuilder query, string column, IDictionary<T, int> order)
        {
            // column is hardcoded here, so sql injection wouldn't happen
            query.Append($" CASE {column}");
            foreach (var pair in order)
            {
                var status = (int)System.Enum.Parse(typeof(T), pair.Key.ToString(), true);
                query.Append($" WHEN '{status}' THEN {pair.Value}");
            }

            // Values missing from the rank map sort by their raw integer value.
            query.Append($" ELSE {column} END");
        }

        /// <summary>
        /// An empty values list produces "IN (NULL) ", which matches no rows.
        /// </summary>
        private static void AppendEnum(StringBuilder result, string columnName, List<int> values)
        {
            // columnName is hardcoded here, so sql injection wouldn't happen
            result.Append($"{columnName} IN (");
            foreach (var value in values)
            {
                result.Append($"{value} ,");
            }

            // The trailing comma is trimmed only when values were written; [1, 3] gives
            // "file_format IN (1 ,3 ) ".
            if (values.Count > 0)
            {
                result.Length -= 1;
            }
            else
            {
                result.Append("NULL");
            }

            result.Append(") ");
        }

        /// <summary>
        /// Columns, conditions and values are matched up by position. Each None entry with a value
        /// becomes its own OR group over eight columns, each FileFormat entry becomes its own OR
        /// group of enum filters, and all other entries share one group whose AND or OR comes from
        /// matchAllCriteria.
        /// </summary>
        public static IEnumerable<FilterConstraint<ReportGridColumn>> CreateConstraint(
            IEnumerable<ReportGridColumn> searchColumns,
            IEnumerable<Condition> searchConditions,
            IEnumerable<string> searchValues,
            bool matchAllCriteria,
            string userLanguage)
        {
            // No columns gives null rather than an empty list; entries that all have empty values
            // give an empty list instead.
            if (IsNullOrEmpty(searchColumns))
            {
                return null;
            }

            // The values and conditions sequences are indexed by column position, so each must be
            // at least as long as the columns sequence.
            var searchColumnsArray = searchColumns.ToArray();
            var searchValuesArray = searchValues.ToArray();
            var conditionsArray = searchConditions.ToArray();

            var constraints = new List<FilterConstraint<ReportGridColumn>>();

            var filters = new List<Filter<ReportGridColumn>>();
            for (var i = 0; i < searchColumnsArray.Length; i++)
            {
                // An entry with an empty or null value is skipped, whatever its column and
                // condition.
                if (!string.IsNullOrEmpty(searchValuesArray[i]))
                {
                    if (searchColumnsArray[i] == ReportGridColumn.None)
                    {
                        var sideFilters = new List<Filter<ReportGridColumn>>();
                        var sideColumns = new[]
                        {
                            ReportGridColumn.ColumnName,
                            ReportGridColumn.Priority,
                            ReportGridColumn.SourceCount,
                            ReportGridColumn.FileFormat,
                            ReportGridColumn.FileSize,
                            ReportGridColumn.GeneratedDate,
                            ReportGridColumn.TemplateName,
                            ReportGridColumn.Status,
                        };
                        foreach (var column in sideColumns)
                        {
                            // Every column except FileFormat gets one simple filter with this
                            // entry's condition and value; FileFormat goes through
                            // CreateEnumFilters, which can return several filters.
                            if (column != ReportGridColumn.FileFormat)
                            {
                                sideFilters.Add(CreateSimpleFilter(column, conditionsArray[i], searchValuesArray[i]));
                                continue;
                            }

                            var filterHelper = new EnumerationFilterHelper<ReportFileFormat>(userLanguage);

                            sideFilters.AddRange(
                                filterHelper.CreateEnumFilters(ReportGridColumn.FileFormat,
                                    searchValuesArray[i]));
                        }

                        // A row that matches any one of the expanded filters passes this group.
                        constraints.Add(new FilterConstraint<ReportGridColumn>
                        {
                            MatchAllCriteria = false,
                            Filters = sideFilters,
                        });
                        continue;
                    }

                    List<Filter<ReportGridColumn>> filtersForThisColumn = null;
                    // FileFormat filters are kept out of the shared group and put in a group of
                    // their own, so they are ORed with each other rather than combined under
                    // matchAllCriteria.
                    if (searchColumnsArray[i] == ReportGridColumn.FileFormat)
                    {
                        //ReportFileFormat filters suspectible to get constraint as different column
                        var filterHelper = new EnumerationFilterHelper<ReportFileFormat>(userLanguage);

                        filtersForThisColumn = filterHelper.CreateEnumFilters(ReportGridColumn.FileFormat,
                            searchValuesArray[i]);
                    }
                    else
                    {
                        filters.Add(CreateSimpleFilter(searchColumnsArray[i], conditionsArray[i],
                            searchValuesArray[i]));
                    }

                    if (filtersForThisColumn != null)
                    {
                        constraints.Add(new FilterConstraint<ReportGridColumn>
                        {
                            MatchAllCriteria = false,
                            Filters = filtersForThisColumn,
                        });
                    }
                }
            }

            // The shared group is added after the loop, so it always comes last; for columns
            // [ColumnName, FileFormat] with values ["a", "pdf"] the result is the FileFormat OR
            // group followed by a group holding the ColumnName filter.
            if (filters.Count > 0)
            {
                constraints.Add(new FilterConstraint<ReportGridColumn>
                {
                    Filters = filters,
                    MatchAllCriteria = matchAllCriteria,
                });
            }

            return constraints;
        }

        /// <summary>
        /// Wraps one column, condition and value in a Filter; it does no checks of its own.
        /// </summary>
        internal static Filter<ReportGridColumn> CreateSimpleFilter(ReportGridColumn column, Condition condition,
            string value)
        {
            return new Filter<ReportGridColumn>
            {
                Property = column,
                Condition = condition,
                Value = value,
            };
        }
    }
}
