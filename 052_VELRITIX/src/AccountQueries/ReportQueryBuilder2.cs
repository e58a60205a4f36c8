using VELRITIX.Utility.DomainModel.Reports.Templates;
using System;
using System.Text;

namespace AccountQueries
{
    /// <summary>
    /// Class that handles building of Sql String based on query settings.
    /// </summary>
    internal static class ReportQueryBuilder2
    {
        /// <summary>
        /// Format for one extra predicate; the leading " AND " means each condition is appended
        /// after an existing WHERE clause.
        /// </summary>
        private static string WithCondition = " AND {0}";
        private static string timeStartName = "startTime";
        private static string timeEndName = "endTime";

        /// <summary>
        /// Creates the query string.
        /// </summary>
        /// <param name="settings">The query settings.</param>
        /// <param name="template">The template.</param>
        /// <param name="queryString">The query string.</param>
        /// <returns>The Sql query.</returns>
        internal static string ApplyTimeRange(ReportQuerySettings settings, string template, string queryString)
        {
            // With neither bound set, the query string is returned as is and the template is
            // ignored, so any {{...}} placeholders in the template are never replaced on this
            // path.
            if (!settings.StartTime.HasValue && !settings.EndTime.HasValue)
            {
                return queryString;
            }

            // Each condition setting fills its own placeholder, so one template can filter several
            // tables or fields on the same time range.
            foreach (ReportQueryConditionSettings reportQueryConditionSettings in settings.QueryConditionSettings)
            {
                StringBuilder queryConditionsBuilder = new StringBuilder();

                queryConditionsBuilder.Append(CreateTestCondition(settings.StartTime, ">=", timeStartName, reportQueryConditionSettings));
                queryConditionsBuilder.Append(CreateTestCondition(settings.EndTime, "<=", timeEndName, reportQueryConditionSettings));

                string queryCondition = queryConditionsBuilder.ToString();
                // The placeholder is the condition name wrapped in double braces, e.g.
                // "{{genTime}}"; when only one bound is set, only that bound's predicate is put
                // in.
                template = template.Replace(string.Format("{0}{1}{2}", "{{", reportQueryConditionSettings.ConditionTemplateName, "}}"), queryCondition);
            }

            return template;
        }

        /// <summary>
        /// Creates the test condition.
        /// </summary>
        /// <param name="queryTime">The query time.</param>
        /// <param name="queryOperator">The query operator.</param>
        /// <param name="replaceString">The replace string.</param>
        /// <param name="reportQueryConditionSettings">The report query condition settings.</param>
        /// <returns>Query Condition</returns>
        private static string CreateTestCondition(DateTime? queryTime, string queryOperator, string replaceString, ReportQueryConditionSettings reportQueryConditionSettings)
        {
            // A missing bound yields an empty string, so the placeholder is replaced with nothing
            // and that side of the range is open.
            if (!queryTime.HasValue)
            {
                return string.Empty;
            }

            StringBuilder query = new StringBuilder();

            // Table and field names are put in double quotes as identifiers and are not passed as
            // parameters, so they must come from settings, not from user input.
            string timeFilterCast = $"\"{reportQueryConditionSettings.TableName}\".\"{reportQueryConditionSettings.FieldName}\"";

            query.AppendFormat(WithCondition, timeFilterCast);
            query.Append(queryOperator);
            // Refers to @startTime or @endTime; the caller must supply a parameter with that name,
            // e.g. from CreateDateRangeParams.
            query.AppendFormat("@{0}", replaceString);

            return query.ToString();
        }
    }
}
