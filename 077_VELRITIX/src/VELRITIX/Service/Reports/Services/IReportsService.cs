/*
 * Declares the reports service contract, which the activator binds to a singleton implementation
 * and the event controller calls with task-finish events. Its members cover scheduled report
 * templates, generating and fetching reports, file downloads and custom templates, and it mixes
 * task-returning and synchronous signatures.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Directory = System.IO.Directory;
using File = System.IO.File;
using VELRITIX.Worker.Export.Services;
using Microsoft.Extensions.DependencyInjection;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Service.Reports.Services {
    public interface IReportsService {

        Task<int> AddScheduleReport(ReportTemplateDbModel reportTemplate, string createdBy, string locale);
        Task<int> EditScheduleReport(int reportId, ReportTemplateDbModel reportTemplate, string updateBy, string locale);
        ReportTemplate GetTemplate(int templateId);
        ReportTemplateDetails GetTemplateDetails(int templateId);
        ReportTemplatePage GetTemplatesPage(GetReportTemplatesRequest request, string locale);
        /// <summary>
        /// One flag applies to every id passed, so enabling some templates and disabling others
        /// takes two calls.
        /// </summary>
        Task EnableTemplates(IEnumerable<int> templateIds,bool isEnable);
        Task<int> GenerateReports(IEnumerable<int> templateIds, string createdBy, string clientLocale);
        Task<Stream> GetReportGenerationResult(int taskId);


        Task DeleteScheduleReports(int[] scheduleIds);
        Task<ReportPage> GetReports(GetReportRequest request, string locale);
        Task<ReportDetails> GetReportDetails(int id);
        /// <summary>
        /// The same single priority flag is applied to every id in the collection.
        /// </summary>
        Task<bool> ChangeReportPriority(IEnumerable<int> reportIds, ReportPriorityFlag priorityFlag);
        Task<bool> DeleteReports(IEnumerable<int> reportIds);
        /// <summary>
        /// The single download takes one identifier and returns a file entry, while the batch
        /// variant below takes an array of ids and returns a stream.
        /// </summary>
        Task<FileEntry> DownloadReport(string uniqueFileIdentifier);
        /// <summary>
        /// The event controller blocks on this task, so the event request does not return until it
        /// completes or faults.
        /// </summary>
        Task HandleTaskFinish(ApplicationEvent applicationEvent);
        Task<Stream> DownloadReports(string[] fileIds);

        List<CustomReportTemplate> GetCustomTemplates();
        CustomReportTemplate GetCustomTemplate(int customTemplateId);
        List<int> GetTemplatesBasedOnCustomTemplate(int customTemplateId);
        int AddCustomTemplate(CustomReportTemplate customTemplate);
        void EditCustomTemplate(CustomReportTemplate customTemplate);
        void DeleteCustomTemplates(IEnumerable<int> customTemplateIds);
    }
}
