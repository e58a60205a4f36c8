using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Polling
{
    /// <summary>
    /// Account counter polling schedule; IsValid on the request requires ScheduleTime above zero
    /// and matching day lists.
    /// </summary>
    [DataContract(Name = "accCounterPollingSetting")]
    public class AccCounterPollingSetting
    {
        /// <summary>
        /// Polling Time
        /// </summary>
        [DataMember(Name = "scheduleTime")]
        public long ScheduleTime { get; set; }

        /// <summary>
        /// Schedule frequency
        /// </summary>
        [DataMember(Name = "frequency")]
        public RecurringTaskScheduleType Frequency { get; set; }

        /// <summary>
        /// Days of Week
        /// </summary>
        [DataMember(Name = "daysOfWeek")]
        public IEnumerable<DayOfWeek> DaysOfWeek { get; set; }

        /// <summary>
        /// Days of month
        /// </summary>
        [DataMember(Name = "daysOfMonth")]
        public IEnumerable<int> DaysOfMonth { get; set; }
    }
}
