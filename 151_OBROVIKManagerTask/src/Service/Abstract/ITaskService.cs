using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace OBROVIK.Manager.Task.Service.Abstract
{
    /// <summary>
    /// Stores, schedules and runs tasks, hands their operations to the workers and keeps the
    /// progress and results the workers report.
    /// </summary>
    public interface ITaskService
    {
        /// <summary>Stores a new task and schedules it; returns its id.</summary>
        int CreateTask(CreateTask createTask);

        /// <summary>Replaces a task not run yet and schedules it again.</summary>
        bool EditTask(int taskId, CreateTask createTask);

        /// <summary>Deletes tasks that are not running.</summary>
        bool DeleteTasks(int[] taskIds);

        /// <summary>Enables or disables tasks.</summary>
        bool EnableTasks(int[] taskIds, bool enable);

        /// <summary>Cancels tasks; returns the number of tasks changed.</summary>
        int UpdateTaskToCancelled(int[] taskIds);

        /// <summary>The stored task, or null.</summary>
        TaskListResult GetTaskByTaskId(int taskId);

        /// <summary>One page of the task list.</summary>
        TaskListUiResponse GetTaskListByType(GetTaskListRequest request, string language);

        /// <summary>A task with the operations of all its devices.</summary>
        TaskDetailsResult GetTaskDetails(int taskId, bool includeResult);

        /// <summary>A task with the operations of one device.</summary>
        TaskDetailsResult GetTaskDetailsByDeviceId(int taskId, string deviceId, bool includeResult);

        /// <summary>How far a task is, in percent.</summary>
        TaskStatusResult GetTaskProgress(int taskId);

        /// <summary>The stored results of the operations of a task, per target.</summary>
        List<TempOperationResult> GetTempOperationResults(int taskId);

        /// <summary>The value an operation of the task stored for <paramref name="subOperationType"/>, or null.</summary>
        string GetSubOperationResult(int taskId, SubOperationType subOperationType);

        /// <summary>The operations of a task as rows of the result download.</summary>
        List<OperationDetailsDownload> GetOperationDetailsForDownload(int taskId);

        /// <summary>Tasks in conflict with a stored task.</summary>
        List<ConflictingTasks> GetConflictingTasks(int taskId);

        /// <summary>Tasks in conflict with a task about to be scheduled.</summary>
        List<ConflictingTasks> GetConflictingTasks(TaskScheduleDetailsRequest request, int excludedTaskId);

        /// <summary>Starts a task: its operations become available to the workers.</summary>
        void ExecuteTask(int taskId);

        /// <summary>Starts a triggered task on the given targets.</summary>
        void ExecuteTriggeredTask(int taskId, IEnumerable<OperationTarget> targets);

        /// <summary>
        /// Assigns the next waiting operation of <paramref name="operationType"/>; an
        /// <see cref="AssignOperationResult.OperationId"/> of 0 means nothing is waiting.
        /// </summary>
        AssignOperationResult RequestAssignOperation(OperationType operationType);

        /// <summary>Stores the progress a worker reported; returns the number of operations changed.</summary>
        int ReportOperationProgress(OperationProgressUpdate operationProgress);

        /// <summary>Stores the result a worker reported; returns the number of operations changed.</summary>
        int NotifyOperationFinished(OperationStatusUpdate operationStatus);
    }
}
