/*
 * Supplies the SQL Server (T-SQL) text for the same report, template and custom-template
 * operations as the Firebird provider, by overriding QueryProvider members. Shared operations
 * return the same Queries entries, and dialect-sensitive ones return entries with the MsSql
 * suffix. The inline template lookups are character-for-character the Firebird versions. List and
 * count queries are built per call by new ReportListQueryHelper and ReportQueryHelper instances
 * rather than the Firebird helpers. Member order differs from the Firebird class, which has no
 * effect because overrides bind by name.
 */
namespace VELRITIX.DataAccess.Data.Reports.Query
{
    using OBROVIK.DataAccess.DbController.Abstract;

    using VELRITIX.Utility.DomainModel.Reports;
    using VELRITIX.Utility.DomainModel.Reports.Templates;

    /// <summary>
    /// Implements IMsSqlQueryProviderType and adds no members beyond the QueryProvider overrides.
    /// </summary>
    internal sealed class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region QueryProvider overriden

        /// <summary>
        /// Gets T-SQL Add template query
        /// </summary>
        /// <value>
        /// Query for Add Template
        /// </value>
        internal override string AddTemplate => Queries.AddTemplateMsSql;

        /// <summary>
        /// Target deletion uses the MsSql entry, while template deletion and enabling below are
        /// shared with Firebird.
        /// </summary>
        internal override string DeleteTargets => Queries.DeleteTargetsMsSql;

        internal override string DeleteTemplates => Queries.DeleteTemplates;

        internal override string EnableTemplates => Queries.EnableTemplates;

        /// <summary>
        /// Alerts use the MsSql entry. This member sits earlier here than in the Firebird class,
        /// but declaration order does not matter for overrides.
        /// </summary>
        internal override string GetDeviceAlerts => Queries.GetDeviceAlertsMsSql;

        /// <summary>
        /// Same inline text as the Firebird provider. SQL Server reads the double-quoted names as
        /// identifiers only while QUOTED_IDENTIFIER is ON, so this query depends on that connection
        /// setting. Callers bind templateId.
        /// </summary>
        internal override string SelectReportTemplateById => @"SELECT
                ""template_id""
               ,""template_name""
               ,""report_name""
               ,""template_type""
               ,""custom_template_id""
               ,""file_format""
               ,""source_type""
               ,""report_frequency""
               ,""schedule_settings""
               ,""range_type""
               ,""end_date_time""
               ,""start_date_time""
               ,""start_days_before""
               ,""selected_days""
               ,""day_start_time""
               ,""day_end_time""
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// One row per linked device, unordered, filtered by the templateId parameter.
        /// </summary>
        internal override string SelectReportTemplateDevices => @"SELECT ""device_id""
              FROM ""ReportTemplateDevices""
              WHERE ""template_id"" = @templateId";

        internal override string SelectReportTemplateProperties => Queries.SelectReportTemplateProperties;

        /// <summary>
        /// Linked view ids for the template, in the same form as the device lookup.
        /// </summary>
        internal override string SelectReportTemplateViews => @"SELECT ""view_id""
              FROM ""ReportTemplateViews""
              WHERE ""template_id"" = @templateId";

        internal override string SelectTemplatesTasks => Queries.SelectTemplatesTasks;

        internal override string SelectTemplatesTasksWithNullableTaskId => Queries.SelectTemplatesTasksWithNullableTaskId;

        internal override string SelectTemplateTask => Queries.SelectTemplateTask;

        internal override string UpdateTemplate => Queries.UpdateTemplate;

        internal override string UpdateTemplateStatus => Queries.UpdateTemplateStatus;

        internal override string InsertTemplateDevicesQuery => Queries.InsertTemplateDevicesQuery;

        /// <summary>
        /// Summary read of a ReportTemplates row with status, run dates and audit columns. It omits
        /// the name, type and date-range fields that SelectReportTemplateById returns.
        /// </summary>
        internal override string SelectReportTemplateDetailsById => @"SELECT
                ""template_id""
               ,""report_name""
               ,""file_format""
               ,""latest_status""
               ,""source_type""
               ,""report_frequency""
               ,""schedule_settings""
               ,""last_report_date""
               ,""next_report_date""
               ,""last_update""
               ,""create_by""
               ,""update_by""
               ,""range_type""
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";

        internal override string UpdateResubmitTemplate => Queries.UpdateResubmitTemplate;

        /// <summary>
        /// The counters template and its last-date join use MsSql entries, while the time join
        /// between them is shared.
        /// </summary>
        internal override string GetCountersReportTemplate => Queries.GetCountersReportTemplateMsSql;

        internal override string GetCountersReportTimeJoin => Queries.GetCountersReportTimeJoin;

        internal override string GetCountersReportLastDateJoin => Queries.GetCountersReportLastDateJoinMsSql;

        internal override string GetDevicePropertiesReportTemplate => Queries.GetDevicePropertiesReportTemplate;

        internal override string GetTonersReportTimeJoin => Queries.GetTonersReportTimeJoin;

        /// <summary>
        /// Toner last-date join is dialect-specific, and the time join above is shared.
        /// </summary>
        internal override string GetTonersReportLastDateJoin => Queries.GetTonersReportLastDateJoinMsSql;

