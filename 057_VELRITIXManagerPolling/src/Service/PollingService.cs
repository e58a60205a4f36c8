using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using VELRITIX.Manager.Polling.Scheduler;
using VELRITIX.Manager.Polling.Scheduler.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Polling.Models;
using PollingJob = VELRITIX.DataAccess.Data.Polling.Models.PollingJob;
using VELRITIX.Manager.Polling.Service.Abstract;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.RuleManager;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Manager.Polling.Service
{
    /// <summary>
    ///     The Polling Service class. It contains all the methods relevant to the Polling DM service, except its API methods.
    /// </summary>
    public class PollingService : IPollingService
    {
        /// <summary>
        ///     A primitive mechanism of optimizing Polling Service load calculations. All other threads utilize the
        ///     global lBeforeCalcTime and lLoadAfterCalc variables to obtain the last calculated load.
        ///     The mechanism works in the following way:
        ///     thread 1 comes in, sees that a new calculation is needed. It locks, performs another check (to avoid rprogramming collisions)
        ///     and then, if another collision hasn't resolved it, updates the lBeforeCalcTime and lLoadAfterCalc to hold and use the new values.
        ///     Threads 2-n (programming errors aside) will use the values from thread 1.
        ///     If there is another request that comes in less than a minute after the calculation, it will use the old results,
        ///     regardless if the request comes in from the same or a different thread.
        ///     This mechanism also protects our service from being overly taxed and slowed down by the calculation itself.
        /// </summary>
        private DateTime lBeforeCalcTime = DateTime.Now;
        /// <summary>
        /// Starts at 1.0 with lBeforeCalcTime set to construction time, so during the first minute
        /// the maximum is pollingRPH / 0.01, which is 100 times the current estimate (600 gives
        /// 60000).
        /// </summary>
        private double lLoadAfterCalc = 1.0;
        private static int INITIAL_INCREASE_FACTOR = 100;
        private static int RESCHEDULING_INCREASE_FACTOR = 50;

        private const string ACTIVITY_RATING_DECAY_NAME = "Activity Rating Decay";
        private const string NEW_DEVICES_DISCOVERED_NAME = "New Devices discovered";
        private const string DELETED_DEVICES_NAME = "Deleted devices";
        private const string MODIFY_POLLING_SETTINGS_NAME = "Modify polling settings";
        private const string NEW_GW_DEVICES_NAME = "New GW devices ";
        private const string GW_MANUAL_REGISTERED_NAME = "GW Manual Registered";
        private const int ACTIVITY_RATING_THRESHOLD = 90;

        #region private readonly Variables and Lazily Loaded Variables

        private readonly Lazy<IFeatureStateProvider> _featureStateProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();
        private readonly Lazy<ITaskDataAccess> _temporaryTaskDataAccess = IoC.Instance().GetLazy<ITaskDataAccess>();
        private readonly Lazy<IJobAccountingDataAccess> _jobAccountingDataAccess = IoC.Instance().GetLazy<IJobAccountingDataAccess>();

        private OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet _featureSet
        {
            get { return _featureStateProvider.Value.GetFeatureState().FeatureSet; }
        }
        private ITaskDataAccess _taskDataAccess
        {
            get { return _temporaryTaskDataAccess.Value; }
        }
        private IJobAccountingDataAccess _jobDataAccess
        {
            get { return _jobAccountingDataAccess.Value; }
        }
        /// <summary>
        /// These values are passed as the increase factor, so Highest polls at the base interval
        /// and Low at the longest one.
        /// </summary>
        private readonly Dictionary<PollingPriority, int> PrioritiesToIntegerValues = new Dictionary<PollingPriority, int> {
            {PollingPriority.Highest, 1},
            {PollingPriority.High, 2},
            {PollingPriority.Medium, 3},
            {PollingPriority.Low, 4}
        };

        /// <summary>
        /// Defaults in minutes. They are used when a category has no jobs at all, not the posted or
        /// saved value.
        /// </summary>
        private readonly Dictionary<PollingCategory, int> CategoriesToDefaultInterval = new Dictionary<PollingCategory, int> {
            {PollingCategory.Alerts, 5},                // 5 minutes
            {PollingCategory.Counters, 60},             // 1 hour
            {PollingCategory.Consumables, 60},          // 1 hour
            {PollingCategory.DeviceInformation, 720},    // 12 hours
            {PollingCategory.AccountingCounters, 15},    // 15 minutes
        };

        public PollingService(ILogger<IPollingService> logger, IPollingDataAccess pollingDataAccess,
            IRegistryClient registryClient, IPollingScheduler pollingScheduler, ITaskManagerClient taskManagerClient,
            IRuleManagerClient ruleManagerClient, IDeviceDataAccess deviceDataAccess)
        {
            l = logger;
            pollingD = pollingDataAccess;
            registryC = registryClient;
            scheduler = pollingScheduler;
            ruleManagerC = ruleManagerClient;
            taskManagerC = taskManagerClient;
            deviceD = deviceDataAccess;
        }

        #endregion

        #region Polling Service

        /// <summary>
        ///     The method runs a query on the database for polling settings (both interval and priority) and then returns a
        ///     PollingSettings object containing those results. It also returns the system load calculated for the settings.
        /// </summary>
        /// <remarks>The time complexity of the mechanism is O(|settings|). Most often, it's operating on 8 polling intervals.</remarks>
        public PollingSettingsResult GetPollingSettings()
        {
            l.LogDebug("GetPollingSettingsService(): Getting polling settings");
            Dictionary<PollingCategory, int> intervals = pollingD.GetPollingSettings();
            var accCounterPollingSetting = pollingD.GetAccCounterPollingSetting();
            // This runs outside the try block, so the InvalidOperationException it throws for a
            // zero interval reaches the caller of GetPollingSettings.
            double pollingRPH = EstimateRequestsPerHour();
            int maximumPossibleRPH = 0;
            try
            {
                lock (lLock)
                {
                    if ((DateTime.Now.Subtract(lBeforeCalcTime)).TotalMinutes < 1)
                    {
                        l.LogDebug("GetPollingSettingsService(): System load calculated in the last minute, reusing old load");
                        // A load computed less than a minute ago is reused instead of running the
                        // script again. The maximum scales the current estimate by the load
                        // percentage: 600 requests per hour at a load of 20 gives 600 / 0.20 =
                        // 3000.
                        maximumPossibleRPH = (int)(pollingRPH / (lLoadAfterCalc / 100));
                    }
                    else
                    {
                        lBeforeCalcTime = DateTime.Now;
                        // The timestamp is set before GetSystemLoad runs, so calls within the next
                        // minute take the cached branch.
                        lLoadAfterCalc = GetSystemLoad();
                        maximumPossibleRPH = (int)(pollingRPH / (lLoadAfterCalc / 100));
                    }
                }
            }
            catch (Exception)
            {
                l.LogDebug("GetPollingSettingsService(): Not a windows environment, using old systemload formula");
                maximumPossibleRPH = GetMaximumRequestsPerHour();
            }

            // The middle value is always half the maximum, truncated by integer division: 3001
            // gives 1500.
            return new PollingSettingsResult(intervals, pollingRPH, maximumPossibleRPH / 2, maximumPossibleRPH)
            {
                AccountCounterPollingSetting = accCounterPollingSetting
            };
        }

        /// <summary>
        ///     The method runs a query on the database for particular device ID polling settings.
        ///     It also calculates settings of device polling per hour compared with polling settings of whole device list.
        /// </summary>
        public PollingSettingsResult GetPollingIntervalForDevice(string deviceId)
        {
            // With no devices, an empty result is returned without querying the settings.
            int deviceCount = deviceD.GetCountofDevices();
            if (deviceCount == 0)
            {
                return new PollingSettingsResult();
            }

            var ratingsPollingSettings = pollingD.GetPollingSettings(deviceId, deviceCount);
            return new PollingSettingsResult(ratingsPollingSettings);
        }

        /// <summary>
        ///     The method updates the polling database with the new settings, then requests resetting new polling tasks.
        /// </summary>
        public bool ModifyPollingSettings(ModifyPollingSettingsRequest request)
        {
            // All four interval fields must be present and positive. Otherwise nothing is changed
            // and false is returned. The accounting counter setting is optional.
            if (request == null || request.AlertsFrequency == null || request.AlertsFrequency <= 0 ||
                request.CounterFrequency == null || request.CounterFrequency <= 0 ||
                request.TonerLevelFrequency == null || request.TonerLevelFrequency <= 0 ||
                request.DeviceInformationFrequency == null || request.DeviceInformationFrequency <= 0)
            {
                return false;
            }

            // Get all currently running polling job with jobdetails and order them by priority
            // Remove currently running polling job
            // Scheduling new polling jobs with new priority and interval.
            // Fewer than four stored jobs read as none: every category then gets its jobs below.
            var jobs = pollingD.GetPollingJobs() as List<PollingJob> ?? new List<PollingJob>();

            // Posted intervals per polling category
            var intervals = new Dictionary<PollingCategory, int> {
            {PollingCategory.Alerts, Convert.ToInt32(request.AlertsFrequency)},
            {PollingCategory.Counters, Convert.ToInt32(request.CounterFrequency)},
            {PollingCategory.Consumables, Convert.ToInt32(request.TonerLevelFrequency)},
            {PollingCategory.DeviceInformation, Convert.ToInt32(request.DeviceInformationFrequency)},
            };

            foreach (var postedInterval in intervals)
            {
                // Ordering by priority puts the highest-ranked job first, and the skip check below
                // looks only at that job.
                var matchingJobs = jobs.Where(job => job.JobDetails.Category == postedInterval.Key).OrderBy(job => (job.JobDetails.Priority));
                // no jobs under the polling category exist, schedule job for each priority
                if (matchingJobs == null || !matchingJobs.Any())
                {
                    foreach (KeyValuePair<PollingPriority, int> priority in PrioritiesToIntegerValues)
                    {
                        // A category with no jobs gets all four priorities scheduled with its
                        // default interval. The posted value only reaches the database through
                        // ModifyPollingSettings at the end.
                        ScheduleAndInsertPollingJobs(postedInterval.Key, CategoriesToDefaultInterval[postedInterval.Key], priority.Value, null);
                    }
                    continue;
                }

                // Currently, there is only need of watching one polling per polling categoty.
                PollingJob job1 = matchingJobs.FirstOrDefault();

                int postedVal = postedInterval.Value;

                // job same interval and job is highest and
                // skip ModifyPollingSettings jobs if interval are same.
                if (job1.JobDetails.Priority == PollingPriority.Highest && postedVal == job1.JobDetails.IntervalTime)
                {
                    l.LogDebug($"ModifyPollingSettings(). Same intervals for {job1.JobDetails.Category}{job1.JobDetails.Priority} with curent:{intervals[job1.JobDetails.Category]} and received:{job1.JobDetails.IntervalTime}. No need to re-schedule");
                    continue;
                }

                foreach (var job in matchingJobs)
                {
                    // The old trigger is cancelled before the replacement is stored under
                    // previousJobId, so the two never run side by side.
                    scheduler.CancelPollingJobs(new[] { job.JobId });
                    // Each replacement keeps its own priority, mapped back to its increase factor,
                    // so the posted interval is scaled per priority.
                    ScheduleAndInsertPollingJobs(job.JobDetails.Category, postedVal, PrioritiesToIntegerValues[job.JobDetails.Priority], job.JobId);
                }
            }

            // Reschedule RecurringJob based on settings.
            if (request.AccountCounterFreq != null && request.AccountCounterFreq.ScheduleTime > 0)
            {
                var currentPCOSettings = pollingD.GetAccCounterPollingSetting();
                var matchingJobs = jobs.Where(job => job.JobDetails.Category == PollingCategory.AccountingCounters).OrderBy(job => (job.JobDetails.Priority));
                if (matchingJobs == null || !matchingJobs.Any())
                {
                    foreach (KeyValuePair<PollingPriority, int> priority in PrioritiesToIntegerValues)
                    {
                        // With no accounting counter jobs, the currently stored setting is
                        // scheduled, not the posted one.
                        RescheduleRecurringJobs(PollingCategory.AccountingCounters, currentPCOSettings, CategoriesToDefaultInterval[PollingCategory.AccountingCounters], priority.Value, null);
                    }
                }
                else if ((currentPCOSettings.Frequency != request.AccountCounterFreq.Frequency) ||
                    (request.AccountCounterFreq.Frequency == RecurringTaskScheduleType.Daily && (currentPCOSettings.ScheduleTime != request.AccountCounterFreq.ScheduleTime)) ||
                    (request.AccountCounterFreq.Frequency == RecurringTaskScheduleType.Weekly
                        && (currentPCOSettings.ScheduleTime != request.AccountCounterFreq.ScheduleTime || currentPCOSettings.DaysOfWeek != request.AccountCounterFreq.DaysOfWeek)) ||
                    (request.AccountCounterFreq.Frequency == RecurringTaskScheduleType.Monthly
                        && (currentPCOSettings.ScheduleTime != request.AccountCounterFreq.ScheduleTime || currentPCOSettings.DaysOfMonth != request.AccountCounterFreq.DaysOfMonth)))
                {
                    foreach (var job in matchingJobs)
                    {
                        scheduler.CancelPollingJobs(new[] { job.JobId });
                        RescheduleRecurringJobs(PollingCategory.AccountingCounters, request.AccountCounterFreq, CategoriesToDefaultInterval[PollingCategory.AccountingCounters], PrioritiesToIntegerValues[job.JobDetails.Priority], job.JobId);
                    }
                }
            }
            // The settings are saved only after all rescheduling above. The return value reflects
            // the save alone.
            return pollingD.ModifyPollingSettings(request);
        }

        /// <summary>
        ///     The method schedules a task for the polling devices selected by the category/priority poll.
        /// </summary>
        public int SchedulePollingTask(ScheduleTaskRequest request)
        {
            l.LogDebug("SchedulePollingTaskService(): Request name " + request.TaskName);
            // Because of the tool ability to create dynamic client dns, the created by is not a valid endpoint
            request.CreatedBy = null;
            // Blocks the calling thread until the task manager answers.
            return taskManagerC.ScheduleTask(request).Result;
        }
        public void SchedulePollingTask(PollingCategory pollingCategory, PollingPriority pollingPriority)
        {
            // With no devices there is nothing to select by priority, so no task is created.
            int devicecount = deviceD.GetCountofDevices();
            if (devicecount == 0)
            {
                l.LogDebug($"SchedulePollingTask(). Polling job {pollingCategory}{pollingPriority} is skipped. 0 Device in list.");
                return;
            }
            // Get Device list for Priority
            IEnumerable<string> matchedDevices = pollingD.GetDevicesFromActivityHistory(pollingPriority, devicecount);
            if (matchedDevices == null || !matchedDevices.Any())
            {
                l.LogDebug($"SchedulePollingTask(). Polling job {pollingCategory}{pollingPriority} is skipped. 0 Device in Set/Batch.");
                return;
            }

            // The key is category followed by priority, the same text that starts the task names
            // built in CreateTaskRequest.
            PreviousPollingTask previousPollJob = pollingD.GetPreviousPollingTask($"{pollingCategory}{pollingPriority}");
            bool hasPreviousTaskFinished = false;
            // With no previous task, or one without a creation time, a new task is always
            // scheduled.
            if (previousPollJob?.CreateTime != null)
            {
                // Only Created, Scheduled and InProgress block a new task. Any other status lets
                // scheduling proceed.
                if (previousPollJob.Status == OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Created || previousPollJob.Status == OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Scheduled
                    || previousPollJob.Status == OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.InProgress)
                {
                    TimeSpan diff = DateTime.UtcNow - (previousPollJob.CreateTime ?? DateTime.UtcNow);
                    l.LogDebug($"SchedulePollingTask(). Polling job {pollingCategory}{pollingPriority} previous task {previousPollJob.TaskId} not yet done with status {previousPollJob.Status} for {diff.Hours}hours{diff.Minutes}minutes{diff.Seconds}seconds.");
                    //If the job is hung and not removed within one hour. We'll make our own disision and move on. All opreations are stopped and old result should not modify the AR
                    if (diff.Hours > 1)
                    {
                        l.LogDebug($"SchedulePollingTask(). Cancelling previous task. Not Finished for {diff.Hours} hours.");

                        // A hung task only counts as finished when the status update reports at
                        // least one affected row. Otherwise this run is skipped.
                        hasPreviousTaskFinished = _taskDataAccess.UpdateTaskStatusAfterAllOperationsFinished(previousPollJob.TaskId, (int)OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Cancelled) > 0;
                    }
                }
                else
                {
                    hasPreviousTaskFinished = true;
                }
            }
            else
            {
                hasPreviousTaskFinished = true;
            }

            if (hasPreviousTaskFinished)
            {
                ScheduleTaskRequest request = CreateTaskRequest(pollingCategory, matchedDevices, pollingPriority);
                int taskID = SchedulePollingTask(request);
                l.LogDebug($"SchedulePollingTask(). Polling job {pollingCategory}{pollingPriority} scheduled task {taskID} for {matchedDevices.Count()} devices");

            }
            else
            {
                l.LogDebug($"SchedulePollingTask(). Polling job {pollingCategory}{pollingPriority} is skipped. Previous task {previousPollJob.TaskName} ({previousPollJob.TaskId}) is still {previousPollJob.Status}");

            }
        }

        /// <summary>
        /// Unlike the polling path above, there is no check for an unfinished previous task here. A
        /// task is created on every call that finds managed devices.
        /// </summary>
        public void SchedulePollingTaskForAccountCounters(PollingCategory pollingCategory, PollingPriority pollingPriority)
        {
            // Get Device list for Priority
            IEnumerable<string> matchedDevices = _jobDataAccess.GetManagedDeviceIds(pollingPriority);
            if (matchedDevices == null || !matchedDevices.Any())
            {
                l.LogDebug($"SchedulePollingTaskForAccountCounters(). Polling job {pollingCategory}{pollingPriority} is skipped. 0 Device in Set/Batch.");
                return;
            }

            ScheduleTaskRequest request = CreateTaskRequest(pollingCategory, matchedDevices, pollingPriority);
            int taskID = SchedulePollingTask(request);
            l.LogDebug($"SchedulePollingTaskForAccountCounters(). Polling job {pollingCategory}{pollingPriority} scheduled task {taskID} for {matchedDevices.Count()} devices.");
        }
        /// <summary>
        ///     Halves all devices' ARs when the configuration service reports its system has been under maintenance.
        /// </summary>
        public void DecrementActivityRating(ApplicationEvent appEvent = null)
        {
            MaintenanceLevel serviceLevel = JsonConvert.DeserializeObject<MaintenanceEventModel>(appEvent.EventArgs.Value).Level;
            // Only the NoService maintenance level halves the ratings. Every other level is
            // ignored.
            if (serviceLevel != MaintenanceLevel.NoService)
                return;
            l.LogDebug("DecrementActivityRating(): Maintenance service level " + serviceLevel + " prompted activity rating decay");
            pollingD.HalveDeviceActivityRatings();
        }

        /// <summary>
        ///     Upon service start, we are only supposed to run the ScheduleTask GetBasicInfo task. We can call this function since
        ///     there won't be any other polling tasks scheduled when it's invoked for the first time.
        /// </summary>
        public void RunPollingScheduleAfterDMStarted(ApplicationEvent appEvent)
        {
            // Stop and remove deprecated polling jobs
            var jobs = pollingD.GetPollingJobs();
            var removedExistingJobIds = new List<string>();
            if (jobs != null)
            {
                var savedStylePollJobIds = new List<string>();
                foreach (var job in jobs)
                {
                    // Urgent, Critical and VeryHigh jobs are an older job style. They are
                    // cancelled and removed from storage.
                    if (job.JobDetails.Priority == PollingPriority.Urgent ||
                        job.JobDetails.Priority == PollingPriority.Critical ||
                        job.JobDetails.Priority == PollingPriority.VeryHigh)
                    {
                        savedStylePollJobIds.Add(job.JobId);
                    }
                    else
                    {
                        removedExistingJobIds.Add(job.JobId);
                    }
                }
                if (savedStylePollJobIds.Any())
                {
                    scheduler.CancelPollingJobs(savedStylePollJobIds.ToArray());
                    int removalResult = pollingD.RemoveDeprecatedPollJobs(savedStylePollJobIds);
                    l.LogDebug($"RunPollingScheduleAfterDMStarted(). Stopped deprecated {removalResult} polling jobs with ids {string.Join(",", savedStylePollJobIds)}.");
                }
            }

            // Any remaining job means dynamic jobs already exist. Returning here avoids scheduling
            // a second set on restart.
            if (removedExistingJobIds.Any())
            {
                l.LogDebug("RunPollingScheduleAfterDMStarted(). Existing polling jobs with ids " + string.Join(",", removedExistingJobIds) + ".");
                return;
            }


            // Create and start new dynamic polling jobs
            Dictionary<PollingCategory, int> savedSettings = pollingD.GetPollingSettings();
            foreach (var pair in savedSettings)
            {
                // Accounting counters use the recurring schedule from their stored setting, not a
                // fixed interval, for each of the four priorities.
                if (pair.Key == PollingCategory.AccountingCounters)
                {
                    var curSettings = pollingD.GetAccCounterPollingSetting();
                    foreach (KeyValuePair<PollingPriority, int> priority in PrioritiesToIntegerValues)
                    {
                        RescheduleRecurringJobs(PollingCategory.AccountingCounters, curSettings, CategoriesToDefaultInterval[PollingCategory.AccountingCounters], priority.Value, null);
                    }
                    continue;
                }
                foreach (KeyValuePair<PollingPriority, int> priority in PrioritiesToIntegerValues)
                {
                    ScheduleAndInsertPollingJobs(pair.Key, pair.Value, priority.Value, null);
                }
            }

            // Create and start the USB device polling job
            if (_featureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.UsbHost && savedSettings.ContainsKey(PollingCategory.USBDeviceInformation))
            {
                Dictionary<string, string> usbDevices = pollingD.GetAllUsbDeviceIds();
                if (usbDevices != null && usbDevices.Count > 0)
                {
                    var usbEntry = new PollingInterval
                    {
                        Category = PollingCategory.USBDeviceInformation,
                        IntervalTime = savedSettings[PollingCategory.USBDeviceInformation],
                        ScheduleTime = DateTime.UtcNow.AddMinutes(savedSettings[PollingCategory.USBDeviceInformation]),
                        DeviceIds = usbDevices.Values.Distinct().ToList(),
                        Priority = PollingPriority.Urgent
                    };
                    string usbJobId = scheduler.SchedulePollingJob(usbEntry);
                    var usbPollingJob = new PollingJob
                    {
                        JobId = usbJobId,
                        JobDetails = usbEntry,
                        JobSize = usbEntry.DeviceIds.Count()
                    };
                    bool insertResult = pollingD.InsertNewPollingJob(usbPollingJob);
                    l.LogDebug($"RunPollingScheduleAfterDMStarted(). USB Polling job {usbJobId} of type {usbEntry.Category}{usbEntry.Priority} at time {usbEntry.ScheduleTime} with interval {usbEntry.IntervalTime} started and insert result is {insertResult}.");
                }
            }
        }

        /// <summary>
        ///     The method runs a query on the database for newly inserted devices. Afterwards, it adds them into all polling groups.
        ///     Basically it starts all newly inserted devices with AR of 50 and the latest counters.
        ///     That is until their statuses get updated by a polling task.
        /// </summary>
        public void HandleNewDevicesDiscovered(ApplicationEvent appEvent)
        {
            DevicesDiscoveredEventModel model = JsonConvert.DeserializeObject<DevicesDiscoveredEventModel>(appEvent.EventArgs.Value);

            IEnumerable<DeviceActivityHistory> allDevices = pollingD.GetAllDevicesActivityRatings();

            // Duplicates in the event are collapsed, and devices already in the activity table are
            // left untouched. Only unknown ids are inserted, with a rating of 50.
            var correctDeviceIds = model.DeviceIds.Distinct();
            foreach (string newDeviceId in correctDeviceIds.Except(allDevices.Select(row => row.deviceId)))
            {
                l.LogDebug("HandleNewDevicesDiscovered(): Inserting new device " + LogProtector.Hash(newDeviceId) + " into activity table");
                pollingD.InsertNewDevice(newDeviceId, RESCHEDULING_INCREASE_FACTOR);
            }
        }

        public void HandleNewGWDevicesDiscovered(ApplicationEvent appEvent)
        {
            GWDevicesDiscoveredEventModel model = JsonConvert.DeserializeObject<GWDevicesDiscoveredEventModel>(appEvent.EventArgs.Value);

            IEnumerable<DeviceActivityHistory> allDevices = pollingD.GetAllDevicesActivityRatings();

            var correctDeviceIds = model.AutoDeviceRegistrationDeviceIds.Distinct();
            foreach (string newDeviceId in correctDeviceIds.Except(allDevices.Select(row => row.deviceId)))
            {
                l.LogDebug("HandleNewDevicesDiscovered(): Inserting new device " + LogProtector.Hash(newDeviceId) + " into activity table");
                pollingD.InsertNewDevice(newDeviceId, RESCHEDULING_INCREASE_FACTOR);
            }
        }

        public void HandleGWManualRegisterd(ApplicationEvent appEvent)
        {
            GWManualRegisterdEventModel model = JsonConvert.DeserializeObject<GWManualRegisterdEventModel>(appEvent.EventArgs.Value);

            if (model == null)
            {
                l.LogError($"HandleGWManualRegisterd(): Event arguments are null");
                return;
            }

            // Devices registered as DA are removed from the activity table. Legacy ones are added
            // below if they are not already known.
            if (model.DeviceIdsRegisteredAsDa != null && model.DeviceIdsRegisteredAsDa.Count > 0)
            {
                // Remove from device activity rating db
                l.LogDebug($"HandleGWManualRegisterd(): Removing devices from polling history activity: {string.Join(", ", model.DeviceIdsRegisteredAsDa?.Select(LogProtector.Hash))}");
                pollingD.RemoveDevicesFromPollingActivity(model.DeviceIdsRegisteredAsDa);
            }

            IEnumerable<DeviceActivityHistory> allDevices = pollingD.GetAllDevicesActivityRatings();
            var correctDeviceIds = model.DeviceIdsRegisteredAsLegacy.Distinct();
            foreach (string newDeviceId in correctDeviceIds.Except(allDevices.Select(row => row.deviceId)))
            {
                l.LogDebug("HandleNewDevicesDiscovered(): Inserting new device " + LogProtector.Hash(newDeviceId) + " into activity table");
                pollingD.InsertNewDevice(newDeviceId, RESCHEDULING_INCREASE_FACTOR);
            }
        }


        #endregion

        #region Polling Task Value Calculation

        /// <summary>
        ///     The HandleTaskFinished method is what is triggered when a request to Output Manager for a ScheduledTask is finished.
        ///     It handles the new values of a device and updates its activity rating in the database accordingly.
        /// </summary>
        public async Task<bool> HandleTaskFinished(ApplicationEvent appEvent)
        {
            bool bIncreasedAR = false;

            TempTaskFinishedEventModel model = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(appEvent.EventArgs.Value);

            // Only these poll operations update ratings and poll counts. USB host activity is
            // handled in the branch below, and any other task returns false.
            if (model.OperationTypes.Contains(OperationType.PollForAlerts) || model.OperationTypes.Contains(OperationType.PollForCounters) ||
                model.OperationTypes.Contains(OperationType.PollForCountersNewWifi) || model.OperationTypes.Contains(OperationType.PollForCountersLegacyWifi) ||
                model.OperationTypes.Contains(OperationType.PollForDeviceInformation) || model.OperationTypes.Contains(OperationType.PollForDeviceInformationNewWifi) ||
                model.OperationTypes.Contains(OperationType.PollForDeviceInformationLegacyWifi) || model.OperationTypes.Contains(OperationType.PollForActivity) ||
                model.OperationTypes.Contains(OperationType.PollForAlertsLegacyWifi) || model.OperationTypes.Contains(OperationType.PollForAlertsNewWifi) ||
                // The device worker's (091) polling jobs and forced refreshes.
                model.OperationTypes.Contains(OperationType.DeviceAlertsPolling) || model.OperationTypes.Contains(OperationType.AlertsPollingForced) ||
                model.OperationTypes.Contains(OperationType.CountersPolling) || model.OperationTypes.Contains(OperationType.CountersPollingForced) ||
                model.OperationTypes.Contains(OperationType.TonerCountersPolling) || model.OperationTypes.Contains(OperationType.TonerCountersPollingForced) ||
                model.OperationTypes.Contains(OperationType.DevicePropertiesPolling) || model.OperationTypes.Contains(OperationType.GetFunctionalityPolling))
            {
                // Ratings are read once before the loop. A device inserted in this loop is
                // therefore not in the list if it appears again in the same task.
                IEnumerable<TempOperationResult> taskResult = await taskManagerC.GetTempOpDetails(model.TaskId);
                IEnumerable<DeviceActivityHistory> activeDeviceIds = pollingD.GetAllDevicesActivityRatings();

                var incrementedDeviceIds = new List<string>();
                var devicesPolled = new GWPollingCompletedEventModel(model.TaskId, model.OperationTypes);
                foreach (TempOperationResult opDetail in taskResult)
                {
                    if (opDetail == null || String.IsNullOrWhiteSpace(opDetail.target))
                        continue;

                    string gwpollingTargetId = opDetail.target;
                    PollingJobResult pollingResult = null;
                    try
                    {
                        if (!String.IsNullOrWhiteSpace(opDetail.jsonResult))
                        {
                            var json = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(opDetail.jsonResult);
                            if (json.AdditionalParams != null)
                            {
                                // Only the ConsumableDetails entry of the additional parameters is
                                // read as the polling result.
                                if (json.AdditionalParams.TryGetValue(SubOperationType.ConsumableDetails.ToString(), out var result))
                                {
                                    pollingResult = JsonConvert.DeserializeObject<PollingJobResult>(result);
                                }
                            }

                            // The device worker (091) gives its result as the value of its DevicePolling sub operation.
                            var devicePolling = json.SubOperation?.FirstOrDefault(sub => sub.Type == SubOperationType.DevicePolling)?.Value;
                            if (pollingResult == null && !String.IsNullOrWhiteSpace(devicePolling))
                            {
                                pollingResult = JsonConvert.DeserializeObject<PollingJobResult>(devicePolling);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        l.LogError(e, "HandleTaskFinished(). Exception caught while deserialization of the : " + opDetail.jsonResult);
                    }
                    // Update device status if needed
                    if (pollingResult != null)
                    {
                        DeviceActivityHistory existingDevice = activeDeviceIds.FirstOrDefault(x => x.deviceId == gwpollingTargetId);
                        if (existingDevice != null)
                        {
                            if (await HandlePropertyTasks(pollingResult, gwpollingTargetId, existingDevice.activity_rating, existingDevice.damping_factor))
                            {
                                incrementedDeviceIds.Add(gwpollingTargetId);
                            }
                        }
                        else
                        {
                            // If the device doesn't already exist in the polling activity table, add it
                            pollingD.InsertNewDevice(gwpollingTargetId, RESCHEDULING_INCREASE_FACTOR);
                            await HandlePropertyTasks(pollingResult, gwpollingTargetId, RESCHEDULING_INCREASE_FACTOR, 1);
                        }
                    }

                    // Count the poll for the device
                    if (pollingResult?.JobType == PollingCategory.Counters || model.OperationTypes.Contains(OperationType.PollForCounters))
                    {
                        l.LogDebug("PollingService HandleTaskFinished - incrementing gw_counter_polling_count for deviceId:{0}", LogProtector.Hash(gwpollingTargetId));
                        pollingD.IncrementPollingCounters(gwpollingTargetId);
                        devicesPolled.AddDevice(PollingCategory.Counters, gwpollingTargetId);
                    }
                    // Consumable counts are tied to the legacy WiFi counters operation as well as
                    // to a Consumables job type.
                    if (pollingResult?.JobType == PollingCategory.Consumables || model.OperationTypes.Contains(OperationType.PollForCountersLegacyWifi))
                    {
                        l.LogDebug("PollingService HandleTaskFinished - incrementing gw_consumable_polling_count for deviceId:{0}", LogProtector.Hash(gwpollingTargetId));
                        pollingD.IncrementPollingConsumables(gwpollingTargetId);
                        devicesPolled.AddDevice(PollingCategory.Consumables, gwpollingTargetId);
                    }
                    if (pollingResult?.JobType == PollingCategory.Alerts || model.OperationTypes.Contains(OperationType.PollForAlerts))
                    {
                        l.LogDebug("PollingService HandleTaskFinished - incrementing gw_alert_polling_count for deviceId:{0}", LogProtector.Hash(gwpollingTargetId));
                        pollingD.IncrementPollingAlerts(gwpollingTargetId);
                        devicesPolled.AddDevice(PollingCategory.Alerts, gwpollingTargetId);
                    }
                }

                // Raise GW polling event
                await PublishDeviceEvent(devicesPolled);

                l.LogDebug("HandleTaskFinished(): {0} devices have had AR increase", incrementedDeviceIds.Count);
                bIncreasedAR = true;
            }
            else if (model.OperationTypes.Contains(OperationType.PollForActivityFromUsbHost))
            {
                var devicesPolled = new GWPollingCompletedEventModel(model.TaskId, model.OperationTypes);
                IEnumerable<TempOperationResult> taskResult = await taskManagerC.GetTempOpDetails(model.TaskId);
                foreach (TempOperationResult opDetail in taskResult)
                {
                    string gwpollingTargetId = opDetail.target;
                    var usbDeviceIds = deviceD.GetRegisteredUsbDeviceIds(gwpollingTargetId);
                    // Every USB device registered under the host is counted for counters,
                    // consumables and alerts. The host itself is what the event reports.
                    foreach (var queriedDeviceId in usbDeviceIds)
                    {
                        pollingD.IncrementPollingCounters(queriedDeviceId);
                        pollingD.IncrementPollingConsumables(queriedDeviceId);
                        pollingD.IncrementPollingAlerts(queriedDeviceId);
                    }

                    devicesPolled.AddDevice(PollingCategory.USBDeviceInformation, gwpollingTargetId);
                }

                // Raise GW polling event
                await PublishDeviceEvent(devicesPolled);

                l.LogDebug("HandleTaskFinished(): usb polling was raised for {0} devices", devicesPolled.DeviceIds.Count);
                bIncreasedAR = true;
            }
            return bIncreasedAR;
        }

        /// <summary>
        ///     Reports the event of devices having been polled to the rule manager.
        /// </summary>
        private async Task<HttpResponseMessage> PublishDeviceEvent(GWPollingCompletedEventModel model)
        {
            var deviceEvent = new ApplicationEvent
            {
                EventType = ApplicationEventType.EventGWPollingCompleted,
                EventArgs = new ApplicationEventArgs
                {
                    Value = JsonConvert.SerializeObject(model)
                }
            };

            // The client is resolved from the container on every call rather than using the
            // injected rule manager client.
            var client = IoC.Instance().Get<IRuleManagerClient>();
            var serviceUrl = await client.GetServiceEndpoint();
            string url = RuleRoutes.TaskRouteHelper(serviceUrl.ToString(), "events/report");

            HttpResponseMessage response = await PostHelper.PostRequest(url, deviceEvent);

            return response;
        }

        /// <summary>
        ///     This is the method that updates and calculates a device's new activity rating from current and previous values.
        /// </summary>
        private async Task<bool> HandlePropertyTasks(PollingJobResult result, string deviceId, int prevAR, int dampingFactor)
        {
            double increment = 0;

            if (result?.JobResult != null)
            {
                double newAR = prevAR;  // First we take the initial AR
                double oldAR = newAR;   // We'll save it in oldAR
                foreach (PropertyChangedInfo pc in result.JobResult)
                {
                    increment = CalculateIncrement(deviceId, pc, result.JobType);   // Calculate the increment
                    // The damping factor grows with every update, so repeated changes count less
                    // and less. An Alerts change of 30 on a device with damping 4 adds 30 / 2 =
                    // 15.
                    increment /= Math.Sqrt(dampingFactor);     // Take the square root of the damping factor, and then divide the increment by it
                    newAR += increment;                     // Adjust the AR
                }
                // If it's above 100, we cap it at 100.
                if (newAR > INITIAL_INCREASE_FACTOR)
                    newAR = INITIAL_INCREASE_FACTOR;
                // An empty result list writes nothing, so neither the rating nor the damping
                // factor changes.
                if (result.JobResult.Count() > 0)
                {
                    // This is only the logged difference. The stored value is newAR truncated to
                    // an int.
                    int adjustedAR = (int)(newAR - oldAR);
                    l.LogDebug("HandlePropertyTasks(): Device {0} added {1} AR", LogProtector.Hash(deviceId), adjustedAR);
                    // The prefix increment stores damping + 1, so the next update divides by the
                    // square root of the larger value.
                    pollingD.UpdateDeviceActivityRatings(deviceId, (int)newAR, ++dampingFactor);
                    var propertyEvent = new PropertyEvent();
                    propertyEvent.EventArgs = result.JobResult;
                    await ruleManagerC.ReportPropertyChanged(deviceId, propertyEvent);
                }
            }
            else
            {
                l.LogDebug("HandlePropertyTasks(): polling job on device {0} had error", LogProtector.Hash(deviceId));
            }
            // The result reflects the increment of the last property processed, not the running
            // total.
            return increment > 0;
        }

        /// <summary>
        ///     This is the method that calculates the per-property trigger value for a certain device property change.
        /// </summary>
        private int CalculateIncrement(string deviceId, PropertyChangedInfo change, PollingCategory category)
        {
            int incrementValue = 0;

            // See DevicePropertyWeights class for list of all property weights

            if (!change.NewValue.Equals(change.OldValue))
            {
                string property = change.Property.ToString();

                switch (category)
                {
                    // For alerts, any change counts heavily: 30 for a weighted property and 15
                    // otherwise, whatever the weight table holds.
                    case PollingCategory.Alerts:
                        if (DevicePropertyWeights.Weights.ContainsKey(change.Property.ToString()))
                        {
                            incrementValue += 30;
                        }
                        else
                        {
                            incrementValue += 15;
                        }
                        break;
                    // Device information changes always add 1.
                    case PollingCategory.DeviceInformation:
                        incrementValue += 1;
                        break;
                    // Counters, consumables and other categories use the table weight, or 1 if the
                    // property is not in the table.
                    default:
                        if (DevicePropertyWeights.Weights.ContainsKey(change.Property.ToString()))
                        {
                            incrementValue += DevicePropertyWeights.Weights[change.Property.ToString()];
                        }
                        else
                        {
                            incrementValue += 1;
                        }
                        break;
                }
            }
            return incrementValue;
        }
        #endregion

        #region Helper Methods and Helpers with Obvious Names

        /// <summary>
        ///     Returns all devices' activity ratings, highest rating first.
        /// </summary>
        private IEnumerable<DeviceActivityHistory> GetDevicesOrderedByActivityRating()
        {
            return pollingD.GetAllDevicesActivityRatings().OrderByDescending(row => row.activity_rating);
        }

        /// <summary>
        ///     Runs a query on pJobs - filters out any negative or zero interval times, then proceeeds to
        ///     do a calculation with the system's polltasks history (internally).
        ///     This time it only takes into account the average system load. It doesn't simulate the full system load as in the GetMaximumRequestsPerHour based on interval time
        ///     We need to get the average throughput the system can supply per hour with tasks with the CURRENT polling interval
        ///     The estimation is done per polling task, and it also checks availablity of polling task history from same hour to avoid
        ///     affecting results by peaks or offs.
        /// </summary>

        /// <returns>double - the estimated amount of requests per hour this polling system creates (approximately)</returns>
        /// <remarks>Worst case time complexity: O(4*(|PollingJobs|)</remarks>
        private double EstimateRequestsPerHour()
        {
            int deviceCount = deviceD.GetCountofDevices();
            if (deviceCount == 0)
            {
                l.LogDebug("EstimateRequestsPerHour(): No devices.");
                return 0;
            }
            // Get polling jobs
            IEnumerable<PollingJob> jobs = pollingD.GetPollingJobs();
            if (jobs == null)
            {
                l.LogDebug("EstimateRequestsPerHour(): No polling jobs found");
                return 0;
            }

            // A zero interval would make the 60 / interval term below infinite, so the whole
            // estimate is refused instead.
            if (jobs.Any(job => job.JobDetails.IntervalTime == 0))
            {
                l.LogWarning("EstimateRequestsPerHour(): A polling job with interval = 0 was found");
                throw new InvalidOperationException("One or more polling jobs have interval = 0");
            }

            foreach (PollingJob job in jobs)
            {
                // Accounting counter jobs are sized by the managed device count. All other jobs
                // are sized by the devices their priority selects from the activity history.
                if (job.JobDetails.Category == PollingCategory.AccountingCounters)
                {
                    job.JobSize = _jobDataAccess.GetDeviceManagedCount();
                }
                else
                {
                    IEnumerable<string> devices = pollingD.GetDevicesFromActivityHistory(job.JobDetails.Priority, deviceCount);
                    job.JobSize = devices != null ? devices.Count() : 0;
                }
            }
            l.LogDebug($"EstimateRequestsPerHour(): Estimating RPH on {jobs.Count()} polling jobs");
            // Each job adds devices × runs per hour × category weight. 40 devices polled every 15
            // minutes give 40 × 4 = 160, multiplied by the weight for that category.
            return jobs.Sum(job => job.JobSize * (60 / (double)job.JobDetails.IntervalTime) * PollingConstants.CategoryWeight[job.JobDetails.Category]);
        }

        /// <summary>
        ///     Calculates a basic ScheduleTimes object based on category, interval and increase factor. Higher factors result in less stress on our polling service.
        ///     The function it's using - (a*(1+.25(x-1))) is a cross between a linear and a logarithmic function, far more gradual
        ///     than an exponential one, but not diminishing either.
        /// </summary>
        private PollingInterval GetPollingIntervalInfo(PollingCategory category, int time, int increaseFactor)
        {
            // These here are hardcoded service policies.
            // Scheduling no polling isn't allowed.
            // Urgent, Critical and USB device information categories are not scheduled here.
            if (time == 0 || (PollingCategory.Urgent.Equals(category) || PollingCategory.Critical.Equals(category)
                || PollingCategory.USBDeviceInformation.Equals(category) || increaseFactor < 1 || increaseFactor > 4))
            {
                return null;
            }
            int calculatedInterval;
            // Intervals under an hour grow linearly with the factor: 5 minutes gives 5, 10, 15 and
            // 20 for factors 1 to 4.
            if (time < 60)
                calculatedInterval = time * increaseFactor; // Solely for a starting point, only affects default time for parameter 1
            else
            {
                // Intervals of an hour or more grow by a quarter per factor step: 60 gives 60, 75,
                // 90 and 105, and 720 gives 720, 900, 1080 and 1260.
                double intervalmultiplier = 1 + (0.25 * (increaseFactor - 1)); // 1 + 0.25(increase-1) (linear)*e^(1-(increase-1)) = 
                                                                               // the interval is calculated as a function that's a cross-over between
                                                                               // linear and exponential
                calculatedInterval = Convert.ToInt32(time * intervalmultiplier);
            }
            // The first run is one full interval from now, not immediate.
            var standardInfo = new PollingInterval
            {
                Category = category,
                IntervalTime = calculatedInterval,
                ScheduleTime = DateTime.UtcNow.AddMinutes(calculatedInterval),
                Priority = (PollingPriority)(3 + increaseFactor), // Highest (4), High (5), Medium (6), Low (7)
                DeviceIds = new List<string>()
            };
            return standardInfo;
        }

        /// <summary>
        ///     Schedules a polling job for the category and priority and stores it in place of the previous job.
        /// </summary>
        private bool ScheduleAndInsertPollingJobs(PollingCategory category, int time, int increaseFactor, string previousJobId = null)
        {
            var entry = GetPollingIntervalInfo(category, time, increaseFactor);
            // If the polling interval has no information, we don't give back a task
            if (entry == null)
                return false;

            string jobId = scheduler.SchedulePollingJob(entry);
            // The polling job doesn't poll itself, it schedules the polling tasks and keeps track of the devices.
            var pollingJob = new PollingJob
            {
                JobId = jobId,
                JobDetails = entry,
                JobSize = 0
            };
            bool retVal1 = pollingD.ReplacePollingJob(pollingJob, previousJobId);
            l.LogDebug($"ScheduleAndInsertPollingJobs(). Polling job {jobId} of type {entry.Category}{entry.Priority} at time (UTC+0) {entry.ScheduleTime} with interval {entry.IntervalTime} started and insert result is {retVal1}.");
            return retVal1;
        }

        /// <summary>
        ///     Schedules a recurring polling job for the category and priority and stores it in place of the previous job.
        /// </summary>
        private bool RescheduleRecurringJobs(PollingCategory category, AccCounterPollingSetting accCounterPollingSetting, int time, int increaseFactor, string previousJobId = null)
        {
            var entry = GetPollingIntervalInfo(category, time, increaseFactor);
            // If the polling interval has no information, we don't give back a task
            if (entry == null)
                return false;

            string jobId = scheduler.ScheduleRecurringJob(accCounterPollingSetting, entry);
            // The polling job doesn't poll itself, it schedules the polling tasks and keeps track of the devices.
            var pollingJob = new PollingJob
            {
                JobId = jobId,
                JobDetails = entry,
                JobSize = 0
            };
            bool retVal1 = pollingD.ReplacePollingJob(pollingJob, previousJobId);
            l.LogDebug($"RescheduleRecurringJob(). Polling job {jobId} of type {entry.Category}{entry.Priority} insert result is {retVal1}.");
            return retVal1;
        }

        /// <summary>
        ///     Calculates the system's averag eload in percentage.
        /// </summary>
        /// <returns>double - system load - a "percentage": e.g. 20% usage out of available system resources</returns>
        private double GetSystemLoad()
        {
            l.LogDebug("GetSystemLoad(): Getting system load");
            string scriptPath = Directory.GetCurrentDirectory();
            string query = "'" + scriptPath + "\\lib\\scripts\\readmemandcpu.ps1'";
            string outputPath = "'" + scriptPath + "\\lib\\scripts\\usedResources.txt'";
            string totalPath = "'" + scriptPath + "\\lib\\scripts\\totalMem.txt'";

            string usedPath = System.IO.Path.Combine(scriptPath, "lib\\scripts\\usedResources.txt");
            string allPath = System.IO.Path.Combine(scriptPath, "lib\\scripts\\totalMem.txt");
            // Whitespace in the paths is prefixed with a backtick so PowerShell does not split the
            // arguments.
            query = Regex.Replace(query, "\\s", "` ");
            outputPath = Regex.Replace(outputPath, "\\s", "` ");
            totalPath = Regex.Replace(totalPath, "\\s", "` ");

            // Old output files are deleted first so that results from an earlier run are never
            // read as current.
            if (File.Exists(usedPath) || File.Exists(allPath))
            {
                File.Delete(usedPath);
                File.Delete(allPath);
            }

            string exeFilePath = "C:\\Windows\\System32\\WindowsPowerShell\\v1.0\\powershell.exe";
            if (!File.Exists(exeFilePath))
            {
                throw new Exception();
            }
            try
            {
                string parameterString = "/c powershell -executionpolicy unrestricted " + query + " " + outputPath + " " + totalPath;
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(exeFilePath)
                {
                    Arguments = parameterString
                });
            }
            catch (Exception e1)
            {
                Console.WriteLine(e1.Message);
                throw new Exception();
            }
            // Waits at most 5 × 5 s = 25 s for both files, blocking the thread. Only the
            // used-resources file is required afterwards.
            int loops = 5;
            while (loops > 0)
            {
                if (File.Exists(usedPath) && File.Exists(allPath))
                    break;
                // Give the powerscript a chance to finish
                System.Threading.Thread.Sleep(5000);
                loops--;
            }

            if (!File.Exists(usedPath))
            {
                throw new Exception();
            }

            StreamReader reader = File.OpenText(usedPath);
            string loadLine;
            List<ProcessUsage> usageList = new List<ProcessUsage>();
            try
            {
                while ((loadLine = reader.ReadLine()) != null)
                {
                    string[] Words = Regex.Split(loadLine, "\\s+").Where(c => c != string.Empty).ToArray();
                    ProcessUsage proc = new ProcessUsage();

                    // Each line's second and third whitespace-separated tokens are read as name=value
                    // pairs for CPU and memory.
                    proc.cpuUsage = Double.Parse(Words[1].Substring(Words[1].IndexOf("=") + 1));
                    proc.memoryUsage = Double.Parse(Words[2].Substring(Words[2].IndexOf("=") + 1));
                    usageList.Add(proc);
                }
            }
            finally
            {
                reader.Dispose();
            }
            double totalMemUsage = 0;
            double totalCpuUsage = 0;
            foreach (var useProc in usageList)
            {
                totalCpuUsage += useProc.cpuUsage;
                totalMemUsage += useProc.memoryUsage;
            }

            reader = File.OpenText(allPath);

            double totalMem = 0;
            while ((loadLine = reader.ReadLine()) != null)
            {
                // Only the last line of the total memory file is used.
                totalMem = Double.Parse(loadLine);
            }
            reader.Dispose();
            // Converts the total with a factor of 1024 before taking the percentage: 512 used
            // against a total of 2 gives 100 × 512 / 2048 = 25.
            double avgMemoryUsage = (100 * totalMemUsage) / (totalMem * 1024);
            // The load is whichever is higher, the summed CPU or the memory percentage.
            if (totalCpuUsage > avgMemoryUsage)
            {
                l.LogDebug("GetSystemLoad(): higher cpu load");
                return totalCpuUsage;
            }
            else
            {
                l.LogDebug("GetSystemLoad(): higher mem load");
                return avgMemoryUsage;
            }
        }


        /// <summary>
        ///     RPH : Requests Per Hour.
        ///     The method returns the maximum requests per hour, by estimating the necessary maximum throughput based on historical
        ///     information calculated from previously run polling tasks across all polling categories and priorities
        ///     (until PollingConstants.cHistoricalEntryCount entries were found for that priority)
        ///     and comparing them to the estimated throughput of a current task. The larger the settings are, the lower the
        ///     estimated RPH will be. For the highest setting, not enough historical entries will be found for the appropriate
        ///     category and therefore only, minmal settings will return a sensible RPH average
        /// </summary>
        /// <returns>int - the estimated amount of requests per hour using this polling interval for all polling jobs (approximately)</returns>
        /// <remarks>Worst case time complexity: O(|settings)*O(3|PollingCategory.Priority'|*d)|) </remarks>
        private int GetMaximumRequestsPerHour(Dictionary<PollingCategory, int> settings)
        {            
            IEnumerable<PollingPriority> priorities = Enum.GetValues(typeof(PollingPriority)).Cast<PollingPriority>();
            int result = 0;
            foreach (KeyValuePair<PollingCategory, int> pair in settings)
            {
                var maximumRatePair = new KeyValuePair<PollingPriority, double>(PollingPriority.Urgent, 0);
                IEnumerable<PollingTask> pTasks = new List<PollingTask>();
                List<PollingTask> relevantPTasks = new List<PollingTask>();

                // Collect the AVERAGE historical execution time per priority and the AVERAGE target objects that would be present if the highest priority goal was just hit
                // Collect enough entries via the priority' Set.
                foreach (PollingPriority priority in priorities)
                {
                    // Looks back at least 60 entries, or interval × priority value × history count
                    // if that is larger.
                    int d = Math.Max(this.Map(pair.Value, priority) * PollingConstants.HistoricalEntryCount, 60);                    

                    // Devices and respective priority may have polling tasks (based on category) that are still running and we must take that into account.
                    pTasks = pollingD.GetFinishedPollingTasks(pair.Key, priority, d).ToList();

                    // Only proceed if we have enough buckets
                    if (pTasks.Count() >= PollingConstants.HistoricalEntryCount)
                    {
                        relevantPTasks.AddRange(pTasks);

                        int tObjects = min(pTasks, pair.Value);
                        
                        var maximumRPH = Math.Min(2500, pTasks.Max(task => task.GetTaskDetails().Targets.Count()));


                        // This is the actual polling task's average completion time, and the basis for our forecasting
                        // Get the total execution duration for the task history
                        double averageTime = pTasks.Where(task => task.GetTaskDetails().Targets.Count == maximumRPH).Average(task => (task.FinishTime - task.StartTime).Seconds) / 60;

                        maximumRatePair = maximumRatePair.Value >= averageTime / tObjects ? maximumRatePair : new KeyValuePair<PollingPriority, double>(priority, averageTime / tObjects);
                    }
                }

                // Fix ups
                int trueBuckets = (int)((1 + (maximumRatePair.Value - PollingConstants.OptimalLoadPercentage)) * settings[pair.Key]);
                foreach (PollingTask elem in relevantPTasks)
                {
                    // Get an estimated number of requests per hour and multiply it with the number of targets included in the history task
                    ScheduleTaskRequest req = elem.GetTaskDetails();
                    result += req.Targets.Count() * (trueBuckets / 60) * ((int)elem.Priority) * PollingConstants.CategoryWeight[elem.Category];
                }
            }
            return result;
        }

        /// <summary>
        ///     RPH : Requests Per Hour.
        ///     The method returns the maximum requests per hour, by estimating the necessary maximum throughput based on historical
        ///     information calculated from previously run polling tasks across all polling categories and priorities
        ///     (until PollingConstants.cHistoricalEntryCount entries were found for that priority)
        ///     and comparing them to the estimated throughput of a current task. The larger the settings are, the lower the
        ///     estimated RPH will be. For the highest setting, not enough historical entries will be found for the appropriate
        ///     category and therefore only, minmal settings will return a sensible RPH average
        /// </summary>
        /// <returns>int - the estimated amount of requests per hour using this polling interval for all polling jobs</returns>
        /// <remarks>Worst case time complexity: O(3*n*d*|PollingCategory.Priority'|)) </remarks>

        private int GetMaximumRequestsPerHour()
        {
            int maximumRequestsPerHour = 0;
            IEnumerable<PollingJob> jobs = pollingD.GetPollingJobs();
            if (jobs == null)
            {
                l.LogDebug("GetMaximumRequestsPerHour(): No polling jobs found");
                return 0;
            }
            l.LogDebug($"GetMaximumRequestsPerHour(): Calculating maximum requests based on {jobs.Count()} polling jobs");



            foreach (var job in jobs)
            {
                IEnumerable<PollingTask> pTasks = pollingD.GetFinishedPollingTasks(job.JobDetails.Category, job.JobDetails.Priority, PollingConstants.HistoricalEntryCount);
                l.LogDebug($"GetMaximumRequestsPerHour(): Found {pTasks.Count()} for {job.JobDetails.Category}{job.JobDetails.Priority}");

                // If we can't even generate a minimum amount of buckets for an average... board the job is. It's not getting done.

                if (pTasks.Count() < PollingConstants.HistoricalEntryCount)
                {
                    l.LogDebug("GetMaximumRequestsPerHour(): Not enough historical entries found, skipping this calculation");
                    continue;
                }
                int minInterval = min(pTasks, job.JobDetails.IntervalTime);
                l.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} has a minimum interval of {minInterval} minutes");

                int highestTargets = pTasks.Max(task => task.GetTaskDetails().Targets.Count());
                l.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} has highestTargets of {highestTargets}");

                // TotalSeconds keeps fractions, so a 90-second average becomes 1.5 minutes.
                double averageTime = pTasks.Average(task => (task.FinishTime - task.StartTime).TotalSeconds) / 60;
                l.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} average completion time of trueBuckets set is {averageTime} mins");

                // The runs per hour are truncated before multiplying: 1.5 minutes gives 40 runs,
                // and 40 × 50 targets = 2000, times the category weight.
                int estimatedRatePerHourPerTask = (int)(60 / averageTime) * highestTargets * PollingConstants.CategoryWeight[job.JobDetails.Category];
                l.LogDebug($"GetMaximumRequestsPerHour(): {job.JobDetails.Category}{job.JobDetails.Priority} is at {estimatedRatePerHourPerTask}");
                maximumRequestsPerHour += estimatedRatePerHourPerTask;
            }
            l.LogDebug($"GetMaximumRequestsPerHour(): maximumRequestsPerHour is at {maximumRequestsPerHour}");
            return maximumRequestsPerHour;
        }

        /// <summary>
        ///     Maps polling intervals respective frequency to a per hour world.
        ///     A non-ordered map - returns interval * priority.
        /// </summary>
        private int Map(int interval, PollingPriority priority)
        {
            // Uses the enum's numeric value, so the result depends on the enum order.
            return interval * (int)priority;
        }

        /// <summary>
        ///     Each polltasks are being screened for their minimum execution time. The highest, most chronologically close to the
        ///     current polltask between polltasks is being used as a benchmark. if no proximity execution can be found, the
        ///     default minutes specified in the configuration will be used.
        /// </summary>
        private int min(IEnumerable<PollingTask> e1, int defaultMin)
        {
            int minimum = defaultMin;
            // Returns the smallest positive whole-minute gap between start times compared in
            // sequence. It returns defaultMin when there are fewer than three tasks or no positive
            // gap.
            List<PollingTask> polltasks = e1.OrderBy(task => task.StartTime).ToList();
            int n = e1.Count();
            PollingTask[] arr = polltasks.ToArray();
            for (int i = 1, j = 0; i < n - 1; i++)
            {
                double lag = TimeSpan.FromTicks(arr[i].StartTime.Ticks).Subtract(TimeSpan.FromTicks(arr[j].StartTime.Ticks)).TotalMinutes;
                if (lag > 0)
                    minimum = Math.Min((int)lag, minimum);
                j++;
            }
            return minimum;
        }

        /// <summary>
        ///     Creates a task request object.
        /// </summary>
        private ScheduleTaskRequest CreateTaskRequest(PollingCategory category, IEnumerable<string> ids, PollingPriority priority)
        {
            var targets = new List<OperationTarget>();

            foreach (string id in ids)
{
                // USB polling targets the device application, and every other category targets the
                // device.
                targets.Add(new OperationTarget { Target = id, TargetType = category == PollingCategory.USBDeviceInformation ? TargetType.DeviceApp : TargetType.Device });
            }
            var request = new ScheduleTaskRequest()
            {
                TaskName = category.ToString() + priority.ToString() + "-UTC-" + DateTime.UtcNow.ToString(),
                Persistent = false,
                Operations = new List<Operation>{
                    new Operation {
                        // Every category passed here needs an entry in this map, or the lookup
                        // throws.
                        Type = PollingSchedulerConstants.categoryToOperation[category]
                    }
                },
                Targets = targets,
                Schedule = TaskTrigger.EntityDeviceId,
                TaskType = TaskType.Polling
            };
            return request;
        }

        #endregion

        #region Fields

        // Service info
        private readonly ILogger<IPollingService> l;
        /// <summary>
        /// Static, so every instance shares this lock, while the cached load fields belong to each
        /// instance.
        /// </summary>
        private static readonly object lLock = new object();
        private static readonly object PCO_LOCK_OBJECT = new object();

        // Service dependencies
        private readonly IPollingDataAccess pollingD;
        private readonly IRegistryClient registryC;
        private readonly IPollingScheduler scheduler;
        private readonly IRuleManagerClient ruleManagerC;
        private readonly ITaskManagerClient taskManagerC;
        private readonly IDeviceDataAccess deviceD;

        #endregion
    }
}
