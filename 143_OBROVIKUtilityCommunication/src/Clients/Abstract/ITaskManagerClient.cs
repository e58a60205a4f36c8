using OBROVIK.Utility.Communication.Models;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    /// <summary>
    /// Schedules and manages tasks in the task manager service.
    /// </summary>
    public interface ITaskManagerClient
    {
        /// <summary>Schedules a new task; returns its id.</summary>
        Task<int> ScheduleTask(ScheduleTaskRequest request);

        /// <summary>Submits a finished task again with the given request; returns the task id.</summary>
        Task<int> ResubmitTask(int taskId, ScheduleTaskRequest request);

        /// <summary>Replaces the parameters of a task not run yet; returns the task id.</summary>
        Task<int> EditTaskParameters(int taskId, ScheduleTaskRequest request);

        /// <summary>The details of a task.</summary>
        Task<TaskDetailsResult> GetTaskDetails(int taskId);

        /// <summary>The details of a task, with extra query parameters (such as includeResult).</summary>
        Task<TaskDetailsResult> GetTaskDetails(int taskId, Dictionary<string, string> parameters);

        /// <summary>The details of a task including the results of its operations.</summary>
        Task<TaskDetailsResult> GetTaskDetailsWithResult(int taskId);

        /// <summary>A task with the request it was scheduled with.</summary>
        Task<TaskRequestResult> GetTask(int taskId);

        /// <summary>Deletes a task.</summary>
        Task DeleteTask(int taskId);

        /// <summary>Deletes tasks.</summary>
        Task DeleteTasks(IEnumerable<int> taskIds);

        /// <summary>Enables or disables (recurring) tasks.</summary>
        Task EnableOrDisableTasks(IEnumerable<int> taskIds, bool enable);

        /// <summary>Starts a triggered task on the given targets.</summary>
        Task ExecuteTriggeredTask(int taskId, IEnumerable<OperationTarget> targets);

        /// <summary>The temporary operation results of a task.</summary>
        Task<IEnumerable<TempOperationResult>> GetTempOpDetails(int taskId);

        /// <summary>The value a temporary operation of a task stored for a sub operation.</summary>
        Task<string> GetResultForTempOperation(int taskId, SubOperationType subOperationType);

        /// <summary>The result an operation of a task stored for a sub operation, read from JSON.</summary>
        Task<T> GetResultForOperation<T>(int taskId, SubOperationType subOperationType);

        /// <summary>The value an operation's JSON result keeps for a sub operation (its additional parameter of that name), or null.</summary>
        string GetResultFromJsonResult(string jsonResult, SubOperationType subOperationType);
    }
}
