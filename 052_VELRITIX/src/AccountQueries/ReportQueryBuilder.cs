/*
 * Builds SQL Server text for a paged, searchable, sortable grid over the Reports table and for the
 * matching row count, and turns grid filter inputs into grouped filter constraints. Both query
 * methods take a ready WHERE fragment or derive one from the request's first search column through
 * ReportSearchQuery. The page query gets its ROW_NUMBER and outer ORDER BY expressions from
 * OrderByColumn. Text matches are written against the @searchValue parameter, which must be
 * supplied when the statement runs, while enum columns become literal IN lists of integers that
 * EnumerationFilterHelper maps from the search text. Each query method resolves its own localizer
 * from the IoC container for the given culture, and no state is kept between calls.
 */
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VELRITIX.Utility.DomainModel.DradeVioAuthentication.Extentions;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;

namespace AccountQueries
{
    internal sealed class ReportQueryBuilder
    {
        /// <summary>
        /// Returns one page of report rows, numbered by ROW_NUMBER in the inner select and cut to a
        /// rownumber range in the outer select. A non-empty searchValue is used verbatim as the
        /// WHERE condition; only an empty one is derived from the request. The same OrderByColumn
        /// expression is used inside OVER and on the outer query, so the page comes back in
        /// numbering order.
        /// </summary>
        internal string BuildReportPageQuery(GetReportRequest request, string searchValue, string cultureName)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(cultureName);
            if (string.IsNullOrEmpty(searchValue))
            {
                // An empty or null collection leaves the column null, so no filter is built.
                var searchColumn = request.SearchColumns?.Any() == true ? request.SearchColumns.First() : (ReportGridColumn?)null;
                // Only the first search value is paired with the first column, and any further
                // entries are ignored. The value is read only for enum lookups, because text
                // columns match against @searchValue.
                var searchVal = request.SearchValues?.FirstOrDefault();
                searchValue = this.ReportSearchQuery(searchColumn, searchVal, localizer);
            }
            // Any SortOrder other than Descending sorts ascending.
            var direction = request.SortOrder == SortingOrder.Descending ? "DESC" : "ASC";

            // Paging applies only when both PageNumber and ItemsPerPage are set: page 3 with 20
            // items gives rownumber 41 to 60, and with either unset every matching row is
            // returned. The direction follows the OrderByColumn text, so for CASE-based sorts it
            // applies to the final CASE.
            var query = $@"SELECT * FROM (
                        SELECT
                             ROW_NUMBER() OVER(ORDER BY {this.OrderByColumn(request.SortByColumn, localizer, direction, true)} {direction}) AS rownumber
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
                                {(!string.IsNullOrEmpty(searchValue) ? "WHERE " + searchValue : string.Empty)}
                            ) res

                        {(request.PageNumber is not null && request.ItemsPerPage is not null
                        ? ($"WHERE rownumber BETWEEN {((request.PageNumber - 1) * request.ItemsPerPage) + 1} AND {((request.PageNumber - 1) * request.ItemsPerPage) + request.ItemsPerPage}")
                        : string.Empty)}

