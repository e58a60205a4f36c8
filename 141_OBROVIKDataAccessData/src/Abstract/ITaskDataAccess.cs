using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Stored tasks, their operations and the counts the analytics read from them.
    /// </summary>
    public interface ITaskDataAccess
    {
        /// <summary>
        /// Stores a new task; returns its id.
        /// </summary>
        int CreateTask(CreateTask createTask);

        bool EditTask(int taskId, CreateTask createTask);

        bool DeleteTasks(int[] taskIds);

        /// <summary>
        /// Marks the tasks as cancelling; returns the number of tasks changed.
        /// </summary>
        int UpdateTaskToCancelling(int[] taskIds);

        /// <summary>
        /// Sets the status of the task once all its operations have finished; returns the number
        /// of tasks changed.
        /// </summary>
        int UpdateTaskStatusAfterAllOperationsFinished(int taskId, int status);

        TaskListResult GetTaskByTaskId(int taskId);

        List<TaskListResult> GetTasksByIds(int[] taskIds);

        Dictionary<int, Status> GetTasksStatus(int[] taskIds);

        TaskListUiResponse GetTasksByType(GetTaskListRequest request, string userLogin, string language);

        /// <summary>
        /// The stored JSON definition of the task.
        /// </summary>
        string GetJsonDefinition(int taskId);

        List<TaskListResult> GetAllPersistentTasks();

        /// <summary>
        /// Stores a new operation; returns its id.
        /// </summary>
        int CreateOperation(CreateOperation createOperation);

        /// <summary>
        /// Stores the reported progress; returns the number of operations changed.
        /// </summary>
        int UpdateOperationProgress(OperationProgressUpdate operationProgress);

        int UpdateOperationStatus(OperationStatusUpdate operationStatus);

        List<DeviceOperationsDetails> GetDeviceOperations(int taskId, string deviceId, bool includeResult);

        int UpdateTaskStatus(int taskId, Status status);

        bool EnableTasks(int[] taskIds, bool enable);

        List<OperationDetailsDownload> GetOperationDetailsForDownload(int taskId);

        List<ConflictingTasks> GetConflictingTasksForTaskDetail(int taskId);

        List<ConflictingTasks> GetActiveConflictingTasksByDeviceIds(List<string> deviceIds, int excludedTaskId);

        List<ConflictingTasks> GetScheduledConflictingTasksByDeviceIds(List<string> deviceIds, DateTime scheduledTime, int excludedTaskId);

        List<ConflictingTasks> GetTriggeredConflictingTasksByDeviceIds(List<string> deviceIds, TriggerDefinition triggerDefinition, int excludedTaskId);

        List<ConflictingTasks> GetScheduledConflictingByView(int viewId, DateTime scheduledTime, int excludedTaskId);

        List<ConflictingTasks> GetTriggeredConflictingByView(int viewId, TriggerDefinition triggerDefinition, int excludedTaskId);

        List<TaskDeviceCount> GetDeviceCountForTasks();

        List<OperationsCount> GetOperationCountForTasks();

        long GetScheduledTasksCount();

        long GetTriggeredTasksCount();

        long GetInstalledApplicationCount(DateTime? createdTime);

        long GetActivatedApplicationCount(DateTime? createdTime);

        long GetActiavtedAndInstalledCount(DateTime? createdTime);

        long GetDeactivatedCount(DateTime? createdTime);

        long GetTotalCreatedTasksCount(DateTime? createdTime);

        long GetImmediateCreatedTasksTypeCount(DateTime? createdTime);

        long GetScheduledCreatedTasksTypeCount(DateTime? createdTime);

        long GetTriggeredCreatedTaskTypeCount(DateTime? createdTime);

        List<TaskGeneralInfoCollector> GetTaskGeneralInfoDataCollector(DateTime? createdTime);

        List<PollingRelatedTasks> GetPollingRelatedTasks();
    }
}
