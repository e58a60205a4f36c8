/*
 * Builds SQL text for listing and counting rows of the Reports table from a GetReportRequest. Both
 * builders resolve a language-specific localizer from the IoC container. Unless the caller passes
 * a ready condition, they then derive a WHERE clause from the request's first search column. The
 * list query also derives an ORDER BY expression and an optional row range. Text tests compare
 * against a @searchValue parameter rather than embedding the search text. Enum columns are matched
 * with IN lists of ids from EnumerationFilterHelper, and the Source column is sorted with a CASE
 * expression built from its order map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;
using System.Text;

namespace AccountQueries
{
    internal sealed class ReportQueryBuilder3
    {
        internal string BuildPagedReportQuery(GetReportRequest request, string searchValue, string languageKey)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(languageKey);
            // Paging needs both values. If either is null, the row clause is omitted and the start
            // and end computed below go unused.
            bool isPagingEnabled = request.PageNumber != null && request.ItemsPerPage != null;
            string sortingOrder = request.SortOrder == SortingOrder.Descending ? "DESC" : "ASC";
            string orderCondition = GenerateOrderCondition(request.SortByColumn, localizer, sortingOrder);

            // A non-empty searchValue from the caller is used verbatim as the WHERE condition;
            // only an empty one leads to building a condition from the request.
            if (string.IsNullOrEmpty(searchValue))
            {
                // Only the first search column and first search value are used; an empty or null
                // list gives a null column and so no condition.
                var searchColumn = request.SearchColumns?.Any() == true ? request.SearchColumns.First() : (ReportGridColumn?)null;
                var search = request.SearchValues?.FirstOrDefault();
                searchValue = GenerateSearchCondition(searchColumn, search, localizer);
            }

            // Rows are numbered from 1 and the range is inclusive: page 3 with 20 items gives
            // start 41 and end 60.
            int startRow = ((request.PageNumber ?? 0) - 1) * (request.ItemsPerPage ?? 0) + 1;
            int endRow = startRow + (request.ItemsPerPage ?? 0) - 1;

            var query = $@"SELECT * FROM (
                        SELECT
                             ""report_id""
                            ,""report_name""
                            ,""report_template_id""
                            ,""report_template_name""                            
                            ,""priority_flag""
                            ,""file_size""
                            ,""file_format""
                            ,""generated_time""
                            ,""creator_user_id""
                            ,""unique_file_id""
                            ,""source_count""
                            ,""source_type""
                            ,""result""
                            FROM ""Reports"" AS rs
                            {(!string.IsNullOrEmpty(searchValue) ? "WHERE " + searchValue : string.Empty)}
                            ) res
                    
                    ORDER BY {orderCondition} {sortingOrder}
                    {(isPagingEnabled ? $" ROWS {startRow} TO {endRow}" : string.Empty)}";

            return query;
        }

        internal string BuildReportCountQuery(GetReportRequest request, string searchValue, string languageKey)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(languageKey);

            // The count query derives its condition the same way as the list query, so a matching
            // request counts the same rows that the list pages through.
            if (string.IsNullOrEmpty(searchValue))
            {
                var searchColumn = request.SearchColumns?.Any() == true ? request.SearchColumns.First() : (ReportGridColumn?)null;
                var search = request.SearchValues?.FirstOrDefault();
                searchValue = GenerateSearchCondition(searchColumn, search, localizer);
            }

            var query = $@"SELECT COUNT(*) AS total_count
                    FROM ""Reports"" AS rs
                    {(!string.IsNullOrEmpty(searchValue) ? "WHERE " + searchValue : string.Empty)}";

            return query;
        }

        private string GenerateSearchCondition(ReportGridColumn? column, string search, ILanguageLocalizer localizer)
        {
            // No column means no filter; the builders then leave out the WHERE keyword because the
            // result is empty.
            if (column == null)
            {
                return string.Empty;
            }

            var condition = new StringBuilder();
            // Any column not listed, such as Size or Status, falls to the default branch, which
            // ORs together the name, priority, file format, source type and source count tests.
            switch (column)
            {
                case ReportGridColumn.Name:
                    AddContainsCondition(condition, "report_name");
                    break;
                case ReportGridColumn.Priority:
                    AddContainsCondition(condition, "priority_flag");
                    break;
                case ReportGridColumn.Source:
                    // Source matches either a listed source type or a source count LIKE the search
                    // value. If the helper returns no ids, the IN list holds only NULL and the
                    // count test alone decides.
                    var reportSourceTypes = new EnumerationFilterHelper<ReportSourceType>(localizer).GetSearchValues(search);
                    AddInCondition(condition, "source_type", reportSourceTypes);
                    condition.Append(" OR ");
                    AddContainsCondition(condition, "source_count");
                    break;
                case ReportGridColumn.ExportFormat:
                    AddInCondition<ReportFileFormat>(condition, "file_format", search, localizer);
                    break;
                case ReportGridColumn.ReportDate:
                    AddContainsCondition(condition, "generated_time");
                    break;
                default:
                    AddContainsCondition(condition, "report_name");
                    condition.Append(" OR ");
                    AddContainsCondition(condition, "priority_flag");
                    condition.Append(" OR ");
                    AddInCondition<ReportFileFormat>(condition, "file_format", search, localizer);
                    condition.Append(" OR ");
                    var reportSource = new EnumerationFilterHelper<ReportSourceType>(localizer).GetSearchValues(search);
                    AddInCondition(condition, "source_type", reportSource);
                    condition.Append(" OR ");
                    AddContainsCondition(condition, "source_count");

                    break;
            }

            return condition.ToString();
        }

        private string GenerateOrderCondition(ReportGridColumn? orderColumn, ILanguageLocalizer localizer, string sortingOrder)
        {
            if (orderColumn != null)
            {
                var condition = new StringBuilder(string.Empty);

                switch (orderColumn.Value)
                {
                    case ReportGridColumn.Name:
                        return @"""report_name""";
                    case ReportGridColumn.Priority:
                        return @"""priority_flag""";
                    case ReportGridColumn.Source:
                        var orders = new EnumerationFilterHelper<ReportSourceType>(localizer).GetOrders();
                        // For Source, the expression becomes the source count with its own
                        // direction, followed by a CASE over the source type. The caller appends
                        // the direction again after it, so both keys follow the same order.
                        condition.AppendFormat("  \"source_count\" {0}, ", sortingOrder);
                        AddCaseCondition(condition, "source_type", orders);
                        return condition.ToString();
                    case ReportGridColumn.ExportFormat:
                        return @"""file_format""";
                    case ReportGridColumn.Size:
                        return @"""file_size""";
                    case ReportGridColumn.ReportDate:
                        return @"""generated_time""";
                    case ReportGridColumn.Status:
                        return @"""result""";
                }
            }
            // A null column, or one not handled in the switch, falls back to sorting by report_id.
            return @"""report_id""";
        }

        private static void AddInCondition<TEnum>(StringBuilder condition, string columnName, string search, ILanguageLocalizer localizer) where TEnum : struct, IConvertible
        {
            var ids = new EnumerationFilterHelper<TEnum>(localizer).GetSearchValues(search);
            AddInCondition(condition, columnName, ids);
        }

        private static void AddContainsCondition(StringBuilder condition, string columnName)
        {
            // Every LIKE test reuses the single @searchValue parameter, and the query text adds no
            // wildcards, so any partial matching depends on the bound value.
            condition.Append($" \"{columnName}\" LIKE @searchValue");
        }

        private void AddCaseCondition<T>(StringBuilder condition, string columnName, IDictionary<T, int> orders)
        {
            condition.Append($" CASE \"{columnName}\"");

            foreach (var order in orders)
            {
                // The key is turned back into its enum and cast to int, so a key that parses to 2
                // with order 5 adds WHEN '2' THEN 5. Values missing from the map keep their own
                // column value through ELSE.
                var enumValue = (int)Enum.Parse(typeof(T), order.Key.ToString(), true);
                condition.Append($" WHEN '{enumValue}' THEN {order.Value}");
            }

            condition.Append($" ELSE \"{columnName}\" END");
        }

        private static void AddInCondition(StringBuilder condition, string columnName, List<int> ids)
        {
            condition.Append($"\"{columnName}\" IN (");

            foreach (int id in ids)
            {
                // Each id is followed by a space and a comma, and the last comma is trimmed below,
                // so ids 1 and 2 give IN (1 ,2 ) .
                condition.Append($"{id} ,");
            }

            // With an empty ids list a NULL entry is written so the list never matches.
            if (ids.Count == 0) condition.Append("NULL ,");
            condition.Length = condition.Length - 1;
            condition.Append(") ");
        }
    }
}
