/*
 * Holds the job-argument key names shared by the scheduler and its jobs. It also holds lookup
 * tables from polling categories to task operation types and from recurring frequencies to
 * scheduler schedule types.
 */
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Scheduler.Environment.Models;
using System.Collections.Generic;
using OBROVIK.Utility.Scheduler.Environment;

namespace VELRITIX.Manager.Polling.Scheduler
{
    public class PollingSchedulerConstants
    {
        /// <summary>
        /// PollingJob and RecurringJob read these same strings back from the job data map, so
        /// changing one breaks that lookup unless the jobs change too.
        /// </summary>
        public const string PollCategory = "category";
        public const string DeviceIds = "deviceIds";
        public const string Priority = "priority";

        /// <summary>
        /// Covers ten categories, and AccountCounters has no entry, so an indexer lookup for it
        /// would throw.
        /// </summary>
        public static Dictionary<PollingCategory, OperationType> categoryToOperation = new Dictionary<PollingCategory, OperationType>() {
            {PollingCategory.DeviceAlerts, OperationType.DeviceAlertsPolling},
            {PollingCategory.Counters, OperationType.CountersPolling},
            {PollingCategory.TonerLevel, OperationType.TonerCountersPolling},
            {PollingCategory.DeviceInformation, OperationType.DevicePropertiesPolling},
            {PollingCategory.Standard, OperationType.DeviceStatus},
            {PollingCategory.Suppliers, OperationType.Consumables},
            {PollingCategory.JobStatus, OperationType.JobsInfo},
            {PollingCategory.JobErrors, OperationType.JobsError},
            {PollingCategory.UserAlerts, OperationType.PollAlert },
            {PollingCategory.ScheduleDeliveryRefresh, OperationType.ScheduledDelivery }
        };

        /// <summary>
        /// Only these three frequencies are mapped, and ScheduleRecurringJob indexes this map, so
        /// it throws for any other value.
        /// </summary>
        public static readonly Dictionary<RecurringTaskScheduleType, ScheduleType> RecurringFrequencyMap = new Dictionary<RecurringTaskScheduleType, ScheduleType>()
        {
            { RecurringTaskScheduleType.Daily, ScheduleType.Daily },
            { RecurringTaskScheduleType.Weekly, ScheduleType.Weekly },
            { RecurringTaskScheduleType.Monthly, ScheduleType.Monthly }
        };
    }
}
