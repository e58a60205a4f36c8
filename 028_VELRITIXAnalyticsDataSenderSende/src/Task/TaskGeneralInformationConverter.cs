using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.Analytics.DataModel.Task;
using VELRITIX.Analytics.DataModel.Task.Chunks;
using VELRITIX.Analytics.DataModel.Task.Enums;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Task
{
  /// <summary>
  /// Task information data model converter for Google Analytics
  /// </summary>
  /// <seealso cref="BaseDataModelConverter{TaskGeneralInformation}" />
  internal class TaskGeneralInformationConverter : BaseDataModelConverter<TaskGeneralInformation>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TaskGeneralInformationConverter"/> class.
    /// </summary>
    public TaskGeneralInformationConverter() : base(DataModelType.Task)
    {
    }

    /// <summary>
    /// Converts to event model internally.
    /// </summary>
    /// <param name="dataModel">The data model.</param>
    /// <returns>
    /// Collection of Google Analytics event models
    /// </returns>
    protected override IEnumerable<EventModel> ConvertToEventModelInternal(TaskGeneralInformation dataModel)
    {
      // The aggregate block is emitted only for tasks with more than one operation. A
      // single-operation task produces only its per-operation events. For example, two operations
      // give 3 aggregate events, 2 operation-label events and 2 × 4 per-operation events, 13 in
      // all.
      if (dataModel.Operations.Count() > 1)
      {
        //Add information about the aggregated task
        yield return EventModel.Create(EventCategory.Task, EventAction.Background, EventLabel.OperationsCount, dataModel.Operations.Count());
        // The device count and duration are task-wide values, so they are the same for every
        // operation of the task.
        yield return EventModel.Create(EventCategory.Task, EventAction.Background, EventLabel.DeviceCount, dataModel.DeviceCount);
        yield return EventModel.Create(EventCategory.Task, EventAction.Background, EventLabel.Duration, dataModel.Duration);
        
        //Add information about the individual subtasks
        foreach (var theOperationDetails in dataModel.Operations)
        {
          // This emits one label-only event per subtask under the task category, so the operation
          // mix of a combined task can be counted.
          yield return EventModel.Create(EventCategory.Task, EventAction.Background, GetOperationLabel(theOperationDetails.OperationType));
        }
      }

      // This loop runs for every task, including single-operation ones. Each operation yields
      // exactly four events, in a fixed order: device count, device errors, duration, then
      // completion status.
      foreach (var theOperationDetails in dataModel.Operations)
      {
        // The three mappings run before any of this operation's events are yielded. An unknown
        // operation type or status throws before that operation's events appear, but events
        // already yielded for earlier operations have been produced by then. Because the method is
        // an iterator, this exception surfaces during enumeration, not at the call.
        EventCategory category = GetEventCategory(theOperationDetails.OperationType);
        EventAction action = GetEventAction(theOperationDetails.OperationType);
        EventLabel operationCompletion = GetCompletionStatusLabel(theOperationDetails.CompletionStatus);

        yield return EventModel.Create(category, action, EventLabel.DeviceCount, dataModel.DeviceCount);
        yield return EventModel.Create(category, action, EventLabel.DeviceError, theOperationDetails.DeviceErrors);
        yield return EventModel.Create(category, action, EventLabel.Duration, dataModel.Duration);
        // The completion status is sent as a label with no value, so it is counted by occurrence.
        yield return EventModel.Create(category, action, operationCompletion);
      }
    }

    /// <summary>
    /// Gets the metric label for the specific operation.
    /// </summary>
    /// <param name="operationType">Type of the operation.</param>
    /// <returns>The mapped metric label</returns>
    /// <exception cref="InvalidOperationException">If the operation type is not valid</exception>
    private EventLabel GetOperationLabel(OperationType operationType)
    {
      // This mapping must be kept in step with GetEventCategory. Adding an OperationType to one
      // switch but not the other makes multi-operation tasks throw here or there.
      switch (operationType)
      {
        case OperationType.Counters:
          return EventLabel.Counters;
        case OperationType.Alerts:
          return EventLabel.Alerts;
        case OperationType.Info:
          return EventLabel.DevInfo;
        case OperationType.Discovery:
          return EventLabel.Discovery;
        case OperationType.Logo:
          return EventLabel.Logo;
        case OperationType.Toner:
          return EventLabel.Toner;
        case OperationType.Walkup:
          return EventLabel.Walkup;
        default:
          throw new InvalidOperationException($"The operation is not defined [{operationType}]");
      }
    }

    /// <summary>
    /// Gets the metric event category for the specific operation.
    /// </summary>
    /// <param name="operationType">Type of the operation.</param>
    /// <returns>The mapped event category</returns>
    /// <exception cref="System.InvalidOperationException">If the operation type is not valid</exception>
    private EventCategory GetEventCategory(OperationType operationType)
    {
      switch (operationType)
      {
        case OperationType.Counters:
          return EventCategory.TaskCounters;
        case OperationType.Alerts:
          return EventCategory.TaskAlerts;
        case OperationType.Info:
          return EventCategory.TaskInfo;
        case OperationType.Discovery:
          return EventCategory.TaskDiscovery;
        case OperationType.Logo:
          return EventCategory.TaskLogo;
        case OperationType.Toner:
          return EventCategory.TaskToner;
        case OperationType.Walkup:
          return EventCategory.TaskWalkup;
        default:
          throw new InvalidOperationException($"The operation is not defined [{operationType}]");
      }
    }

    /// <summary>
    /// Gets the event action for the specific operation.
    /// </summary>
    /// <param name="operationType">The operation type.</param>
    /// <returns>An event action</returns>
    private EventAction GetEventAction(OperationType operationType)
    {
      // Only Counters operations get their own action. Every other operation type shares the
      // Background action and is told apart by its category.
      if (operationType == OperationType.Counters)
      {
        return EventAction.TaskCounters;
      }

      return EventAction.Background;
    }

    /// <summary>
    /// Gets the completion status metric label.
    /// </summary>
    /// <param name="completionStatus">The completion status.</param>
    /// <returns>The mapped metric label</returns>
    /// <exception cref="InvalidOperationException">If the completion status is not valid</exception>
    private EventLabel GetCompletionStatusLabel(CompletionStatus completionStatus)
    {
      // Any status other than Finished, Terminated or Canceled throws, which ends enumeration of
      // the remaining events for this task.
      switch (completionStatus)
      {
        case CompletionStatus.Finished:
          return EventLabel.Finished;
        case CompletionStatus.Terminated:
          return EventLabel.Terminated;
        case CompletionStatus.Canceled:
          return EventLabel.Canceled;
        default:
          throw new InvalidOperationException($"The status is not defined [{completionStatus}]");
      }
    }
  }
}
