using System.Collections.Generic;
using System.Threading.Tasks;
using VELRITIX.Analytics.DataModel.Task;
using VELRITIX.Analytics.DataModel.Task.Chunks;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Task
{
  /// <summary>
  /// Task maintenance information data model converter for Google Analytics
  /// </summary>
  /// <seealso cref="BaseDataModelConverter{TaskMaintenanceInformation}" />
  internal class TaskMaintenanceInformationConverter : BaseDataModelConverter<TaskMaintenanceInformation>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TaskMaintenanceInformationConverter"/> class.
    /// </summary>
    public TaskMaintenanceInformationConverter() : base(DataModelType.TaskMaintenance)
    {
    }

    /// <summary>
    /// Converts to event model internally.
    /// </summary>
    /// <param name="dataModel">The data model.</param>
    /// <returns>
    /// Collection of Google Analytics event models
    /// </returns>
    protected override IEnumerable<EventModel> ConvertToEventModelInternal(TaskMaintenanceInformation dataModel)
    {
      // Exactly six events are always emitted, in this order, each carrying its count as the
      // value, including zeros.
      yield return EventModel.Create(EventCategory.TaskMaintenance, EventAction.Task, EventLabel.Triggered, dataModel.TriggeredTasksCount);
      yield return EventModel.Create(EventCategory.TaskMaintenance, EventAction.Task, EventLabel.Scheduled, dataModel.ScheduledTasksCount);
      yield return EventModel.Create(EventCategory.TaskMaintenance, EventAction.Task, EventLabel.CreatedTotalTask, dataModel.TotalCreatedTasksCount);
      yield return EventModel.Create(EventCategory.TaskMaintenance, EventAction.Task, EventLabel.CreatedImmediateTasks, dataModel.ImmediateCreatedTasksCount);
      yield return EventModel.Create(EventCategory.TaskMaintenance, EventAction.Task, EventLabel.CreatedScheduledTasks, dataModel.ScheduledCreatedTasksCount);
      yield return EventModel.Create(EventCategory.TaskMaintenance, EventAction.Task, EventLabel.CreatedTriggeredTasks, dataModel.TriggeredCreatedTasksCount);
    }
  }
}
