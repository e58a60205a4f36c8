/*
 * Builds database parameters for report templates and generated reports, and in one case SQL text
 * as well. Most methods wrap values in parameters created by the passed controller under fixed
 * names, which the command texts must use. Add and update share one general template set and each
 * appends its own extras. List-valued inputs go through CreateListParams, and device lists also
 * carry the optional time range. CreateReportSearchParams turns grid filter constraints into a
 * parenthesized WHERE expression. Its @searchFilterN placeholders line up with the returned
 * parameters, and its SQL differs for Firebird and for other controllers.
 */
using VELRITIX.DataAccess.Data.Reports.Converters;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ReportGridColumn = VELRITIX.Utility.DomainModel.Reports.Enums.ReportGridColumn;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Util;

namespace VELRITIX.DataAccess.Data.Reports.Helpers
{
	internal class ReportsDbParamsHelper : BaseDbParamsHelper
	{
        internal static IDbDataParameter[] CreateTemplateIdParams(IDbController dbController, int templateId)
        {
            return new[] { dbController.CreateParameter("templateId", templateId) };
        }

        /// <summary>
        /// last_report_date is stamped with the current UTC time on every status update.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateStatusUpdateParams(IDbController dbController, int templateId, GenerationStatus status)
        {
            return new[] 
            {
                dbController.CreateParameter("templateId", templateId),
                dbController.CreateParameter("latestStatus", status),
                dbController.CreateParameter("last_report_date", DateTime.UtcNow)
            };
        }

        /// <summary>
        /// A non-blank value is wrapped for a contains LIKE, so abc becomes %abc%. Null, empty or
        /// whitespace values pass through unchanged.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateSearchParams(IDbController dbController, string searchValue)
        {
            if (!string.IsNullOrWhiteSpace(searchValue))
            {
                searchValue = "%" + searchValue + "%";
            }
            return new[] { dbController.CreateParameter("searchValue", searchValue) };
        }

        /// <summary>
        /// Add extends the general set with the creator, the enabled flag and the latest status.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateAddParams(IDbController dbController, ReportTemplateDbModel reportTemplate)
        {
            var parameterList = CreateGeneralTemplateParameters(dbController, reportTemplate);
            parameterList.Add(dbController.CreateParameter("createBy", reportTemplate.CreateBy));
            parameterList.Add(dbController.CreateParameter("isEnabled", reportTemplate.IsEnabled));
            parameterList.Add(dbController.CreateParameter("latestStatus", reportTemplate.LatestStatus));

            return parameterList.ToArray();
        }

        /// <summary>
        /// Update extends the general set with templateId, updateBy and a lastUpdate stamped with
        /// UTC now.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateUpdateParams(IDbController dbController, ReportTemplateDbModel reportTemplate)
        {
            var parameterList = CreateGeneralTemplateParameters(dbController, reportTemplate);
            parameterList.Add(dbController.CreateParameter("templateId", reportTemplate.Id));
            parameterList.Add(dbController.CreateParameter("updateBy", reportTemplate.UpdateBy));
            parameterList.Add(dbController.CreateParameter("lastUpdate", DateTime.UtcNow));

            return parameterList.ToArray();
        }

        /// <summary>
        /// NextReportDate holds milliseconds that DateTimeUtil turns into a DateTime; a null stays
        /// a null parameter value.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateResubmitUpdateParams(IDbController dbController, ReportTemplateDbModel reportTemplate)
        {

            return new[]
            {
                dbController.CreateParameter("templateId", reportTemplate.Id),
                dbController.CreateParameter("taskId", reportTemplate.TaskId),
                dbController.CreateParameter("nextReportDate", 
                reportTemplate.NextReportDate == null ? (DateTime?)null : DateTimeUtil.MilliSecToDateTime((long)reportTemplate.NextReportDate))
            };
        }

        /// <summary>
        /// An iterator: templateId comes first, then the controller's parameters for the deviceId
        /// strings. Nothing is created until the result is enumerated.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateInsertTemplateTargetsParams(IDbController controller, int templateId, string[] targets)
        {
            yield return controller.CreateParameter("templateId", templateId);

            foreach (var parameter in controller.CreateParameters("deviceId", targets))
            {
                yield return parameter;
            }
        }

        /// <summary>
        /// Same shape as the string overload, with view ids under viewId.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateInsertTemplateTargetsParams(IDbController controller, int templateId, int[] targets)
        {
            yield return controller.CreateParameter("templateId", templateId);

            foreach (var parameter in controller.CreateParameters("viewId", targets))
            {
                yield return parameter;
            }
        }

