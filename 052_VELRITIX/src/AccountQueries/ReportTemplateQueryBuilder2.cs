/*
 * Builds SQL Server text for a paged, searchable, sortable grid over ReportTemplates and for the
 * matching row count. Both methods derive the WHERE fragment through ReportSearchQuery from the
 * request's single search column and value, and the page query takes its ROW_NUMBER and outer
 * ORDER BY expressions from OrderByColumn. A template's source count is computed per row by a CASE
 * that takes a count from one of four link tables, chosen by source_type 1 to 4. That CASE is
 * repeated wherever the count is searched, or sorted before the outer select. Text matches use the
 * @searchValue parameter, and enum matches are written as literal IN lists of integers.
 */
using VELRITIX.Utility.DomainModel.DradeVioAuthentication.Extentions;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Text;

namespace AccountQueries
{
    internal class ReportTemplateQueryBuilder2
    {
        /// <summary>
        /// Paging is always applied: page 2 with 10 templates per page keeps rownumber 11 to 20.
        /// source_count is NULL for a source_type outside 1 to 4 because the CASE has no ELSE, and
        /// type 3 counts distinct accounts rather than rows.
        /// </summary>
        internal string BuildPageQuery(GetReportTemplatesRequest request, string cultureName)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(cultureName);

            var direction = (request.SortAsc) ? "ASC" : "DESC";

            var filterQuery = this.ReportSearchQuery(request.SearchColumn, request.SearchValue, localizer);

