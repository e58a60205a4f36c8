using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// When and on which targets a task would run, to find the tasks it conflicts with.
    /// </summary>
    [DataContract(Name = "taskScheduleDetailsRequest")]
    public class TaskScheduleDetailsRequest
    {
        [DataMember(Name = "targets")]
        public List<OperationTarget> Targets { get; set; }

        [DataMember(Name = "runSchedule")]
        public TaskRunSchedule RunSchedule { get; set; }

        [DataMember(Name = "scheduledTime")]
        public long ScheduledTime { get; set; }

        [DataMember(Name = "triggerDefinition")]
        public TriggerDefinition TriggerDefinition { get; set; }
    }
}
