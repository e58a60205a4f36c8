using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Represents a set of methods to work with REPORT_DETAILS table and related
    /// </summary>
    public interface IReportsDataAccess
    {
        #region TEMPLATES
        /// <summary>
        /// Gets report template by id from db
        /// </summary>
        /// <param name="templateId">Template identifier</param>
        /// <returns><see cref="ReportTemplate">ReportTemplate</see></returns>
        ReportTemplate GetTemplate(int templateId);

        /// <summary>
        /// Gets report template details by id from db
        /// </summary>
        /// <param name="templateId">Template identifier</param>
        /// <returns><see cref="ReportTemplateDetails">ReportTemplateDetails</see></returns>
        ReportTemplateDetails GetTemplateDetails(int templateId);

        /// <summary>
        /// Gets all report templates from db
        /// </summary>
        /// <returns>Collection of report template rows</returns>
        IEnumerable<ReportTemplateRow> GetAllTemplates();

        /// <summary>
        /// Gets report list of templates from db
        /// </summary>
        /// <param name="request">All request params to filter query</param>
        /// <param name="locale">Locale Id</param>
        /// <returns>Page with templates metadata</returns>
        ReportTemplatePage GetTemplatesPage(GetReportTemplatesRequest request, string locale);

        /// <summary>
        /// Gets all report template properties from db
        /// </summary>
        /// <param name="templateId">Template Id</param>
        /// <returns>Model of all report template properties</returns>
        ReportTemplateDbModel GetTemplateProperties(int templateId);

        /// <summary>
        /// Gets assigned to templates task id
        /// </summary>
        /// <param name="templateId">Template Id</param>
        /// <returns>Task id owner of the current template</returns>
        int? GetTemplateTask(int templateId);

        /// <summary>
        /// Gets assigned to templates task id
        /// </summary>
        /// <param name="templateIds">Template identifiers</param>
        /// <returns>Task ids owners of the current template</returns>
        IEnumerable<int> GetTemplatesTasks(IEnumerable<int> templateIds);

        /// <summary>
        /// Gets assigned to templates task id
        /// </summary>
        /// <param name="templateIds">Template Identifiers</param>
        /// <returns>Task ids owners of the current template</returns>
        IDictionary<int, int?> GetTemplatesTasksWithNullableTasks(IEnumerable<int> templateIds);

        /// <summary>
        /// Edits report template in db
        /// </summary>
        /// <param name="reportTemplate">Editable report template</param>
        void EditTemplate(ReportTemplateDbModel reportTemplate);

        /// <summary>
        /// Makes latest status null
        /// </summary>
        /// <param name="reportTemplate">Report template</param>
        void ResubmitTemplate(ReportTemplateDbModel reportTemplate);

        /// <summary>
        /// Enable or disable templates
        /// </summary>
        /// <param name="templateIds">Template identifiers</param>
        /// <param name="isEnable">Whether to enable or disable template</param>
        /// <returns>Column count</returns>
        int EnableTemplates(IEnumerable<int> templateIds, bool isEnable);

        /// <summary>
        /// Gets scheduled reports status
        /// </summary>
        /// <param name="scheduledIds">Scheduled identifiers</param>
        /// <returns>Collection of pairs int-bool</returns>
        Dictionary<int, bool> GetEnabledScheduledReportStatus(IEnumerable<int> scheduledIds);

        /// <summary>
        /// Gets counters report properties
        /// </summary>
        /// <param name="deviceIds">Device Identifiers</param>
        /// <param name="parameters">Sql parameters</param>
        /// <returns>Counters report properties</returns>
        IEnumerable<CounterReport> GetCountersReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        /// <summary>
        /// Gets device properties report properties
        /// </summary>
        /// <param name="deviceIds">Device Identifiers</param>
        /// <param name="parameters">Sql parameters</param>
        /// <returns>Counters report properties</returns>
        IEnumerable<PropertiesReport> GetDevicePropertiesReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        /// <summary>
        /// Gets common report properties
        /// </summary>
        /// <param name="deviceIds">Device Identifiers</param>
        /// <param name="dbParameters">Sql parameters</param>
        /// <returns>Collection of <see cref="CommonReport"/></returns>
        List<CommonReport> GetCommonReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters dbParameters);

        /// <summary>
        /// Gets errors report properties
        /// </summary>
        /// <param name="deviceIds">Device Identifiers</param>
        /// <param name="parameters">Sql parameters</param>
        /// <returns>Errors report properties</returns>
        IEnumerable<ErrorsReport> GetErrorsReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        /// <summary>
        /// Gets toners report properties
        /// </summary>
        /// <param name="deviceIds">Device Identifiers</param>
        /// <param name="parameters">Sql parameters</param>
        /// <returns>Toners report properties</returns>
        IEnumerable<TonersReport> GetTonersReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        /// <summary>
        /// Gets account counter report properties
        /// </summary>
        /// <param name="deviceIds">Device Identifiers</param>
        /// <param name="parameters">Sql parameters</param>
        /// <returns>Account counter report properties</returns>
        IEnumerable<AccountCounterReport> GetAccountCountersReportProperties(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        /// <summary>
        /// Gets account list report properties
        /// </summary>
        /// <param name="accountIds">Account Identifiers</param>
        /// <param name="parameters">Sql parameters</param>
        /// <returns>Account list report properties</returns>
        IEnumerable<AccountsListReport> GetAccountsListReportProperties(IEnumerable<string> accountIds, GetEntriesFromDatabaseParameters parameters);

        /// <summary>
        /// Updates template status column
        /// </summary>
        /// <param name="templateId">Template identifier</param>
        /// <param name="latestStatus">Latest status of scheduled task</param>
        void UpdateTemplateStatus(int templateId, GenerationStatus latestStatus);

        /// <summary>
        /// Adds template in the database
        /// </summary>
        /// <param name="reportTemplate">Model report template</param>
        /// <returns>ID of created template</returns>
        int AddTemplate(ReportTemplateDbModel reportTemplate);

        /// <summary>
        /// Deletes generate report using identifiers
        /// </summary>
        /// <param name="reportIds">Identifiers indicating which reports to delete</param>        
        void DeleteScheduleReports(int[] reportIds);

        /// <summary>
        /// Gets file identifiers based on report identifiers
        /// </summary>
        /// <param name="reportIds">Collection of report identifiers</param>
        /// <returns>Collection of report file identifiers</returns>
        List<string> GetReportsUniqueFileIds(IEnumerable<int> reportIds);

        #endregion

        #region REPORTS
        /// <summary>
        /// Gets report page from db
        /// </summary>
        /// <param name="request">All request params to filter query</param>
        /// <param name="locale">Locale Id</param>
        /// <returns><see cref="ReportPage">ReportPage</see></returns>
        ReportPage GetReports(GetReportRequest request, string locale);

        /// <summary>
        /// Gets last report's Id
        /// </summary>
        /// <returns>The number of reports</returns>
        int GetReportsCount();

        /// <summary>
        /// Gets report details page from db
        /// </summary>
        /// <param name="id">Report id</param>
        /// <returns><see cref="ReportDetails">ReportDetails</see></returns>
        ReportDetails GetReportDetails(int id);

        /// <summary>
        /// Changes urgency flag of report in db
        /// </summary>
        /// <param name="reportIds">Report Ids</param>
        /// <param name="priorityFlag">Flag of report priority</param>
        /// <returns>True is changed successfully otherwise false</returns>
        bool ChangeReportPriority(IEnumerable<int> reportIds, ReportPriorityFlag priorityFlag);

        /// <summary>
        /// Adds report to the database
        /// </summary>
        /// <param name="report">Report details entity</param>
        /// <returns>Returns the id of the new report</returns>
        int AddReport(ReportDetails report);

        /// <summary>
        /// Deletes reports from db by ids
        /// </summary>
        /// <param name="reportIds">Report Ids to delete</param>
        /// <returns>Delete result</returns>
        bool DeleteReports(IEnumerable<int> reportIds);

        /// <summary>
        /// Updates report name in REPORT_DETAILS table
        /// </summary>
        /// <param name="reportNames">Report names</param>
        void UpdatePredefinedReportNames(IDictionary<int, TemplateNames> reportNames);

        /// <summary>
        /// Gets template names
        /// </summary>
        /// <param name="templateIds">Report template identifiers</param>
        /// <returns>Report names</returns>
        IDictionary<int, TemplateNames> GetTemplateNames(IEnumerable<int> templateIds);

        /// <summary>
        /// Gets report device information
        /// </summary>
        /// <param name="deviceIds">Device Identifiers</param>
        /// <returns>Device Informations</returns>
        IDictionary<string, ReportDeviceInfo> GetReportDeviceInformation(IEnumerable<string> deviceIds);
        #endregion

        #region CUSTOM_REPORT
        /// <summary>
        /// Gets custom report templates
        /// </summary>
        List<CustomReportTemplate> GetCustomTemplates();

        /// <summary>
        /// Gets custom report template
        /// </summary>
        /// <param name="customTemplateId">Custom report template Id</param>
        CustomReportTemplate GetCustomTemplate(int customTemplateId);

        /// <summary>
        /// Gets template id based on custom report template
        /// </summary>
        /// <param name="customTemplateId">Custom report template Id</param>
        List<int> GetTemplatesBasedOnCustomTemplate(int customTemplateId);

        /// <summary>
        /// Adds custom report template
        /// </summary>
        /// <param name="customTemplate">Custom report template</param>
        int AddCustomTemplate(CustomReportTemplate customTemplate);

        /// <summary>
        /// Edits custom report template
        /// </summary>
        /// <param name="customTemplate">Custom report template</param>
        bool EditCustomTemplate(CustomReportTemplate customTemplate);

        /// <summary>
        /// Deletes custom report templates
        /// </summary>
        /// <param name="customTemplateIds">Custom report template Ids</param>
        bool DeleteCustomTemplates(IEnumerable<int> customTemplateIds);
        #endregion

        /// <summary>
        /// Deletes report in FILE_STORAGE table based on unique file ID stored in REPORT_DETAIL table
        /// </summary>
        /// <param name="uniqueFileIds">File ID to delete</param>
        /// <returns>True if report files have been deleted</returns>
        bool DeleteReportsInFileStorage(IEnumerable<string> uniqueFileIds);
    }
}
