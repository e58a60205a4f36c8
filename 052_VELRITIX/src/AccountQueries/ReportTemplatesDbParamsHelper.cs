/*
 * Turns report, report template and grid filter values into database parameters, and for grid
 * filtering also builds the matching WHERE text. Each method lets the given IDbController create
 * the parameters, so the names used here must match the placeholders in the SQL they are run with.
 * Template insert and update share one base list from TemplateParams and then append their own
 * fields. CreateFilterParams keeps its SQL text and its parameter list in step through one running
 * counter. It switches some SQL functions when the controller is a FirebirdDbController.
 */
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace AccountQueries
{
    /// <summary>
    /// Column names of the report table. Most are the same strings used as parameter names in
    /// CreateReportDetailParams, and source_type is also written literally into the SourceName and
    /// filter SQL below.
    /// </summary>
    internal sealed class ReportColumnNames
    {
        public const string ReportIdColumn = "report_id";
        public const string ReportNameColumn = "report_name";
        public const string ReportTemplateIdColumn = "report_template_id";
        public const string ReportTemplateNameColumn = "report_template_name";
        public const string TemplateTypeColumn = "template_type";
        public const string PriorityFlagColumn = "priority_flag";
        public const string FileSizeColumn = "file_size";
        public const string FileFormatColumn = "file_format";
        public const string GeneratedTimeColumn = "generated_time";
        public const string CreatorUserIdColumn = "creator_user_id";
        public const string UniqueFileIdColumn = "unique_file_id";
        public const string ResultColumn = "result";

        /// <summary>
        /// A second group of column names. Of these, only name does not appear among the parameters
        /// built in this file.
        /// </summary>
        public const string NameColumn = "name";
        public const string SourceCountColumn = "source_count";
        public const string SourceTypeColumn = "source_type";
        public const string JsonDetailsColumn = "json_details";
    }

    internal class ReportParameterHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// Wraps a non-blank search value in % wildcards for a LIKE match, so "abc" becomes
        /// "%abc%". Null, empty or whitespace-only values are passed through unchanged.
        /// </summary>
        internal static IDbDataParameter[] CreateSearchParams(IDbController dBController, string searchValue)
        {
            if (!string.IsNullOrWhiteSpace(searchValue))
            {
                searchValue = "%" + searchValue + "%";
            }

            return new[]
            {
                dBController.CreateParameter("searchValue", searchValue)
            };
        }

        /// <summary>
        /// Insert parameters are the shared TemplateParams list plus the creator, the enabled flag
        /// and the initial status. No template id is added, so the row id is not supplied by these
        /// parameters.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateInsertParams(IDbController dBController, ReportTemplateDbModel reportTemplate)
        {
            List<IDbDataParameter> parameters = TemplateParams(dBController, reportTemplate);

            parameters.Add(dBController.CreateParameter("createBy", reportTemplate.CreateBy));
            parameters.Add(dBController.CreateParameter("isEnabled", reportTemplate.IsEnabled));
            parameters.Add(dBController.CreateParameter("latestStatus", reportTemplate.LatestStatus));

            return parameters.ToArray();
        }

        /// <summary>
        /// Update parameters add templateId to select the row, plus the updating user. lastUpdate
        /// is stamped with the current UTC time at the moment these parameters are built.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateUpdateParams(IDbController dBController, ReportTemplateDbModel reportTemplate)
        {
            List<IDbDataParameter> parameters = TemplateParams(dBController, reportTemplate);

            parameters.Add(dBController.CreateParameter("templateId", reportTemplate.Id));
            parameters.Add(dBController.CreateParameter("updateBy", reportTemplate.UpdateBy));
            parameters.Add(dBController.CreateParameter("lastUpdate", DateTime.UtcNow));

            return parameters.ToArray();
        }

        /// <summary>
        /// Carries only the task link and the next run date. NextReportDate holds milliseconds and
        /// is converted to a DateTime, while a missing value becomes a null parameter.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateTaskParams(IDbController dBController, ReportTemplateDbModel reportTemplate)
        {

            return new IDbDataParameter[]
            {
                dBController.CreateParameter("templateId", reportTemplate.Id),
                dBController.CreateParameter("taskId", reportTemplate.TaskId),
                dBController.CreateParameter("nextReportDate", reportTemplate.NextReportDate.HasValue ? DateTimeUtil.MilliSecToDateTime((long)reportTemplate.NextReportDate) : (DateTime?)null),
            };
        }

        /// <summary>
        /// Holds the fields common to insert and update. Enum values are cast to int, and schedule
        /// settings are stored as JSON text. The range fields use null-conditional access, so a
        /// template without RangeParameters or DaysParameters gets null parameters instead of
        /// throwing. The result is returned as a List so callers can append their own parameters.
        /// </summary>
        private static List<IDbDataParameter> TemplateParams(IDbController dBController, ReportTemplateDbModel reportTemplate)
        {
            var parameters = new List<IDbDataParameter>()
                {
                    dBController.CreateParameter("templateName", reportTemplate.TemplateName),
                    dBController.CreateParameter("reportName", reportTemplate.ReportName),
                    dBController.CreateParameter("templateType", (int)reportTemplate.ReportTemplateType),
                    dBController.CreateParameter("customTemplateId", reportTemplate.CustomTemplateId),
                    dBController.CreateParameter("fileFormat", (int)reportTemplate.FileFormat),
                    dBController.CreateParameter("sourceType", (int)reportTemplate.SourceType),
                    dBController.CreateParameter("reportFrequency", reportTemplate.ReportFrequency),
                    dBController.CreateParameter("scheduleSetings", JsonHelpers.Serialize(reportTemplate.ReportScheduleSettings)),
                    dBController.CreateParameter("taskId", reportTemplate.TaskId),
                    dBController.CreateParameter("nextReportDate", reportTemplate.NextReportDate.HasValue ? DateTimeUtil.MilliSecToDateTime((long)reportTemplate.NextReportDate) : (DateTime?)null),
                    dBController.CreateParameter("rangeType", reportTemplate.RangeType),
                    dBController.CreateParameter("endDateTime", reportTemplate.RangeParameters?.EndDateTime),
                    dBController.CreateParameter("startDateTime", reportTemplate.RangeParameters?.StartDateTime),
                    dBController.CreateParameter("startDaysBefore", reportTemplate.RangeParameters?.StartDaysBefore),
                    dBController.CreateParameter("selectedDays", reportTemplate.RangeParameters?.DaysParameters?.SelectedDays),
                    dBController.CreateParameter("dayStartTime", reportTemplate.RangeParameters?.DaysParameters?.DayStartTime),
                    dBController.CreateParameter("dayEndTime", reportTemplate.RangeParameters?.DaysParameters?.DayEndTime),
                    dBController.CreateParameter("isAutoReset", reportTemplate.AutomaticCounterReset),
               };
            return parameters;
        }

        /// <summary>
        /// Records a generation outcome. last_report_date is the current UTC time when the
        /// parameters are built.
        /// </summary>
        internal static IDbDataParameter[] CreateTemplateStatusParams(IDbController dBController, int templateId, GenerationStatus latestStatus)
        {
            return new IDbDataParameter[]
            {
                dBController.CreateParameter("templateId", templateId),
                dBController.CreateParameter("latestStatus", latestStatus),
                dBController.CreateParameter("last_report_date", DateTime.UtcNow),
            };
        }

        internal static IDbDataParameter[] CreateTemplateIdParams(IDbController dBController, int templateId)
        {
            return new[]
            {
                dBController.CreateParameter("templateId", templateId)
            };
        }

        /// <summary>
        /// An iterator: the template id parameter comes first, then whatever CreateParameters
        /// yields for the device ids. Nothing is created until the result is enumerated, and each
        /// new enumeration creates fresh parameter objects.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> EnumerateDeviceParams(IDbController dbController, int templateId, string[] deviceIds)
        {
            yield return dbController.CreateParameter("templateId", templateId);

            foreach (var param in dbController.CreateParameters("deviceId", deviceIds))
            {
                yield return param;
            }
        }

        /// <summary>
        /// Has the same shape as EnumerateDeviceParams, but takes integer view ids.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> EnumerateViewParams(IDbController dbController, int templateId, int[] viewIds)
        {
            yield return dbController.CreateParameter("templateId", templateId);

            foreach (var param in dbController.CreateParameters("viewId", viewIds))
            {
                yield return param;
            }
        }

        /// <summary>
        /// The flag is passed as the integer 1 or 0 rather than as a boolean.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> CreateEnableParams(IDbController dbController, bool isEnable)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("isEnable", isEnable ? 1 : 0)
            };
        }

        /// <summary>
        /// The list helpers delegate to the inherited CreateListParams, passing a placeholder name
        /// that already includes the @ and the caller's sort string.
        /// </summary>
        internal static IDbDataParameterForList CreateTemplateIdListParams(IDbController dBController, string[] templateIds, string sortString)
        {
            return CreateListParams(dBController, templateIds, "@templateIds", sortString);
        }

        /// <summary>
        /// Device and account lists also carry the optional time bounds built by
        /// CreateDateRangeParams.
        /// </summary>
        internal static IDbDataParameterForList CreateDeviceIdListParams(IDbController dBController, string[] deviceIds, string sortString, DateTime? startTime, DateTime? endTime)
        {
            return CreateListParams(dBController, deviceIds, "@deviceIds", sortString, CreateDateRangeParams(dBController, startTime, endTime));
        }

        internal static IDbDataParameterForList CreateAccountIdListParams(IDbController dBController, string[] accountIds, string sortString, DateTime? startTime, DateTime? endTime)
        {
            return CreateListParams(dBController, accountIds, "@accountIds", sortString, CreateDateRangeParams(dBController, startTime, endTime));
        }

        internal static IDbDataParameter[] CreateDateRangeParams(IDbController dBController, DateTime? startTime, DateTime? endTime)
        {
            var result = new List<IDbDataParameter>();

            if (startTime.HasValue)
            {
                result.Add(dBController.CreateParameter("startTime", startTime));
            }

            if (endTime.HasValue)
            {
                result.Add(dBController.CreateParameter("endTime", endTime));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Parameter names equal the ReportColumnNames strings. Details is serialized to JSON text,
        /// and the source count and type are stored as separate columns taken from SourceData.
        /// </summary>
        internal static IDbDataParameter[] CreateReportDetailParams(IDbController dBController, ReportDetails report)
        {
            return new List<IDbDataParameter>()
            {
                dBController.CreateParameter("report_id", report.Id),
                dBController.CreateParameter("report_name", report.Name),
                dBController.CreateParameter("report_template_id", report.TemplateId),
                dBController.CreateParameter("report_template_name", report.TemplateName),
                dBController.CreateParameter("priority_flag", report.PriorityFlag),
                dBController.CreateParameter("file_size", report.FileSize),
                dBController.CreateParameter("file_format", report.FileFormat),
                dBController.CreateParameter("generated_time", report.GeneratedDateTime),
                dBController.CreateParameter("creator_user_id", report.CreatorUserId),
                dBController.CreateParameter("unique_file_id", report.UniqueFileIdentifier),
                dBController.CreateParameter("result", report.Result),
                dBController.CreateParameter("source_count", report.SourceData.SourceCount),
                dBController.CreateParameter("source_type", report.SourceData.SourceType),
                dBController.CreateParameter("json_details", JsonHelpers.Serialize(report.Details)),
            }.ToArray();
        }

        /// <summary>
        /// Holds just the three values that link a report to its template, by id and by names.
        /// </summary>
        internal static IDbDataParameter[] CreateReportRefParams(IDbController dBController, int reportTemplateId, string reportName, string reportTemplateName)
        {
            return new List<IDbDataParameter>()
            {
                dBController.CreateParameter("report_template_id", reportTemplateId),
                dBController.CreateParameter("report_name", reportName),
                dBController.CreateParameter("report_template_name", reportTemplateName)
            }.ToArray();
        }

        /// <summary>
        /// Builds a WHERE fragment and its parameters from grid filter groups. Filters inside a
        /// group are joined by that group's MatchAllCriteria, and the groups are joined by
        /// matchAll. The method returns an empty array and an empty where when filters is null or
        /// empty, or when every filter is skipped.
        /// </summary>
        internal static IDbDataParameter[] CreateFilterParams(IDbController dBController, IEnumerable<FilterConstraint<ReportGridColumn>> filters, bool matchAll, string language, out string where)
        {
            where = string.Empty;

            // Firebird gets POSITION instead of CHARINDEX, || instead of + for concatenation, and
            // sized VARCHAR casts.
            bool isFirebird = dBController is FirebirdDbController;

            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            if (filters == null || !filters.Any())
            {
                return parameters.ToArray();
            }

            StringBuilder sb = new StringBuilder();
            // Both connectors end in a space, and the trims after each loop depend on that exact
            // length.
            string opperator = (matchAll ? "AND " : "OR ");
            // This counter is shared by all groups, so names stay unique across the whole clause
            // (searchFilter0, searchFilter1, and so on). It advances only when a condition is
            // written.
            int pNum = 0;

            foreach (var filterGroup in filters)
            {
                StringBuilder sbGroup = new StringBuilder();

                string grpOp = (filterGroup.MatchAllCriteria ? "AND " : "OR ");

                foreach (var filter in filterGroup.Filters)
                {
                    // A filter with a null or empty value adds neither SQL nor a parameter.
                    if (!string.IsNullOrEmpty(filter.Value))
                    {
                        // An empty mapped field name skips the filter entirely.
                        string field = ReportGridColumnMapConverter.DefaultInstance.GetValue(filter.Property);

                        if (field != string.Empty)
                        {
                            switch (filter.Property)
                            {
                                // Name is a plain substring test on the raw value, neither
                                // lowercased nor wrapped in %. POSITION and CHARINDEX return a
                                // value above zero only when the value occurs in the field.
                                case ReportGridColumn.Name:
                                    {
                                        if (isFirebird)
                                        {
                                            sbGroup.Append($"POSITION(@searchFilter{pNum} IN CAST( \"{field}\" AS VARCHAR(100))) > 0 ");
                                        }
                                        else
                                        {
                                            sbGroup.Append($"CHARINDEX(@searchFilter{pNum}, CONVERT(NVARCHAR(MAX), {field}, 22)) > 0 ");
                                        }
                                        parameters.Add(dBController.CreateParameter($"searchFilter{pNum}", filter.Value));
                                        pNum++;
                                    }
                                    break;
                                case ReportGridColumn.FileSize:
                                    {
                                        //workaround to handle KB when filtering filesize
                                        string filterValue;
                                        // A grid value like "12.5 KB" keeps only the text before
                                        // the first space, giving "12.5". A value with no space,
                                        // or one that starts with a space, is used whole.
                                        if (filter.Value.IndexOf(' ') > 0)
                                        {
                                            filterValue = filter.Value.Substring(0, filter.Value.IndexOf(' '));
                                        }
                                        else
                                        {
                                            filterValue = filter.Value;
                                        }

                                        // The stored byte count is divided by 1024 and rendered
                                        // with two decimals, with null shown as '0.00'. For
                                        // example, 12800 bytes becomes "12.50", which the pattern
                                        // "%12.5%" matches.
                                        sbGroup.Append($"CASE WHEN \"{field}\" IS NULL THEN '0.00' ELSE CAST(CAST((CAST(\"{field}\" AS FLOAT) / 1024) AS NUMERIC (10,2)) AS VARCHAR(100)) END LIKE @searchFilter{pNum} ");
                                        parameters.Add(dBController.CreateParameter($"searchFilter{pNum}", GetFormattedFilterValue(filterValue, filter.Condition)));
                                        pNum++;
                                        break;
                                    }
                                case ReportGridColumn.SourceName:
                                    {
                                        //workaround to support searching "device", "Account" and "View" words on Source Name column
                                        ILanguageLocalizer localize = OBROVIK.Utility.Ioc.IoC.Instance().Get<ILocalizer>().Get(language);
                                        // Labels are localized for the caller's language. Their
                                        // single quotes are doubled because they are placed inside
                                        // quoted SQL string literals rather than passed as
                                        // parameters.
                                        string deviceLabel = localize.Localize("LBL_REPORTS_DEVICE")?.Replace("'", "''");
                                        string viewLabel = localize.Localize("LBL_REPORTS_VIEW")?.Replace("'", "''");
                                        string accountLabel = localize.Localize("LBL_REPORTS_ACCOUNT")?.Replace("'", "''");
                                        // Each source type is matched on its name followed by its
                                        // own label: type 1 with the device label, 2 with view and
                                        // 3 with account. Rows of any other type never match.
                                        // LOWER covers the whole concatenation and the pattern is
                                        // lowercased, so a search for "pump device" can match a
                                        // device named Pump when the label reads Device.
                                        if (isFirebird)
                                        {
                                            sbGroup.Append($"((LOWER((CAST(\"{field}\" AS VARCHAR(100))) || ' {deviceLabel}') LIKE @searchFilter{pNum} AND \"source_type\"=1) " +
                                                $"OR (LOWER((CAST(\"{field}\" AS VARCHAR(100))) || ' {viewLabel}') LIKE @searchFilter{pNum} AND \"source_type\"=2) " +
                                                $"OR (LOWER((CAST(\"{field}\" AS VARCHAR(100))) || ' {accountLabel}') LIKE @searchFilter{pNum} AND \"source_type\"=3)) ");
                                        }
                                        else
                                        {
                                            sbGroup.Append($"((LOWER((CAST(\"{field}\" AS VARCHAR)) + ' {deviceLabel}') LIKE @searchFilter{pNum} AND \"source_type\"=1) " +
                                        $"OR (LOWER((CAST(\"{field}\" AS VARCHAR)) + ' {viewLabel}') LIKE @searchFilter{pNum} AND \"source_type\"=2) " +
                                        $"OR (LOWER((CAST(\"{field}\" AS VARCHAR)) + ' {accountLabel}') LIKE @searchFilter{pNum} AND \"source_type\"=3)) ");
                                        }
                                        parameters.Add(dBController.CreateParameter($"searchFilter{pNum}", GetFormattedFilterValue(filter.Value, filter.Condition)));
                                        pNum++;
                                        break;
                                    }
                                case ReportGridColumn.Result:
                                    {
                                        // Only result codes 2 and 3 have text. Any other code
                                        // yields NULL, which no LIKE pattern matches. The
                                        // lowercase words line up with the lowercased filter
                                        // pattern.
                                        sbGroup.Append($"CASE \"result\" WHEN 2 THEN 'successful' WHEN 3 THEN 'failed' END LIKE @searchFilter{pNum} ");
                                        parameters.Add(dBController.CreateParameter($"searchFilter{pNum}", GetFormattedFilterValue(filter.Value, filter.Condition)));
                                        pNum++;
                                        break;
                                    }
                                default:
                                    {
                                        // Other columns are lowercased as text and matched against
                                        // the pattern from GetFormattedFilterValue.
                                        sbGroup.Append($"LOWER(CAST(\"{field}\" AS VARCHAR(100))) LIKE @searchFilter{pNum} ");
                                        parameters.Add(dBController.CreateParameter($"searchFilter{pNum}", GetFormattedFilterValue(filter.Value, filter.Condition)));
                                        pNum++;
                                        break;
                                    }
                            }
                            // Every written condition ends in a space and is followed by the group
                            // connector, so the group text always ends with " AND " or " OR ".
                            sbGroup.Append(grpOp);
                        }
                    }
                }
                if (sbGroup.Length > 0)
                {
                    // Removing the connector plus the space before it trims "x LIKE @searchFilter0
                    // AND " by 5 characters (grpOp "AND " is 4) to "x LIKE @searchFilter0". The
                    // group is then wrapped in parentheses and followed by a space and the outer
                    // connector.
                    sbGroup.Length -= (grpOp.Length + 1); //remove the connector
                    sb.Append($"({sbGroup}) {opperator}");
                }
            }

            if (sb.Length > 0)
            {
                // The same trim is applied to the outer connector: "(a) OR (b) OR " loses 4
                // characters and becomes "(a) OR (b)", which is then wrapped in one more pair of
                // parentheses.
                sb.Length -= (opperator.Length + 1); //remove the connector
                where = $"({sb})";
            }

            return parameters.ToArray();
        }

        internal static IDbDataParameterForList CreateIntListParams(IDbController dBController, IEnumerable<int> statusIds, string sortString)
        {
            return CreateListParams(dBController, statusIds.Select(x => (object)x).ToArray(), "@templateIds", sortString);
        }

        internal static IDbDataParameter[] CreateCustomTemplateIdParams(IDbController dBController, int templateId)
        {
            return new[]
            {
                dBController.CreateParameter("customTemplateId", templateId)
            };
        }

        /// <summary>
        /// value must be non-null because it is lowercased. Each caller here reaches this method
        /// only after the empty-value check, and the FileSize path passes a substring of that
        /// non-empty value.
        /// </summary>
        private static string GetFormattedFilterValue(string value, OBROVIK.Utility.DomainModel.Search.Condition condition)
        {
            // EndsWith adds only a leading wildcard, so it matches values ending with the lowercased
            // value; every other condition matches it as a substring.
            return condition == OBROVIK.Utility.DomainModel.Search.Condition.EndsWith ?
                "%" + value.ToLower() :
                "%" + value.ToLower() + "%";
        }
    }
}
