/*
 * Manages report templates, their scheduled generation tasks and the generated report files, using
 * a data-access layer, a task manager client and file storage. For interval-frequency templates, a
 * ReportGenerator task is scheduled and its id and schedule time are written back onto the
 * template through ReportTemplateDecorator. When such a task finishes, HandleTaskFinish schedules
 * the next run and then deletes the finished task. On-demand generation schedules one immediate
 * task for all enabled templates. Its results, or any stored report files, are collected from file
 * storage and returned as one in-memory zip. Custom templates are passed through to data access
 * with debug logging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Event;
using EventArgsModel = OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace VELRITIX.Service.Reports.Services
{
    /// <summary>
    /// Database changes go through dataAccess and schedules through taskManagerClient. Where both
    /// change, the template row is saved before the old task is deleted, so a failed save leaves
    /// the previous task in place.
    /// </summary>
    public class ReportsService : IReportsService
    {
        /// <summary>
        /// Resolved from the IoC container on first use of `log`, separately from the injected
        /// `logger`. GetReportGenerationResult and HandleScheduleTaskFinished write to `log`; the
        /// other methods use `logger`.
        /// </summary>
        private readonly Lazy<ILogger<ReportsService>> lazyLog = IoC.Instance().GetLazy<ILogger<ReportsService>>();

        public ILogger<ReportsService> log => lazyLog.Value;

        private readonly IReportsDataAccess dataAccess;
        /// <summary>
        /// File storage is not a constructor argument; it is resolved from the container the first
        /// time fileStorage is read.
        /// </summary>
        private readonly Lazy<IFileStorage> lazyFileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private readonly ITaskManagerClient taskManagerClient;
        private readonly ILogger<ReportsService> logger;

        private IFileStorage fileStorage => lazyFileStorage.Value;

        public ReportsService(IReportsDataAccess dataAccess, ITaskManagerClient taskManagerClient, ILogger<ReportsService> logger)
        {
            this.dataAccess = dataAccess;
            this.taskManagerClient = taskManagerClient;
            this.logger = logger;
        }

        /// <summary>
        /// The stored properties are read first, so PrepareUpdateModel gets the current IsEnabled
        /// and the previous TaskId is known. A new task is scheduled before the save, and the old
        /// task is removed after it. Exceptions from GetScheduleTime or ScheduleTask happen outside
        /// the try and propagate unchanged. Anything thrown inside the try becomes
        /// ReportTemplateNotFoundException. The returned id is always the templateId passed in.
        /// </summary>
        public async Task<int> EditScheduleReport(int templateId, ReportTemplateDbModel reportTemplate, string createdBy, string locale)
        {
            ReportTemplateDecorator reportTemplateDecorator = new ReportTemplateDecorator(reportTemplate);
            var templateModel = dataAccess.GetTemplateProperties(templateId);
            reportTemplateDecorator.PrepareUpdateModel(templateId, templateModel.IsEnabled);

            // Only interval frequencies get a new task. The old task at the end is deleted
            // whatever the new frequency is, so switching away from an interval frequency leaves
            // the template with no task.
            if (reportTemplate.IsIntervalFrequency())
            {
                long scheduleTime = GetScheduleTime(reportTemplate.ReportFrequency, reportTemplate.ReportScheduleSettings);
                var scheduleTask = GetScheduleTaskRequest(reportTemplate, createdBy, scheduleTime);
                int taskId = await taskManagerClient.ScheduleTask(scheduleTask);
                reportTemplateDecorator.ToScheduledTask(taskId, scheduleTime);
            }

            // Distinguishes a failure in the save, where the new task must go, from a failure in
            // deleting the old task, where the saved template already points at the new one.
            bool edited = false;
            try
            {
                reportTemplateDecorator.ToUpdateModel(createdBy);
                dataAccess.EditTemplate(reportTemplate);
                edited = true;

                // Runs only after the save. If this delete fails, the edit is already stored, yet
                // the caller still receives ReportTemplateNotFoundException.
                if (templateModel.TaskId.HasValue)
                {
                    await taskManagerClient.DeleteTask(templateModel.TaskId.Value);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex.Message);
                // This is the task id just scheduled above, when there was one. Deleting it undoes
                // the scheduling step before the error is rethrown; once the edit is saved the
                // template refers to it, so it stays.
                if (!edited && reportTemplate.TaskId.HasValue)
                {
                    await taskManagerClient.DeleteTask(reportTemplate.TaskId.Value);
                }

                throw new ReportTemplateNotFoundException();
            }

            return templateId;
        }

        /// <summary>
        /// The template is inserted before anything is scheduled. The id from AddTemplate reaches
        /// AfterInsertModel before the task request is built, and that request targets
        /// reportTemplate.Id.
        /// </summary>
        public async Task<int> AddScheduleReport(ReportTemplateDbModel reportTemplate, string createdBy, string locale)
        {
            ReportTemplateDecorator reportTemplateDecorator = new ReportTemplateDecorator(reportTemplate);
            reportTemplateDecorator.ToInsertModel(createdBy);

            int templateId = dataAccess.AddTemplate(reportTemplate);
            reportTemplateDecorator.AfterInsertModel(templateId);

            // If ScheduleTask throws here, the inserted template remains in the database without a
            // task id.
            if (reportTemplate.IsIntervalFrequency())
            {
                long scheduleTime = GetScheduleTime(reportTemplate.ReportFrequency, reportTemplate.ReportScheduleSettings);
                var scheduleTask = GetScheduleTaskRequest(reportTemplate, createdBy, scheduleTime);
                int taskId = await taskManagerClient.ScheduleTask(scheduleTask);
                reportTemplateDecorator.ToScheduledTask(taskId, scheduleTime);
                // Stores the task id and schedule time that ToScheduledTask put on the model,
                // which the insert above could not include.
                dataAccess.ResubmitTemplate(reportTemplate);
            }

            return templateId;
        }

        public ReportTemplate GetTemplate(int templateId)
        {
            return dataAccess.GetTemplate(templateId);
        }

        public ReportTemplateDetails GetTemplateDetails(int templateId)
        {
            return dataAccess.GetTemplateDetails(templateId);
        }

        public ReportTemplatePage GetTemplatesPage(GetReportTemplatesRequest request, string locale)
        {
            return dataAccess.GetTemplatesPage(request, locale);
        }

        /// <summary>
        /// The database is updated first. Zero modified rows, for example when none of the ids
        /// exist, throws before the task manager is touched. If the later task manager call fails,
        /// the database change stays.
        /// </summary>
        public async Task EnableTemplates(IEnumerable<int> templateIds, bool isEnable)
        {
            int templatesModified = dataAccess.EnableTemplates(templateIds, isEnable);
            if (templatesModified == 0)
            {
                throw new ReportTemplateNotFoundException();
            }

            // Only templates that have tasks take part in the task manager call. When no template
            // has a task, no call is made.
            var templateTask = dataAccess.GetTemplatesTasks(templateIds);
            if (templateTask.Any())
            {
                await taskManagerClient.EnableOrDisableTasks(templateTask, isEnable);
            }
        }

        /// <summary>
        /// The status maps template id to its enabled flag. For ids {1,2,3} with status {1:true,
        /// 2:false}, one task targets template 1 and id 3 is ignored. A status of {2:false} throws
        /// DisabledException; an empty status throws ReportTemplateNotFoundException. The returned
        /// task id is what GetReportGenerationResult takes.
        /// </summary>
        public async Task<int> GenerateReports(IEnumerable<int> templateIds, string createdBy, string clientLocale)
        {
            var enabledScheduledReportStatus = dataAccess.GetEnabledScheduledReportStatus(templateIds);
            if (!enabledScheduledReportStatus.Any())
            {
                throw new ReportTemplateNotFoundException();
            }

            // A deferred query: it is evaluated once by Any and again when the task targets are
            // built.
            var filteredReports = enabledScheduledReportStatus
                                 .Where(x => x.Value)
                                 .Select(x => x.Key);
            if (!filteredReports.Any())
            {
                throw new DisabledException();
            }

            var scheduleTask = GetScheduleTaskRequest(filteredReports, createdBy);
            int taskId = await taskManagerClient.ScheduleTask(scheduleTask);

            return taskId;
        }

        /// <summary>
        /// Returns null when the task manager has no details for the task. Otherwise every detail
        /// entry that names a report file is retrieved, one at a time and in order, and the files
        /// are packed into one zip stream.
        /// </summary>
        public async Task<Stream> GetReportGenerationResult(int taskId)
        {
            var details = await taskManagerClient.GetTempOpDetails(taskId);
            if (details == null)
            {
                return null;
            }

            List<Tuple<string, Stream>> pairs = new List<Tuple<string, Stream>>();
            foreach (var item in details)
            {
                var jsonResults = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(item.jsonResult);
                // The lookup key is the enum member name itself, not its numeric value.
                string reportAdditionalParam = SubOperationType.ReportFileId.ToString();
                // Detail entries without a report file id (a failed report has no parameters), or
                // with an empty one, are skipped. A run with no files still returns a valid zip
                // that has no entries.
                if (jsonResults?.AdditionalParams?.ContainsKey(reportAdditionalParam) != true)
                {
                    log.LogError("GetReportGenerationResult opDetails is null or empty skip it");
                    continue;
                }

                string uniqueReportFileId = jsonResults.AdditionalParams[reportAdditionalParam];
                if (string.IsNullOrEmpty(uniqueReportFileId))
                {
                    continue;
                }

                // The file's stream is handed to ArchiveFiles, and its friendly name becomes the
                // entry name in the zip.
                var file = await fileStorage.RetrieveFile(uniqueReportFileId);
                pairs.Add(new Tuple<string, Stream>(file.FriendlyFileName, file.FileStream));
            }

            return ArchiveFiles(pairs);
        }

        /// <summary>
        /// Templates that have a task only get that task deleted here. Only templates whose task id
        /// is null are deleted from the database by this method. The task deletions run
        /// concurrently while the database delete happens.
        /// </summary>
        public async Task DeleteScheduleReports(int[] scheduleIds)
        {
            var reportsTasks = dataAccess.GetTemplatesTasksWithNullableTasks(scheduleIds);
            var reportsToDelete = new List<int>();
            var deleteTasks = new List<Task>();
            foreach (var reportTask in reportsTasks)
            {
                if (reportTask.Value != null)
                {
                    deleteTasks.Add(taskManagerClient.DeleteTask(reportTask.Value.Value));
                }
                else
                {
                    reportsToDelete.Add(reportTask.Key);
                }
            }

            if (reportsToDelete.Any())
            {
                dataAccess.DeleteScheduleReports(reportsToDelete.ToArray());
            }

            // Blocks until every task deletion completes. If any deletion failed, the failures are
            // thrown together as an AggregateException, after the database delete has already run.
            Task.WaitAll(deleteTasks.ToArray());
        }

        /// <summary>
        /// Runs synchronously. The data-access result is returned as an already-completed task, as
        /// in the next two methods.
        /// </summary>
        public async Task<ReportPage> GetReports(GetReportRequest request, string locale)
        {
            return dataAccess.GetReports(request, locale);
        }

        public async Task<ReportDetails> GetReportDetails(int id)
        {
            return dataAccess.GetReportDetails(id);
        }

        public async Task<bool> ChangeReportPriority(IEnumerable<int> reportIds, ReportPriorityFlag priorityFlag)
        {
            return dataAccess.ChangeReportPriority(reportIds, priorityFlag);
        }

        /// <summary>
        /// Stored files are deleted one by one, then their file-storage records, then the reports.
        /// If a file deletion throws partway, the files already deleted stay gone while all records
        /// remain. A null or empty id list skips straight to deleting the reports.
        /// </summary>
        public async Task<bool> DeleteReports(IEnumerable<int> reportIds)
        {
            var uniqueFileIdsToDelete = dataAccess.GetReportsUniqueFileIds(reportIds);
            if (uniqueFileIdsToDelete != null && uniqueFileIdsToDelete.Count > 0)
            {
                foreach (string uniqueFileId in uniqueFileIdsToDelete)
                {
                    await fileStorage.DeleteFile(uniqueFileId);
                }

                dataAccess.DeleteReportsInFileStorage(uniqueFileIdsToDelete.AsEnumerable());
            }

            return dataAccess.DeleteReports(reportIds);
        }

        /// <summary>
        /// For Manually, NextReportDate is cleared and the template is saved, and the finished task
        /// is left as it is. Interval templates get their next task scheduled. Any other frequency
        /// gets no new task but still has the finished task deleted after the save.
        /// </summary>
        private async Task HandleScheduleTaskFinished(ReportTemplateDbModel reportTemplate, TaskDetailsResult taskDetails)
        {
            if (reportTemplate.ReportFrequency == ReportFrequency.Manually)
            {
                reportTemplate.NextReportDate = null;
                dataAccess.ResubmitTemplate(reportTemplate);
                return;
            }

            var decorator = new ReportTemplateDecorator(reportTemplate);
            if (reportTemplate.IsIntervalFrequency())
            {
                // The finished task's own definition is read back so its ReportGenerator
                // parameters can be reused for the next run.
                var scheduleTask = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskDetails.TaskDetails.JsonDefinitions);
                var reportOperation = scheduleTask.Operations.FirstOrDefault(o => o.Type == OperationType.ReportGenerator);
                if (reportOperation == null)
                {
                    var message = "Report operation wasn't found for resubmit task";
                    log.LogError(message);
                    throw new InvalidDataException(message);
                }

                // Passing true always moves to the next period, even if the configured time has
                // not yet passed today.
                long scheduleTime = GetScheduleTime(reportTemplate.ReportFrequency, reportTemplate.ReportScheduleSettings, true);
                // The previous operation's Parameters is passed as createdBy. The creator recorded
                // in the first task is therefore carried into every later task, as both CreatedBy
                // and Parameters.
                var schedulerTask = GetScheduleTaskRequest(reportTemplate, reportOperation.Parameters, scheduleTime);
                int taskId = await taskManagerClient.ScheduleTask(schedulerTask);
                decorator.ToScheduledTask(taskId, scheduleTime);
            }

            bool saved = false;
            try
            {
                // The template is saved with the new task id before the finished task is deleted.
                // If saving fails, the new task is removed again, as in EditScheduleReport.
                dataAccess.ResubmitTemplate(reportTemplate);
                saved = true;
                await taskManagerClient.DeleteTask(taskDetails.TaskDetails.TaskId);
            }
            catch (Exception ex)
            {
                logger.LogError(ex.Message);
                if (!saved && reportTemplate.TaskId.HasValue)
                {
                    await taskManagerClient.DeleteTask(reportTemplate.TaskId.Value);
                }

                throw new ReportTemplateNotFoundException();
            }
        }

        /// <summary>
        /// Builds a one-off request that runs immediately, with one Template target per id. It is
        /// not persistent and has no retries. The creator is carried only in the operation
        /// Parameters; CreatedBy is left unset.
        /// </summary>
        private ScheduleTaskRequest GetScheduleTaskRequest(IEnumerable<int> templateIds, string createdBy)
        {
            var operationTargets = templateIds.Select(id => new OperationTarget
            {
                Target = id.ToString(),
                TargetType = TargetType.Template
            }).ToList();

            var task = new ScheduleTaskRequest
            {
                TaskName = OperationType.ReportGenerator.ToString(),
                Persistent = false,
                TaskType = TaskType.ReportScheduler,
                Schedule = TaskTrigger.Now,
                IsEnabled = true,
                Retries = 0,
                RetryInterval = 0,
                Targets = operationTargets,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.ReportGenerator,
                        Parameters = createdBy
                    }
                }
            };

            return task;
        }

        /// <summary>
        /// Builds a request for a single template that fires at scheduleTime. Its enabled state is
        /// copied from the template, and its recurrence comes from the template's schedule
        /// settings. The creator is stored both as CreatedBy and as the operation Parameters, and
        /// HandleScheduleTaskFinished reads it back from Parameters.
        /// </summary>
        private ScheduleTaskRequest GetScheduleTaskRequest(ReportTemplateDbModel reportTemplate, string createdBy,
            long scheduleTime)
        {
            var operationTargets = new List<OperationTarget>
            {
                new OperationTarget
                {
                    Target = reportTemplate.Id.ToString(),
                    TargetType = TargetType.Template
                }
            };

            var task = new ScheduleTaskRequest
            {
                CreatedBy = createdBy,
                TaskName = OperationType.ReportGenerator.ToString(),
                Persistent = false,
                TaskType = TaskType.ReportScheduler,
                Schedule = TaskTrigger.Interval,
                ScheduleTime = scheduleTime,
                IsEnabled = reportTemplate.IsEnabled,
                RecurringTaskSettings = reportTemplate.ReportScheduleSettings.RecurringTaskSettings,
                Retries = 0,
                RetryInterval = 0,
                Targets = operationTargets,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.ReportGenerator,
                        Parameters = createdBy
                    }
                }
            };

            return task;
        }

        /// <summary>
        /// Works in local time, sets seconds to zero, and converts the result to UTC before
        /// DateTimeUtil turns it into milliseconds.
        /// </summary>
        private long GetScheduleTime(ReportFrequency frequency, ReportScheduleSettings settings, bool resheduleSameInterval = false)
        {
            DateTime scheduleDateTime = DateTime.Now;
            switch (frequency)
            {
                case ReportFrequency.Daily:
                    // Reaching the exact configured minute counts as passed. With the setting at
                    // 09:00, a call at 08:00 gives today 09:00, while calls at 09:00 or 14:30 give
                    // tomorrow 09:00. Rescheduling always adds one day.
                    bool afterSchedule = scheduleDateTime.Hour > settings.Hour
                                         || (scheduleDateTime.Hour == settings.Hour && scheduleDateTime.Minute >= settings.Minute);
                    if (afterSchedule || resheduleSameInterval)
                    {
                        scheduleDateTime = scheduleDateTime.AddDays(1);
                    }

                    scheduleDateTime = new DateTime(scheduleDateTime.Year, scheduleDateTime.Month, scheduleDateTime.Day, settings.Hour, settings.Minute, 0);
                    break;
                case ReportFrequency.Weekly:
                    // True only on the configured weekday before the configured time. Otherwise
                    // the date moves at least one day forward until the weekday matches. From a
                    // Monday with Wednesday set, that is two days; from a Wednesday after the
                    // time, it is the next Wednesday.
                    bool beforeWeekly = scheduleDateTime.DayOfWeek == settings.DayOfWeek
                                        && (scheduleDateTime.Hour < settings.Hour
                                            || (scheduleDateTime.Hour == settings.Hour &&
                                                scheduleDateTime.Minute < settings.Minute));
                    if (resheduleSameInterval)
                    {
                        // Rescheduling adds exactly seven days to the current date and keeps
                        // today's weekday.
                        scheduleDateTime = scheduleDateTime.AddDays(7);
                    }
                    else if (!beforeWeekly)
                    {
                        scheduleDateTime = scheduleDateTime.AddDays(1);
                        while (scheduleDateTime.DayOfWeek != settings.DayOfWeek)
                        {
                            scheduleDateTime = scheduleDateTime.AddDays(1);
                        }
                    }

                    scheduleDateTime = new DateTime(scheduleDateTime.Year, scheduleDateTime.Month, scheduleDateTime.Day, settings.Hour, settings.Minute, 0);
                    break;
                case ReportFrequency.Monthly:
                    // The configured day is clamped to the month's length, so DayOfMonth 31
                    // becomes the 30th in April.
                    int daysInMonth = DateTime.DaysInMonth(scheduleDateTime.Year, scheduleDateTime.Month);
                    int currentMonthSettedDay = settings.DayOfMonth;
                    if (settings.DayOfMonth > daysInMonth)
                    {
                        currentMonthSettedDay = daysInMonth;
                    }

                    bool beforeMonthEnd = scheduleDateTime.Day < currentMonthSettedDay
                                          || (scheduleDateTime.Day == currentMonthSettedDay &&
                                              scheduleDateTime.Hour < settings.Hour) ||
                                          (scheduleDateTime.Day == currentMonthSettedDay &&
                                           scheduleDateTime.Hour == settings.Hour &&
                                           scheduleDateTime.Minute < settings.Minute);

                    if (!beforeMonthEnd || resheduleSameInterval)
                    {
                        // AddMonths itself clamps the day, and the configured day is clamped again
                        // for the new month. For example, January 31 after the time, with day 31
                        // set, moves to February 28 in a non-leap year.
                        scheduleDateTime = scheduleDateTime.AddMonths(1);
                        daysInMonth = DateTime.DaysInMonth(scheduleDateTime.Year, scheduleDateTime.Month);
                        currentMonthSettedDay = settings.DayOfMonth;
                        if (settings.DayOfMonth > daysInMonth)
                        {
                            currentMonthSettedDay = daysInMonth;
                        }
                    }

                    scheduleDateTime = new DateTime(scheduleDateTime.Year, scheduleDateTime.Month, currentMonthSettedDay, settings.Hour, settings.Minute, 0);
                    break;
                case ReportFrequency.Manually:
                    // Uses the stored ScheduledTime when there is one, or else the current time
                    // with its seconds kept. ToUniversalTime below leaves a UTC value as it is and
                    // treats an Unspecified kind as local.
                    if(settings.ScheduledTime.HasValue)
                    {
                        scheduleDateTime = settings.ScheduledTime.Value;
                    }
                    break;
                default:
                    logger.LogDebug("Invalid report frequency value.");
                    throw new InvalidOperationException("GetScheduledTime(): Invalid report frequency value.");
            }

            return DateTimeUtil.DateTimeToMilliSec(scheduleDateTime.ToUniversalTime());
        }

        /// <summary>
        /// Disposing the writer before rewinding means everything the writer produced is in the
        /// stream. The stream is rewound so the caller reads from the start. The returned
        /// MemoryStream belongs to the caller, and the source streams are not closed here.
        /// </summary>
        private MemoryStream ArchiveFiles(List<Tuple<string, Stream>> files)
        {
            var compressedStream = new MemoryStream();
            using (var archive = new FrameworkZipService().CreateZipWriter(compressedStream))
            {
                foreach (var file in files)
                {
                    archive.Add(file.Item1, file.Item2);
                }
            }

            compressedStream.Position = 0;
            return compressedStream;
        }

        public async Task<FileEntry> DownloadReport(string uniqueFileIdentifier)
        {
            return await fileStorage.RetrieveFile(uniqueFileIdentifier);
        }

        /// <summary>
        /// Files are retrieved one at a time in array order. An empty array yields a zip with no
        /// entries.
        /// </summary>
        public async Task<Stream> DownloadReports(string[] fileIds)
        {
            var files = new List<Tuple<string, Stream>>();

            foreach (string fileId in fileIds)
            {
                var file = await fileStorage.RetrieveFile(fileId);
                files.Add(new Tuple<string, Stream>(file.FriendlyFileName, file.FileStream));
            }

            return ArchiveFiles(files);
        }

        /// <summary>
        /// The event arguments only give the task id; the full task details are then fetched. Only
        /// ReportScheduler tasks that were not triggered Now are handled, which leaves out the
        /// one-off runs from GenerateReports, and only when the first target parses as a template
        /// id. Interval tasks built in this class have exactly one target.
        /// </summary>
        public async Task HandleTaskFinish(ApplicationEvent applicationEvent)
        {
            var taskArgs = JsonHelpers.CreateFromJsonString<EventArgsModel.TempTaskFinishedEventModel>(applicationEvent.EventArgs.Value);
            var taskDetails = await taskManagerClient.GetTaskDetailsWithResult(taskArgs.TaskId);

            var scheduleTask = JsonHelpers.CreateFromJsonString<ScheduleTaskRequest>(taskDetails.TaskDetails.JsonDefinitions);
            if (taskDetails.TaskDetails.TaskType == TaskType.ReportScheduler
                && scheduleTask.Schedule != TaskTrigger.Now
                && int.TryParse(taskDetails.TaskDetails.Targets.FirstOrDefault().Target, out int templateId))
            {
                var reportTemplate = dataAccess.GetTemplateProperties(templateId);
                await HandleScheduleTaskFinished(reportTemplate, taskDetails);
            }
        }

        public List<CustomReportTemplate> GetCustomTemplates()
        {
            var customTemplates = dataAccess.GetCustomTemplates();
            // A null result is logged as an empty list and returned unchanged.
            logger.LogDebug($"GetCustomTemplates(): Existing custom templates: {(customTemplates != null ? string.Join(", ", customTemplates.Select(t => $"[{t.Id} - {t.Name}]")) : null)}");
            return customTemplates;
        }

        public CustomReportTemplate GetCustomTemplate(int customTemplateId)
        {
            var customTemplate = dataAccess.GetCustomTemplate(customTemplateId);
            logger.LogDebug($"GetCustomTemplate(): Obtained custom template by ID = {customTemplateId}: [{customTemplate.Id} - {customTemplate.Name}]");
            return customTemplate;
        }

        public List<int> GetTemplatesBasedOnCustomTemplate(int customTemplateId)
        {
            var relatedReports = dataAccess.GetTemplatesBasedOnCustomTemplate(customTemplateId);
            logger.LogDebug($"GetCustomTemplateRelatedReports(): Reports related with a custom template {customTemplateId}: {string.Join(", ", relatedReports)}");
            return relatedReports;
        }

        public int AddCustomTemplate(CustomReportTemplate customTemplate)
        {
            int insertedId = dataAccess.AddCustomTemplate(customTemplate);
            // Null Columns is logged as an empty column list.
            logger.LogDebug($"AddCustomTemplate(): Added a custom template '{customTemplate.Name}' with ID = {insertedId} and a set of columns [{string.Join(", ", customTemplate.Columns?.Select(t => t.ToString()) ?? Enumerable.Empty<string>())}]");
            return insertedId;
        }

        public void EditCustomTemplate(CustomReportTemplate customTemplate)
        {
            // Logged before the edit, and the data-access result is logged after it. That boolean
            // is not returned, so the caller gets no success flag.
            logger.LogDebug($"AddCustomTemplate(): Edit a custom template '{customTemplate.Name}' with ID = {customTemplate.Id} and a set of columns [{string.Join(", ", customTemplate.Columns?.Select(t => t.ToString()) ?? Enumerable.Empty<string>())}]");
            
            bool editResult = dataAccess.EditCustomTemplate(customTemplate);
            logger.LogDebug($"EditCustomTemplate(): A custom template with ID = {customTemplate.Id} was edited successfully: {editResult}");
        }

        public void DeleteCustomTemplates(IEnumerable<int> customTemplateIds)
        {
            // The boolean from data access is only logged.
            logger.LogDebug($"DeleteCustomTemplates(): Custom templates with IDs to delete: " + string.Join(", ", customTemplateIds) + "'");

            bool deleteResult = dataAccess.DeleteCustomTemplates(customTemplateIds);
            logger.LogDebug($"DeleteCustomTemplates(): Custom templates deleted successfully: {deleteResult}");
        }
    }
}
