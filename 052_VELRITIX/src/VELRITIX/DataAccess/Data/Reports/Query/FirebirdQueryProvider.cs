/*
 * Supplies the Firebird-dialect SQL text for report templates, generated reports, report data
 * queries and custom templates by overriding QueryProvider members. Most properties return a
 * shared entry from Queries, and where the dialects differ they pick the entry with the Firebird
 * suffix. Three template lookups are written inline instead. The four list and count methods build
 * their SQL at call time by creating a fresh helper and passing the request, filter text and
 * language straight through. No member holds state, so results depend only on the arguments and
 * the Queries entries.
 */
namespace VELRITIX.DataAccess.Data.Reports.Query
{
    using OBROVIK.DataAccess.DbController.Abstract;

    using VELRITIX.Utility.DomainModel.Reports;
    using VELRITIX.Utility.DomainModel.Reports.Templates;

    /// <summary>
    /// Implements IFirebirdQueryProviderType but adds no members beyond the QueryProvider
    /// overrides, so this class holds no logic of its own beyond choosing SQL text per property.
    /// </summary>
    internal sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region QueryProvider overriden

        /// <summary>
        /// Gets Firebird Add template query
        /// </summary>
        /// <value>
        /// Query for Add template
        /// </value>
        internal override string AddTemplate => Queries.AddTemplateFirebird;

        /// <summary>
        /// Dialect-specific entry. The MsSql provider returns DeleteTargetsMsSql here, while
        /// DeleteTemplates and EnableTemplates below are shared by both providers.
        /// </summary>
        internal override string DeleteTargets => Queries.DeleteTargetsFirebird;

        internal override string DeleteTemplates => Queries.DeleteTemplates;

        internal override string EnableTemplates => Queries.EnableTemplates;

        /// <summary>
        /// Written inline rather than taken from Queries. Every identifier is double-quoted, which
        /// in Firebird makes names case-sensitive, so table and column names must match their
        /// stored case exactly. The caller must bind a parameter named templateId, and the query
        /// yields at most the rows with that id.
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
        /// Returns one device_id row per device linked to the template. With no ORDER BY, row order
        /// is whatever the database returns.
        /// </summary>
        internal override string SelectReportTemplateDevices => @"SELECT ""device_id""
              FROM ""ReportTemplateDevices""
              WHERE ""template_id"" = @templateId";

        internal override string SelectReportTemplateProperties => Queries.SelectReportTemplateProperties;

        /// <summary>
        /// Same shape as the device lookup, but reads linked view ids from ReportTemplateViews with
        /// the same templateId parameter.
        /// </summary>
        internal override string SelectReportTemplateViews => @"SELECT ""view_id""
              FROM ""ReportTemplateViews""
              WHERE ""template_id"" = @templateId";

        /// <summary>
        /// Shared text. The variant below is a separate query for tasks whose task id may be null,
        /// so callers choose between them rather than one covering both cases.
        /// </summary>
        internal override string SelectTemplatesTasks => Queries.SelectTemplatesTasks;

        internal override string SelectTemplatesTasksWithNullableTaskId => Queries.SelectTemplatesTasksWithNullableTaskId;

        internal override string SelectTemplateTask => Queries.SelectTemplateTask;

        internal override string UpdateTemplate => Queries.UpdateTemplate;

        internal override string UpdateTemplateStatus => Queries.UpdateTemplateStatus;

        internal override string InsertTemplateDevicesQuery => Queries.InsertTemplateDevicesQuery;

        internal override string InsertTemplateViewsQuery => Queries.InsertTemplateViewsQuery;

        internal override string UpdateResubmitTemplate => Queries.UpdateResubmitTemplate;

        /// <summary>
        /// The counters template and its last-date join take Firebird-specific entries, while
        /// GetCountersReportTimeJoin is shared. Changing the template text may therefore require
        /// matching edits in both join fragments.
        /// </summary>
        internal override string GetCountersReportTemplate => Queries.GetCountersReportTemplateFirebird;

        /// <summary>
        /// A narrower read of the same ReportTemplates row than SelectReportTemplateById. It adds
        /// status, last and next report dates and audit columns, and omits the names, template type
        /// and date-range fields.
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

        internal override string GetCountersReportTimeJoin => Queries.GetCountersReportTimeJoin;

        /// <summary>
        /// Only the last-date variant of the counters join differs between dialects.
        /// </summary>
        internal override string GetCountersReportLastDateJoin => Queries.GetCountersReportLastDateJoinFirebird;

        internal override string GetDevicePropertiesReportTemplate => Queries.GetDevicePropertiesReportTemplate;

        internal override string GetTonersReportTimeJoin => Queries.GetTonersReportTimeJoin;

        /// <summary>
        /// As with counters, the toner last-date join is Firebird-specific and the time join above
        /// is shared.
        /// </summary>
        internal override string GetTonersReportLastDateJoin => Queries.GetTonersReportLastDateJoinFirebird;

        internal override string GetDeviceCommonReportTemplate => Queries.GetDeviceCommonReportTemplate;

