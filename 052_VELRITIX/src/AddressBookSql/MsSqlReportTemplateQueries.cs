/*
 * Supplies the SQL Server text for report templates, their linked devices, accounts, views and
 * recipients, generated reports and custom templates, by overriding the query hooks of
 * QueryTextProviderBase. Most overrides return a shared constant from ReportSqlQueries, six return
 * inline SELECT text filtered by a templateId parameter, and four build paged list and count SQL
 * through a new builder on each call. No state is held, so hooks can be called in any order and
 * fixed-text hooks always return the same string. Method names do not describe their SQL
 * (PrimaryColumnText returns the template insert), so identify a query by its constant.
 */
using AccountQueries;

namespace AddressBookSql;
/// <summary>
/// Overrides the same hooks as FirebirdReportTemplateQueries; where the two return different
/// constants the SQL is engine-specific, and where they match, an edit to the shared constant
/// affects both engines at once.
/// </summary>
internal sealed class MsSqlReportTemplateQueries : QueryTextProviderBase, OBROVIK.DataAccess.DbController.Abstract.IMsSqlQueryProviderType
{
internal override string PrimaryColumnText()
{
// Returns the template insert for SQL Server; Firebird returns InsertTemplateReturningQuery from
// this hook, so the way a new template id comes back differs per engine.
return ReportSqlQueries.InsertTemplateWithOutputQuery;}
internal override string FilterFormat()
{
// Uses the plain child-row delete, where Firebird uses DeleteTemplateChildrenBlockQuery.
return ReportSqlQueries.DeleteTemplateChildrenQuery;}
internal override string ErrorFormat()
{
return ReportSqlQueries.DeleteTemplateByIdsQuery;}
internal override string HeaderText()
{
return ReportSqlQueries.UpdateTemplateEnabledQuery;}
internal override string StatusFormat()
{
// Takes the SQL Server expiring-alerts text; Firebird returns ExpiringAlertsAnsiQuery.
return ReportSqlQueries.ExpiringAlertsSqlServerQuery;}
internal override string PrimaryColumnFormat()
{
// Loads one template's definition with schedule and time-range columns. SQL Server reads the
// double-quoted names as identifiers only while QUOTED_IDENTIFIER is ON, the default for SqlClient
// sessions, and the caller must bind a parameter named templateId.
return @"SELECT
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
               ,""is_auto_reset""
              FROM ""ReportTemplates""
              WHERE ""template_id"" = @templateId";}
internal override string SecondaryColumnText()
{
// One row per linked device; an unknown templateId gives an empty result, not an error.
return @"SELECT ""device_id""
              FROM ""ReportTemplateDevices""
              WHERE ""template_id"" = @templateId";}
internal override string ErrorText()
{
return ReportSqlQueries.TemplateStatusByIdQuery;}
internal override string TertiaryColumnText()
{
return @"SELECT ""view_id""
              FROM ""ReportTemplateViews""
              WHERE ""template_id"" = @templateId";}
internal override string TertiaryColumnFormat()
{
// Same shape as the view query above, reading account-level view links from
// ReportTemplateAccountViews.
return @"SELECT ""view_id""
              FROM ""ReportTemplateAccountViews""
              WHERE ""template_id"" = @templateId";}
internal override string SecondaryColumnFormat()
{
// Each row pairs an account_id with a device_id for the template.
return @"SELECT ""account_id"", ""device_id""
                FROM ""ReportTemplateAccounts""
                WHERE ""template_id"" = @templateId";}
internal override string GridText()
{
return ReportSqlQueries.SelectTaskIdsForTemplatesQuery;}
internal override string GridFormat()
{
return ReportSqlQueries.SelectTemplateTaskIdPairsQuery;}
internal override string QuaternaryColumnFormat()
{
return ReportSqlQueries.TemplateTaskIdQuery;}
internal override string FilterText()
{
return ReportSqlQueries.UpdateTemplateQuery;}
internal override string HeaderFormat()
{
return ReportSqlQueries.UpdateTemplateStatusQuery;}
internal override string LatestSortFormat()
{
return ReportSqlQueries.InsertTemplateDeviceQuery;}
internal override string SchedulePeriodFormat()
{
return ReportSqlQueries.InsertTemplateAccountQuery;}
internal override string ItemFormat()
{
// Reads status, run dates and audit columns for one template, unlike the schedule columns from
// PrimaryColumnFormat; the Firebird provider has the same text, so both copies must stay aligned.
return @"SELECT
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
              WHERE ""template_id"" = @templateId";}
internal override string ItemText()
{
return ReportSqlQueries.UpdateTemplateTaskQuery;}
internal override string ArgumentFormat()
{
// The device report is the Ranked constant here; Firebird returns DeviceReportQuery.
return ReportSqlQueries.DeviceReportRankedQuery;}
internal override string ArgumentText()
{
return ReportSqlQueries.CounterJoinConditionTemplate;}
internal override string ColumnName()
{
// The latest-counter join is CounterJoinLatestQuery here and CounterLatestJoinQuery on Firebird;
// the join condition from ArgumentText is shared.
return ReportSqlQueries.CounterJoinLatestQuery;}
internal override string ColumnFormat()
{
return ReportSqlQueries.DeviceFullReportQuery;}
internal override string SortDirectionText()
{
return ReportSqlQueries.TonerJoinConditionTemplate;}
internal override string SortColumnText()
{
// Returns the ranked toner join; Firebird returns TonerLatestJoinQuery, with the same condition
// from SortDirectionText.
return ReportSqlQueries.TonerLatestRankedJoin;}
internal override string SelectColumnsText()
{
return ReportSqlQueries.DeviceAlertSummaryQuery;}
internal override string CountQueryText()
{
// Returns the unsorted alert counts, where Firebird returns DeviceAlertCountsSortedQuery.
return ReportSqlQueries.DeviceAlertCountsQuery;}
internal override string ErrorConditionText()
{
// The recent-alert filter is the SQL Server form; Firebird takes RecentAlertFilterAnsi.
return ReportSqlQueries.RecentAlertFilterSqlServer;}
internal override string DeviceCountFormat()
{
return ReportSqlQueries.TonerPredictionReportQuery;}
internal override string DeviceCountText()
{
return ReportSqlQueries.TonerPredictionJoinTemplate;}
internal override string StatusSortFormat()
{
// Returns DeviceAccountSummaryQuery, where Firebird returns DeviceAccountTotalsQuery.
return ReportSqlQueries.DeviceAccountSummaryQuery;}
internal override string StatusColumnText()
{
return ReportSqlQueries.AccountCountersJoinTemplate;}
internal override string LatestFormat()
{
// Firebird returns the Alt form of this account-counter query instead.
return ReportSqlQueries.AccountCountersByAccountIdsQuery;}
internal override string LatestColumnText()
{
return ReportSqlQueries.AccountCountersDeviceJoin;}
internal override string ListText()
{
return ReportSqlQueries.SelectTemplateRecipientsQuery;}
internal override string ListFormat()
{
return ReportSqlQueries.InsertTemplateRecipientQuery;}
internal override string LabelText()
{
return ReportSqlQueries.SelectAllReportsQuery;}
internal override string LabelFormat()
{
return ReportSqlQueries.SelectReportWithTemplateQuery;}
internal override string MessageText()
{
return ReportSqlQueries.UpdateReportPriorityQuery;}
internal override string MessageFormat()
{
// Returns the ReturningId form of the report insert; Firebird returns InsertReportReturningQuery.
return ReportSqlQueries.InsertReportReturningIdQuery;}
internal override string NameText()
{
return ReportSqlQueries.DeleteReportsByIdsQuery;}
internal override string OrderText()
{
return ReportSqlQueries.DeleteFileStorageByIdsQuery;}
internal override string NameFormat()
{
return ReportSqlQueries.SelectReportFileIdsQuery;}
internal override string AccountCountText()
{
// Returns the join form of the toner-prediction latest lookup, where Firebird uses
// TonerPredictionLatestSubquery.
return ReportSqlQueries.TonerPredictionLatestJoin;}
internal override string SchedulePeriodText()
{
return ReportSqlQueries.InsertTemplateViewQuery;}
internal override string ZoneLabelText()
{
return ReportSqlQueries.InsertTemplateAccountViewQuery;}
internal override string CountText()
{
return ReportSqlQueries.DeleteTemplateRecipientsQuery;}
internal override string OrderFormat()
{
return ReportSqlQueries.TemplateEnabledStatusQuery;}
internal override string QuaternaryColumnText()
{
return ReportSqlQueries.TemplateSourceCountQuery;}
internal override string CountFormat()
{
return ReportSqlQueries.CountReportsQuery;}
internal override string ZoneFormat()
{
return ReportSqlQueries.UpdateTemplateNameQuery;}
internal override string SupplementalTextOne()
{
return ReportSqlQueries.SelectTemplateNamesQuery;}
internal override string SupplementalFormatOne()
{
return ReportSqlQueries.DeviceBaseInfoTagQuery;}
internal override string SupplementalTextTwo()
{
return ReportSqlQueries.DeviceCapabilityQuery;}
internal override string BuildTemplateListQuery(VELRITIX.Utility.DomainModel.Reports.Templates.GetReportTemplatesRequest request, string sortColumn)
{
    // A new ReportTemplateQueryBuilder2 is made per call, so no state is kept between requests;
    // Firebird builds this through ReportTemplateQueryBuilder.BuildTemplateListQuery.
    ReportTemplateQueryBuilder2 templateQueryBuilder = new ReportTemplateQueryBuilder2();
    return templateQueryBuilder.BuildPageQuery(request, sortColumn);}
internal override string BuildTemplateCountQuery(VELRITIX.Utility.DomainModel.Reports.Templates.GetReportTemplatesRequest request, string sortColumn)
{
    // sortColumn is forwarded to the count builder as well, giving list and count the same inputs.
    ReportTemplateQueryBuilder2 templateQueryBuilder = new ReportTemplateQueryBuilder2();
    return templateQueryBuilder.BuildCountQuery(request, sortColumn);}
internal override string BuildReportListQuery(VELRITIX.Utility.DomainModel.Reports.GetReportRequest request, string templateId, string sortColumn)
{
    // SQL Server report paging uses ReportQueryBuilder.BuildReportPageQuery, with templateId and
    // sortColumn passed unchanged; Firebird uses ReportQueryBuilder3.
    ReportQueryBuilder reportQueryBuilder = new ReportQueryBuilder();
    return reportQueryBuilder.BuildReportPageQuery(request, templateId, sortColumn);}
internal override string BuildReportCountQuery(VELRITIX.Utility.DomainModel.Reports.GetReportRequest request, string templateId, string sortColumn)
{
    ReportQueryBuilder reportQueryBuilder = new ReportQueryBuilder();
    return reportQueryBuilder.BuildReportCountQuery(request, templateId, sortColumn);}
internal override string SupplementalFormatTwo()
{
return ReportSqlQueries.SelectCustomTemplatesQuery;}
internal override string SupplementalTextThree()
{
return ReportSqlQueries.SelectCustomTemplateByIdQuery;}
internal override string SupplementalFormatThree()
{
// Returns the Output form of the custom template insert; Firebird returns
// InsertCustomTemplateReturningQuery.
return ReportSqlQueries.InsertCustomTemplateOutputQuery;}
internal override string SupplementalTextFour()
{
return ReportSqlQueries.UpdateCustomTemplateQuery;}
internal override string SupplementalFormatFour()
{
return ReportSqlQueries.DeleteCustomTemplatesQuery;}
internal override string SupplementalTextFive()
{
return ReportSqlQueries.CountCustomTemplatesQuery;}
internal override string SupplementalFormatFive()
{
return ReportSqlQueries.CountCustomTemplatesByNameQuery;}
internal override string SupplementalTextSix()
{
return ReportSqlQueries.TemplateIdByCustomIdQuery;}}
