/*
 * Supplies the Firebird SQL text for report templates, their linked devices, accounts, views and
 * recipients, generated reports and custom templates, by overriding the query hooks of
 * QueryTextProviderBase. Most overrides return a shared constant from ReportSqlQueries, six return
 * inline SELECT text filtered by a templateId parameter, and four build paged list and count SQL
 * through a new builder on each call. No state is held, so hooks can be called in any order, and
 * each fixed-text hook returns the same string on every call. Method names do not match the SQL
 * they return (PrimaryColumnText returns the template insert), so identify a query by the constant
 * it returns.
 */
using AccountQueries;

namespace AddressBookSql;
/// <summary>
/// Sits beside MsSqlReportTemplateQueries, which overrides the same hooks; several hooks pick a
/// different constant per engine, so a change to a shared query usually has to be mirrored in that
/// class.
/// </summary>
internal sealed class FirebirdReportTemplateQueries : QueryTextProviderBase, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
{
internal override string PrimaryColumnText()
{
// This returns the template insert for Firebird; the SQL Server provider returns
// InsertTemplateWithOutputQuery from this hook, so changing how a new template id comes back means
// editing both.
return ReportSqlQueries.InsertTemplateReturningQuery;}
internal override string FilterFormat()
{
// Returns the block form of the child-row delete, where the SQL Server provider returns
// DeleteTemplateChildrenQuery.
return ReportSqlQueries.DeleteTemplateChildrenBlockQuery;}
internal override string ErrorFormat()
{
return ReportSqlQueries.DeleteTemplateByIdsQuery;}
internal override string HeaderText()
{
return ReportSqlQueries.UpdateTemplateEnabledQuery;}
internal override string PrimaryColumnFormat()
{
// Loads one template's definition with its schedule and time-range columns. Firebird treats
// double-quoted identifiers as case-sensitive, so each name must match the stored table and column
// name exactly, and the caller has to bind a value named templateId.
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
// Gives one row per device linked to the template; a templateId with no links returns an empty
// result rather than an error.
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
// Same shape as the view query above, but it reads the account-level view links from
// ReportTemplateAccountViews.
return @"SELECT ""view_id""
              FROM ""ReportTemplateAccountViews""
              WHERE ""template_id"" = @templateId";}
internal override string SecondaryColumnFormat()
{
// Each row pairs one account_id with one device_id, so a consumer gets account and device together
// rather than a flat list of account ids.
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
internal override string SchedulePeriodText()
{
return ReportSqlQueries.InsertTemplateViewQuery;}
internal override string ZoneLabelText()
{
return ReportSqlQueries.InsertTemplateAccountViewQuery;}
internal override string ItemText()
{
return ReportSqlQueries.UpdateTemplateTaskQuery;}
internal override string ArgumentFormat()
{
// The device report constant differs by engine: DeviceReportQuery here, DeviceReportRankedQuery on
// SQL Server.
return ReportSqlQueries.DeviceReportQuery;}
internal override string ItemFormat()
{
// Reads status, last and next run dates and audit columns for one template, not the schedule
// window that PrimaryColumnFormat returns; the SQL Server provider has identical text, so both
// copies must stay aligned.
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
internal override string ArgumentText()
{
return ReportSqlQueries.CounterJoinConditionTemplate;}
internal override string ColumnName()
{
// The latest-counter join is CounterLatestJoinQuery here and CounterJoinLatestQuery on SQL Server,
// while the join condition from ArgumentText is the same constant for both engines.
return ReportSqlQueries.CounterLatestJoinQuery;}
internal override string ColumnFormat()
{
return ReportSqlQueries.DeviceFullReportQuery;}
internal override string SortDirectionText()
{
return ReportSqlQueries.TonerJoinConditionTemplate;}
internal override string SortColumnText()
{
// The toner join is TonerLatestJoinQuery here and TonerLatestRankedJoin on SQL Server; the
// condition from SortDirectionText is shared.
return ReportSqlQueries.TonerLatestJoinQuery;}
internal override string StatusSortFormat()
{
// Returns DeviceAccountTotalsQuery, where SQL Server returns DeviceAccountSummaryQuery.
return ReportSqlQueries.DeviceAccountTotalsQuery;}
internal override string StatusColumnText()
{
return ReportSqlQueries.AccountCountersJoinTemplate;}
internal override string LatestFormat()
{
// Uses the Alt form of the account-counter query; SQL Server returns
// AccountCountersByAccountIdsQuery.
return ReportSqlQueries.AccountCountersByAccountIdsAltQuery;}
internal override string LatestColumnText()
{
return ReportSqlQueries.AccountCountersDeviceJoin;}
internal override string SelectColumnsText()
{
return ReportSqlQueries.DeviceAlertSummaryQuery;}
internal override string CountQueryText()
{
// Returns the sorted alert-count constant, where SQL Server returns DeviceAlertCountsQuery.
return ReportSqlQueries.DeviceAlertCountsSortedQuery;}
internal override string ErrorConditionText()
{
// Takes the ANSI recent-alert filter; SQL Server gets RecentAlertFilterSqlServer.
return ReportSqlQueries.RecentAlertFilterAnsi;}
internal override string DeviceCountFormat()
{
return ReportSqlQueries.TonerPredictionReportQuery;}
internal override string DeviceCountText()
{
return ReportSqlQueries.TonerPredictionJoinTemplate;}
internal override string AccountCountText()
{
// Returns the subquery form of the toner-prediction latest lookup; SQL Server returns
// TonerPredictionLatestJoin.
return ReportSqlQueries.TonerPredictionLatestSubquery;}
internal override string StatusFormat()
{
// Returns the ANSI expiring-alerts text, where SQL Server returns ExpiringAlertsSqlServerQuery.
return ReportSqlQueries.ExpiringAlertsAnsiQuery;}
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
// Returns InsertReportReturningQuery for the report insert, where SQL Server returns
// InsertReportReturningIdQuery.
return ReportSqlQueries.InsertReportReturningQuery;}
internal override string NameText()
{
return ReportSqlQueries.DeleteReportsByIdsQuery;}
internal override string OrderText()
{
return ReportSqlQueries.DeleteFileStorageByIdsQuery;}
internal override string NameFormat()
{
return ReportSqlQueries.SelectReportFileIdsQuery;}
internal override string CountText()
{
return ReportSqlQueries.DeleteTemplateRecipientsQuery;}
internal override string OrderFormat()
{
return ReportSqlQueries.TemplateEnabledStatusQuery;}
internal override string ZoneFormat()
{
return ReportSqlQueries.UpdateTemplateNameQuery;}
internal override string QuaternaryColumnText()
{
return ReportSqlQueries.TemplateSourceCountQuery;}
internal override string CountFormat()
{
return ReportSqlQueries.CountReportsQuery;}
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
    // A new ReportTemplateQueryBuilder is made per call, so nothing carries over between requests;
    // the SQL Server provider builds this with ReportTemplateQueryBuilder2.BuildPageQuery.
    ReportTemplateQueryBuilder templateQueryBuilder = new ReportTemplateQueryBuilder();
    return templateQueryBuilder.BuildTemplateListQuery(request, sortColumn);}
internal override string BuildTemplateCountQuery(VELRITIX.Utility.DomainModel.Reports.Templates.GetReportTemplatesRequest request, string sortColumn)
{
    // sortColumn is passed to the count builder too, so list and count take the same arguments.
    ReportTemplateQueryBuilder templateQueryBuilder = new ReportTemplateQueryBuilder();
    return templateQueryBuilder.BuildTemplateCountQuery(request, sortColumn);}
internal override string BuildReportListQuery(VELRITIX.Utility.DomainModel.Reports.GetReportRequest request, string templateId, string sortColumn)
{
    // Report paging on Firebird goes through ReportQueryBuilder3.BuildPagedReportQuery, with
    // templateId and sortColumn passed on unchanged.
    ReportQueryBuilder3 reportQueryBuilder = new ReportQueryBuilder3();
    return reportQueryBuilder.BuildPagedReportQuery(request, templateId, sortColumn);}
internal override string BuildReportCountQuery(VELRITIX.Utility.DomainModel.Reports.GetReportRequest request, string templateId, string sortColumn)
{
    ReportQueryBuilder3 reportQueryBuilder = new ReportQueryBuilder3();
    return reportQueryBuilder.BuildReportCountQuery(request, templateId, sortColumn);}
internal override string SupplementalFormatTwo()
{
    return ReportSqlQueries.SelectCustomTemplatesQuery;}
internal override string SupplementalTextThree()
{
    return ReportSqlQueries.SelectCustomTemplateByIdQuery;}
internal override string SupplementalFormatThree()
{
    // Returns the Returning form of the custom template insert, where SQL Server returns
    // InsertCustomTemplateOutputQuery.
    return ReportSqlQueries.InsertCustomTemplateReturningQuery;}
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
