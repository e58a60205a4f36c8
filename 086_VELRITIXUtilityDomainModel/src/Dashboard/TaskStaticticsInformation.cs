/*
 * Carries task counts for the dashboard as a data contract: active, scheduled and completed task
 * counts plus an optional progress value.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Dashboard
{
    [DataContract(Name = "taskStaticticsInformation")]
    public sealed class TaskStaticticsInformation
    {
        private int _activeTaskCount;
        private int? _activeTaskAverageProgress;
        private int _scheduledTaskCount;
        private int _completedTaskCount;

        [DataMember(Name = "activeTaskCount")]
        public int ActiveTaskCount
        {
            get { return _activeTaskCount; }
            set { _activeTaskCount = value; }
        }

        [DataMember(Name = "activeTaskAverageProgress")]
        public int? ActiveTaskAverageProgress
        {
            get { return _activeTaskAverageProgress; }
            set { _activeTaskAverageProgress = value; }
        }

        [DataMember(Name = "scheduledTaskCount")]
        public int ScheduledTaskCount
        {
            get { return _scheduledTaskCount; }
            set { _scheduledTaskCount = value; }
        }

        /// <summary>
        /// The wire name is completedTaskcount with a lower-case c; data contract names are
        /// case-sensitive, so consumers have to use that exact key.
        /// </summary>
        [DataMember(Name = "completedTaskcount")]
        public int CompletedTaskCount
        {
            get { return _completedTaskCount; }
            set { _completedTaskCount = value; }
        }

        /// <summary>
        /// ToString leaves out ActiveTaskAverageProgress; e.g. 2 active, 1 scheduled and 5
        /// completed give activeTaskCount=2, scheduledTaskCount=1, completedTaskCount=5.
        /// </summary>
        public override string ToString()
        {
            return $"activeTaskCount={ActiveTaskCount}, scheduledTaskCount={ScheduledTaskCount}, completedTaskCount={CompletedTaskCount}";
        }
    }
}