        internal static IEnumerable<IDbDataParameter> CreateTemplateEnableParams(IDbController dbController, bool isEnable)
        {
            // The flag is sent as 1 or 0 rather than as a boolean.
            return new List<IDbDataParameter> { dbController.CreateParameter("isEnable", isEnable ? 1 : 0) };
        }

        internal static IDbDataParameterForList CreateTemplatesParams(IDbController dbController, string[] templateIds, string query)
        {
            // No extra parameters go with the template id list.
            return CreateListParams(dbController, templateIds, "@templateIds", query, null);
        }

        internal static IDbDataParameterForList CreateDevicesParams(IDbController dbController, string[] deviceIds, string query, DateTime? startTime, DateTime? endTime)
        {
            // Device lists also carry startTime and endTime, but only for the bounds that are set.
            return CreateListParams(dbController, deviceIds, "@deviceIds", query, CreateReportRangeParameters(dbController, startTime, endTime));
        }

        internal static IDbDataParameter[] CreateReportRangeParameters(IDbController dbController, DateTime? startTime, DateTime? endTime)
        {
            var parameterList = new List<IDbDataParameter>();

            if (startTime != null)
            {
                parameterList.Add(dbController.CreateParameter("startTime", startTime));
            }

            if (endTime != null)
            {
                parameterList.Add(dbController.CreateParameter("endTime", endTime));
            }

            return parameterList.ToArray();
        }

        /// <summary>
        /// Shared base for add and update. Enums are cast to int and schedule settings are stored
        /// as JSON. RangeParameters and DaysParameters are null-propagated, so a template without a
        /// range still yields every parameter, valued null.
        /// </summary>
        private static List<IDbDataParameter> CreateGeneralTemplateParameters(IDbController dbController, ReportTemplateDbModel reportTemplate)
        {
            return new List<IDbDataParameter>
             {
                dbController.CreateParameter("templateName", reportTemplate.TemplateName),
                dbController.CreateParameter("reportName", reportTemplate.ReportName),
                dbController.CreateParameter("templateType", (int)reportTemplate.ReportTemplateType),
                dbController.CreateParameter("customTemplateId", reportTemplate.CustomTemplateId),
                dbController.CreateParameter("fileFormat", (int)reportTemplate.FileFormat),
                dbController.CreateParameter("sourceType", (int)reportTemplate.SourceType),
                dbController.CreateParameter("reportFrequency", reportTemplate.ReportFrequency),
                dbController.CreateParameter("scheduleSetings", JsonHelpers.Serialize(reportTemplate.ReportScheduleSettings)),
                dbController.CreateParameter("taskId", reportTemplate.TaskId),
                dbController.CreateParameter("nextReportDate", 
                    reportTemplate.NextReportDate == null ? (DateTime?)null : DateTimeUtil.MilliSecToDateTime((long)reportTemplate.NextReportDate)),
                dbController.CreateParameter("rangeType", reportTemplate.RangeType),
                dbController.CreateParameter("endDateTime", reportTemplate.RangeParameters?.EndDateTime),
                dbController.CreateParameter("startDateTime", reportTemplate.RangeParameters?.StartDateTime),
                dbController.CreateParameter("startDaysBefore", reportTemplate.RangeParameters?.StartDaysBefore),
                dbController.CreateParameter("selectedDays", reportTemplate.RangeParameters?.DaysParameters?.SelectedDays),
                dbController.CreateParameter("dayStartTime", reportTemplate.RangeParameters?.DaysParameters?.DayStartTime),
                dbController.CreateParameter("dayEndTime", reportTemplate.RangeParameters?.DaysParameters?.DayEndTime),
             };
        }

