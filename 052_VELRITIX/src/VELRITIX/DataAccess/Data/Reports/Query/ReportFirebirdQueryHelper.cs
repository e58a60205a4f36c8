/*
 * Builds Firebird SQL for the generated-reports grid: a sorted, optionally paged SELECT over
 * "Reports" and a COUNT query that uses the same filter. Each call resolves a language localizer
 * through IoC. EnumerationFilterHelper uses it to turn search text into enum ids and to rank enum
 * columns by their localized order. Text searches never put the search value into the SQL; every
 * LIKE refers to the @searchValue parameter, which the caller must bind. A non-empty
 * whereExpression from the caller replaces the one built from the request.
 */
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.DataAccess.Data.Reports.Query
{
    internal sealed class ReportFirebirdQueryHelper
    {
        /// <summary>
        /// Paging is applied only when both PageNumber and ItemsPerPage are set. Otherwise skip and
        /// take come out null from the nullable arithmetic and are not used.
        /// </summary>
        internal string BuildQuery(GetReportRequest request, string whereExpression, string lang)
        {
            var stringLocalizer = IoC.Instance().Get<ILocalizer>().Get(lang);
            var isPagingEnabled = request.PageNumber != null && request.ItemsPerPage != null;
            // Any SortOrder other than DESC, including null, sorts ascending.
            var ascOrDesc = request.SortOrder is SortingOrder.DESC ? "DESC" : "ASC";
            var orderByExpression = BuildOrderByExpression(request.SortByColumn, stringLocalizer, ascOrDesc);

            if (string.IsNullOrEmpty(whereExpression))
            {
                // Only the first search column and first search value are used. An empty, non-null
                // list makes First throw.
                ReportGridColumn? column = request.SearchColumns is null ? null : request.SearchColumns.First();
                var value = request.SearchValues is not null ? request.SearchValues.First() : null;
                whereExpression = BuildWhereExpression(column, value, stringLocalizer);
            }

            // Firebird ROWS positions are 1-based. For example, PageNumber 2 and ItemsPerPage 10
            // give skip 11 and take 20.
            var skip = (request.PageNumber - 1) * request.ItemsPerPage + 1;
            var take = skip + request.ItemsPerPage - 1;

            // The inner select is wrapped as res, so ORDER BY works on its output columns. The
            // direction is appended after orderByExpression; for Source that expression ends in a
            // CASE, so the direction applies to that CASE.
            var result = $@"SELECT * FROM (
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
                            {(!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty)}
                            ) res
                    
                    ORDER BY {orderByExpression} {ascOrDesc}
                    {(isPagingEnabled ? $" ROWS {skip} TO {take}" : string.Empty)}";

            return result;
        }

        internal string BuildCountQuery(GetReportRequest request, string whereExpression, string lang)
        {
            var stringLocalizer = IoC.Instance().Get<ILocalizer>().Get(lang);

            if (string.IsNullOrEmpty(whereExpression))
            {
                ReportGridColumn? column = request.SearchColumns is null ? null : request.SearchColumns.First();
                var value = request.SearchValues is not null ? request.SearchValues.First() : null;
                whereExpression = BuildWhereExpression(column, value, stringLocalizer);
            }

            // Same WHERE derivation as BuildQuery but without ORDER BY or ROWS, so the total
            // counts every match, not one page.
            return @"SELECT COUNT(*) AS total_count
                    FROM ""Reports"" AS rs
                    " + (!string.IsNullOrEmpty(whereExpression) ? "WHERE " + whereExpression : string.Empty);
        }

        /// <summary>
        /// A null column gives no filter. Listed columns give a single condition. Columns without a
        /// case, such as Size or Result, fall through to an OR across several columns. The ORs are
        /// not parenthesized, which works only because the result is the whole WHERE clause.
        /// </summary>
        private string BuildWhereExpression(ReportGridColumn? column, string value, ILanguageLocalizer langLocalizer)
        {
            if (column is null)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            switch (column)
            {
                case ReportGridColumn.Name:
                    AppendLikeExpression(result, "report_name");
                    return result.ToString();
                case ReportGridColumn.Priority:
                    AppendLikeExpression(result, "priority_flag");
                    return result.ToString();
                case ReportGridColumn.Source:
                    // Source matches either a localized source-type name, through its enum ids, or
                    // the count text through LIKE.
                    var sourceIds = new EnumerationFilterHelper<ReportSourceType>(langLocalizer).GetSearchValues(value);
                    AppendEnum(result, "source_type", sourceIds);
                    result.Append(" OR ");
                    AppendLikeExpression(result, "source_count");                    
                    return result.ToString();
                case ReportGridColumn.Format:
                    AppendInRangeExpression<ReportFileFormat>(result, "file_format", value, langLocalizer);
                    return result.ToString();
                case ReportGridColumn.Creation:                    
                    AppendLikeExpression(result, "generated_time");
                    return result.ToString();
                default:
                    break;
            }

            // The fallback search covers name, priority, format, source type and source count;
            // generated_time is not included here.
            AppendLikeExpression(result, "report_name");
            result.Append(" OR ");
            AppendLikeExpression(result, "priority_flag");
            result.Append(" OR ");
            AppendInRangeExpression<ReportFileFormat>(result, "file_format", value, langLocalizer);
            result.Append(" OR ");
            
            var types = new EnumerationFilterHelper<ReportSourceType>(langLocalizer).GetSearchValues(value);
            AppendEnum(result, "source_type", types);
            result.Append(" OR ");
            AppendLikeExpression(result, "source_count");            
            return result.ToString();
        }

        /// <summary>
        /// A null or unlisted column sorts by report_id. For Source with DESC the result is
        /// `"source_count" DESC,  CASE "source_type" WHEN '&lt;id&gt;' THEN &lt;rank&gt; … ELSE
        /// "source_type" END`. BuildQuery then adds DESC after it.
        /// </summary>
        private string BuildOrderByExpression(ReportGridColumn? column, ILanguageLocalizer langLoc, string ascOrDesc)
        {            
            if (column is not null)
            {
                // This builder is used only by the Source case.
                var query = new StringBuilder(string.Empty);

                switch (column.Value)
                {
                    case ReportGridColumn.Name:
                        return "\"report_name\"";
                    case ReportGridColumn.Priority:
                        return "\"priority_flag\"";
                    case ReportGridColumn.Source:
                        var types = new EnumerationFilterHelper<ReportSourceType>(langLoc).GetOrders();
                        query.AppendFormat(@"  ""source_count"" {0}, ", ascOrDesc);
                        AppendOrderBy(query, "source_type", types);
                        return query.ToString();
                    case ReportGridColumn.Format:
                        return "\"file_format\"";
                    case ReportGridColumn.Size:
                        return "\"file_size\"";
                    case ReportGridColumn.Creation:
                        return "\"generated_time\"";
                    case ReportGridColumn.Result:
                        return "\"result\"";
                    default:
                        break;
                }
            }

            return "\"report_id\"";
        }

        /// <summary>
        /// The struct and IConvertible constraint limits T to enum-like value types for
        /// EnumerationFilterHelper; the matching ids become an IN list.
        /// </summary>
        private static void AppendInRangeExpression<T>(StringBuilder query, string columnName, string value, ILanguageLocalizer languageLocalizer)
            where T : struct, IConvertible
        {            
            var ids = new EnumerationFilterHelper<T>(languageLocalizer).GetSearchValues(value);
            AppendEnum(query, columnName, ids);
        }

        private static void AppendLikeExpression(StringBuilder query, string columnName)
        {
            // Every LIKE uses the same parameter name, so one bound value serves all the OR'd
            // conditions.
            query.Append($@" ""{columnName}"" LIKE @searchValue");            
        }

        private void AppendOrderBy<T>(StringBuilder query, string column, IDictionary<T, int> order)
        {
            query.Append($@" CASE ""{column}""");

            foreach (var kvpair in order)
            {
                // The key is turned into its name and parsed back (ignoring case) to get its
                // numeric value. The cast to int assumes an int-based enum, and the value is
                // compared as a quoted literal.
                var enumValue = (int)Enum.Parse(typeof(T), kvpair.Key.ToString(), true);
                query.Append($@" WHEN '{enumValue}' THEN {kvpair.Value}");
            }

            // ELSE keeps the raw column value for any value missing from the rank map.
            query.Append($@" ELSE ""{column}"" END");
        }

        /// <summary>
        /// For example, values [2, 5] give `"file_format" IN (2 ,5 ) `: Length-- removes the final
        /// comma. An empty list gives IN (NULL), which matches no row but keeps the SQL valid.
        /// </summary>
        private static void AppendEnum(StringBuilder result, string columnName, List<int> values)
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
