using VELRITIX.Manager.Discovery.Handlers;
using VELRITIX.Manager.Discovery.Helpers;
using VELRITIX.Manager.Discovery.Scheduler;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using OBROVIK.Utility.Scheduler.Environment.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Manager.Discovery.Services
{
    /// <summary>
    /// The DiscoveryManager class. Starts discovery tasks with the task manager, on request or from
    /// the discovery jobs it keeps in the clustered scheduler (<see cref="DiscoveryJob"/>).
    /// </summary>
    public class DiscoveryManager : IDiscoveryManager
    {
        // Keys of the discovery job's data map, as DiscoveryJob reads them.
        private const string DiscoveryDetailsKey = "DiscoveryDetails";
        private const string CreatedByKey = "CreatedBy";
        private const string AddedJobKey = "AddedJob";

        /// <summary>
        /// Returned for "no discovery task" (no active task, or a discovery only scheduled).
        /// </summary>
        private const int NoTaskId = -1;

        private readonly ILogger<DiscoveryManager> logger;
        private readonly IRegistryClient registryClient;
        private readonly object activeTaskLock = new object();
        private int activeDiscoveryTaskId = NoTaskId;

        public DiscoveryManager(ILogger<DiscoveryManager> logger, IRegistryClient registryClient)
        {
            this.logger = logger;
            this.registryClient = registryClient;
        }

        private ILocalNetworkAddressesProvider networkAddressesProvider;
        private IDiscoveryTaskScheduler discoveryTaskScheduler;

        /// <summary>
        /// Finds the devices answering on the local network; made on first use, because it takes
        /// its logger from the IoC container.
        /// </summary>
        internal ILocalNetworkAddressesProvider NetworkAddressesProvider
        {
            get => networkAddressesProvider ??= new LocalNetworkAddressesProvider();
            set => networkAddressesProvider = value;
        }

        /// <summary>
        /// Hands discovery tasks to the task manager; made on first use, like the provider.
        /// </summary>
        internal IDiscoveryTaskScheduler DiscoveryTaskScheduler
        {
            get => discoveryTaskScheduler ??= new DiscoveryTaskScheduler();
            set => discoveryTaskScheduler = value;
        }

        private static IClusteredScheduler Scheduler => IoC.Instance().Get<IClusteredScheduler>();

        /// <summary>
        /// A discovery without automatic discovery runs at once and its task id is returned; one
        /// with a schedule is stored as a discovery job and -1 is returned.
        /// </summary>
        public async Task<int> ScheduleDiscovery(DiscoveryDetails discoveryDetails, string createdBy)
        {
            if (discoveryDetails.AutomaticDiscovery == null)
            {
                return await InitiateDiscovery(discoveryDetails, createdBy);
            }

            var jobName = AddDiscoveryTask(discoveryDetails, createdBy);
            logger.LogDebug($"ScheduleDiscovery(): discovery scheduled as job {jobName}");
            return NoTaskId;
        }

        /// <summary>
        /// Collects the targets of every discovery method given (local network, addresses, ranges,
        /// imported addresses), each address once, and schedules one immediate discovery task on
        /// them; the task id becomes the active discovery task.
        /// </summary>
        public async Task<int> InitiateDiscovery(DiscoveryDetails discoveryDetails, string createdBy)
        {
            var targets = new List<OperationTarget>();

            if (discoveryDetails.ByLocalNetwork != null)
            {
                var localTargets = await NetworkAddressesProvider.GetLocalNetworkTargetsForDiscovering(discoveryDetails);
                if (localTargets != null)
                {
                    targets.AddRange(localTargets);
                }
            }

            var addresses = new List<string>();
            if (discoveryDetails.ByAddresses?.Addresses != null)
            {
                addresses.AddRange(discoveryDetails.ByAddresses.Addresses);
            }

            if (discoveryDetails.ByRangesAddresses?.RangesAddresses != null)
            {
                foreach (var range in discoveryDetails.ByRangesAddresses.RangesAddresses)
                {
                    addresses.AddRange(IpHelper.GetIPRange(range.StartIp, range.EndIp));
                }
            }

            if (discoveryDetails.ByImportingAddresses?.Addresses != null)
            {
                addresses.AddRange(discoveryDetails.ByImportingAddresses.Addresses);
            }

            targets.AddRange(addresses
                .Where(a => !string.IsNullOrWhiteSpace(a))
                .Select(a => new OperationTarget { Target = a.Trim(), TargetType = TargetType.IpAddr }));

            // One target per address, the first source that named it wins.
            var distinctTargets = targets
                .Where(t => t != null && !string.IsNullOrEmpty(t.Target))
                .GroupBy(t => t.Target)
                .Select(g => g.First())
                .ToList();

            logger.LogDebug($"InitiateDiscovery(): {distinctTargets.Count} targets");

            var taskId = await DiscoveryTaskScheduler.ScheduleImmediateDiscoveryTask(discoveryDetails, distinctTargets, createdBy);
            lock (activeTaskLock)
            {
                activeDiscoveryTaskId = taskId;
            }

            return taskId;
        }

        /// <summary>
        /// The task id of the last discovery started, while the task manager has not finished or
        /// cancelled it; otherwise -1.
        /// </summary>
        public int GetActiveDiscoveryTaskId()
        {
            int taskId;
            lock (activeTaskLock)
            {
                taskId = activeDiscoveryTaskId;
            }

            if (taskId == NoTaskId)
            {
                return NoTaskId;
            }

            try
            {
                var details = IoC.Instance().Get<ITaskManagerClient>().GetTaskDetails(taskId).Result;
                var statusId = details?.TaskDetails?.StatusId;
                if (statusId == null || TaskManagerHelper.IsCompletedStatus((Status)statusId.Value) || statusId == (int)Status.Cancelled)
                {
                    ClearActiveTask(taskId);
                    return NoTaskId;
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"GetActiveDiscoveryTaskId(): task {taskId}: {ex}");
            }

            return taskId;
        }

        /// <summary>
        /// Number of discovery jobs that have a run still to come.
        /// </summary>
        public async Task<int> GetScheduledDiscoveryTasksCount()
        {
            var count = 0;
            foreach (var jobName in Scheduler.GetJobIds<DiscoveryJob>())
            {
                var triggers = await Scheduler.GetTriggersForJob<DiscoveryJob>(jobName);
                if (triggers != null && triggers.Any(t => t.GetNextFireTimeUtc() != null))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Job name and label of every stored discovery job.
        /// </summary>
        public Task<IEnumerable<DiscoveryBaseInfo>> GetDiscoveryScheduledTasks()
        {
            var result = new List<DiscoveryBaseInfo>();
            foreach (var jobName in Scheduler.GetJobIds<DiscoveryJob>())
            {
                var details = GetStoredDetails(jobName);
                if (details != null)
                {
                    result.Add(new DiscoveryBaseInfo { JobName = jobName, Label = details.Label });
                }
            }

            return Task.FromResult<IEnumerable<DiscoveryBaseInfo>>(result);
        }

        /// <summary>
        /// A copy of the discovery details stored with the job (callers may change it freely);
        /// null when there is no such job.
        /// </summary>
        public Task<DiscoveryDetails> GetDiscoveryJob(string jobName)
        {
            return Task.FromResult(Copy(GetStoredDetails(jobName)));
        }

        public void DeleteDiscoveryJobs(IEnumerable<string> jobNames)
        {
            Scheduler.UnscheduleJobs<DiscoveryJob>(jobNames);
        }

        /// <summary>
        /// Runs the stored discovery job now; returns the task id, or -1 when there is no such job.
        /// </summary>
        public async Task<int> RunDiscoveryTask(string jobName, string createdBy)
        {
            var details = Copy(GetStoredDetails(jobName));
            if (details == null)
            {
                logger.LogWarning($"RunDiscoveryTask(): job {jobName} not found");
                return NoTaskId;
            }

            return await InitiateDiscovery(details, createdBy);
        }

        /// <summary>
        /// Stores the discovery as a discovery job; returns the job name. With a schedule the job
        /// runs the discovery at its times; without one it is run once at once as an added job
        /// (which discovers nothing) and is kept, to be run by name.
        /// </summary>
        public string AddDiscoveryTask(DiscoveryDetails discoveryDetails, string createdBy)
        {
            var schedule = discoveryDetails.AutomaticDiscovery?.Schedule;
            var arguments = new JobArguments
            {
                Arguments = new Dictionary<string, object>
                {
                    { DiscoveryDetailsKey, discoveryDetails },
                    { CreatedByKey, createdBy ?? string.Empty },
                    { AddedJobKey, schedule == null }
                }
            };

            var jobSchedule = schedule == null
                ? new JobSchedule { Type = ScheduleType.Single }
                : ToJobSchedule(schedule);

            return Scheduler.ScheduleJob<DiscoveryJob>(arguments, jobSchedule, true);
        }

        public async Task<DiscoveryStatus> GetDiscoveryTaskStatus(int taskId)
        {
            var details = await IoC.Instance().Get<ITaskManagerClient>().GetTaskDetails(taskId);
            return new DiscoveryStatus
            {
                TaskId = taskId,
                StatusId = details?.TaskDetails?.StatusId,
                PercentageDone = details?.TaskDetails?.PercentageDone ?? 0
            };
        }

        /// <summary>
        /// Reports the devices the finished discovery task found as NewDevicesDiscovered, so the
        /// polling manager takes them up, and ends the task's time as active discovery task.
        /// </summary>
        public void CreateDiscoveryTaskFinishedNotification(int taskId)
        {
            ClearActiveTask(taskId);

            var deviceIds = GetDiscoveredDevices(taskId).Result.ToList();
            if (deviceIds.Count == 0)
            {
                logger.LogDebug($"CreateDiscoveryTaskFinishedNotification(): task {taskId}: no devices discovered");
                return;
            }

            var eventArgs = new DevicesDiscoveredEventModel
            {
                EventType = ApplicationEventType.NewDevicesDiscovered,
                DeviceIds = deviceIds
            };
            var applicationEvent = new ApplicationEvent
            {
                EventType = ApplicationEventType.NewDevicesDiscovered,
                EventArgs = new ApplicationEventArgs { Value = JsonConvert.SerializeObject(eventArgs) }
            };

            var reported = IoC.Instance().Get<IRuleManagerClient>().ReportEvent(applicationEvent).Result;
            logger.LogDebug($"CreateDiscoveryTaskFinishedNotification(): task {taskId}: {deviceIds.Count} devices reported: {reported}");
        }

        public DiscoveryDetails GetDefaultDiscoverySettings(bool isPasswordsRequired = false)
        {
            return DefaultConfigurationHandler.GetDefaultDiscoverySettings(isPasswordsRequired);
        }

        /// <summary>
        /// The ids of the devices the discovery task's operations found (successful job results
        /// naming a device, as 095's worker reports them), each once.
        /// </summary>
        public async Task<IEnumerable<string>> GetDiscoveredDevices(int taskId)
        {
            var details = await IoC.Instance().Get<ITaskManagerClient>().GetTaskDetailsWithResult(taskId);
            var deviceIds = new List<string>();
            foreach (var operation in (details?.DeviceOperations ?? new List<DeviceOperationsDetails>())
                .SelectMany(d => d.OperationDetails ?? new List<OperationResult>()))
            {
                if (string.IsNullOrEmpty(operation.ResultJson))
                {
                    continue;
                }

                try
                {
                    // The worker hands its job result on under "Result" of the operation's result.
                    var operationResult = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(operation.ResultJson);
                    var jobResult = operationResult?.AdditionalParams != null && operationResult.AdditionalParams.TryGetValue("Result", out var result)
                        ? JsonConvert.DeserializeObject<DiscoveryJobResult>(result)
                        : null;
                    if (jobResult != null
                        && jobResult.JobResult == OBROVIK.Utility.DomainModel.Discovery.Enums.DiscoveryResultType.Success
                        && !string.IsNullOrEmpty(jobResult.DeviceId))
                    {
                        deviceIds.Add(jobResult.DeviceId);
                    }
                }
                catch (JsonException ex)
                {
                    logger.LogDebug($"GetDiscoveredDevices(): task {taskId}: operation {operation.OperationId}: {ex.Message}");
                }
            }

            return deviceIds.Distinct().ToList();
        }

        private void ClearActiveTask(int taskId)
        {
            lock (activeTaskLock)
            {
                if (activeDiscoveryTaskId == taskId)
                {
                    activeDiscoveryTaskId = NoTaskId;
                }
            }
        }

        private static DiscoveryDetails GetStoredDetails(string jobName)
        {
            var arguments = Scheduler.GetJobArguments<DiscoveryJob>(jobName);
            if (arguments?.Arguments == null
                || !arguments.Arguments.TryGetValue(DiscoveryDetailsKey, out var details))
            {
                return null;
            }

            return details as DiscoveryDetails;
        }

        private static DiscoveryDetails Copy(DiscoveryDetails details)
        {
            return details == null
                ? null
                : JsonConvert.DeserializeObject<DiscoveryDetails>(JsonConvert.SerializeObject(details));
        }

        /// <summary>
        /// The job schedule of a discovery schedule: its time of day (HH:mm, local time) from
        /// today on, on its weekday for a weekly one and its day for a monthly one; a one-off one
        /// runs once at that time.
        /// </summary>
        private static JobSchedule ToJobSchedule(DiscoverySchedule schedule)
        {
            var time = DateTime.ParseExact(schedule.Time, new[] { "H:mm", "HH:mm", "H:mm:ss", "HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None).TimeOfDay;
            var start = DateTime.Today.Add(time);

            if (schedule.Mode == RecurrenceMode.Once)
            {
                return new JobSchedule { Type = ScheduleType.Single, JobStartTime = start };
            }

            if (schedule.Mode == RecurrenceMode.Monthly)
            {
                return new JobSchedule { Type = ScheduleType.Monthly, JobStartTime = start, DayOfMonth = schedule.MonthDay };
            }

            var jobSchedule = new JobSchedule
            {
                Type = EnumConverter.RecurrenceModeToScheduleType(schedule.Mode),
                JobStartTime = start
            };
            if (jobSchedule.Type == ScheduleType.RepeatWeek)
            {
                jobSchedule.DayOfWeeks = new[] { EnumConverter.WeekdayToDayOfWeek(schedule.Weekday) };
            }

            return jobSchedule;
        }
    }
}
