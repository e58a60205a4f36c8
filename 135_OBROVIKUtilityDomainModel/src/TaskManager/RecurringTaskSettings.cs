/*
 * Holds how a recurring task repeats: a frequency plus an array of weekdays and an array of month
 * days.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Recurring task settings.
    /// </summary>
    [DataContract(Name = "recurringTaskSettings")]
    public class RecurringTaskSettings
    {
        [DataMember(Name = "frequency")]
        public RecurringTaskScheduleType Frequency { get; set; }

        /// <summary>
        /// Uses System.DayOfWeek, where Sunday is 0 and Saturday is 6.
        /// </summary>
        [DataMember(Name = "daysOfWeek")]
        public DayOfWeek[] DaysOfWeek { get; set; }

        /// <summary>
        /// Any int is accepted here; nothing in this type limits the range.
        /// </summary>
        [DataMember(Name = "daysOfMonth")]
        public int[] DaysOfMonth { get; set; }
    }
}
