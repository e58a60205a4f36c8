/*
 * Manages tasks end to end: it stores and queries them through the data access, registers their
 * runs with the task scheduler and executes a started run in memory. A run turns each target into
 * a chain of work items, which wait per operation type under one lock. Assign hands them out,
 * either to a worker that asks or to Dispatch, which posts them to the owning service. They come
 * back through NotifyOperationFinished into Finished, which retries, advances or ends the chain.
 * When a run's outstanding count reaches zero, EndTask stores the final status and reports it to
 * the rule manager.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Manager.Task.Constants;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base;
using OBROVIK.Worker.Base.Common.Model;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Manager.Task.Service
{
    /// <summary>
    /// <see cref="ITaskService"/> storing tasks through <see cref="ITaskDataAccess"/>. A started
    /// task is split into one chain of operations per target; the first operation of every chain
    /// waits for a worker, each next one once its predecessor succeeded. Waiting operations are
    /// posted to the service executing their type, or taken by a worker asking for one.
    /// </summary>
    public class TaskService : ITaskService
    {
        private readonly ILogger<ITaskService> logger;
        private readonly IRegistryClient registryClient;
        private readonly ITaskScheduler taskScheduler;
        /// <summary>
        /// Expands targets for execution and resolves device ids for conflict checks.
        /// </summary>
        private readonly ITaskValuesConverter taskValuesConverter;

        /// <summary>
        /// Guards runningTasks, waiting, and the counters and Cancelled flag of every RunningTask.
        /// Calls to the data access, Dispatch and EndTask are made after it is released.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>
        /// Holds runs in progress by task id. An entry lives from Start until the outstanding count
        /// reaches zero, or until the run is cancelled with nothing assigned.
        /// </summary>
        private readonly Dictionary<int, RunningTask> runningTasks = new Dictionary<int, RunningTask>();
        /// <summary>
        /// Holds work items not yet handed out, in one first-in, first-out list per operation type.
        /// Only the current operation of each chain is in here.
        /// </summary>
        private readonly Dictionary<OperationType, LinkedList<WorkItem>> waiting = new Dictionary<OperationType, LinkedList<WorkItem>>();
        /// <summary>
        /// Holds handed-out work items by the operation id the data access gave them. Finished can
        /// remove an item only once, so a repeated or unknown finish report changes no counters.
        /// </summary>
        private readonly ConcurrentDictionary<int, WorkItem> assigned = new ConcurrentDictionary<int, WorkItem>();

        public TaskService(ILogger<ITaskService> logger, IRegistryClient registryClient, ITaskScheduler taskScheduler,
            ITaskValuesConverter taskValuesConverter)
        {
            this.logger = logger;
            this.registryClient = registryClient;
            this.taskScheduler = taskScheduler;
            this.taskValuesConverter = taskValuesConverter;
        }

        /// <summary>
        /// The data access is resolved anew on every access. Methods that make several calls read
        /// it once into a local.
        /// </summary>
        private static ITaskDataAccess DataAccess => IoC.Instance().Get<ITaskDataAccess>();

        /// <inheritdoc />
        public int CreateTask(CreateTask createTask)
        {
            if (createTask == null)
                throw new ArgumentNullException(nameof(createTask));

            // A created task has an id above zero; only then is its run registered with the
            // scheduler.
            int taskId = DataAccess.CreateTask(createTask);
            if (taskId > 0)
                Schedule(taskId, createTask);
            return taskId;
        }

        /// <inheritdoc />
        public bool EditTask(int taskId, CreateTask createTask)
        {
            if (createTask == null)
                throw new ArgumentNullException(nameof(createTask));

            // The old jobs are removed before the edited schedule is registered, so the task does
            // not keep runs from its former schedule.
            bool edited = DataAccess.EditTask(taskId, createTask);
            if (edited)
            {
                taskScheduler.UnscheduleTask(taskId);
                Schedule(taskId, createTask);
            }
            return edited;
        }

        /// <inheritdoc />
        public bool DeleteTasks(int[] taskIds)
        {
            if (taskIds == null || taskIds.Length == 0)
                return false;

            // Deletion is all or nothing: if any task is running, none is deleted. A task missing
            // from the status map counts as not running.
            var statuses = DataAccess.GetTasksStatus(taskIds) ?? new Dictionary<int, Status>();
            var running = statuses.Where(s => IsRunningStatus(s.Value)).Select(s => s.Key).ToList();
            if (running.Count > 0)
            {
                logger?.LogWarning("DeleteTasks(): tasks {0} are running and cannot be deleted.", string.Join(",", running));
                return false;
            }

            // Jobs are removed before the rows are deleted, for every id given.
            foreach (var taskId in taskIds)
                taskScheduler.UnscheduleTask(taskId);
            return DataAccess.DeleteTasks(taskIds);
        }

        /// <inheritdoc />
        public bool EnableTasks(int[] taskIds, bool enable)
        {
            if (taskIds == null || taskIds.Length == 0)
                return false;

            bool changed = DataAccess.EnableTasks(taskIds, enable);
            foreach (var taskId in taskIds)
            {
                // Jobs are removed in both directions, and enabling then registers the schedule
                // afresh, so enabling a task twice does not leave two sets of jobs.
                taskScheduler.UnscheduleTask(taskId);
                if (!enable)
                    continue;

                var task = DataAccess.GetTaskByTaskId(taskId);
                var definition = ReadDefinition(task?.JsonDefinitions);
                // Tasks with a trigger definition get no job, as in Schedule(CreateTask). The
                // start time comes from the stored definition, or is now when the definition has
                // none.
                if (definition != null && definition.TriggerDefinition == null)
                    Schedule(taskId, definition.Schedule, ScheduledTime(definition), definition.RecurringTaskSettings);
            }
            return changed;
        }

        /// <inheritdoc />
        public int UpdateTaskToCancelled(int[] taskIds)
        {
            if (taskIds == null || taskIds.Length == 0)
                return 0;

            // The tasks are read before their status is changed. Only the ids the data access
            // returns are unscheduled and ended below.
            var tasks = DataAccess.GetTasksByIds(taskIds) ?? new List<TaskListResult>();
            int changed = DataAccess.UpdateTaskToCancelling(taskIds);

            foreach (var task in tasks)
            {
                taskScheduler.UnscheduleTask(task.TaskId);
                bool finished;
                lock (sync)
                {
                    // A task that is not running in memory ends as cancelled at once.
                    if (runningTasks.TryGetValue(task.TaskId, out var runningTask))
                    {
                        runningTask.Cancelled = true;
                        // Waiting operations are dropped; the assigned ones are let finish.
                        foreach (var queue in waiting.Values)
                        {
                            foreach (var item in queue.Where(i => i.Task == runningTask).ToList())
                            {
                                queue.Remove(item);
                                // A waiting item stands for its own operation and those still
                                // queued behind it on that target, so all of them leave the
                                // outstanding count. Example: with three operations per target and
                                // Outstanding 6, one chain waiting at its first operation gives 6
                                // - (1 + 2) = 3.
                                runningTask.Outstanding -= 1 + item.Remaining.Count;
                            }
                        }
                        // The run ends here only if no assigned operation is still counted;
                        // otherwise Finished ends it later.
                        finished = runningTask.Outstanding <= 0;
                        if (finished)
                            runningTasks.Remove(task.TaskId);
                    }
                    else
                    {
                        finished = true;
                    }
                }

                // EndTask runs outside the lock because it calls the data access and starts
                // background work.
                if (finished)
                    EndTask(task.TaskId, Status.Cancelled);
            }
            return changed;
        }

        /// <inheritdoc />
        public TaskListResult GetTaskByTaskId(int taskId)
        {
            return DataAccess.GetTaskByTaskId(taskId);
        }

        /// <inheritdoc />
        public TaskListUiResponse GetTaskListByType(GetTaskListRequest request, string language)
        {
            return DataAccess.GetTasksByType(request, null, language);
        }

        /// <inheritdoc />
        public TaskDetailsResult GetTaskDetails(int taskId, bool includeResult)
        {
            return GetTaskDetailsByDeviceId(taskId, null, includeResult);
        }

        /// <inheritdoc />
        public TaskDetailsResult GetTaskDetailsByDeviceId(int taskId, string deviceId, bool includeResult)
        {
            // Read once so both calls below use the same data access instance.
            var dataAccess = DataAccess;
            return new TaskDetailsResult
            {
                TaskDetails = dataAccess.GetTaskByTaskId(taskId),
                DeviceOperations = dataAccess.GetDeviceOperations(taskId, deviceId, includeResult) ?? new List<DeviceOperationsDetails>()
            };
        }

        /// <inheritdoc />
        public TaskStatusResult GetTaskProgress(int taskId)
        {
            lock (sync)
            {
                if (runningTasks.TryGetValue(taskId, out var runningTask))
                {
                    // Math.Max keeps an empty run from dividing by zero. Example: Total 6 and
                    // Outstanding 2 give 4 * 100 / 6 = 66 by integer division.
                    int total = Math.Max(1, runningTask.Total);
                    return new TaskStatusResult { PercentageDone = (runningTask.Total - runningTask.Outstanding) * 100 / total };
                }
            }

            // A task not running in memory reports only 0 or 100 percent, depending on whether its
            // stored status counts as completed.
            var task = DataAccess.GetTaskByTaskId(taskId);
            bool done = task?.StatusId != null && TaskManagerHelper.IsCompletedStatus((Status)task.StatusId.Value);
            return new TaskStatusResult { PercentageDone = done ? 100 : 0 };
        }

        /// <inheritdoc />
        public List<TempOperationResult> GetTempOperationResults(int taskId)
        {
            // Flattens the device operations into one list of target and result JSON, leaving out
            // operations without a result.
            return (DataAccess.GetDeviceOperations(taskId, null, true) ?? new List<DeviceOperationsDetails>())
                .SelectMany(d => (d.OperationDetails ?? new List<OperationResult>())
                    .Where(o => !string.IsNullOrEmpty(o.ResultJson))
                    .Select(o => new TempOperationResult { target = d.DeviceId, jsonResult = o.ResultJson }))
                .ToList();
        }

        /// <inheritdoc />
        public string GetSubOperationResult(int taskId, SubOperationType subOperationType)
        {
            // The first stored result that parses and holds the sub-operation wins. Results that
            // are not valid JSON are skipped, and null means none matched.
            foreach (var result in GetTempOperationResults(taskId))
            {
                OperationDetailedJSONResult detailed;
                try
                {
                    detailed = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(result.jsonResult);
                }
                catch (JsonException)
                {
                    continue;
                }

                if (detailed != null && detailed.TryGetResult(subOperationType, out var value))
                    return value;
            }
            return null;
        }

        /// <inheritdoc />
        public List<OperationDetailsDownload> GetOperationDetailsForDownload(int taskId)
        {
            return DataAccess.GetOperationDetailsForDownload(taskId) ?? new List<OperationDetailsDownload>();
        }

        /// <inheritdoc />
        public List<ConflictingTasks> GetConflictingTasks(int taskId)
        {
            return DataAccess.GetConflictingTasksForTaskDetail(taskId) ?? new List<ConflictingTasks>();
        }

        /// <inheritdoc />
        public List<ConflictingTasks> GetConflictingTasks(TaskScheduleDetailsRequest request, int excludedTaskId)
        {
            var result = new List<ConflictingTasks>();
            if (request?.Targets == null || request.Targets.Count == 0)
                return result;

            var dataAccess = DataAccess;
            var scheduledTime = DateTimeUtil.MilliSecToDateTime(request.ScheduledTime);

            // Views are compared as views, so tasks on a view conflict whatever devices it holds then.
            foreach (var view in request.Targets.Where(t => t.TargetType == TargetType.View || t.TargetType == TargetType.DeviceView))
            {
                // View targets whose id is not a number are skipped. Views are checked only for
                // scheduled and triggered runs, so other run schedules find no view conflicts.
                if (!int.TryParse(view.Target, out var viewId))
                    continue;
                if (request.RunSchedule == TaskRunSchedule.Schedule)
                    result.AddRange(dataAccess.GetScheduledConflictingByView(viewId, scheduledTime, excludedTaskId) ?? new List<ConflictingTasks>());
                else if (request.RunSchedule == TaskRunSchedule.Trigger)
                    result.AddRange(dataAccess.GetTriggeredConflictingByView(viewId, request.TriggerDefinition, excludedTaskId) ?? new List<ConflictingTasks>());
            }

            var deviceTargets = request.Targets.Where(t => t.TargetType != TargetType.View && t.TargetType != TargetType.DeviceView).ToList();
            // When the converter gives no device ids, plain Device targets are used as they are
            // and other target types are left out.
            var deviceIds = taskValuesConverter.GetDeviceIds(deviceTargets)
                ?? deviceTargets.Where(t => t.TargetType == TargetType.Device).Select(t => t.Target).ToList();
            if (deviceIds.Count > 0)
            {
                List<ConflictingTasks> found;
                // Scheduled runs are compared by time and triggered runs by trigger definition;
                // any other run schedule is checked against active tasks. View and device results
                // are appended, so a task may appear more than once.
                if (request.RunSchedule == TaskRunSchedule.Schedule)
                    found = dataAccess.GetScheduledConflictingTasksByDeviceIds(deviceIds, scheduledTime, excludedTaskId);
                else if (request.RunSchedule == TaskRunSchedule.Trigger)
                    found = dataAccess.GetTriggeredConflictingTasksByDeviceIds(deviceIds, request.TriggerDefinition, excludedTaskId);
                else
                    found = dataAccess.GetActiveConflictingTasksByDeviceIds(deviceIds, excludedTaskId);
                result.AddRange(found ?? new List<ConflictingTasks>());
            }
            return result;
        }

        /// <inheritdoc />
        public void ExecuteTask(int taskId)
        {
            var task = DataAccess.GetTaskByTaskId(taskId);
            if (task == null)
            {
                logger?.LogWarning("ExecuteTask(): task {0} not found.", taskId);
                return;
            }
            // A cancelled task is not started again by a job that still fires.
            if (task.StatusId == (int)Status.Cancelled)
            {
                logger?.LogDebug("ExecuteTask(): task {0} is cancelled.", taskId);
                return;
            }

            var definition = ReadDefinition(task.JsonDefinitions);
            if (definition == null)
            {
                logger?.LogWarning("ExecuteTask(): task {0} has no readable definition.", taskId);
                // An unreadable definition ends the task as failed instead of leaving it in its
                // old status.
                EndTask(taskId, Status.Failed);
                return;
            }
            Start(taskId, definition, definition.Targets);
        }

        /// <inheritdoc />
        public void ExecuteTriggeredTask(int taskId, IEnumerable<OperationTarget> targets)
        {
            var task = DataAccess.GetTaskByTaskId(taskId);
            var definition = ReadDefinition(task?.JsonDefinitions);
            if (definition == null)
            {
                logger?.LogWarning("ExecuteTriggeredTask(): task {0} not found or not readable.", taskId);
                return;
            }
            // Unlike ExecuteTask, this path does not check for a cancelled status. Null targets
            // fall back to the definition's targets.
            Start(taskId, definition, targets?.ToList() ?? definition.Targets);
        }

        /// <inheritdoc />
        public AssignOperationResult RequestAssignOperation(OperationType operationType)
        {
            // Takes the oldest waiting item of the type, or returns the NoOperation id when none
            // is waiting.
            var item = Assign(operationType);
            if (item == null)
                return new AssignOperationResult { OperationId = TaskManagerConstants.NoOperation, Type = operationType };

            return new AssignOperationResult { OperationId = item.OperationId, Type = item.Operation.Type, Target = item.Target };
        }

        /// <inheritdoc />
        public int ReportOperationProgress(OperationProgressUpdate operationProgress)
        {
            if (operationProgress == null)
                return 0;
            return DataAccess.UpdateOperationProgress(operationProgress);
        }

        /// <inheritdoc />
        public int NotifyOperationFinished(OperationStatusUpdate operationStatus)
        {
            if (operationStatus == null)
                return 0;

            // The stored row is updated first, then the in-memory run reacts. Ids not handed out
            // by this instance only change the stored row.
            int changed = DataAccess.UpdateOperationStatus(operationStatus);
            Finished(operationStatus.OperationId, operationStatus.Status);
            return changed;
        }

        private void Schedule(int taskId, CreateTask createTask)
        {
            // A task with a trigger definition runs when the rule manager starts it for its event.
            if (createTask.triggerDefinition != null)
                return;

            var definition = ReadDefinition(createTask.jsonDefinition);
            var scheduledTime = (DateTime?)createTask.scheduledTime ?? DateTime.UtcNow;
            Schedule(taskId, createTask.schedule, scheduledTime, definition?.RecurringTaskSettings);
        }

        private void Schedule(int taskId, TaskTrigger trigger, DateTime scheduledTime, RecurringTaskSettings recurring)
        {
            // These trigger kinds never get a scheduler job.
            switch (trigger)
            {
                // Triggered tasks are started by the rule manager, manual ones by the user.
                case TaskTrigger.Trigger:
                case TaskTrigger.OnEvent:
                case TaskTrigger.InstantTrigger:
                case TaskTrigger.OnceInValidPingStatus:
                case TaskTrigger.OnStart:
                case TaskTrigger.Manual:
                    return;
            }

            // Recurring settings take precedence over the trigger kind. The listed schedule kinds
            // run once at the given time, and any other kind runs once now.
            if (recurring != null)
                taskScheduler.ScheduleRecurringTask(taskId, scheduledTime, recurring);
            else if (trigger == TaskTrigger.Schedule || trigger == TaskTrigger.Scheduled || trigger == TaskTrigger.ScheduleFixedDate
                     || trigger == TaskTrigger.Once || trigger == TaskTrigger.Daily || trigger == TaskTrigger.Interval)
                taskScheduler.ScheduleTask(taskId, scheduledTime);
            else
                taskScheduler.ScheduleTask(taskId, DateTime.UtcNow);
        }

        private static DateTime ScheduledTime(ScheduleTaskRequest definition)
        {
            // ScheduleTime is converted by DateTimeUtil.MilliSecToDateTime; without it the run
            // starts now.
            return definition.ScheduleTime.HasValue ? DateTimeUtil.MilliSecToDateTime(definition.ScheduleTime.Value) : DateTime.UtcNow;
        }

        private ScheduleTaskRequest ReadDefinition(string json)
        {
            // Blank or invalid JSON both give null, so callers treat a missing and a broken
            // definition the same.
            if (string.IsNullOrWhiteSpace(json))
                return null;
            try
            {
                return JsonConvert.DeserializeObject<ScheduleTaskRequest>(json);
            }
            catch (JsonException ex)
            {
                logger?.LogWarning("ReadDefinition(): task definition not readable: {0}", ex.Message);
                return null;
            }
        }

        private void Start(int taskId, ScheduleTaskRequest definition, List<OperationTarget> targets)
        {
            // The converter's expansion is used when it returns a list; otherwise the given
            // targets are used, or an empty list.
            var expanded = taskValuesConverter.ExpandTargets(targets) ?? targets ?? new List<OperationTarget>();
            var operations = definition.Operations ?? new List<Operation>();
            if (expanded.Count == 0 || operations.Count == 0)
            {
                logger?.LogDebug("Start(): task {0} has nothing to execute.", taskId);
                // No targets or no operations end the task as completed at once, without creating
                // any work items.
                EndTask(taskId, Status.Completed);
                return;
            }

            var started = new List<WorkItem>();
            lock (sync)
            {
                // A task already running keeps its RunningTask, and the new targets add to its
                // counters. The retry settings stay those of the first start.
                if (!runningTasks.TryGetValue(taskId, out var runningTask))
                {
                    runningTask = new RunningTask { TaskId = taskId, Retries = definition.Retries, RetryInterval = definition.RetryInterval };
                    runningTasks.Add(taskId, runningTask);
                }

                foreach (var target in expanded)
                {
                    var item = new WorkItem
                    {
                        Task = runningTask,
                        Target = target,
                        Operation = operations[0],
                        Remaining = new Queue<Operation>(operations.Skip(1))
                    };
                    // Every operation of the chain is counted now, though only the first is
                    // queued. Example: 2 targets with 3 operations give 2 work items and add 6 to
                    // Total and Outstanding.
                    runningTask.Total += operations.Count;
                    runningTask.Outstanding += operations.Count;
                    Enqueue(item);
                    started.Add(item);
                }
            }

            // The status is stored and the items dispatched after the lock is released. Each
            // dispatch hands out one waiting item of that type, not necessarily the one just
            // added.
            DataAccess.UpdateTaskStatus(taskId, Status.InProgress);
            logger?.LogDebug("Start(): task {0} started on {1} targets with {2} operations each.", taskId, expanded.Count, operations.Count);
            foreach (var item in started)
                Dispatch(item.Operation.Type);
        }

        private void Enqueue(WorkItem item)
        {
            // Callers must hold sync. A list is created per type on first use and is never
            // removed.
            if (!waiting.TryGetValue(item.Operation.Type, out var queue))
            {
                queue = new LinkedList<WorkItem>();
                waiting.Add(item.Operation.Type, queue);
            }
            queue.AddLast(item);
        }

        private WorkItem Assign(OperationType operationType)
        {
            WorkItem item;
            lock (sync)
            {
                // The item leaves the waiting list under the lock, so two callers never take the
                // same one; the data access call below runs outside the lock.
                if (!waiting.TryGetValue(operationType, out var queue) || queue.First == null)
                    return null;
                item = queue.First.Value;
                queue.RemoveFirst();
            }

            // Every attempt gets a new operation row and id, with its attempt number stored as
            // retryAttempts. The item is put in assigned only after its id is set.
            item.OperationId = DataAccess.CreateOperation(new CreateOperation
            {
                taskId = item.Task.TaskId,
                operationType = item.Operation.Type,
                target = item.Target.Target,
                status = (int)Status.Pending,
                progress = 0,
                retryAttempts = item.Attempts
            });
            assigned[item.OperationId] = item;
            return item;
        }

        /// <summary>
        /// Posts the next waiting operation of the type to the service executing it. Operations
        /// of types no service names stay waiting until a worker asks for them.
        /// </summary>
        private void Dispatch(OperationType operationType)
        {
            var serviceName = OperationServiceLocator.GetService(operationType);
            if (serviceName == null)
            {
                logger?.LogDebug("Dispatch(): no service executes {0}; the operation waits for a worker.", operationType);
                return;
            }

            // The posting runs in the background, so the caller does not wait for the registry
            // lookup or the HTTP call.
            System.Threading.Tasks.Task.Run(async () =>
            {
                WorkItem item = null;
                try
                {
                    // The item taken may be a different one of the same type than the one that led
                    // to this call, or none if a worker took it first.
                    item = Assign(operationType);
                    if (item == null)
                        return;
                    var service = await registryClient.GetService(serviceName.Value).ConfigureAwait(false);
                    var request = new ExecuteOperationRequest
                    {
                        Operation = new OperationDetails
                        {
                            TaskId = item.Task.TaskId,
                            OperationId = item.OperationId,
                            OperationType = item.Operation.Type,
                            Parameters = item.Operation.Parameters,
                            Target = item.Target.Target,
                            TargetType = ToWorkerTargetType(item.Target.TargetType)
                        }
                    };
                    // A non-success HTTP status throws here and reaches the catch like any other
                    // failure.
                    using var response = await PostHelper.PostRequest(
                        WorkerRoutes.GetExecuteOperationRoute(service.ServiceEndpoint.ToString()), request).ConfigureAwait(false);
                    response.EnsureSuccessStatusCode();
                }
                catch (Exception ex)
                {
                    logger?.LogError(ex, "Dispatch(): operation {0} ({1}) of task {2} could not be handed to {3}.",
                        item?.OperationId, operationType, item?.Task.TaskId, serviceName);
                    // An assigned item is reported failed through NotifyOperationFinished, so its
                    // row, retries and counters move on as if the worker had reported the failure.
                    if (item != null && item.OperationId > 0)
                        NotifyOperationFinished(new OperationStatusUpdate { OperationId = item.OperationId, Status = OperationStatus.Failed });
                }
            });
        }

        private void Finished(int operationId, OperationStatus status)
        {
            // Only items handed out by Assign are known here, and a second report of the same id
            // does nothing.
            if (!assigned.TryRemove(operationId, out var item))
                return;

            var runningTask = item.Task;
            bool succeeded = TaskManagerHelper.IsSuccessStatus(status);
            bool warning = status == OperationStatus.Warning;
            var dispatch = new List<OperationType>();
            Status? finalStatus = null;

            lock (sync)
            {
                // A plain failure is retried while the attempts stay below Retries. Example: with
                // Retries 2, the failures of attempts 0 and 1 are retried and the third failure
                // counts as failed. Outstanding is not changed, since the operation still has to
                // be done.
                if (!succeeded && !warning && !runningTask.Cancelled && item.Attempts < runningTask.Retries)
                {
                    // Failed attempts are repeated after the retry interval (seconds).
                    item.Attempts++;
                    var delay = TimeSpan.FromSeconds(Math.Max(0, runningTask.RetryInterval));
                    // The continuation runs later on another thread, so it takes the lock again;
                    // by then the task may have been cancelled.
                    System.Threading.Tasks.Task.Delay(delay).ContinueWith(_ =>
                    {
                        bool cancelledNow;
                        lock (sync)
                        {
                            cancelledNow = runningTask.Cancelled;
                            if (cancelledNow)
                            {
                                // If the task was cancelled meanwhile, the retry and the
                                // operations behind it are dropped, and the run ends if nothing
                                // else is counted.
                                runningTask.Outstanding -= 1 + item.Remaining.Count;
                                if (runningTask.Outstanding > 0)
                                    return;
                                runningTasks.Remove(runningTask.TaskId);
                            }
                            else
                            {
                                Enqueue(item);
                            }
                        }

                        if (cancelledNow)
                            EndTask(runningTask.TaskId, Status.Cancelled);
                        else
                            Dispatch(item.Operation.Type);
                    });
                    return;
                }

                // From here on the operation is done, whether it succeeded, warned or failed, and
                // leaves the outstanding count once.
                runningTask.Outstanding--;
                if (succeeded || warning)
                {
                    if (warning)
                        runningTask.Warned++;
                    else
                        runningTask.Succeeded++;

                    // A warning advances the chain like a success. The next item shares the
                    // Remaining queue and starts with zero attempts. It is not queued once the
                    // task is cancelled.
                    if (item.Remaining.Count > 0 && !runningTask.Cancelled)
                    {
                        var next = new WorkItem
                        {
                            Task = runningTask,
                            Target = item.Target,
                            Operation = item.Remaining.Dequeue(),
                            Remaining = item.Remaining
                        };
                        Enqueue(next);
                        dispatch.Add(next.Operation.Type);
                    }
                }
                else
                {
                    // The operations after a failed one do not run on that target.
                    runningTask.Failed += 1 + item.Remaining.Count;
                    // Example: a failure at operation 1 of 3 adds 3 to Failed and removes the 2
                    // operations behind it from Outstanding, on top of the decrement above.
                    runningTask.Outstanding -= item.Remaining.Count;
                    item.Remaining.Clear();
                }

                if (runningTask.Outstanding <= 0)
                {
                    runningTasks.Remove(runningTask.TaskId);
                    // Example: Succeeded 4 and Failed 2 give CompletedWithErrors, as does a run
                    // with warnings. Failed requires that nothing succeeded and nothing warned.
                    finalStatus = runningTask.Cancelled ? Status.Cancelled
                        : runningTask.Failed == 0 && runningTask.Warned == 0 ? Status.Completed
                        : runningTask.Succeeded == 0 && runningTask.Warned == 0 ? Status.Failed
                        : Status.CompletedWithErrors;
                }
            }

            // Next operations are dispatched, and the task ended, only after the lock is released.
            foreach (var type in dispatch)
                Dispatch(type);

            if (finalStatus.HasValue)
            {
                logger?.LogDebug("Finished(): task {0} ended as {1}.", runningTask.TaskId, finalStatus.Value);
                EndTask(runningTask.TaskId, finalStatus.Value);
            }
        }

        /// <summary>
        /// Stores the end of a task and reports it to the rule manager, in the background: the
        /// event of a persistent or a temporary task, then TaskFinished for the services that
        /// wait for the end of any task.
        /// </summary>
        private void EndTask(int taskId, Status status)
        {
            // The final status is stored synchronously. Only the reporting runs in the background,
            // and its failures are logged, not thrown.
            DataAccess.UpdateTaskStatusAfterAllOperationsFinished(taskId, (int)status);
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    var definition = ReadDefinition(DataAccess.GetTaskByTaskId(taskId)?.JsonDefinitions);
                    // The same model object is sent twice, with its EventType changed between the
                    // two events.
                    var model = new TempTaskFinishedEventModel { TaskId = taskId, OperationTypes = definition?.Operations?.Select(o => o.Type).ToList() };
                    var ruleManagerClient = IoC.Instance().Get<IRuleManagerClient>();
                    // A persistent definition reports PersisTaskFinished, and any other or
                    // unreadable one reports TempTaskFinished; TaskFinished follows in both cases.
                    foreach (var eventType in new[] { definition?.Persistent == true ? ApplicationEventType.PersisTaskFinished : ApplicationEventType.TempTaskFinished, ApplicationEventType.TaskFinished })
                    {
                        model.EventType = eventType;
                        var applicationEvent = new ApplicationEvent { EventType = eventType, EventArgs = new ApplicationEventArgs { Value = JsonConvert.SerializeObject(model) } };
                        if (!await ruleManagerClient.ReportEvent(applicationEvent).ConfigureAwait(false))
                            logger?.LogWarning("EndTask(): the rule manager refused event {0} of task {1}.", eventType, taskId);
                    }
                }
                catch (Exception ex)
                {
                    logger?.LogWarning(ex, "EndTask(): the end of task {0} was not reported.", taskId);
                }
            });
        }

        private static bool IsRunningStatus(Status status)
        {
            // Only these three statuses block deletion in DeleteTasks.
            return status == Status.InProgress || status == Status.Started || status == Status.Running;
        }

        private static OperationTargetType ToWorkerTargetType(TargetType targetType)
        {
            // The four IP spellings map to DeviceIp, System maps to None, and every other target
            // type maps to Device.
            switch (targetType)
            {
                case TargetType.Ip:
                case TargetType.IP:
                case TargetType.IpAddr:
                case TargetType.IP_ADDRESS:
                    return OperationTargetType.DeviceIp;
                case TargetType.System:
                    return OperationTargetType.None;
                default:
                    return OperationTargetType.Device;
            }
        }

        /// <summary>A started task while operations of it wait or run.</summary>
        private sealed class RunningTask
        {
            public int TaskId { get; set; }
            /// <summary>
            /// Retries is the number of repeats allowed per operation. RetryInterval is in seconds,
            /// and a negative value is treated as zero.
            /// </summary>
            public int Retries { get; set; }
            public int RetryInterval { get; set; }
            /// <summary>
            /// Total and Outstanding count operations over all targets of the run. Outstanding
            /// falls as operations finish or are dropped, and the run ends at zero or below.
            /// </summary>
            public int Total { get; set; }
            public int Outstanding { get; set; }
            /// <summary>
            /// Succeeded, Failed and Warned are used only to choose the final status in Finished.
            /// </summary>
            public int Succeeded { get; set; }
            public int Failed { get; set; }
            public int Warned { get; set; }
            public bool Cancelled { get; set; }
        }

        /// <summary>One operation of a task on one target, with the operations following it there.</summary>
        private sealed class WorkItem
        {
            public RunningTask Task { get; set; }
            public OperationTarget Target { get; set; }
            public Operation Operation { get; set; }
            /// <summary>
            /// Shared by all work items of one target's chain; taking the next operation dequeues
            /// it from here.
            /// </summary>
            public Queue<Operation> Remaining { get; set; }
            /// <summary>
            /// Counts the failed attempts so far and is stored with each new operation row.
            /// </summary>
            public int Attempts { get; set; }
            /// <summary>
            /// Zero until Assign stores the operation; Dispatch reports a failure only for items
            /// above zero.
            /// </summary>
            public int OperationId { get; set; }
        }
    }
}
