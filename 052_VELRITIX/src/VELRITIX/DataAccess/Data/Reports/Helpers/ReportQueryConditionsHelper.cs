/*
 * Fills placeholders in a report SQL text with date range conditions. For each configured
 * condition it builds AND clauses that compare the named table and field with @startTime and/or
 * @endTime. It then substitutes those clauses for {{ConditionTemplateName}} in the query. When
 * neither bound is set, it returns the separate latestQuery text instead. The parameter names
 * match those from ReportsDbParamsHelper.CreateReportRangeParameters, which likewise adds only the
 * bounds that have values.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates;
using System;
using System.Text;

namespace VELRITIX.DataAccess.Data.Reports.Helpers
{
	internal static class ReportQueryConditionsHelper
	{
        internal static string ConvertStringQuery(ReportQuerySettings querySettings, string query, string latestQuery)
        {
            // With no range at all, no placeholder is replaced and latestQuery is returned
            // unchanged.
            if (!querySettings.StartTime.HasValue && !querySettings.EndTime.HasValue)
            {
                return latestQuery;
            }

            foreach (var queryCondition in querySettings.QueryConditionSettings)
            {
                StringBuilder additionalCondition = new StringBuilder();
                additionalCondition.Append(CreateDateCondition(querySettings.StartTime, ">=", startTimeParameter, queryCondition));
                additionalCondition.Append(CreateDateCondition(querySettings.EndTime, "<=", endTimeParameter, queryCondition));
                string queryConditionToAdd = additionalCondition.ToString();

                // Example: StartTime only, table r, field time, template name X gives ' AND
                // "r"."time">=@startTime' in place of {{X}}. Placeholders with no matching setting
                // stay in the text.
                query = query.Replace("{{" + queryCondition.ConditionTemplateName + "}}", queryConditionToAdd);
            }

            return query;
        }


        private static string CreateDateCondition(DateTime? value, string operation, string parameterName, ReportQueryConditionSettings settings)
        {
            // A missing bound contributes an empty string, so only the set side of the range
            // appears.
            if (value == null)
            {
                return string.Empty;
            }

            var conditionBuilder = new StringBuilder();
            // Table and field names are double-quoted and written into the SQL as text; only the
            // dates are parameters.
            string field = $"\"{settings.TableName}\".\"{settings.FieldName}\"";

            conditionBuilder.AppendFormat(andCondition, field);
            conditionBuilder.Append(operation);
            conditionBuilder.AppendFormat("@{0}", parameterName);

            return conditionBuilder.ToString();
        }

        private static string andCondition = " AND {0}";
        private static string startTimeParameter = "startTime";
        private static string endTimeParameter = "endTime";
    }
}