        /// <summary>
        /// Both the error-totals template and its last-date condition are dialect-specific, so
        /// edits to one usually need the Firebird and MsSql entries kept in step.
        /// </summary>
        internal override string GetErrorTotalsReportTemplate => Queries.GetErrorTotalsReportTemplateFirebird;

        internal override string GetErrorTotalsReportLastDateCondition => Queries.GetErrorTotalsReportLastDateConditionFirebird;

        internal override string GetTonerReportTemplate => Queries.GetTonerReportTemplate;

        internal override string GetTonerPredictionReportAnyCondition => Queries.GetTonerPredictionReportAnyCondition;

        /// <summary>
        /// Only the last-date condition of the toner prediction report differs. The any-condition
        /// text is shared.
        /// </summary>
        internal override string GetTonerPredictionReportLastDateCondition => Queries.GetTonerPredictionReportLastDateConditionFirebird;

        /// <summary>
        /// Device alerts use a Firebird-specific entry.
        /// </summary>
        internal override string GetDeviceAlerts => Queries.GetDeviceAlertsFirebird;

        internal override string SelectTemplateEmailRecipients => Queries.SelectTemplateEmailRecipients;

        internal override string InsertTemplateEmailRecipient => Queries.InsertTemplateEmailRecipient;

        internal override string GetReports => Queries.GetReports;

        internal override string GetReportDetails => Queries.GetReportDetails;

        internal override string ChangeReportPriority => Queries.ChangeReportPriority;

        /// <summary>
        /// Inserting report details is dialect-specific, while reading, reprioritising and deleting
        /// reports use shared text.
        /// </summary>
        internal override string AddReportDetails => Queries.AddReportDetailsFirebird;

        internal override string DeleteReports => Queries.DeleteReports;

        internal override string DeleteReportsInFileStorage => Queries.DeleteReportsInFileStorage;

        internal override string GetReportsUniqueFileIds => Queries.GetReportsUniqueFileIds;

        internal override string DeleteTemplateEmailRecipients => Queries.DeleteTemplateEmailRecipients;

        internal override string SelectEnabledScheduledReportStatus => Queries.SelectEnabledScheduledReportStatus;

        internal override string UpdateReportTemplateName => Queries.UpdateReportTemplateName;

        internal override string SelectAllReportTemplates => Queries.SelectAllReportTemplates;

        internal override string SelectReportsCount => Queries.SelectReportsCount;

        internal override string SelectTemplateNames => Queries.SelectTemplateNames;

        internal override string SelectReportDeviceInfo => Queries.SelectReportDeviceInfo;

        internal override string SelectDeviceColorCapability => Queries.SelectDeviceColorCapability;

        /// <summary>
        /// Builds the list query on every call with a new ReportListFirebirdQueryHelper. The
        /// request and language go straight to the helper, which alone decides how they shape the
        /// SQL.
        /// </summary>
        internal override string SelectReportTemplates(GetReportTemplatesRequest request, string lang)
        {
            var helper = new ReportListFirebirdQueryHelper();
            return helper.GenerateQuery(request, lang);
        }

        /// <summary>
        /// Uses the same helper type as SelectReportTemplates. Changing how one helper call filters
        /// without the other would make the reported total disagree with the rows listed.
        /// </summary>
        internal override string SelectTemplatesCount(GetReportTemplatesRequest request, string lang)
        {
            var helper = new ReportListFirebirdQueryHelper();
            return helper.GenerateCountQuery(request, lang);
        }

        /// <summary>
        /// whereExpression is SQL text prepared by the caller and passed unchanged into the helper
        /// along with the request and language.
        /// </summary>
        internal override string SelectReports(GetReportRequest request, string whereExpression, string lang)
        {
            var helper = new ReportFirebirdQueryHelper();
            return helper.BuildQuery(request, whereExpression, lang);
        }

        /// <summary>
        /// Count counterpart of SelectReports. It takes the same three arguments so that the count
        /// and the listed rows use the same filter.
        /// </summary>
        internal override string SelectReportCount(GetReportRequest request, string whereExpression, string lang)
        {
            var helper = new ReportFirebirdQueryHelper();
            return helper.BuildCountQuery(request, whereExpression, lang);
        }

        internal override string SelectCustomReportTemplates => Queries.SelectCustomReportTemplates;

        internal override string SelectCustomReportTemplate => Queries.SelectCustomReportTemplate;

        /// <summary>
        /// Custom templates share every query except insertion, which takes the Firebird-specific
        /// entry.
        /// </summary>
        internal override string InsertCustomReportTemplate => Queries.InsertCustomReportTemplateFirebird;

        internal override string UpdateCustomReportTemplate => Queries.UpdateCustomReportTemplate;

        internal override string DeleteCustomReportTemplates => Queries.DeleteCustomReportTemplates;

        internal override string SelectCustomReportTemplatesNumber => Queries.SelectCustomReportTemplatesNumber;

        internal override string SelectCustomReportTemplatesNumberByName => Queries.SelectCustomReportTemplatesNumberByName;

        internal override string SelectTemplatesIdByCustomTemplate => Queries.SelectTemplatesIdByCustomTemplate;

        #endregion QueryProvider overriden
    }
}
