/*
 * Builds the SQL text for a filtered, sorted and paged list of report templates, plus a count
 * query over the same filter. GenerateQuery numbers the matching ReportTemplates rows with
 * ROW_NUMBER in an inner SELECT, keeps one page in the outer SELECT and sorts that page again by
 * the same key. Each row also gets source_count: the number of linked devices when source_type is
 * 1, the number of linked views when it is 2, NULL otherwise. Both public methods resolve a
 * language localizer from the IoC container and share GenerateWhereExpression, so the total count
 * agrees with the rows being paged. Enum columns are matched through integer IN lists and sorted
 * through CASE rank maps from EnumerationFilterHelper, while text columns are compared with the
 * @searchValue parameter, which the executing code has to bind.
 */
using System.Text;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.Reports.Query
{
    using System.Collections.Generic;

    /// <summary>
    /// Holds no state; every call resolves its own localizer, so one instance can serve requests in
    /// any language.
    /// </summary>
    internal class ReportListQueryHelper
    {
        /// <summary>
        /// The outer ORDER BY repeats the sort because ROW_NUMBER only numbers rows and does not
        /// fix the order in which the outer SELECT returns them.
        /// </summary>
        internal string GenerateQuery(GetReportTemplatesRequest request, string lang)
        {
            // The localizer is handed to every EnumerationFilterHelper below, so how enum columns
            // are searched and ranked depends on lang.
            var langLocalizer = IoC.Instance().Get<ILocalizer>().Get(lang);
            // This direction is appended after the order expression; for SourceType the first key
            // also gets its own copy, so every sort key runs the same way.
            var orderBy = request.SortAsc ? "ASC" : "DESC";
            var whereExpr = GenerateWhereExpression(request.SearchColumn, request.SearchValue, langLocalizer);

            // With PageNumber 3 and TemplatesPerPage 20 the window is rownumber BETWEEN 41 AND 60;
            // PageNumber 1 starts at row 1.
            var queryResult = $@"SELECT * FROM (
                        SELECT ROW_NUMBER() OVER(ORDER BY {GenerateOrderByExpression(request.SortColumn, langLocalizer, orderBy, true)} {orderBy}) AS rownumber
                            ,[template_id]
                            ,[is_enabled]
                            ,[report_name]
                            ,[source_type]
                            ,[report_frequency]
                            ,[latest_status]
                            ,[create_by]
                            ,[next_report_date]
                            ,[last_report_date]
                            ,source_count = CASE [source_type] 
                                                WHEN 1 THEN (SELECT COUNT(*) FROM [ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN (SELECT COUNT(*) FROM [ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                            END
                            FROM [ReportTemplates] AS rt
                                {(!string.IsNullOrEmpty(whereExpr) ? "WHERE " + whereExpr : string.Empty)}
                            ) res
                    WHERE rownumber BETWEEN {((request.PageNumber - 1) * request.TemplatesPerPage) + 1} AND {((request.PageNumber - 1) * request.TemplatesPerPage) + request.TemplatesPerPage}
                    ORDER BY {GenerateOrderByExpression(request.SortColumn, langLocalizer, orderBy, false)} {orderBy}";

            return queryResult;
        }

        /// <summary>
        /// Needs no ROW_NUMBER or ordering: it only counts the rows the same WHERE text lets
        /// through, for use as the total across all pages.
        /// </summary>
        internal string GenerateCountQuery(GetReportTemplatesRequest request, string lang)
        {
            var langLocalizer = IoC.Instance().Get<ILocalizer>().Get(lang);
            var whereExpr = GenerateWhereExpression(request.SearchColumn, request.SearchValue, langLocalizer);

            var queryResult = $@"SELECT COUNT(*) AS total_count
                    FROM [ReportTemplates] as rt
                    {(!string.IsNullOrEmpty(whereExpr) ? "WHERE " + whereExpr : string.Empty)}";

            return queryResult;
        }

        /// <summary>
        /// Returns a boolean SQL expression without the WHERE keyword, or an empty string, which
        /// makes both callers omit the WHERE clause.
        /// </summary>
        private string GenerateWhereExpression(TemplateGridColumns column, string value, ILanguageLocalizer langLoc)
        {
            // An empty search value or Str_NoColumn means "no filter", not "match nothing".
            if (string.IsNullOrEmpty(value) || column == TemplateGridColumns.Str_NoColumn)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    result.Append("create_by LIKE @searchValue");
                    break;

                case TemplateGridColumns.ReportFrequency:
                    // The search text is turned into a list of matching ReportFrequency integers,
                    // which AppendEnum writes as an IN list; no match yields IN (NULL), so only
                    // the other OR terms can match.
                    var frequencies = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "report_frequency", frequencies);
                    break;

                case TemplateGridColumns.ReportName:
                    result.Append("report_name LIKE @searchValue");
                    break;

                case TemplateGridColumns.LatestStatus:
                    var statuses = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "latest_status", statuses);
                    break;

                // Matches either the source type or the per-row link count compared with LIKE; the
                // CASE subquery is repeated because the source_count alias of the SELECT list is
                // not visible in its WHERE clause.
                case TemplateGridColumns.SourceType:
                    var types = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "source_type", types);

                    result.Append(@"OR (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                            END) LIKE @searchValue");
                    break;

                // Any other column ORs all searchable columns, for example "create_by LIKE
                // @searchValue OR report_name LIKE @searchValue OR report_frequency IN (...) OR
                // latest_status IN (...) OR source_type IN (...) OR (CASE ...) LIKE @searchValue".
                default:
                    result.Append(" create_by LIKE @searchValue");
                    result.Append(" OR report_name LIKE @searchValue");
                    result.Append(" OR ");
                    var searchvalues1 = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "report_frequency", searchvalues1);
                    result.Append(" OR ");
                    var searchvalues2 = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "latest_status", searchvalues2);
                    result.Append(" OR ");
                    var searchvalues3 = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "source_type", searchvalues3);

                    result.Append(@" OR (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                            END) LIKE @searchValue");
                    break;
            }

            return result.ToString();
        }

        /// <summary>
        /// Produces the sort key text without the final direction; isRowNumberExpr chooses between
        /// the form for inside ROW_NUMBER and the form for the outer ORDER BY.
        /// </summary>
        private string GenerateOrderByExpression(
            TemplateGridColumns column,
            ILanguageLocalizer langLoc,
            string ascOrDesc,
            bool isRowNumberExpr)
        {
            var orderByExpr = new StringBuilder(string.Empty);
            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    return "[create_by]";

                case TemplateGridColumns.ReportFrequency:
                    var frequencyOrders = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetOrders();
                    this.AppendOrderBy(orderByExpr, "report_frequency", frequencyOrders);
                    return orderByExpr.ToString();

                case TemplateGridColumns.ReportName:
                    return "[report_name]";

                case TemplateGridColumns.LatestStatus:
                    var statusOrders = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetOrders();
                    this.AppendOrderBy(orderByExpr, "latest_status", statusOrders);
                    return orderByExpr.ToString();

                case TemplateGridColumns.SourceType:
                    var typeOrders = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetOrders();
                    // Inside ROW_NUMBER the table alias rt is in scope but source_count is not, so
                    // the count is recomputed; the outer ORDER BY runs over res, where
                    // source_count exists and rt does not.
                    if (isRowNumberExpr)
                    {
                        orderByExpr.AppendFormat(@" (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                            END) {0}, ", ascOrDesc);
                    }
                    else
                    {
                        orderByExpr.Append($" source_count {ascOrDesc}, ");
                    }
                    this.AppendOrderBy(orderByExpr, "source_type", typeOrders);
                    return orderByExpr.ToString();

                case TemplateGridColumns.Enabled:
                    return "[is_enabled]";

                case TemplateGridColumns.NextReportDate:
                    return "[next_report_date]";

                // Str_NoColumn and any column without a case fall back to the template id.
                default:
                    return "[template_id]";
            }
        }

        /// <summary>
        /// Builds " CASE column WHEN 'v' THEN rank ... ELSE column END", so rows sort by the ranks
        /// GetOrders returns instead of by raw enum value; a key whose integer value is 2 with rank
        /// 0 gives " WHEN '2' THEN 0".
        /// </summary>
        private void AppendOrderBy<T>(StringBuilder query, string column, IDictionary<T, int> order)
        {
            // column is hardcoded here, so sql injection wouldn't happen
            query.Append($" CASE {column}");
            foreach (var pair in order)
            {
                // The key is turned back into its enum member by name, ignoring case, and then
                // into its integer value.
                var status = (int)System.Enum.Parse(typeof(T), pair.Key.ToString(), true);
                query.Append($" WHEN '{status}' THEN {pair.Value}");
            }

            // Values missing from the rank map sort by their raw integer value.
            query.Append($" ELSE {column} END");
        }

        /// <summary>
        /// Writes "column IN (a ,b ,c ) ". Trimming one character removes the trailing comma. With
        /// an empty list the result is "IN (NULL ) ", which matches no row.
        /// </summary>
        private void AppendEnum(StringBuilder result, string columnName, List<int> values)
        {
            // columnName is hardcoded here, so sql injection wouldn't happen
            result.Append($"{columnName} IN (");
            foreach (var value in values)
            {
                result.Append($"{value} ,");
            }

            if (values.Count == 0)
            {
                result.Append("NULL ,");
            }

            result.Length -= 1;
            result.Append(") ");
        }
    }
}
