/*
 * Adds one TaskMaintenanceInformation entry of task counters to the model and returns that model
 * for the next collector. The created-task counters are limited to tasks created since FromTime,
 * while ScheduledTasksCount and TriggeredTaskCount are read with no time filter.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Utility.Ioc;
using System;
using System.Threading.Tasks;

namespace VELRITIX.Analytics.DataCollector.Task
{
    public class TaskMaintenanceInfoCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var collector = IoC.Instance().Get<IDataCollector>();
            TaskMaintenanceInformation taskMaintenance = new TaskMaintenanceInformation();

            taskMaintenance.ImmediateCreatedTasksCount = collector.GetImmediateCreatedTasksTypeCount(FromTime);
            taskMaintenance.ScheduledCreatedTasksCount = collector.GetScheduledCreatedTasksTypeCount(FromTime);
            taskMaintenance.TriggeredCreatedTasksCount = collector.GetTriggeredCreatedTaskTypeCount(FromTime);
            // These two counters take no FromTime, so they reflect every scheduled or triggered
            // task regardless of the collection window.
            taskMaintenance.ScheduledTasksCount = collector.GetScheduledTasksCount();
            taskMaintenance.TriggeredCreatedTasksCount = collector.GetTriggeredCreatedTaskTypeCount(FromTime);
            taskMaintenance.TotalCreatedTasksCount = collector.GetTotalCreatedTasksCount(FromTime);
            taskMaintenance.TriggeredTaskCount = collector.GetTriggeredTasksCount();

            // Exactly one entry is appended per run, so collecting this type twice in one request
            // adds two entries.
            model.CollectedInformation.Add(taskMaintenance);

            return model;
        }
    }
}