        internal override string GetDeviceCommonReportTemplate => Queries.GetDeviceCommonReportTemplate;

        /// <summary>
        /// The error-totals template and its last-date condition both have MsSql-specific text.
        /// </summary>
        internal override string GetErrorTotalsReportTemplate => Queries.GetErrorTotalsReportTemplateMsSql;

        internal override string GetErrorTotalsReportLastDateCondition => Queries.GetErrorTotalsReportLastDateConditionMsSql;

        internal override string GetTonerReportTemplate => Queries.GetTonerReportTemplate;

        internal override string GetTonerPredictionReportAnyCondition => Queries.GetTonerPredictionReportAnyCondition;

        internal override string SelectTemplateEmailRecipients => Queries.SelectTemplateEmailRecipients;

        internal override string InsertTemplateEmailRecipient => Queries.InsertTemplateEmailRecipient;

        internal override string GetReports => Queries.GetReports;

        internal override string GetReportDetails => Queries.GetReportDetails;

        internal override string ChangeReportPriority => Queries.ChangeReportPriority;

        /// <summary>
        /// Only adding report details differs between dialects among the report read, priority and
        /// delete operations here.
        /// </summary>
        internal override string AddReportDetails => Queries.AddReportDetailsMsSql;

        internal override string DeleteReports => Queries.DeleteReports;

        internal override string DeleteReportsInFileStorage => Queries.DeleteReportsInFileStorage;

        internal override string GetReportsUniqueFileIds => Queries.GetReportsUniqueFileIds;

        /// <summary>
        /// Declared later than in the Firebird class, but it is the same dialect-specific toner
        /// prediction condition, paired with the shared any-condition.
        /// </summary>
        internal override string GetTonerPredictionReportLastDateCondition => Queries.GetTonerPredictionReportLastDateConditionMsSql;

        internal override string InsertTemplateViewsQuery => Queries.InsertTemplateViewsQuery;

        internal override string DeleteTemplateEmailRecipients => Queries.DeleteTemplateEmailRecipients;

        internal override string SelectEnabledScheduledReportStatus => Queries.SelectEnabledScheduledReportStatus;

        internal override string SelectAllReportTemplates => Queries.SelectAllReportTemplates;

        internal override string SelectReportsCount => Queries.SelectReportsCount;

        internal override string UpdateReportTemplateName => Queries.UpdateReportTemplateName;

        internal override string SelectTemplateNames => Queries.SelectTemplateNames;

        internal override string SelectReportDeviceInfo => Queries.SelectReportDeviceInfo;

        internal override string SelectDeviceColorCapability => Queries.SelectDeviceColorCapability;

        /// <summary>
        /// Creates a new ReportListQueryHelper per call and returns its generated SQL for the
        /// request and language.
        /// </summary>
        internal override string SelectReportTemplates(GetReportTemplatesRequest request, string lang)
        {
            var queryHelper = new ReportListQueryHelper();
            return queryHelper.GenerateQuery(request, lang);
        }

        /// <summary>
        /// Uses the same helper type as SelectReportTemplates, so the count is computed against the
        /// same request as the listed templates.
        /// </summary>
        internal override string SelectTemplatesCount(GetReportTemplatesRequest request, string lang)
        {
            var queryHelper = new ReportListQueryHelper();
            return queryHelper.GenerateCountQuery(request, lang);
        }

        /// <summary>
        /// whereExpression is caller-built SQL text handed unchanged to ReportQueryHelper together
        /// with the request and language.
        /// </summary>
        internal override string SelectReports(GetReportRequest request, string whereExpression, string lang)
        {
            var queryHelper = new ReportQueryHelper();
            return queryHelper.BuildQuery(request, whereExpression, lang);
        }

        /// <summary>
        /// Count counterpart of SelectReports, built from the same three arguments so totals match
        /// the listed reports.
        /// </summary>
        internal override string SelectReportCount(GetReportRequest request, string whereExpression, string lang)
        {
            var queryHelper = new ReportQueryHelper();
            return queryHelper.BuildCountQuery(request, whereExpression, lang);
        }

        internal override string SelectCustomReportTemplates => Queries.SelectCustomReportTemplates;

        internal override string SelectCustomReportTemplate => Queries.SelectCustomReportTemplate;

        /// <summary>
        /// Custom-template insertion is the only custom-template query with MsSql-specific text.
        /// </summary>
        internal override string InsertCustomReportTemplate => Queries.InsertCustomReportTemplateMsSql;

        internal override string UpdateCustomReportTemplate => Queries.UpdateCustomReportTemplate;

        internal override string DeleteCustomReportTemplates => Queries.DeleteCustomReportTemplates;

        internal override string SelectCustomReportTemplatesNumber => Queries.SelectCustomReportTemplatesNumber;

        internal override string SelectCustomReportTemplatesNumberByName => Queries.SelectCustomReportTemplatesNumberByName;

        internal override string SelectTemplatesIdByCustomTemplate => Queries.SelectTemplatesIdByCustomTemplate;

        #endregion QueryProvider overriden
    }
}