                    ORDER BY {this.OrderByColumn(request.SortByColumn, localizer, direction, false)} {direction}";
            return query;
        }

        /// <summary>
        /// Derives the filter the same way as the page query, so the total matches the filtered
        /// rows, and applies no paging or sort.
        /// </summary>
        internal string BuildReportCountQuery(GetReportRequest request, string searchValue, string cultureName)
        {
            var localizer = IoC.Instance().Get<ILocalizer>().Get(cultureName);
            if (string.IsNullOrEmpty(searchValue))
            {
                var searchColumn = request.SearchColumns?.Any() == true ? request.SearchColumns.First() : (ReportGridColumn?)null;
                var searchVal = request.SearchValues?.FirstOrDefault();
                searchValue = this.ReportSearchQuery(searchColumn, searchVal, localizer);
            }

            var query = @"SELECT COUNT(*) AS total_count
                    FROM [Reports] AS rs
                    " + (!string.IsNullOrEmpty(searchValue) ? "WHERE " + searchValue : string.Empty);
            return query;
        }

        /// <summary>
        /// A null column yields an empty string, which callers treat as no WHERE clause. Each
        /// handled column returns its own fragment, and any other value, such as FileSize or
        /// ResultJson, falls through the switch to the combined search below.
        /// </summary>
        private string ReportSearchQuery(ReportGridColumn? searchColumn, string searchValue, ILanguageLocalizer localizer)
        {
            if (searchColumn is null)
                return string.Empty;

            StringBuilder filter = new StringBuilder();
            if (searchColumn is not null)
            {
                switch (searchColumn)
                {
                    case ReportGridColumn.ReportName:
                    {
                        this.AppendLikeClause(filter, "report_name");
                        return filter.ToString();
                    }
                    case ReportGridColumn.PriorityFlag:
                    {
                        this.AppendLikeClause(filter, "priority_flag");
                        return filter.ToString();
                    }
                    case ReportGridColumn.SourceType:
                    {
                        // When the helper maps the text to no ReportSourceType values, the IN
                        // (NULL) part matches nothing and only the source_count LIKE can match.
                        var filterByTypeEnum = new EnumerationFilterHelper<ReportSourceType>(localizer).GetSearchValues(searchValue);
                        this.AppendEnumerationFilters(filter, "source_type", filterByTypeEnum);
                        filter.Append(" OR ");
                        this.AppendLikeClause(filter, "source_count");
                        return filter.ToString();
                    }
                    case ReportGridColumn.FileFormat:
                    {
                        this.AppendEnumClauseSearch<ReportFileFormat>(filter, "file_format", searchValue, localizer);
                        return filter.ToString();
                    }
                    case ReportGridColumn.GeneratedTime:
                    {
                        this.AppendLikeClause(filter, "generated_time");
                        return filter.ToString();
                    }
                }
            }

            // Here a row matches if report_name, priority_flag or source_count is LIKE
            // @searchValue, or if its file_format or source_type is among the enum values mapped
            // from the text.
            this.AppendLikeClause(filter, "report_name");
            filter.Append(" OR ");
            this.AppendLikeClause(filter, "priority_flag");
            filter.Append(" OR ");
            this.AppendEnumClauseSearch<ReportFileFormat>(filter, "file_format", searchValue, localizer);
            filter.Append(" OR ");
            var sourceTypeEnum = new EnumerationFilterHelper<ReportSourceType>(localizer).GetSearchValues(searchValue);
            this.AppendEnumerationFilters(filter, "source_type", sourceTypeEnum);
            filter.Append(" OR ");
            this.AppendLikeClause(filter, "source_count");
            return filter.ToString();
        }

        /// <summary>
        /// Returns the expression used both inside OVER and in the outer ORDER BY; the caller
        /// appends the direction. Plain columns return their name, and enum columns return a CASE
        /// that ranks values by the helper's localized order. A null or unhandled column falls back
        /// to report_id.
        /// </summary>
        private string OrderByColumn(ReportGridColumn? column, ILanguageLocalizer localizer,
            string direction, bool innerSelect)
        {
            if (column is not null)
            {
                StringBuilder orderBy = new StringBuilder(string.Empty);
                switch (column.Value)
                {
                    case ReportGridColumn.ReportName:
                        return "report_name";
                    case ReportGridColumn.PriorityFlag:
                        return "priority_flag";
                    case ReportGridColumn.SourceType:
                        var filterBySourceTypeEnum = new EnumerationFilterHelper<ReportSourceType>(localizer).GetOrders();
                        // Sorts by count with the direction and a comma, then by the localized
                        // source-type CASE. The caller adds the direction after that CASE.
                        orderBy.Append(
                            $" [source_count] {direction}, ");
                        this.CreateSortCase<ReportSourceType>(orderBy, "source_type", filterBySourceTypeEnum);
                        return orderBy.ToString();
                    case ReportGridColumn.FileFormat:
                        var filterBySortFileFormat = new EnumerationFilterHelper<ReportFileFormat>(localizer).GetOrders();
                        this.CreateSortCase<ReportFileFormat>(orderBy, "file_format", filterBySortFileFormat);
                        return orderBy.ToString();
                    case ReportGridColumn.FileSize:
                        return "file_size";
                    case ReportGridColumn.GeneratedTime:
                        return "generated_time";
                    case ReportGridColumn.ResultJson:
                        return "result";
                }
            }
            return "report_id";
        }

        /// <summary>
        /// Maps the search text to integer values of T and writes them as an IN list on the given
        /// column.
        /// </summary>
        private void AppendEnumClauseSearch<T>(StringBuilder filter, string enumColumnName, string searchValue, ILanguageLocalizer localizer) where T : struct, IConvertible
        {
            List<int> values = new EnumerationFilterHelper<T>(localizer).GetSearchValues(searchValue);
            this.AppendEnumerationFilters(filter, enumColumnName, values);
        }
        
        private void AppendLikeClause(StringBuilder queryBuilder, string columnName)
        {
            queryBuilder.Append($" {columnName} LIKE @searchValue");
        }

        /// <summary>
        /// Writes CASE column WHEN 'n' THEN rank ... ELSE column END, where n is each enum key's
        /// integer value and rank is its order from the dictionary. For example, a key of value 3
        /// with rank 1 adds WHEN '3' THEN 1, and values with no key sort by their raw column value
        /// through the ELSE.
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
        /// Same behaviour as the templates version, except that an empty list writes IN (NULL),
        /// which matches no row.
        /// </summary>
        private void AppendEnumerationFilters(StringBuilder queryBuilder, string columnName, List<int> enumValues)
        {
            queryBuilder.Append($"{columnName} IN (");
            foreach (var value in enumValues)
            {
                queryBuilder.Append($"{value} ,");
            }
            if (enumValues.Count > 0)
            {
                // Each value was written as "n ,", so values 2 and 5 give "2 ,5 ," and dropping
                // the last character leaves "IN (2 ,5 ) " once closed.
                queryBuilder.Length--;
            }
            else
            {
                queryBuilder.Append("NULL");
            }
            queryBuilder.Append(") ");
        }
        
        /// <summary>
        /// Returns null when no columns are given. Otherwise columns, conditions and values are
        /// read by the same index, so conditions and values need at least as many items as columns.
        /// An entry with an empty value is skipped.
        /// </summary>
        public static IEnumerable<FilterConstraint<ReportGridColumn>> BuildFilterConstraints(
        IEnumerable<ReportGridColumn> filterByColumns,
        IEnumerable<Condition> conditions,
        IEnumerable<string> filterValues,
        bool matchAllCriteria,
        string cultureName)
        {
            if (BasicHelper.IsNullOrEmpty(filterByColumns))
                return null;

            var columns = filterByColumns.ToArray();
            var values = filterValues.ToArray();
            var conds = conditions.ToArray();

            var filterCriteria = new List<FilterConstraint<ReportGridColumn>>();
            var regularFilters = new List<Filter<ReportGridColumn>>();

            for (int i = 0; i < columns.Length; i++)
            {
                if (string.IsNullOrEmpty(values[i]))
                    continue;

                // Empty means search everywhere: the value is tried against eight columns in one
                // OR group. FileFormat is expanded into enum filters, and each other column uses
                // this entry's condition.
                if (columns[i] == ReportGridColumn.Empty)
                {
                    var nullColumnFilters = new List<Filter<ReportGridColumn>>();
                    var allColumns = new[]
                    {
                    ReportGridColumn.ReportName,
                    ReportGridColumn.PriorityFlag,
                    ReportGridColumn.SourceType,
                    ReportGridColumn.FileFormat,
                    ReportGridColumn.FileSize,
                    ReportGridColumn.GeneratedTime,
                    ReportGridColumn.UniqueFileId,
                    ReportGridColumn.ResultJson
                };

                    foreach (var column in allColumns)
                    {
                        if (column == ReportGridColumn.FileFormat)
                        {
                            // This helper is built from the culture name, whereas the query
                            // methods pass a resolved localizer.
                            var helper = new EnumerationFilterHelper<ReportFileFormat>(cultureName);
                            nullColumnFilters.AddRange(helper.CreateEnumFilters(column, values[i]));
                        }
                        else
                        {
                            nullColumnFilters.Add(CreateFilter(column, conds[i], values[i]));
                        }
                    }

                    filterCriteria.Add(new FilterConstraint<ReportGridColumn>
                    {
                        MatchAllCriteria = false,
                        Filters = nullColumnFilters
                    });
                    continue;
                }
                
                // FileFormat gets its own OR group of enum filters, and every other column goes
                // into one shared group that is added after the loop.
                List<Filter<ReportGridColumn>> enumFilters = null;
                if (columns[i] == ReportGridColumn.FileFormat)
                {
                    enumFilters = new EnumerationFilterHelper<ReportFileFormat>(cultureName).CreateEnumFilters(ReportGridColumn.FileFormat, values[i]);
                }
                else
                {
                    regularFilters.Add(CreateFilter(columns[i], conds[i], values[i]));
                }

                if (enumFilters != null)
                {
                    filterCriteria.Add(new FilterConstraint<ReportGridColumn>
                    {
                        MatchAllCriteria = false,
                        Filters = enumFilters
                    });
                }
            }

            // The shared group comes last and uses the caller's matchAllCriteria. For columns
            // ReportName, FileFormat and Empty with values "a", "pdf" and "x", the result is the
            // FileFormat group, then the Empty group, then a group holding only the ReportName
            // filter.
            if (regularFilters.Count > 0)
            {
                filterCriteria.Add(new FilterConstraint<ReportGridColumn>
                {
                    Filters = regularFilters,
                    MatchAllCriteria = matchAllCriteria
                });
            }

            return filterCriteria;
        }

        /// <summary>
        /// Packs one column, condition and value into a filter without checking them.
        /// </summary>
        internal static Filter<ReportGridColumn> CreateFilter(ReportGridColumn column, Condition condition, string value)
        {
            return new Filter<ReportGridColumn>
            {
                Property = column,
                Condition = condition,
                Value = value
            };
        }
    }
}
