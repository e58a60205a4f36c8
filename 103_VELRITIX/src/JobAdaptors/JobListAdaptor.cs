/*
 * Reads one job list or job log from a device and writes the rows into the matching job-log store.
 * Execute parses the JSON request, checks that its JobType is a known list type, calls
 * GetJobItems, then picks the store update for that type and reports completion. GetJobItems locks
 * the device table, reads each row, drops duplicates and converts rows through GetJobValueItem and
 * GetDestinations, unlocking the table afterwards except after a timeout. Failures become Failed
 * results whose StatusInfo separates device-session errors from bad input.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Jobs;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using static VELRITIX.AccessDevice.JobController.JobController;

namespace JobAdaptors
{
    internal class JobListAdaptor : BaseAdaptor
    {
        protected IDeviceDataAccess DeviceDataAccess => deviceDataAccess.Value;

        private readonly ILogger<JobListAdaptor> _logger = IoC.Instance().Get<ILogger<JobListAdaptor>>();
        /// <summary>
        /// Resolved only on the first read of DeviceDataAccess, not when the adaptor is built.
        /// </summary>
        private readonly Lazy<IDeviceDataAccess> deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        public JobListAdaptor(string serial, DeviceAdaptorParams deviceParams, IJobController jobController,
                              IDeviceController deviceController, IJobLogsDataAccess jobDataAccess,
                              Action<OperationProgressState> updateProgress)
            : base(serial, deviceParams, jobController, deviceController, jobDataAccess, updateProgress)
        {}

        public override OperationExecutionResult Execute(string request)
        {
            #region Params validation

            try
            {
                // A null or empty request fails at once with InvalidParameters, before any device
                // call and without a progress report.
                if (string.IsNullOrEmpty(request))
                {
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OperationStatusInfo.InvalidParameters
                    };
                }

                JobValueItem jobParams = new JobValueItem();
                // A parse error from the helper, or a null result dereferenced at JobType, lands
                // in one of the catch blocks below.
                jobParams = JsonHelpers.CreateFromJsonString<JobValueItem>(request);

                // Only values defined in JobListTypes go on; any other value returns Failed with
                // InvalidParameters at the end of the try block without touching the device.
                if (Enum.IsDefined(typeof(JobListTypes), jobParams.JobType))
                {
                    JobListTypes jobViewType = (JobListTypes)jobParams.JobType;
                    // GetJobItems throws JobAccessException when the table is locked or cannot be
                    // locked, and the first catch turns that into DeviceSessionError.
                    List<JobValueItem> jobsValue = GetJobItems(deviceName, jobParams, jobViewType);

                    // Each of the seven handled types has its own store method keyed by device; a
                    // defined type outside these seven would be read but not stored, yet still
                    // reported as completed.
                    if (jobViewType == JobListTypes.PrintLog)
                    {
                        jobLogsDataAccess.UpdatePrintJobLog(deviceName, jobsValue);
                    }
                    else if (jobViewType == JobListTypes.SendLog)
                    {
                        jobLogsDataAccess.UpdateSendJobLog(deviceName, jobsValue);
                    }
                    else if (jobViewType == JobListTypes.StorageLog)
                    {
                        jobLogsDataAccess.UpdateStoreJobLog(deviceName, jobsValue);
                    }
                    else if (jobViewType == JobListTypes.PrintStatus)
                    {
                        jobLogsDataAccess.UpdatePrintJobStatus(deviceName, jobsValue);
                    }
                    else if (jobViewType == JobListTypes.SendStatus)
                    {
                        jobLogsDataAccess.UpdateSendJobStatus(deviceName, jobsValue);
                    }
                    else if (jobViewType == JobListTypes.StorageStatus)
                    {
                        jobLogsDataAccess.UpdateStoreJobStatus(deviceName, jobsValue);
                    }
                    else if (jobViewType == JobListTypes.TimerStatus)
                    {
                        jobLogsDataAccess.UpdateScheduledJobStatus(deviceName, jobsValue);
                    }

                    // Completed is reported only on this success path; the failure results below
                    // send no progress.
                    ReportProgress(OperationProgressState.Completed);

                    return new OperationExecutionResult { Status = OperationExecutionStatus.Completed };
                }
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.InvalidParameters
                };
            }
            catch (Exception ex) when (ex is JobTimeoutException || ex is JobAccessException ||
                                       ex is JobControllerException || ex is InvalidOperationException)
            {
                // Timeouts, lock conflicts and other job-controller or invalid-operation errors
                // count as device-session failures, and the result is flagged with
                // IgnoreRetrySettings.
                _logger.LogError($"Job-related exception during getting Job items. Exception: {ex}");

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.DeviceSessionError,
                    IgnoreRetrySettings = true
                };
            }
            catch (Exception ex)
            {
                // Everything else, such as a malformed request or a null destination list, is
                // reported as InvalidParameters, also with IgnoreRetrySettings set.
                _logger.LogError($"Exception caught during getting Job items. Exception: {ex}");

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OperationStatusInfo.InvalidParameters,
                    IgnoreRetrySettings = true
                };
            }

            #endregion
        }

        /// <summary>
        /// Reads every row of one list type while holding the device's table lock, and throws
        /// JobAccessException rather than returning an empty list when the table is busy.
        /// </summary>
        protected List<JobValueItem> GetJobItems(string serial, JobValueItem jobParams, JobController.JobListTypes jobViewType)
        {
            List<JobValueItem> jobValueItems = new List<JobValueItem>();
            bool tableLocked = jobController.CheckIsTableLocked(jobViewType);
            // Set only by a timeout, so that the finally block leaves the table locked in that
            // case.
            bool valueIsNull = false;
            bool locked = false;

            if (!tableLocked)
            {
                try
                {
                    // A false result means another user holds the table; it becomes a
                    // JobAccessException below.
                    locked = jobController.LockTable(jobViewType);

                    if (locked)
                    {
                        int recordsCount = jobController.GetRecordsCount(jobViewType);
                        int availableRecordsCount = jobController.GetAvailableRecordsCount(jobViewType);
                        
                        // Track unique job Number+FileName combinations to avoid duplicates during pagination
                        var seenJobs = new HashSet<string>();

                        if (recordsCount > 0)
                        {
                            // Device rows are numbered from 1 to recordsCount, and the same number
                            // becomes the item's Index.
                            for (int i = 1; i <= recordsCount; i++)
                            {
                                JobValue jobValue = null;
                                // Status views are read in two steps, first the view entry for row
                                // i and then the full job for that entry, while logs return the
                                // job directly by row.
                                if (jobViewType == JobListTypes.PrintStatus ||
                                   jobViewType == JobListTypes.SendStatus ||
                                   jobViewType == JobListTypes.StorageStatus ||
                                   jobViewType == JobListTypes.TimerStatus)
                                {
                                    JobViewValue jobViewValue = jobController.GetViewJob(jobViewType, i);
                                    jobValue = jobController.GetJob(jobViewType, jobViewValue);
                                }
                                else
                                {
                                    jobValue = jobController.GetJobLog(jobViewType, i);
                                }

                                // Rows with no value, or with a job Number of zero or less, are
                                // skipped.
                                if (jobValue != null && jobValue.Number > 0)
                                {
                                    // Create a unique identifier from Number and FileName
                                    string jobIdentifier = $"{jobValue.Number}-{jobValue.FileName}";

                                    // Only add the job if we haven't seen this combination before
                                    if (!seenJobs.Contains(jobIdentifier))
                                    {
                                        // The first row with a given key wins. Example: rows 3 and
                                        // 5 both give Number 12 and FileName a.pdf, so the key is
                                        // 12-a.pdf; only row 3 is added, with Index 3, so Index
                                        // values can have gaps.
                                        JobValueItem jobItem = this.GetJobValueItem(jobValue, i);
                                        jobValueItems.Add(jobItem);
                                        seenJobs.Add(jobIdentifier);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        _logger.LogDebug($"GetJobs(): Jobtype {jobViewType} is accessed by another user");
                        throw new JobAccessException();
                    }
                }
                catch (JobTimeoutException ex)
                {
                    // After a timeout the table is not unlocked; any other exception still reaches
                    // UnlockTable through the finally block when the lock was taken.
                    valueIsNull = true;
                    _logger.LogError($"GetJobs(): JobTimeoutException caught: {ex}");
                    throw;
                }
                finally
                {
                    // Unlocks only a table this call locked; when LockTable returned false,
                    // nothing is released.
                    if (!valueIsNull && locked)
                    {
                        jobController.UnlockTable(jobViewType);
                    }
                }
            }
            else
            {
                _logger.LogDebug($"GetJobs(): Jobtype {jobViewType} is locked by another user");
                throw new JobAccessException();
            }

            return jobValueItems;
        }

        /// <summary>
        /// Builds the store item from one device job; rowIndex is the device row it was read from.
        /// </summary>
        private JobValueItem GetJobValueItem(JobValue job, int rowIndex)
        {
            JobValueItem jobValueItem = new JobValueItem();
            // The time format is chosen from the job's own JobType, not from the list type the
            // caller asked for.
            var jobViewType = job.JobType;

            jobValueItem.Number = job.Number;
            jobValueItem.Index = rowIndex;
            jobValueItem.CancelID = job.CancelID;
            jobValueItem.JobType = JobMappings.MapJobListType(job.JobType);
            jobValueItem.Status = JobMappings.MapJobStatusCode(job.JobStatus);
            jobValueItem.Type = JobMappings.MapJobTypeCode(job.Type);
            jobValueItem.FileName = job.FileName;
            jobValueItem.UserName = job.UserName;
            jobValueItem.AccountName = job.AccountName;
            if (jobViewType == JobController.JobListTypes.PrintStatus ||
                    jobViewType == JobController.JobListTypes.SendStatus ||
                    jobViewType == JobController.JobListTypes.StorageStatus ||
                    jobViewType == JobController.JobListTypes.TimerStatus)
            {
                // Retrieved from View, value is in UNIX Time. Change it to DateTimeString
                jobValueItem.StartTimeString = DateTimeOffset.FromUnixTimeSeconds(job.StartTime).LocalDateTime.ToString();
            }
            else
            {
                // Retrieved from Log, as the device's time text or its UNIX time: Dts gives either
                // as a DateTimeString
                jobValueItem.StartTimeString = job.Dts;
            }
            
            // The end time is copied as the device gave it, with no UNIX conversion even for
            // status views.
            jobValueItem.EndTimeString = job.EndTimeDTS;
            jobValueItem.TotalPages = job.TotalPages;
            jobValueItem.ColorMode = JobMappings.MapColorModeCode(job.ColorMode);
            jobValueItem.CompletedPages = job.CompletedPages;
            jobValueItem.Copies = job.Copies;
            jobValueItem.CompletedCopies = job.CompletedCopies;
            jobValueItem.SenderInfo = job.SenderInfo;
            jobValueItem.BoxType = JobMappings.MapBoxTypeCode(job.BoxType);

            // TryParse uses the current culture; an empty or unparseable value leaves
            // ScheduledTime unset rather than failing the row.
            if (!string.IsNullOrEmpty(job.ScheduledTime) &&
                DateTime.TryParse(job.ScheduledTime, out DateTime scheduleDate))
            {
                jobValueItem.ScheduledTime = scheduleDate;
            }

            jobValueItem.Destinations = GetDestinations(job.Destinations);
            
            return jobValueItem;
        }

        private List<DestinationValueItem> GetDestinations(List<DestinationValue> destinations)
        {
            List<DestinationValueItem> items = new List<DestinationValueItem>();
            
            // Iterating a null list throws NullReferenceException, which GetJobItems does not
            // catch, so Execute reports InvalidParameters after the finally block has unlocked the
            // table.
            foreach (var d in destinations)
            {
                DestinationValueItem item = new DestinationValueItem();
                item.Destination = d.Destination;
                item.JobResult = JobMappings.MapJobCodeResult(d.JobResult);
                int port;
                // A port that is not an integer becomes 0: "9100" gives 9100, while null or ""
                // gives 0.
                item.Port = int.TryParse(d.Port, out port) ? port : 0;
                item.Type = JobMappings.MapSimpleJobType(d.Type);

                items.Add(item);
            }

            return items;
        }
    }
}
