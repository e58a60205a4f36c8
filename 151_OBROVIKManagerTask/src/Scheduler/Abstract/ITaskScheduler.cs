using System;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Task.Scheduler.Abstract
{
    /// <summary>
    /// Starts stored tasks at their time through the clustered scheduler.
    /// </summary>
    public interface ITaskScheduler
    {
        /// <summary>Runs the task once at <paramref name="startTime"/> (now if it has passed); returns the job id.</summary>
        string ScheduleTask(int taskId, DateTime startTime);

        /// <summary>Runs the task repeatedly as the settings say, first at <paramref name="startTime"/>; returns the job id.</summary>
        string ScheduleRecurringTask(int taskId, DateTime startTime, RecurringTaskSettings settings);

        /// <summary>Removes the jobs of the task.</summary>
        void UnscheduleTask(int taskId);
    }
}