        /// <summary>
        /// Parameter names equal the ReportTableColumn constants. SourceData must be non-null.
        /// Details is stored as JSON in json_details.
        /// </summary>
        internal static IDbDataParameter[] CreateReportAddParams(IDbController dbController, ReportDetails report)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("report_id", report.Id),
                dbController.CreateParameter("report_name", report.Name),
                dbController.CreateParameter("report_template_id", report.TemplateId),
                dbController.CreateParameter("report_template_name", report.TemplateName),
                dbController.CreateParameter("priority_flag", report.PriorityFlag),
                dbController.CreateParameter("file_size", report.FileSize),
                dbController.CreateParameter("file_format", report.FileFormat),
                dbController.CreateParameter("generated_time", report.GeneratedDateTime),
                dbController.CreateParameter("creator_user_id", report.CreatorUserId),
                dbController.CreateParameter("unique_file_id", report.UniqueFileIdentifier),
                dbController.CreateParameter("result", report.Result),
                dbController.CreateParameter("source_count", report.SourceData.SourceCount),
                dbController.CreateParameter("source_type", report.SourceData.SourceType),
                dbController.CreateParameter("json_details", JsonHelpers.Serialize(report.Details))
            }.ToArray();
        }

        /// <summary>
        /// Supplies the template id, report name and template name under the report-table column
        /// names.
        /// </summary>
        internal static IDbDataParameter[] CreateReportNameParameter(IDbController dbController, int templateId, string name, string templateName)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("report_template_id", templateId),
                dbController.CreateParameter("report_name", name),
                dbController.CreateParameter("report_template_name", templateName)
            }.ToArray();
        }

        /// <summary>
        /// whereQuery takes the form (group) joiner (group), where each group joins its filters
        /// with the constraint's own AND or OR. Filters with empty values, or whose column maps to
        /// an empty string, are dropped, and groups left empty are omitted. If nothing remains,
        /// whereQuery stays empty. N in searchFilterN counts across all groups, so no two
        /// predicates share a name.
        /// </summary>
        internal static IDbDataParameter[] CreateReportSearchParams(IDbController dbController, IEnumerable<FilterConstraint<ReportGridColumn>> searchConstraints, bool matchAllCriteria, string locale, out string whereQuery)
        {
            whereQuery = string.Empty;
            // Firebird gets POSITION and || concatenation; other controllers get CHARINDEX,
            // CONVERT and +.
            bool isFirebird = dbController is FirebirdDbController;

            var parameters = new List<IDbDataParameter>();

            // Null or empty constraints give no parameters and an empty whereQuery.
            if (searchConstraints == null || !searchConstraints.Any())
            {
                return parameters.ToArray();
            }

            var strBuilder = new StringBuilder();
            // Each joiner ends in a space that the later trims account for.
            string criteria = matchAllCriteria ? "AND " : "OR ";
            int filters = 0;

            foreach (FilterConstraint<ReportGridColumn> constraint in searchConstraints)
            {
                var tmpStrBuilder = new StringBuilder();

                string subCriteria = constraint.MatchAllCriteria ? "AND " : "OR ";

                foreach (Filter<ReportGridColumn> filter in constraint.Filters)
                {
                    if (string.IsNullOrEmpty(filter.Value))
                    {
                        continue;
                    }

                    // Grid columns are translated to real column names before being quoted into
                    // the SQL.
                    string searchColumn = ReportColumnConverter.Instance.GetValue(filter.Property);

                    if (string.Empty.Equals(searchColumn))
                    {
                        continue;
                    }

                    switch (filter.Property)
                    {
                        // File format is matched as a substring of the column cast to text, using
                        // the raw value: not lowered and not wrapped in %.
                        case ReportGridColumn.file_format:
                            if (isFirebird)
                            {
                                tmpStrBuilder.Append($"POSITION(@searchFilter{filters} IN CAST( \"{searchColumn}\" AS VARCHAR(100))) > 0 ");
                            }
                            else
                            {
                                tmpStrBuilder.Append($"CHARINDEX(@searchFilter{filters}, CONVERT(NVARCHAR(MAX), {searchColumn}, 22)) > 0 ");
                            }
                            parameters.Add(dbController.CreateParameter($"searchFilter{filters}", filter.Value));
                            filters++;
                            break;
                        case ReportGridColumn.file_size:
                            string filterValue;
                            // Only the text before the first space is kept, so '1.50 KB' searches
                            // 1.50. A space at index 0 keeps the whole value.
                            if (filter.Value.IndexOf(' ') > 0)
                            {
                                filterValue = filter.Value.Substring(0, filter.Value.IndexOf(' '));    
                            }
                            else
                            {
                                filterValue = filter.Value;
                            }
                            // Sizes are divided by 1024 and formatted with two decimals, with NULL
                            // reading as 0.00. For example, 1536 compares as the text 1.50.
                            tmpStrBuilder.Append($"CASE WHEN \"{searchColumn}\" IS NULL THEN '0.00' ELSE CAST(CAST((CAST(\"{searchColumn}\" AS FLOAT) / 1024) AS NUMERIC (10,2)) AS VARCHAR(100)) END LIKE @searchFilter{filters} ");
                            parameters.Add(dbController.CreateParameter($"searchFilter{filters}", GetFilterValue(filterValue, filter.Condition)));
                            filters++;
                            break;
                        case ReportGridColumn.source_count:
                            // The count is compared with a localized unit label appended: the
                            // device label when source_type is 1 and the view label when it is 2.
                            // Quotes in the labels are doubled because the labels go into the SQL
                            // as literals.
                            ILanguageLocalizer localizer = IoC.Instance().Get<ILocalizer>().Get(locale);
                            string deviceLabel = localizer.Localize("LBL_REPORTS_DEVICE")?.Replace("'", "''");
                            string viewLabel = localizer.Localize("LBL_REPORTS_VIEW")?.Replace("'", "''");
                            if (isFirebird)
                            {
                                tmpStrBuilder.Append($"((LOWER((CAST(\"{searchColumn}\" AS VARCHAR(100))) || ' {deviceLabel}') LIKE @searchFilter{filters} AND \"source_type\"=1) " +
                                                            $"OR (LOWER((CAST(\"{searchColumn}\" AS VARCHAR(100))) || ' {viewLabel}') LIKE @searchFilter{filters} AND \"source_type\"=2)) ");
                            }
                            else
                            {
                                tmpStrBuilder.Append($"((LOWER((CAST(\"{searchColumn}\" AS VARCHAR)) + ' {deviceLabel}') LIKE @searchFilter{filters} AND \"source_type\"=1) " +
                                                            $"OR (LOWER((CAST(\"{searchColumn}\" AS VARCHAR)) + ' {viewLabel}') LIKE @searchFilter{filters} AND \"source_type\"=2)) ");
                            }
                            parameters.Add(dbController.CreateParameter($"searchFilter{filters}", GetFilterValue(filter.Value, filter.Condition)));
                            filters++;
                            break;
                        case ReportGridColumn.result:
                            // Result is matched on its text form: 2 reads as successful and 3 as
                            // failed. Any other code gives NULL and never matches.
                            tmpStrBuilder.Append($"CASE \"result\" WHEN 2 THEN 'successful' WHEN 3 THEN 'failed' END LIKE @searchFilter{filters} ");
                            parameters.Add(dbController.CreateParameter($"searchFilter{filters}", GetFilterValue(filter.Value, filter.Condition)));
                            filters++;
                            break;
                        default:
                            // Other columns are cast to text, lowered, and compared with LIKE
                            // against the lowered filter value.
                            tmpStrBuilder.Append($"LOWER(CAST(\"{searchColumn}\" AS VARCHAR(100))) LIKE @searchFilter{filters} ");
                            parameters.Add(dbController.CreateParameter($"searchFilter{filters}", GetFilterValue(filter.Value, filter.Condition)));
                            filters++;
                            break;
                    }

                    // Every predicate is followed by the joiner, and the last one is trimmed after
                    // the loop.
                    tmpStrBuilder.Append(subCriteria);
                }

                if (tmpStrBuilder.Length > 0)
                {
                    // Removes the trailing joiner together with the space before it. For example,
                    // '@searchFilter0 AND ' loses 5 characters, leaving '@searchFilter0'.
                    tmpStrBuilder.Length -= subCriteria.Length + 1;
                    strBuilder.Append($"({tmpStrBuilder}) {criteria}");
                }
            }

            if (strBuilder.Length > 0)
            {
                // Each group ends with ') AND ' or ') OR ', so the same trim leaves the closing
                // parenthesis in place.
                strBuilder.Length -= criteria.Length + 1;
                whereQuery = $"({strBuilder})";
            }

            return parameters.ToArray();
        }

        internal static IDbDataParameterForList CreateGetTemplateNames(IDbController controller, IEnumerable<int> templateIds, string query)
        {
            // Ids are boxed into an object array before going to the list helper.
            return CreateListParams(controller, templateIds.Select(id => (object) id).ToArray(), "@templateIds", query, null);
        }

        internal static IDbDataParameter[] CreateCustomTemplateIdParams(IDbController dbController, int customTemplateId)
        {
            // Uses the name customTemplateId, unlike the helper of the same name in
            // CustomTemplatesDbParamsHelper, which uses id.
            return new[] { dbController.CreateParameter("customTemplateId", customTemplateId) };
        }

        /// <summary>
        /// EqualTo yields the lowered value for an exact LIKE; any other condition wraps it for
        /// contains, so 'Ab' becomes '%ab%'. Callers pass only non-empty values, as ToLower
        /// requires.
        /// </summary>
        private static string GetFilterValue(string searchValue, Condition condition)
        {
            if (condition == Condition.EqualTo)
                return searchValue.ToLower() ?? "";
            return "%" + searchValue.ToLower() + "%";
        }
    }
}
