/*
 * Holds two analytics payloads for tasks. TaskGeneralInformation describes one task by id, device
 * count, optional start and finish times and its operations. TaskMaintenanceInformation holds
 * aggregate counts of scheduled, immediate and triggered tasks. Each is tagged with its own
 * DataModelType by its base constructor.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class TaskGeneralInformation : CollectorInfo
    {
        public TaskGeneralInformation() : base(DataModelType.TaskGeneralInformation)
        {
        }
        public int TaskId { get; set; }
        public long DeviceCount { get; set; }
        /// <summary>
        /// StartTime and FinishTime are nullable, so readers must handle a task that has no value
        /// for either.
        /// </summary>
        public DateTime? StartTime { get; set; }
        public DateTime? FinishTime { get; set; }
        public List<OperationTypeCollector> Operations { get; set; }
    }

    public class TaskMaintenanceInformation : CollectorInfo
    {
        public TaskMaintenanceInformation() : base(DataModelType.TaskMaintenanceInformation)
        {
        }

        public long ScheduledTasksCount { get; set; }
        public long TotalCreatedTasksCount { get; set; }
        public long ImmediateCreatedTasksCount { get; set; }
        public long ScheduledCreatedTasksCount { get; set; }
        public long TriggeredCreatedTasksCount { get; set; }
        public long TriggeredTaskCount { get; set; }
    }
}
