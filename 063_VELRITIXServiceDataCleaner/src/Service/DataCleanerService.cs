/*
 * Runs retention cleanup of stored device data in two ways. CleanData deletes directly through the
 * data access layer, handling each of nine categories in its own try block. CreateDataCleanupTask
 * instead sends the task manager a request holding either one combined operation or nine
 * per-category operations. ScheduleJob registers a daily clustered DataCleanerJob, which calls
 * CreateDataCleanupTaskFromJob, and records the job id in a system-level table so later calls find
 * it and skip creation. When no period is given, the storage period comes from the audit settings,
 * then from a 30-day default.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.DataCleaner.Scheduler;
using VELRITIX.Service.DataCleaner.Service.Abstract;
using VELRITIX.Utility.DomainModel.DataCleaner;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common.Model;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Service.DataCleaner.Service
{
    /// <summary>
    /// Cleans up stored data and schedules data cleanup tasks.
    /// </summary>
    public class DataCleanerService : IDataCleanerService
    {
        /// <summary>
        /// This is the last fallback for the storage period, used when neither an explicit argument
        /// nor the audit settings supply one. Both CleanData and CreateDataCleanupTaskFromJob fall
        /// back to it.
        /// </summary>
        private const LogStoragePeriod DefaultLogStoragePeriod = LogStoragePeriod.Retain30Days;

        private readonly ILogger<DataCleanerService> _logger;
        private readonly IClusteredScheduler _clusteredScheduler;
        private readonly IDataCleanerDataAccess _dataAccess;
        private readonly IAuditLogDataAccess _auditLogDataAccess;
        private readonly ITaskManagerClient _taskManagerClient;
        /// <summary>
        /// The IFileStorage instance is resolved only when FileStorage is first read, which happens
        /// only in CleanData's file-storage step when there are ids to delete.
        /// </summary>
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private IFileStorage FileStorage => _fileStorage.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCleanerService"/> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="clusteredScheduler">The clustered scheduler.</param>
        /// <param name="dataAccess">The data access.</param>
        /// <param name="auditLogDataAccess">The audit log data access.</param>
        /// <param name="taskManagerClient">The task manager client.</param>
        /// <exception cref="ArgumentNullException">
        /// logger - logger<br />
        /// clusteredScheduler - clusteredScheduler<br />
        /// dataAccess - dataAccess<br />
        /// auditLogDataAccess - auditLogDataAccess<br />
        /// taskManagerClient - taskManagerClient
        /// </exception>
        public DataCleanerService(
            ILogger<DataCleanerService> logger,
            IClusteredScheduler clusteredScheduler,
            IDataCleanerDataAccess dataAccess,
            IAuditLogDataAccess auditLogDataAccess,
            ITaskManagerClient taskManagerClient)
        {
            // Every dependency is required; a null one fails construction immediately rather than
            // at first use.
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _clusteredScheduler = clusteredScheduler ?? throw new ArgumentNullException(nameof(clusteredScheduler));
            _dataAccess = dataAccess ?? throw new ArgumentNullException(nameof(dataAccess));
            _auditLogDataAccess = auditLogDataAccess ?? throw new ArgumentNullException(nameof(auditLogDataAccess));
            _taskManagerClient = taskManagerClient ?? throw new ArgumentNullException(nameof(taskManagerClient));
        }

        /// <summary>
        /// Cleans the data that was generated against the device more than retainDays ago
        /// </summary>
        /// <param name="logStoragePeriod">The retention days</param>
        public void CleanData(LogStoragePeriod? logStoragePeriod = null)
        {
            _logger.LogInformation("CleanData() started");
            // The precedence is: explicit argument, then the audit settings' period, then the
            // default. For example, CleanData() with GetAuditSettings returning null uses
            // Retain30Days, while CleanData(p) uses p whatever the settings say.
            LogStoragePeriod storagePeriod = logStoragePeriod ??
                                             _auditLogDataAccess.GetAuditSettings()?.StoragePeriod ??
                                             DefaultLogStoragePeriod;

            _logger.LogDebug($"Storage period={storagePeriod}");

            // Each category has its own try block. Without an argument, a failure is logged and
            // the remaining categories still run. With an explicit period, the first failure is
            // rethrown and the later categories are skipped.
            try
            {
                _dataAccess.DeleteAlerts(storagePeriod);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear Alerts");

                // Only callers that passed a period themselves see the exception; the
                // argument-less path only logs it.
                if (logStoragePeriod is not null)
                {
                    throw ex;
                }
            }

            try
            {
                _dataAccess.DeleteCounters(storagePeriod);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear Counters");

                if (logStoragePeriod is not null)
                {
                    throw ex;
                }
            }

            try
            {
                _dataAccess.DeleteToners(storagePeriod);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear Toners");

                if (logStoragePeriod is not null)
                {
                    throw ex;
                }

            }

            try
            {
                // This is the only step that does not take storagePeriod.
                _dataAccess.ClearQuartzJobs();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear Quartz Jobs");

                if (logStoragePeriod is not null)
                {
                    throw ex;
                }
            }

            try
            {
                _dataAccess.DeleteNotifications(storagePeriod);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear Notifications");

                if (logStoragePeriod is not null)
                {
                    throw ex;
                }
            }

            try
            {
                _dataAccess.DeleteReports(storagePeriod);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear Reports");

                if (logStoragePeriod is not null)
                {
                    throw ex;
                }
            }

            try
            {
                _dataAccess.DeleteFinishedTasks(storagePeriod);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear Finished Tasks");

                if (logStoragePeriod is not null)
                {
                    throw ex;
                }
            }

            try
            {
                _dataAccess.DeleteEventTracking(storagePeriod);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear EventTracking");

                if (logStoragePeriod is not null)
                {
                    throw ex;
                }
            }


            try
            {
                // The ids are fetched with the same period before DeleteFileStorage runs, so
                // stored files are removed while the rows that list them still exist. If any
                // DeleteFile throws, the loop stops and DeleteFileStorage is skipped, leaving
                // those rows in place.
                List<string> uniqueIds = _dataAccess.GetFileStorageUniqueIdsForDeletion(storagePeriod);
                // A null or empty id list skips the loop, but the records for the period are still
                // deleted.
                if (uniqueIds != null && uniqueIds.Count > 0)
                {
                    foreach (string uniqueId in uniqueIds)
                    {
                        FileStorage.DeleteFile(uniqueId);
                    }
                }

                _dataAccess.DeleteFileStorage(storagePeriod);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Fail to clear FileStorage");

                if (logStoragePeriod is not null)
                {
                    throw ex;
                }
            }

            _logger.LogDebug("CleanData() Finished");
        }

        /// <summary>
        /// Schedules the recurring job for cleanup.
        /// </summary>
        public void ScheduleJob()
        {
            // The common data access is resolved from the container on each call rather than
            // injected.
            var commonDataAccess = IoC.Instance().Get<ICommonDataAccess>();

            // A positive count means a data cleanup job is already registered, so the method logs
            // what it finds and returns without scheduling another.
            int quartzJobCount =
                commonDataAccess.GetSystemLevelQuartzJobCount(SystemLevelQuartzJobType.DataCleanupScheduler);

            _logger.LogDebug($"ScheduleJob(): Found {quartzJobCount} existing jobs. Current time UTC: " +
                             DateTime.UtcNow.ToString());

            if (quartzJobCount > 0)
            {
                IEnumerable<SystemLevelQuartzJob> systemLevelQuartzJobs = commonDataAccess.GetSystemLevelQuartzJobs(SystemLevelQuartzJobType.DataCleanupScheduler);
                // A positive count with no job details returned only changes what is logged; the
                // method still returns without scheduling.
                if (systemLevelQuartzJobs != null && systemLevelQuartzJobs.Count() > 0)
                {
                    string jobInfo = string.Join(", ", systemLevelQuartzJobs.Where(job => job != null).Select(job => $"[{job.QuartzJobID}, {job.Timestamp.ToString()}]"));
                    _logger.LogDebug("ScheduleJob(): Cleanup jobs timestamp: " + jobInfo);
                }
                else
                {
                    _logger.LogWarning("ScheduleJob(): Information about cleanup jobs is not found");
                }

                _logger.LogDebug("ScheduleJob(): Found existing job, ignoring job creation.");
                return;
            }

            // The first run is five minutes from now, then the job repeats every day. For example,
            // a call at 10:00 UTC runs at 10:05 UTC and then at 10:05 each day.
            var schedule = new JobSchedule()
            {
                Type = ScheduleType.Daily,
                JobStartTime = DateTime.UtcNow.AddMinutes(5),
                RepetitionInterval = TimeSpan.FromDays(1)
            };

            // The arguments are empty because DataCleanerJob reads nothing from its context; it
            // rebuilds its parameters from the audit settings each time it runs.
            var jobArgument = new JobArguments()
            {
                Arguments = new Dictionary<string, object>()
            };

            // The returned job id is stored below, so the next ScheduleJob call sees a count above
            // zero and skips creation.
            string jobId = _clusteredScheduler.ScheduleJob<DataCleanerJob>(jobArgument, schedule);
            _logger.LogDebug($"ScheduleJob(): Created {schedule.Type.ToString()} job to start in {schedule.JobStartTime} with jobId {jobId}");

            // The Timestamp stored here is what later calls print in their "Cleanup jobs
            // timestamp" log line.
            SystemLevelQuartzJob systemLevelQuartzJob = new()
            {
                QuartzJobType = SystemLevelQuartzJobType.DataCleanupScheduler,
                QuartzJobID = jobId,
                Timestamp = DateTime.UtcNow.AddMinutes(5)
            };

            commonDataAccess.AddSystemLevelQuartzJob(systemLevelQuartzJob);
        }

        /// <summary>
        /// Creates a new data cleanup task.
        /// </summary>
        /// <param name="dataCleanupOperationParams">Task params.</param>
        /// <param name="createdByUserLogin">User login.</param>
        /// <returns>Task ID.</returns>
        public async Task<int?> CreateDataCleanupTask(
            DataCleanupOperationParams dataCleanupOperationParams,
            string createdByUserLogin)
        {
            // A null result tells the controller to answer with a 500 response.
            if (dataCleanupOperationParams is null)
            {
                return null;
            }

            var operations = new List<Operation>();

            // A null, empty or whitespace-only login marks the daily job path;
            // CreateDataCleanupTaskFromJob passes null. For example, "  " gives "Daily Data
            // Cleanup Job Task" and "admin" gives "Manual Immediate Data Cleanup Task".
            string description = string.IsNullOrWhiteSpace(createdByUserLogin?.Trim())
                ? "Daily Data Cleanup Job Task"
                : "Manual Immediate Data Cleanup Task";

            // A single-operation request becomes one SingleCleanDataOperation. Otherwise there are
            // nine operations, one per category in the same order as CleanData, all sharing one
            // serialized copy of the parameters.
            if (dataCleanupOperationParams.IsSingleOperation)
            {
                operations.Add(new Operation
                {
                    Type = OperationType.SingleCleanDataOperation,
                    Parameters = JsonHelpers.Serialize(dataCleanupOperationParams)
                });
            }
            else
            {
                var parameters = JsonHelpers.Serialize(dataCleanupOperationParams);

                operations.Add(new Operation
                {
                    Type = OperationType.CleanAlertsOperation,
                    Parameters = parameters
                });

                operations.Add(new Operation
                {
                    Type = OperationType.CleanCountersOperation,
                    Parameters = parameters
                });

                operations.Add(new Operation
                {
                    Type = OperationType.CleanTonersOperation,
                    Parameters = parameters
                });

                operations.Add(new Operation
                {
                    Type = OperationType.CleanQuartzJobsOperation,
                    Parameters = parameters
                });

                operations.Add(new Operation
                {
                    Type = OperationType.CleanNotificationsOperation,
                    Parameters = parameters
                });

                operations.Add(new Operation
                {
                    Type = OperationType.CleanReportsOperation,
                    Parameters = parameters
                });

                operations.Add(new Operation
                {
                    Type = OperationType.CleanFinishedTasksOperation,
                    Parameters = parameters
                });

                operations.Add(new Operation
                {
                    Type = OperationType.CleanEventTrackingOperation,
                    Parameters = parameters
                });

                operations.Add(new Operation
                {
                    Type = OperationType.CleanFileStorageOperation,
                    Parameters = parameters
                });
            }

            // The task name is the category enum's name as a string. The target is the Devices
            // type with an empty target string, and CreatedBy may be null on the job path.
            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = $"{OperationCategory.DataCleanup}",
                Description = description,
                Targets = new List<OperationTarget>
                {
                    new()
                    {
                        TargetType = TargetType.Devices,
                        Target = string.Empty
                    }
                },
                Schedule = TaskTrigger.Scheduled,
                CreatedBy = createdByUserLogin,
                TaskType = TaskType.DataCleanupTask,
                Operations = operations
            };

            // Only FormatException is caught and turned into null; every other exception from
            // ScheduleTask reaches the caller.
            try
            {
                int taskId = await _taskManagerClient.ScheduleTask(scheduleTaskRequest);

                return taskId;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a new data cleanup task from the job
        /// </summary>
        /// <returns>Task ID</returns>
        public async Task<int?> CreateDataCleanupTaskFromJob()
        {
            // The storage period is read from the audit settings each time the job fires, falling
            // back to the default. The null login selects the daily job description.
            return await CreateDataCleanupTask(new DataCleanupOperationParams(
                    _auditLogDataAccess.GetAuditSettings()?.StoragePeriod ?? DefaultLogStoragePeriod, false),
                null);
        }
    }
}