            // The WHERE is added only when a search column is chosen and the fragment is not
            // empty. The same OrderByColumn result, with the direction appended, feeds OVER and
            // the outer ORDER BY, so rows come back in numbering order.
            var query = $@"SELECT * FROM (
                        SELECT ROW_NUMBER() OVER(ORDER BY {this.OrderByColumn(request.SortColumn, localizer, direction, true)} {direction}) AS rownumber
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
                                                WHEN 3 THEN (SELECT COUNT(DISTINCT account_id) FROM [ReportTemplateAccounts] as rta WHERE rta.[template_id] = rt.[template_id])
                                                WHEN 4 THEN (SELECT COUNT(*) FROM [ReportTemplateAccountViews] AS rtav WHERE rtav.[template_id] = rt.[template_id])
                                            END
                            FROM [ReportTemplates] AS rt
                                {((request.SearchColumn != TemplateGridColumns.Empty && !string.IsNullOrEmpty(filterQuery)) ? "WHERE " + filterQuery : string.Empty)}
                            ) res
                    WHERE rownumber BETWEEN {((request.PageNumber - 1) * request.TemplatesPerPage) + 1} AND {((request.PageNumber - 1) * request.TemplatesPerPage) + request.TemplatesPerPage}
                    ORDER BY {this.OrderByColumn(request.SortColumn, localizer, direction, false)} {direction}";
            return query;
        }
        /// <summary>
        /// Uses the same filter as the page query so the total matches the paged rows, with no
        /// paging or sort.
        /// </summary>
        internal string BuildCountQuery(GetReportTemplatesRequest request, string cultureName)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(cultureName);

            var filterQuery = this.ReportSearchQuery(request.SearchColumn, request.SearchValue, localizer);

            var query = @"SELECT COUNT(*) AS total_count
                    FROM [ReportTemplates] as rt
                    " + ((request.SearchColumn != TemplateGridColumns.Empty && !string.IsNullOrEmpty(filterQuery)) ? "WHERE " + filterQuery : string.Empty);
            return query;
        }
        
        /// <summary>
        /// An empty search value or the Empty column returns empty, meaning no WHERE. Name and
        /// creator columns match by LIKE, and enum columns match the integer values
        /// EnumerationFilterHelper maps from the text. Any column without its own case, such as
        /// IsEnabled or NextReportDate, searches all of them joined with OR.
        /// </summary>
        private string ReportSearchQuery(TemplateGridColumns searchColumn, string searchValue, ILanguageLocalizer localizer)
        {
            if (string.IsNullOrEmpty(searchValue) || searchColumn == TemplateGridColumns.Empty)
                return string.Empty;

            StringBuilder filterQuery = new StringBuilder();

            switch (searchColumn)
            {
                case TemplateGridColumns.CreateBy:
                    return "create_by LIKE @searchValue";
                case TemplateGridColumns.ReportFrequency:
                    var reportFrequencyValues = new EnumerationFilterHelper<ReportFrequency>(localizer).GetSearchValues(searchValue);
                    this.AppendEnumerationFilters(filterQuery, "report_frequency", reportFrequencyValues);
                    return filterQuery.ToString();
                case TemplateGridColumns.ReportName:
                    return "report_name LIKE @searchValue";
                case TemplateGridColumns.LastStatus:
                    var reportStatusValues = new EnumerationFilterHelper<GenerationStatus>(localizer).GetSearchValues(searchValue);
                    this.AppendEnumerationFilters(filterQuery, "latest_status", reportStatusValues);
                    return filterQuery.ToString();
                // A row matches if its source type is among the mapped values or if its computed
                // source count is LIKE @searchValue. The appended text starts with OR and no
                // space, so it relies on the ") " that AppendEnumerationFilters writes last.
                case TemplateGridColumns.SourceType:
                    var sourceTypeValues = new EnumerationFilterHelper<ReportSourceType>(localizer).GetSearchValues(searchValue);
                    this.AppendEnumerationFilters(filterQuery, "source_type", sourceTypeValues);
                    filterQuery.Append(@"OR (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                                WHEN 3 THEN(SELECT COUNT(DISTINCT account_id) FROM[ReportTemplateAccounts] as rta WHERE rta.[template_id] = rt.[template_id])
                                                WHEN 4 THEN (SELECT COUNT(*) FROM [ReportTemplateAccountViews] AS rtav WHERE rtav.[template_id] = rt.[template_id])
                                            END) LIKE @searchValue");
                    return filterQuery.ToString();
                // The count CASE is repeated because the computed source_count column does not
                // exist on the ReportTemplates rows that this WHERE filters.
                default:
                    filterQuery.Append(" create_by LIKE @searchValue");
                    filterQuery.Append(" OR report_name LIKE @searchValue");                    
                    filterQuery.Append(" OR ");
                    var searchValues = new EnumerationFilterHelper<ReportFrequency>(localizer).GetSearchValues(searchValue);
                    this.AppendEnumerationFilters(filterQuery, "report_frequency", searchValues);
                    filterQuery.Append(" OR ");
                    searchValues = new EnumerationFilterHelper<GenerationStatus>(localizer).GetSearchValues(searchValue);
                    this.AppendEnumerationFilters(filterQuery, "latest_status", searchValues);
                    filterQuery.Append(" OR ");
                    searchValues = new EnumerationFilterHelper<ReportSourceType>(localizer).GetSearchValues(searchValue);
                    this.AppendEnumerationFilters(filterQuery, "source_type", searchValues);
                    filterQuery.Append(@" OR (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                                WHEN 3 THEN(SELECT COUNT(DISTINCT account_id) FROM[ReportTemplateAccounts] as rta WHERE rta.[template_id] = rt.[template_id])
                                                WHEN 4 THEN (SELECT COUNT(*) FROM [ReportTemplateAccountViews] AS rtav WHERE rtav.[template_id] = rt.[template_id])
                                            END) LIKE @searchValue");
                    return filterQuery.ToString();
            }            
        }

        /// <summary>
        /// Returns the sort expression for both the ROW_NUMBER and the outer ORDER BY; the caller
        /// appends the direction, so for CASE-based sorts it applies to the final CASE. Unhandled
        /// columns, including Empty, sort by template_id.
        /// </summary>
        private string OrderByColumn(TemplateGridColumns column, ILanguageLocalizer localizer, string defaultDirection, bool innerSelect)
        {
            StringBuilder sortColumn = new StringBuilder("");

            switch (column)
            {
                case TemplateGridColumns.CreateBy:
                    return "[create_by]";
                case TemplateGridColumns.ReportFrequency:
                    var filterByReportFrequencyEnum = new EnumerationFilterHelper<ReportFrequency>(localizer).GetOrders();
                    this.CreateSortCase<ReportFrequency>(sortColumn, "report_frequency", filterByReportFrequencyEnum);
                    return sortColumn.ToString();
                case TemplateGridColumns.ReportName:
                    return "[report_name]";                    
                case TemplateGridColumns.LastStatus:
                    var filterByGenerationStatus = new EnumerationFilterHelper<GenerationStatus>(localizer).GetOrders();
                    this.CreateSortCase<GenerationStatus>(sortColumn, "latest_status", filterByGenerationStatus);
                    return sortColumn.ToString();
                case TemplateGridColumns.SourceType:
                    var filterBySourceTypeEnum = new EnumerationFilterHelper<ReportSourceType>(localizer).GetOrders();
                    // The OVER clause of the numbered select cannot use the source_count alias
                    // from its own SELECT list, so the count CASE is repeated there, while the
                    // outer query reads the computed source_count of res. Either way, rows sort
                    // first by count in the given direction and then by the ranked source type.
                    if (innerSelect)
                    {
                        sortColumn.Append(@" (CASE [source_type] 
                                                WHEN 1 THEN(SELECT COUNT(*) FROM[ReportTemplateDevices] as rtd WHERE rtd.[template_id] = rt.[template_id])
                                                WHEN 2 THEN(SELECT COUNT(*) FROM[ReportTemplateViews] as rtv WHERE rtv.[template_id] = rt.[template_id])
                                                WHEN 3 THEN(SELECT COUNT(DISTINCT account_id) FROM[ReportTemplateAccounts] as rta WHERE rta.[template_id] = rt.[template_id])
                                                WHEN 4 THEN (SELECT COUNT(*) FROM [ReportTemplateAccountViews] AS rtav WHERE rtav.[template_id] = rt.[template_id])
                                            END) " + $"{defaultDirection}, ");
                    }
                    else
                    {
                        sortColumn.Append($" source_count {defaultDirection}, ");
                    }
                    
                    this.CreateSortCase<ReportSourceType>(sortColumn, "source_type", filterBySourceTypeEnum);
                    return sortColumn.ToString();
                case TemplateGridColumns.IsEnabled:
                    return "[is_enabled]";
                case TemplateGridColumns.NextReportDate:
                    return "[next_report_date]";
                default:
                    return "[template_id]";
            }
        }
        /// <summary>
        /// Writes CASE column WHEN 'n' THEN rank ... ELSE column END from the helper's order, where
        /// n is the enum key's integer value. For example, a key of value 2 ranked 1 adds WHEN '2'
        /// THEN 1, and values with no key sort by their raw value.
        /// </summary>
        private void CreateSortCase<TEnum>(StringBuilder queryBuilder, string columnName, IDictionary<TEnum, int> sortingOrder)
        {
            queryBuilder.Append($" CASE {columnName}");
            foreach (var filter in sortingOrder)
            {
                // Unboxing the parsed enum to int requires TEnum's underlying type to be int.
                int dbValue = (int)Enum.Parse(typeof(TEnum), filter.Key.ToString(), true);
                queryBuilder.Append($" WHEN '{dbValue}' THEN {filter.Value}");               
            }
            queryBuilder.Append($" ELSE {columnName} END");
        }
        /// <summary>
        /// Writes "column IN (a ,b )". Removing the final character drops the trailing comma. With
        /// an empty list it writes "column IN (NULL) ", which matches no row.
        /// </summary>
        private void AppendEnumerationFilters(StringBuilder queryBuilder, string columnName, List<int> enumValues)
        {
            queryBuilder.Append($"{columnName} IN (");
            foreach (var value in enumValues)
            {
                queryBuilder.Append($"{value} ,");
            }
            if (enumValues.Count == 0)
                queryBuilder.Append("NULL");
            else
                queryBuilder.Length--;
            queryBuilder.Append(") ");
        }        
    }
}
