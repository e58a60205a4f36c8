using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for Reports
    /// </summary>
    public static class ReportsRoutes
    {
        /// <summary>
        /// Type of the service
        /// </summary>
        public const string Type = "reports-service";
        /// <summary>
        /// Route for reports templates
        /// </summary>
        public const string Templates = "templates";
        /// <summary>
        /// Route for configured and scheduled reports
        /// </summary>
        public const string ScheduleReport = "schedule-report";
        /// <summary>
        /// Route for configured and scheduled reports
        /// </summary>
        public const string EditScheduleReport = "schedule-report/{id}";
        /// <summary>
        /// Route for report template with unique id
        /// </summary>
        public const string Template = "templates/{id}";
        /// <summary>
        /// Route to retrieve the deatils of the report template with unique id
        /// </summary>
        public const string TemplateDetails = "templates/details/{id}";
        /// <summary>
        /// Route to generate report with report template unique id
        /// </summary>
        public const string GenerateReport = "templates/generate";
        /// <summary>
        /// Route for report template tasks results
        /// </summary>
        public const string GenerateReportResults = "tasks/{taskId}";
        /// <summary>
        /// Route for reports calling POST it will save the report result, calling GET retrieves all reports
        /// </summary>
        public const string Reports = "reports";
        /// <summary>
        /// Route for the report with unique id
        /// </summary>
        public const string ReportDetails = "reports/{id}";
        /// <summary>
        /// Route for setting the importance of the report with unique id
        /// </summary>
        public const string SetReportImportance = "reports/importance";
        /// <summary>
        /// Route for downloading the report files with unique file identifier(unique id)
        /// </summary>
        public const string DownloadReport = "reports/{uniqueFileIdentifier}/files";
        /// <summary>
        /// Route for downloading the reports files by id
        /// </summary>
        public const string DownloadReports = "reports/files";
        /// <summary>
        /// Custom report templates route
        /// </summary>
        public const string CustomTemplates = "custom-templates";
        /// <summary>
        /// Custom report template route
        /// </summary>
        public const string CustomTemplate = "custom-template";
        /// <summary>
        /// Custom report Template by id
        /// </summary>
        public const string CustomTemplateById = "custom-template/{id}";
        /// <summary>
        /// Templates based on custom template route
        /// </summary>
        public const string TemplatesBasedOnCustomTemplate = "templates-based-on-custom-template/{id}";
 
        /// <summary>
        /// Returns the base for each reports resource route 
        /// </summary>
        /// <param name="baseAddress">Base address of the reporting service.</param>
        /// <returns>Base route for the reports routes.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Unlike the other route classes, this one has no helper that appends a resource id,
            // so placeholders such as {id}, {taskId} and {uniqueFileIdentifier} in the constants
            // above must be filled by callers or by the server-side routing.
            return UrlBuilder.Combine(baseAddress, Type);
        }

    }
}
