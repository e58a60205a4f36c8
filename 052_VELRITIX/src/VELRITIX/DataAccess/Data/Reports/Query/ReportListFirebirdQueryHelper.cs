/*
 * Builds Firebird SQL for the report-template list: a paged, sorted SELECT over "ReportTemplates"
 * with a computed source_count, and a COUNT query that uses the same filter. Unlike the reports
 * helper, paging is always applied and the search uses one column and one value. An empty value
 * turns the filter off. Enum columns are matched and ranked by localized text through
 * EnumerationFilterHelper, and text matches go through the @searchValue parameter.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Text;

namespace VELRITIX.DataAccess.Data.Reports.Query
{
    internal class ReportListFirebirdQueryHelper
    {
        /// <summary>
        /// SortAsc false sorts descending. PageNumber 1 with TemplatesPerPage 25 gives skip 1 and
        /// take 25, so ROWS 1 TO 25; page 3 gives ROWS 51 TO 75.
        /// </summary>
        internal string GenerateQuery(GetReportTemplatesRequest request, string lang)
        {
            var stringLocalizer = IoC.Instance().Get<ILocalizer>().Get(lang);
            var ascOrDesc = request.SortAsc ? "ASC" : "DESC";
            var orderByExpression = GenerateOrderByExpression(request.SortColumn, stringLocalizer, ascOrDesc);
            var whereExpression = GenerateWhereExpression(request.SearchColumn, request.SearchValue, stringLocalizer);
            var skip = (request.PageNumber - 1) * request.TemplatesPerPage + 1;
            var take = skip + request.TemplatesPerPage - 1;
            // source_count counts linked devices when source_type is 1 and linked views when it is
            // 2; any other type yields NULL. Wrapping as res lets ORDER BY refer to source_count
            // by name.
            var result = $@"SELECT * FROM (
                        SELECT
                             ""template_id""
                            ,""is_enabled""
                            ,""report_name""
                            ,""source_type""
                            ,""report_frequency""
                            ,""latest_status""
                            ,""next_report_date""
                            ,""create_by""
                            ,""last_report_date""
                            ,CASE ""source_type""
                                WHEN 1 THEN (SELECT COUNT(*) FROM ""ReportTemplateDevices"" AS rtd WHERE rtd.""template_id"" = rt.""template_id"")
                                WHEN 2 THEN (SELECT COUNT(*) FROM ""ReportTemplateViews"" AS rtv WHERE rtv.""template_id"" = rt.""template_id"")
                            END AS source_count
                            FROM ""ReportTemplates"" AS rt
                            {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}
                            ) res
                    
                    ORDER BY {orderByExpression} {ascOrDesc}
                    ROWS {skip} TO {take}";

            return result;
        }

        internal string GenerateCountQuery(GetReportTemplatesRequest request, string lang)
        {
            var stringLocalizer = IoC.Instance().Get<ILocalizer>().Get(lang);
            var whereExpression = GenerateWhereExpression(request.SearchColumn, request.SearchValue, stringLocalizer);
            // The table keeps the rt alias here because the Type and fallback filters hold
            // subqueries that refer to rt."template_id".
            return @"SELECT COUNT(*) AS total_count
                    FROM ""ReportTemplates"" as rt
                    " + (!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty);
        }

        /// <summary>
        /// Returns no filter for an empty value or for ReportTemplateId. Columns without a case,
        /// such as LastReportDate, fall through to the OR across all searchable columns.
        /// </summary>
        private string GenerateWhereExpression(TemplateGridColumns column, string value, ILanguageLocalizer langLoc)
        {
            if (string.IsNullOrEmpty(value) || column == TemplateGridColumns.ReportTemplateId)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    return @"""create_by"" LIKE @searchValue";                    
                case TemplateGridColumns.Frequency:
                    var freqIds = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "report_frequency", freqIds);
                    return result.ToString();
                case TemplateGridColumns.ReportName:
                    return @"""report_name"" LIKE @searchValue";
                case TemplateGridColumns.Status:
                    var statusIds = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "latest_status", statusIds);
                    return result.ToString();
                case TemplateGridColumns.Type:
                    var typeIds = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetSearchValues(value);
                    AppendEnum(result, "source_type", typeIds);
                    // The text starts with "OR" and no leading space; it relies on AppendEnum
                    // ending with ") ".
                    result.Append(@"OR (CASE ""source_type"" 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM ""ReportTemplateDevices"" as rtd WHERE rtd.""template_id"" = rt.""template_id"")
                                                WHEN 2 THEN(SELECT COUNT(*) FROM ""ReportTemplateViews"" as rtv WHERE rtv.""template_id"" = rt.""template_id"")
                                            END) LIKE @searchValue");
                    return result.ToString();
                default:
                    break;
            }

            // The leading space separates this from the WHERE keyword that GenerateQuery prepends.
            result.Append(@" ""create_by"" LIKE @searchValue");
            result.Append(@" OR ""report_name"" LIKE @searchValue");
            result.Append(" OR ");
            var ids = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetSearchValues(value);
            AppendEnum(result, "report_frequency", ids);
            result.Append(" OR ");
            ids = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetSearchValues(value);
            AppendEnum(result, "latest_status", ids);
            result.Append(" OR ");
            ids = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetSearchValues(value);
            AppendEnum(result, "source_type", ids);
            result.Append(@" OR (CASE ""source_type"" 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM ""ReportTemplateDevices"" as rtd WHERE rtd.""template_id"" = rt.""template_id"")
                                                WHEN 2 THEN(SELECT COUNT(*) FROM ""ReportTemplateViews"" as rtv WHERE rtv.""template_id"" = rt.""template_id"")
                                            END) LIKE @searchValue");
            return result.ToString();
        }

        /// <summary>
        /// ascOrDesc is used here only for source_count in the Type case; GenerateQuery appends it
        /// after whatever this returns. Unlisted columns sort by template_id.
        /// </summary>
        private string GenerateOrderByExpression(TemplateGridColumns column, ILanguageLocalizer langLoc, string ascOrDesc)
        {
            var query = new StringBuilder("");

            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    return @"""create_by""";
                case TemplateGridColumns.Frequency:
                    var freqs = new EnumerationFilterHelper<ReportFrequency>(langLoc).GetOrders();
                    AppendOrderBy(query, "report_frequency", freqs);
                    return query.ToString();
                case TemplateGridColumns.ReportName:
                    return @"""report_name""";
                case TemplateGridColumns.Status:
                    var statuses = new EnumerationFilterHelper<GenerationStatus>(langLoc).GetOrders();
                    AppendOrderBy(query, "latest_status", statuses);
                    return query.ToString();
                case TemplateGridColumns.Type:
                    var types = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetOrders();
                    // source_count is unquoted, matching the unquoted alias in GenerateQuery's
                    // inner select.
                    query.AppendFormat(@"  source_count {0}, ", ascOrDesc);
                    AppendOrderBy(query, "source_type", types);
                    return query.ToString();
                case TemplateGridColumns.LastReportDate:
                    return @"""next_report_date""";
                default:
                    return @"""template_id""";
            }
        }

        /// <summary>
        /// Builds `CASE "column" WHEN '&lt;id&gt;' THEN &lt;rank&gt; … ELSE "column" END`, parsing
        /// each key back to its int value; unranked values sort by their raw value.
        /// </summary>
        private void AppendOrderBy<T>(StringBuilder query, string column, IDictionary<T, int> order)
        {
            query.Append($@" CASE ""{column}""");

            foreach (var kvpair in order)
            {
                var enumValue = (int)Enum.Parse(typeof(T), kvpair.Key.ToString(), true);
                query.Append($@" WHEN '{enumValue}' THEN {kvpair.Value}");
            }

            query.Append($@" ELSE ""{column}"" END");
        }

        /// <summary>
        /// Writes `"column" IN (a ,b ) `, dropping the trailing comma. An empty list becomes IN
        /// (NULL), so nothing matches but the SQL still parses.
        /// </summary>
        private void AppendEnum(StringBuilder result, string columnName, List<int> values)
        {
            result.Append($@"""{columnName}"" IN (");

            foreach (var val in values)
            {
                result.Append($@"{val} ,");
            }
            if (values.Count > 0)
            {
                result.Length--;
            }
            else
            {
                result.Append("NULL");
            }
            result.Append(") ");
        }
    }
}
