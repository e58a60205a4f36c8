/*
 * Builds SQL text for paging through and counting templates in the ReportTemplates table from a
 * GetReportTemplatesRequest. Both builders resolve a language-specific localizer from the IoC
 * container and share GenerateSearchCondition, so the count matches the rows that the list pages
 * through. The list query adds a computed source_count, whose subquery depends on the source type,
 * plus an ORDER BY expression and a row range that is always present. Text columns are matched
 * with LIKE against a @searchValue parameter. Enum columns use IN lists of ids and CASE-based sort
 * keys from EnumerationFilterHelper.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;
using System.Text;

namespace AccountQueries
{
    internal class ReportTemplateQueryBuilder
    {
        internal string BuildTemplateListQuery(GetReportTemplatesRequest request, string languageKey)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(languageKey);
            // SortAsc true maps to ASC and anything else to DESC; the direction is appended after
            // the whole order expression.
            string sortingOrder = request.SortAsc ? "ASC" : "DESC";
            string orderCondition = GenerateOrderCondition(request.SortColumn, localizer, sortingOrder);
            string searchCondition = GenerateSearchCondition(request.SearchColumn, request.SearchValue, localizer);

            // Paging is unconditional here: page 1 with 10 templates per page gives rows 1 to 10,
            // and page 2 gives rows 11 to 20.
            int startRow = (request.PageNumber - 1) * request.TemplatesPerPage + 1;
            int endRow = startRow + request.TemplatesPerPage - 1;

            // The source_count CASE uses the source type to choose which link table to count:
            // devices, views, accounts (as distinct account ids) or account views for types 1 to
            // 4. Any other type has no ELSE and yields NULL. Wrapping the select as res lets the
            // outer ORDER BY refer to source_count by name.
            var query = $@"SELECT * FROM (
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
                                WHEN 3 THEN (SELECT COUNT(DISTINCT ""account_id"") FROM ""ReportTemplateAccounts"" AS rta WHERE rta.""template_id"" = rt.""template_id"")
                                WHEN 4 THEN (SELECT COUNT(*) FROM ""ReportTemplateAccountViews"" AS rtav WHERE rtav.""template_id"" = rt.""template_id"")
                            END AS source_count
                            FROM ""ReportTemplates"" AS rt
                            {(!string.IsNullOrEmpty(searchCondition) ? "WHERE " + searchCondition : string.Empty)}
                            ) res
                    
                    ORDER BY {orderCondition} {sortingOrder}
                    ROWS {startRow} TO {endRow}";

            return query;
        }

        internal string BuildTemplateCountQuery(GetReportTemplatesRequest request, string languageKey)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(languageKey);
            string searchCondition = GenerateSearchCondition(request.SearchColumn, request.SearchValue, localizer);
            // The alias rt is needed because the Source and default search conditions contain
            // subqueries that refer to rt.template_id.
            var query = $@"SELECT COUNT(*) AS total_count
                    FROM ""ReportTemplates"" as rt
                    {(!string.IsNullOrEmpty(searchCondition) ? "WHERE " + searchCondition : string.Empty)}";

            return query;
        }

        private string GenerateSearchCondition(TemplateGridColumns column, string search, ILanguageLocalizer localizer)
        {
            // An empty search or the Default column yields no filter, so the caller leaves out the
            // WHERE keyword entirely.
            if (string.IsNullOrEmpty(search) || column == TemplateGridColumns.Default)
            {
                return string.Empty;
            }
            var condition = new StringBuilder();
            // Columns not listed here, such as LastReport, reach the default branch and search
            // every field at once.
            switch (column)
            {
                case TemplateGridColumns.CreatedBy:
                    return "\"create_by\" LIKE @searchValue";
                case TemplateGridColumns.Frequency:
                    var frequencies = new EnumerationFilterHelper<ReportFrequency>(localizer).GetSearchValues(search);
                    AddInCondition(condition, "report_frequency", frequencies);
                    return condition.ToString();
                case TemplateGridColumns.Name:
                    return "\"report_name\" LIKE @searchValue";
                case TemplateGridColumns.Status:
                    var statuses = new EnumerationFilterHelper<GenerationStatus>(localizer).GetSearchValues(search);
                    AddInCondition(condition, "latest_status", statuses);
                    return condition.ToString();
                case TemplateGridColumns.Source:
                    var sources = new EnumerationFilterHelper<ReportSourceType>(localizer).GetSearchValues(search);
                    AddInCondition(condition, "source_type", sources);

                    // The source count is computed again in full because the WHERE runs inside the
                    // inner select, where the source_count alias defined in that same SELECT list
                    // cannot be referenced. The preceding IN list ends with a space, which keeps
                    // OR separated.
                    condition.Append(@"OR (CASE ""source_type"" 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM ""ReportTemplateDevices"" as rtd WHERE rtd.""template_id"" = rt.""template_id"")
                                                WHEN 2 THEN(SELECT COUNT(*) FROM ""ReportTemplateViews"" as rtv WHERE rtv.""template_id"" = rt.""template_id"")
                                                WHEN 3 THEN(SELECT COUNT(DISTINCT ""account_id"") FROM ""ReportTemplateAccounts"" AS rta WHERE rta.""template_id"" = rt.""template_id"")
                                                WHEN 4 THEN (SELECT COUNT(*) FROM ""ReportTemplateAccountViews"" AS rtav WHERE rtav.""template_id"" = rt.""template_id"")
                                            END) LIKE @searchValue");
                    return condition.ToString();

                default:
                    // The parts are joined by OR, so a template matches when any one of creator,
                    // name, frequency, status, source type or source count matches. Enum parts
                    // whose IN list holds only NULL contribute nothing.
                    condition.Append(" \"create_by\" LIKE @searchValue");
                    condition.Append(" OR \"report_name\" LIKE @searchValue");
                    condition.Append(" OR ");
                    var frequency = new EnumerationFilterHelper<ReportFrequency>(localizer).GetSearchValues(search);
                    AddInCondition(condition, "report_frequency", frequency);
                    condition.Append(" OR ");
                    var status = new EnumerationFilterHelper<GenerationStatus>(localizer).GetSearchValues(search);
                    AddInCondition(condition, "latest_status", status);
                    condition.Append(" OR ");
                    var source = new EnumerationFilterHelper<ReportSourceType>(localizer).GetSearchValues(search);
                    AddInCondition(condition, "source_type", source);
                    condition.Append(@" OR (CASE ""source_type"" 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM ""ReportTemplateDevices"" as rtd WHERE rtd.""template_id"" = rt.""template_id"")
                                                WHEN 2 THEN(SELECT COUNT(*) FROM ""ReportTemplateViews"" as rtv WHERE rtv.""template_id"" = rt.""template_id"")
                                                WHEN 3 THEN(SELECT COUNT(DISTINCT ""account_id"") FROM ""ReportTemplateAccounts"" AS rta WHERE rta.""template_id"" = rt.""template_id"")
                                                WHEN 4 THEN (SELECT COUNT(*) FROM ""ReportTemplateAccountViews"" AS rtav WHERE rtav.""template_id"" = rt.""template_id"")
                                            END) LIKE @searchValue");
                    return condition.ToString();
            }
        }

        private string GenerateOrderCondition(TemplateGridColumns orderColumn, ILanguageLocalizer localizer, string sortingOrder)
        {
            var condition = new StringBuilder("");

            // Default and any unlisted column fall through to sorting by template_id.
            switch (orderColumn)
            {
                case TemplateGridColumns.CreatedBy:
                    return "\"create_by\"";
                case TemplateGridColumns.Frequency:
                    var frequencyOrders = new EnumerationFilterHelper<ReportFrequency>(localizer).GetOrders();
                    AddCaseCondition(condition, "report_frequency", frequencyOrders);
                    return condition.ToString();
                case TemplateGridColumns.Name:
                    return @"""report_name""";
                case TemplateGridColumns.Status:
                    var statusOrders = new EnumerationFilterHelper<GenerationStatus>(localizer).GetOrders();
                    AddCaseCondition(condition, "latest_status", statusOrders);
                    return condition.ToString();
                case TemplateGridColumns.Source:
                    var sourceOrders = new EnumerationFilterHelper<ReportSourceType>(localizer).GetOrders();
                    // Here source_count is unquoted and refers to the alias exposed by the inner
                    // select. It gets its own direction, and the caller appends the direction
                    // again after the CASE that follows.
                    condition.AppendFormat("  source_count {0}, ", sortingOrder);

                    AddCaseCondition(condition, "source_type", sourceOrders);
                    return condition.ToString();
                case TemplateGridColumns.LastReport:
                    return "\"next_report_date\"";
            }
            return "\"template_id\"";
        }


        /// <summary>
        /// Builds a CASE that maps each enum value, written as a quoted number, to its sort rank
        /// from the map. For example, a key whose int value is 3 with rank 0 adds WHEN '3' THEN 0,
        /// and unmapped values sort by their raw column value through ELSE.
        /// </summary>
        private void AddCaseCondition<T>(StringBuilder condition, string columnName, IDictionary<T, int> orders)
        {
            condition.Append($" CASE \"{columnName}\"");

            foreach (var order in orders)
            {
                // Enum.Parse on the key's name recovers the enum value so it can be cast to int;
                // this requires T to be an enum type.
                var enumValue = (int)Enum.Parse(typeof(T), order.Key.ToString(), true);
                condition.Append($" WHEN '{enumValue}' THEN {order.Value}");
            }

            condition.Append($" ELSE \"{columnName}\" END");

        }

        /// <summary>
        /// Emits "col IN (a ,b ,)" and then strips the final comma; an empty list emits "IN (NULL)",
        /// which matches no row.
        /// </summary>
        private void AddInCondition(StringBuilder condition, string columnName, List<int> ids)
        {
            condition.Append($"\"{columnName}\" IN (");

            foreach (int id in ids)
            {
                condition.Append($"{id} ,");
            }

            // Only a non-empty list has a trailing comma to drop; for ids 4 and 7 the text becomes
            // IN (4 ,7 ) .
            if (ids.Count > 0)
            {
                condition.Length = condition.Length - 1;
            }
            else
            {
                condition.Append("NULL");
            }
            condition.Append(") ");
        }

    }
}
