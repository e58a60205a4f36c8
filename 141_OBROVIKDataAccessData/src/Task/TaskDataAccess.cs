/*
 * Stores and reads task-manager tasks, their device and view targets, their trigger rows and their
 * operations, and computes counts used for statistics. Every public method opens its own
 * controller through DatabaseFactory and disposes it before returning. CreateTask and EditTask
 * write the task row and then its target and trigger rows through InsertTaskDetails inside one
 * transaction, and DeleteTasks removes the dependent rows before the task rows. List-shaped
 * filters go through BaseDbParamsHelper.CreateListParams, with any fixed parameters passed in
 * first. Reads map rows to UI models with ReadTask and ReadConflictingTask, and AddTargets then
 * fills in each task's targets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace OBROVIK.DataAccess.Data.Task
{
    /// <summary>
    /// Tasks of the task manager with their targets, triggers and operations. Times of the task
    /// models are milliseconds (see <see cref="DateTimeUtil"/>); the tables hold timestamps.
    /// </summary>
    public class TaskDataAccess : BaseDataAccess, ITaskDataAccess
    {
        /// <summary>
        /// Inserts the task row, its targets and its trigger in one transaction and returns the new
        /// task id. Editing reuses the same parameter builder, so the two stay in step.
        /// </summary>
        public int CreateTask(CreateTask createTask)
        {
            if (createTask == null)
            {
                throw new ArgumentNullException(nameof(createTask));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                controller.BeginTransaction();
                // The insert text differs by database engine. Both forms are run with
                // ExecuteScalar so that the database returns the generated task id.
                var query = DatabaseFactory.IsFirebird(Settings) ? TaskQueries.InsertTaskFirebird : TaskQueries.InsertTaskMsSql;
                // CreateTaskParams is a lazy iterator, so ToList runs it once and gives a list
                // that the createdBy and createTime parameters can be added to.
                var parameters = CreateTaskParams(controller, createTask).ToList();
                // A missing creator is stored as a database null rather than passed as a C# null.
                parameters.Add(controller.CreateParameter("createdBy", (object)createTask.createdBy ?? DBNull.Value));
                parameters.Add(controller.CreateParameter("createTime", DateTime.UtcNow));
                // The id must be known before InsertTaskDetails, because every target and trigger
                // row is keyed by it.
                var taskId = Convert.ToInt32(controller.ExecuteScalar(query, parameters));
                InsertTaskDetails(controller, taskId, createTask);
                // The commit is reached only when every insert has succeeded. An exception before
                // this point leaves the work uncommitted when the controller is disposed.
                controller.Commit();
                return taskId;
            }
        }

        /// <summary>
        /// Replaces the definition, targets and trigger of the task; false when there is no such
        /// task.
        /// </summary>
        public bool EditTask(int taskId, CreateTask createTask)
        {
            if (createTask == null)
            {
                throw new ArgumentNullException(nameof(createTask));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                controller.BeginTransaction();
                var parameters = CreateTaskParams(controller, createTask).ToList();
                parameters.Add(controller.CreateParameter("taskId", taskId));
                // Zero rows updated means the task id does not exist. The transaction is rolled
                // back and nothing else runs.
                if (controller.ExecuteNonQuery(TaskQueries.UpdateTask, parameters) == 0)
                {
                    controller.Rollback();
                    return false;
                }

                // The single id is wrapped in an object array because ExecuteForIds takes the same
                // list form that DeleteTasks uses.
                var ids = new object[] { taskId };
                // The device mappings, view mappings and trigger data are cleared and then written
                // again from createTask by InsertTaskDetails.
                ExecuteForIds(controller, TaskQueries.DeleteTaskDevices, ids);
                ExecuteForIds(controller, TaskQueries.DeleteTaskViews, ids);
                ExecuteForIds(controller, TaskQueries.DeleteTriggerData, ids);
                InsertTaskDetails(controller, taskId, createTask);
                controller.Commit();
                return true;
            }
        }

        /// <summary>
        /// Removes the tasks together with their operations, target mappings and trigger rows.
        /// Returns true only when at least one task row was deleted. A null or empty id array
        /// returns false without opening a connection.
        /// </summary>
        public bool DeleteTasks(int[] taskIds)
        {
            if (taskIds == null || taskIds.Length == 0)
            {
                return false;
            }

            var ids = taskIds.Cast<object>().ToArray();
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                controller.BeginTransaction();
                // Every row keyed by the task ids is deleted first, and the task rows themselves
                // are deleted last.
                ExecuteForIds(controller, TaskQueries.DeleteOperations, ids);
                ExecuteForIds(controller, TaskQueries.DeleteTaskDevices, ids);
                ExecuteForIds(controller, TaskQueries.DeleteTaskViews, ids);
                ExecuteForIds(controller, TaskQueries.DeleteTriggerDevices, ids);
                ExecuteForIds(controller, TaskQueries.DeleteTriggerData, ids);
                var deleted = ExecuteForIds(controller, TaskQueries.DeleteTasks, ids);
                controller.Commit();
                return deleted > 0;
            }
        }

        /// <summary>
        /// Sets the listed tasks to Status.Cancelled and returns the number of rows changed. A null
        /// or empty array returns 0 without touching the database.
        /// </summary>
        public int UpdateTaskToCancelling(int[] taskIds)
        {
            if (taskIds == null || taskIds.Length == 0)
            {
                return 0;
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The new status value and the four final-status values go ahead of the list
                // parameters that CreateListParams adds for taskIds.
                var first = new[] { controller.CreateParameter("cancelling", (int)Status.Cancelled) }.Concat(FinalStatusParams(controller)).ToArray();
                var list = BaseDbParamsHelper.CreateListParams(controller, taskIds.Cast<object>().ToArray(), "taskIds", TaskQueries.UpdateTasksToCancelling, first);
                return controller.ExecuteNonQuery(list.Query, list.ParametersArray);
            }
        }

        /// <summary>
        /// Writes the final status and a UTC finish time for the task. The Complete progress value
        /// is passed so the query can compare it with the progress of the task's operations.
        /// </summary>
        public int UpdateTaskStatusAfterAllOperationsFinished(int taskId, int status)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.ExecuteNonQuery(
                    TaskQueries.UpdateTaskStatusWhenOperationsFinished,
                    controller.CreateParameter("status", status),
                    controller.CreateParameter("finishTime", DateTime.UtcNow),
                    controller.CreateParameter("taskId", taskId),
                    controller.CreateParameter("complete", (int)OperationProgress.Complete));
            }
        }

        /// <summary>
        /// Returns null when no task has this id.
        /// </summary>
        public TaskListResult GetTaskByTaskId(int taskId)
        {
            return GetTasksByIds(new[] { taskId }).FirstOrDefault();
        }

        /// <summary>
        /// Reads the task rows for the ids and then attaches their targets. A null or empty array
        /// returns an empty list and runs no query.
        /// </summary>
        public List<TaskListResult> GetTasksByIds(int[] taskIds)
        {
            if (taskIds == null || taskIds.Length == 0)
            {
                return new List<TaskListResult>();
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var tasks = SelectForIds(controller, TaskQueries.SelectTasksByIds, taskIds.Cast<object>().ToArray(), ReadTask);
                AddTargets(controller, tasks);
                return tasks;
            }
        }

        public Dictionary<int, Status> GetTasksStatus(int[] taskIds)
        {
            if (taskIds == null || taskIds.Length == 0)
            {
                return new Dictionary<int, Status>();
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // A task whose status column is null is reported as Status.None. Ids with no
                // matching row are simply absent from the dictionary.
                return SelectForIds(
                        controller,
                        TaskQueries.SelectTasksStatus,
                        taskIds.Cast<object>().ToArray(),
                        r => new KeyValuePair<int, Status>(Convert.ToInt32(r["task_id"]), (Status)(r.GetIntNullable("status_id") ?? (int)Status.None)))
                    .ToDictionary(p => p.Key, p => p.Value);
            }
        }

        /// <summary>
        /// The persistent tasks, newest first, whose searched columns contain the search values
        /// (a value per column, all of them must match).
        /// </summary>
        public TaskListUiResponse GetTasksByType(GetTaskListRequest request, string userLogin, string language)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = TaskQueries.SelectTaskList;
                var parameters = new List<IDbDataParameter>();
                var columns = request?.SearchColumns?.ToList() ?? new List<SearchTaskColumnType>();
                var values = request?.SearchValues?.ToList() ?? new List<string>();
                // Columns and values are paired by index, and pairing stops at the shorter list,
                // so extra entries on either side are ignored.
                for (var i = 0; i < columns.Count && i < values.Count; i++)
                {
                    // An empty value skips its column. The index still advances, so parameter
                    // names stay distinct.
                    if (string.IsNullOrEmpty(values[i]))
                    {
                        continue;
                    }

                    // The column name comes only from the fixed set returned by SearchColumn,
                    // while the searched text is passed as a parameter. Example: columns
                    // [TaskName, CreatedBy] with values ["", "adm"] add only AND
                    // UPPER(COALESCE("created_by", '')) LIKE @search1, with @search1 set to
                    // "%ADM%".
                    query += $@" AND UPPER(COALESCE({SearchColumn(columns[i])}, '')) LIKE @search{i}";
                    // Both sides are upper-cased and the value is wrapped in %, which makes the
                    // search a case-insensitive "contains" match.
                    parameters.Add(controller.CreateParameter("search" + i, $"%{values[i].ToUpperInvariant()}%"));
                }

                query += @" ORDER BY ""task_id"" DESC";
                var tasks = controller.SelectMultiple(query, parameters, ReadTask);
                AddTargets(controller, tasks);
                // TaskCount is the number of rows returned, not a separate total.
                return new TaskListUiResponse { TaskCount = tasks.Count, Tasks = tasks };
            }
        }

        public string GetJsonDefinition(int taskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Returns null both when the task has no row and when its definition column is
                // null.
                return controller.Select(
                    TaskQueries.SelectJsonDefinition,
                    new[] { controller.CreateParameter("taskId", taskId) },
                    r => r.Read() ? r.GetStringNullable("taskJsonDefinition") : null);
            }
        }

        public List<TaskListResult> GetAllPersistentTasks()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var tasks = controller.SelectMultiple(TaskQueries.SelectPersistentTasks, ReadTask);
                AddTargets(controller, tasks);
                return tasks;
            }
        }

        /// <summary>
        /// Inserts a pending operation for a device target and returns its generated id, using the
        /// insert form for the current database engine.
        /// </summary>
        public int CreateOperation(CreateOperation createOperation)
        {
            if (createOperation == null)
            {
                throw new ArgumentNullException(nameof(createOperation));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = DatabaseFactory.IsFirebird(Settings) ? TaskQueries.InsertOperationFirebird : TaskQueries.InsertOperationMsSql;
                return Convert.ToInt32(controller.ExecuteScalar(
                    query,
                    controller.CreateParameter("taskId", createOperation.taskId),
                    controller.CreateParameter("operationType", Convert.ToInt32(createOperation.operationType)),
                    controller.CreateParameter("target", (object)createOperation.target ?? DBNull.Value),
                    controller.CreateParameter("targetType", (int)TargetType.Device),
                    controller.CreateParameter("operationStatus", (int)OperationStatus.PENDING),
                    controller.CreateParameter("operationProgress", createOperation.progress),
                    controller.CreateParameter("retriesAttempted", createOperation.retryAttempts),
                    controller.CreateParameter("createTime", DateTime.UtcNow)));
            }
        }

        /// <summary>
        /// Writes progress, status, result JSON and a UTC update time for one operation, and
        /// returns the number of rows changed.
        /// </summary>
        public int UpdateOperationProgress(OperationProgressUpdate operationProgress)
        {
            if (operationProgress == null)
            {
                throw new ArgumentNullException(nameof(operationProgress));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.ExecuteNonQuery(
                    TaskQueries.UpdateOperationProgress,
                    controller.CreateParameter("operationProgress", Convert.ToInt32(operationProgress.Progress)),
                    controller.CreateParameter("operationStatus", Convert.ToInt32(operationProgress.Status)),
                    controller.CreateBlobParameter("resultJson", operationProgress.ResultJson),
                    controller.CreateParameter("updateTime", DateTime.UtcNow),
                    controller.CreateParameter("operationId", operationProgress.OperationId));
            }
        }

        /// <summary>
        /// Marks the operation finished (progress complete) with its final status and result.
        /// </summary>
        public int UpdateOperationStatus(OperationStatusUpdate operationStatus)
        {
            if (operationStatus == null)
            {
                throw new ArgumentNullException(nameof(operationStatus));
            }

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The Complete progress value is written together with the status, so a status
                // update always marks the operation finished.
                var changed = controller.ExecuteNonQuery(
                    TaskQueries.UpdateOperationStatus,
                    controller.CreateParameter("operationStatus", Convert.ToInt32(operationStatus.Status)),
                    controller.CreateParameter("complete", (int)OperationProgress.Complete),
                    controller.CreateBlobParameter("resultJson", operationStatus.Result),
                    controller.CreateParameter("updateTime", DateTime.UtcNow),
                    controller.CreateParameter("operationId", operationStatus.OperationId));
                // A row for the operation id is inserted after the update, even when the update
                // changed no row. Its count is not part of the returned value.
                controller.ExecuteNonQuery(TaskQueries.InsertTempOperation, controller.CreateParameter("operationId", operationStatus.OperationId));
                return changed;
            }
        }

        /// <summary>
        /// The operations of the task grouped by device, of one device when deviceId is given;
        /// results only when includeResult is set.
        /// </summary>
        public List<DeviceOperationsDetails> GetDeviceOperations(int taskId, string deviceId, bool includeResult)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = new List<IDbDataParameter> { controller.CreateParameter("taskId", taskId) };
                var query = TaskQueries.SelectDeviceOperations;
                // A null deviceId leaves the query unfiltered, so operations for every target of
                // the task are returned.
                if (deviceId != null)
                {
                    query += @" AND ""target"" = @deviceId";
                    parameters.Add(controller.CreateParameter("deviceId", deviceId));
                }

                // Rows are ordered by operation id. Missing numeric columns map to the enum value
                // 0, and the result JSON is read only when includeResult is set.
                var operations = controller.SelectMultiple(
                    query + @" ORDER BY ""operation_id""",
                    parameters,
                    r => new
                    {
                        Target = r.GetStringNullable("target"),
                        Result = new OperationResult
                        {
                            OperationId = Convert.ToInt32(r["operation_id"]),
                            OperationType = (OperationType)(r.GetIntNullable("operation_type") ?? 0),
                            Status = (OperationStatus)(r.GetIntNullable("operation_status_id") ?? 0),
                            Progress = (OperationProgress)(r.GetIntNullable("operation_progress") ?? 0),
                            RetriesAttempted = r.GetIntNullable("retries_attempted") ?? 0,
                            ResultJson = includeResult ? r.GetStringNullable("result_json") : null,
                        },
                    });
                // LINQ GroupBy keeps groups in the order each target first appears and keeps rows
                // in their original order within each group. Each device's operations therefore
                // stay in id order.
                return operations
                    .GroupBy(o => o.Target)
                    .Select(g => new DeviceOperationsDetails { DeviceId = g.Key, OperationDetails = g.Select(o => o.Result).ToList() })
                    .ToList();
            }
        }

        /// <summary>
        /// Stores the new status and stamps the start time with the current UTC time on every call,
        /// whatever the status.
        /// </summary>
        public int UpdateTaskStatus(int taskId, Status status)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.ExecuteNonQuery(
                    TaskQueries.UpdateTaskStatus,
                    controller.CreateParameter("status", (int)status),
                    controller.CreateParameter("startTime", DateTime.UtcNow),
                    controller.CreateParameter("taskId", taskId));
            }
        }

        /// <summary>
        /// A null id array is treated as empty. Returns true when at least one task's enable flag
        /// was changed.
        /// </summary>
        public bool EnableTasks(int[] taskIds, bool enable)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var list = BaseDbParamsHelper.CreateListParams(
                    controller,
                    (taskIds ?? new int[0]).Cast<object>().ToArray(),
                    "taskIds",
                    TaskQueries.UpdateTasksEnable,
                    new[] { controller.CreateParameter("isEnable", enable) });
                return controller.ExecuteNonQuery(list.Query, list.ParametersArray) > 0;
            }
        }

        /// <summary>
        /// Reads the operations of the task for export. The status is given as the enum name, or
        /// null when the column is null.
        /// </summary>
        public List<OperationDetailsDownload> GetOperationDetailsForDownload(int taskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.SelectMultiple(
                    TaskQueries.SelectOperationsForDownload,
                    new[] { controller.CreateParameter("taskId", taskId) },
                    r => new OperationDetailsDownload
                    {
                        operation_type = r.GetIntNullable("operation_type") ?? 0,
                        status = r.GetIntNullable("operation_status_id") is int s ? ((OperationStatus)s).ToString() : null,
                        target = r.GetStringNullable("target"),
                        targetType = r.GetIntNullable("target_type") ?? 0,
                    });
            }
        }

        /// <summary>
        /// Passes the final-status values along with the task id so the query can compare task
        /// statuses against them.
        /// </summary>
        public List<ConflictingTasks> GetConflictingTasksForTaskDetail(int taskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = new[] { controller.CreateParameter("taskId", taskId) }.Concat(FinalStatusParams(controller)).ToArray();
                return controller.SelectMultiple(TaskQueries.SelectConflictingTasksForTask, parameters, ReadConflictingTask);
            }
        }

        /// <summary>
        /// Finds tasks on the given devices whose status is in progress or pending. The excluded
        /// task id lets a task leave itself out of its own conflict check.
        /// </summary>
        public List<ConflictingTasks> GetActiveConflictingTasksByDeviceIds(List<string> deviceIds, int excludedTaskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var first = new[]
                {
                    controller.CreateParameter("excludedTaskId", excludedTaskId),
                    controller.CreateParameter("inProgress", (int)Status.InProgress),
                    controller.CreateParameter("pending", (int)Status.Pending),
                };
                return SelectForDevices(controller, TaskQueries.SelectActiveConflictingByDevices, deviceIds, first);
            }
        }

        public List<ConflictingTasks> GetScheduledConflictingTasksByDeviceIds(List<string> deviceIds, DateTime scheduledTime, int excludedTaskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Parameter order is the excluded id, the four final statuses, the scheduled time,
                // and then the device list that SelectForDevices adds.
                var first = new[] { controller.CreateParameter("excludedTaskId", excludedTaskId) }
                    .Concat(FinalStatusParams(controller))
                    .Concat(new[] { controller.CreateParameter("scheduledTime", scheduledTime) })
                    .ToArray();
                return SelectForDevices(controller, TaskQueries.SelectScheduledConflictingByDevices, deviceIds, first);
            }
        }

        public List<ConflictingTasks> GetTriggeredConflictingTasksByDeviceIds(List<string> deviceIds, TriggerDefinition triggerDefinition, int excludedTaskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // TriggerParams supplies the trigger event and device property. A null trigger
                // gives the defaults described at that method.
                var first = new[] { controller.CreateParameter("excludedTaskId", excludedTaskId) }.Concat(TriggerParams(controller, triggerDefinition)).ToArray();
                return SelectForDevices(controller, TaskQueries.SelectTriggeredConflictingByDevices, deviceIds, first);
            }
        }

        public List<ConflictingTasks> GetScheduledConflictingByView(int viewId, DateTime scheduledTime, int excludedTaskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = new[] { controller.CreateParameter("excludedTaskId", excludedTaskId) }
                    .Concat(FinalStatusParams(controller))
                    .Concat(new[] { controller.CreateParameter("scheduledTime", scheduledTime), controller.CreateParameter("viewId", viewId) })
                    .ToArray();
                return controller.SelectMultiple(TaskQueries.SelectScheduledConflictingByView, parameters, ReadConflictingTask);
            }
        }

        public List<ConflictingTasks> GetTriggeredConflictingByView(int viewId, TriggerDefinition triggerDefinition, int excludedTaskId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = new[] { controller.CreateParameter("excludedTaskId", excludedTaskId) }
                    .Concat(TriggerParams(controller, triggerDefinition))
                    .Concat(new[] { controller.CreateParameter("viewId", viewId) })
                    .ToArray();
                return controller.SelectMultiple(TaskQueries.SelectTriggeredConflictingByView, parameters, ReadConflictingTask);
            }
        }

        public List<TaskDeviceCount> GetDeviceCountForTasks()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.SelectMultiple(
                    TaskQueries.SelectDeviceCountForTasks,
                    r => new TaskDeviceCount { TaskId = Convert.ToInt32(r["task_id"]), Count = Convert.ToInt64(r["Count"]) });
            }
        }

        public List<OperationsCount> GetOperationCountForTasks()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.SelectMultiple(
                    TaskQueries.SelectOperationCountForTasks,
                    r => new OperationsCount { TaskId = Convert.ToInt32(r["task_id"]), Count = Convert.ToInt64(r["Count"]) });
            }
        }

        /// <summary>
        /// Counts the tasks with Status.Scheduled. The ExecuteScalar result is converted to long.
        /// </summary>
        public long GetScheduledTasksCount()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return Convert.ToInt64(controller.ExecuteScalar(TaskQueries.CountScheduledTasks, controller.CreateParameter("scheduled", (int)Status.Scheduled)));
            }
        }

        public long GetTriggeredTasksCount()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return Convert.ToInt64(controller.ExecuteScalar(TaskQueries.CountTriggeredTasks));
            }
        }

        /// <summary>
        /// Counts install operations that succeeded. A null createdTime counts them all, and a
        /// value limits the count to rows created since that time.
        /// </summary>
        public long GetInstalledApplicationCount(DateTime? createdTime)
        {
            return CountOperations(createdTime, OperationType.InstallHypasApplication);
        }

        public long GetActivatedApplicationCount(DateTime? createdTime)
        {
            return CountOperations(createdTime, OperationType.ActivateHypasApplication);
        }

        public long GetActiavtedAndInstalledCount(DateTime? createdTime)
        {
            // The callback rebuilds the query through WithCreatedSince and appends the install,
            // activate and succeeded values after the optional createdTime parameter.
            return CountCreated(
                TaskQueries.CountActivatedAndInstalled,
                createdTime,
                (c, first) => c.ExecuteScalar(
                    TaskQueries.WithCreatedSince(TaskQueries.CountActivatedAndInstalled, createdTime.HasValue),
                    first.Concat(new[]
                    {
                        c.CreateParameter("install", (int)OperationType.InstallHypasApplication),
                        c.CreateParameter("succeeded", (int)OperationStatus.Succeeded),
                        c.CreateParameter("activate", (int)OperationType.ActivateHypasApplication),
                    }).ToArray()));
        }

        public long GetDeactivatedCount(DateTime? createdTime)
        {
            return CountOperations(createdTime, OperationType.DeactivateHypasApplication);
        }

        public long GetTotalCreatedTasksCount(DateTime? createdTime)
        {
            return CountCreated(TaskQueries.CountCreatedTasks, createdTime, (c, first) => c.ExecuteScalar(TaskQueries.WithCreatedSince(TaskQueries.CountCreatedTasks, createdTime.HasValue), first));
        }

        public long GetImmediateCreatedTasksTypeCount(DateTime? createdTime)
        {
            // Each of these TaskTrigger values counts as an immediate task. All of them are passed
            // as one list to the query.
            return CountCreatedOfTrigger(createdTime, TaskTrigger.Now, TaskTrigger.Immediate, TaskTrigger.Immediately, TaskTrigger.TriggerNow, TaskTrigger.Immediatelly, TaskTrigger.immediate);
        }

        public long GetScheduledCreatedTasksTypeCount(DateTime? createdTime)
        {
            return CountCreatedOfTrigger(createdTime, TaskTrigger.Schedule, TaskTrigger.Scheduled, TaskTrigger.ScheduleFixedDate, TaskTrigger.Daily, TaskTrigger.Once, TaskTrigger.Interval);
        }

        public long GetTriggeredCreatedTaskTypeCount(DateTime? createdTime)
        {
            return CountCreated(TaskQueries.CountCreatedTriggeredTasks, createdTime, (c, first) => c.ExecuteScalar(TaskQueries.WithCreatedSince(TaskQueries.CountCreatedTriggeredTasks, createdTime.HasValue), first));
        }

        public List<TaskGeneralInfoCollector> GetTaskGeneralInfoDataCollector(DateTime? createdTime)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Reads each task's device count and times. The time filter and its parameter are
                // present only when createdTime has a value.
                var tasks = controller.SelectMultiple(
                    TaskQueries.WithCreatedSince(TaskQueries.SelectTaskGeneralInfo, createdTime.HasValue),
                    CreatedTimeParams(controller, createdTime),
                    r => new TaskGeneralInfoCollector
                    {
                        taskId = Convert.ToInt32(r["task_id"]),
                        deviceCount = Convert.ToInt64(r["device_count"]),
                        startTime = r.GetDateTimeNullable("start_time"),
                        finishTime = r.GetDateTimeNullable("finish_time"),
                    });

                // Each operation type of a task with the targets where none of its attempts
                // ended well (a warning is no failure).
                var operations = controller.SelectMultiple(
                    TaskQueries.WithCreatedSince(TaskQueries.SelectFinishedOperations, createdTime.HasValue),
                    CreatedTimeParams(controller, createdTime).Append(controller.CreateParameter("complete", (int)OperationProgress.Complete)).ToArray(),
                    r => new
                    {
                        TaskId = Convert.ToInt32(r["task_id"]),
                        Type = (OperationType)(r.GetIntNullable("operation_type") ?? 0),
                        Target = r.GetStringNullable("target"),
                        Status = (OperationStatus)(r.GetIntNullable("operation_status_id") ?? 0),
                    });
                // Example for one task and operation type: target A with Failed and then
                // Succeeded, target B with Failed twice, and target C with Warning gives
                // FailedCount 1, since only B never succeeded or warned.
                foreach (var task in tasks)
                {
                    task.operation = operations.Where(o => o.TaskId == task.taskId)
                        .GroupBy(o => o.Type)
                        .Select(type => new OperationTypeCollector
                        {
                            OperationType = type.Key,
                            FailedCount = type.GroupBy(o => o.Target)
                                .Count(target => !target.Any(o => TaskManagerHelper.IsSuccessStatus(o.Status) || o.Status == OperationStatus.Warning)),
                        })
                        .ToList();
                }

                return tasks;
            }
        }

        public List<PollingRelatedTasks> GetPollingRelatedTasks()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.SelectMultiple(
                    TaskQueries.SelectPollingTasks,
                    new[] { controller.CreateParameter("pollingType", (int)TaskType.Polling) },
                    r => new PollingRelatedTasks
                    {
                        TaskId = Convert.ToInt32(r["task_id"]),
                        TaskName = r.GetStringNullable("task_name"),
                        StatusId = r.GetIntNullable("status_id"),
                        StartTime = r.GetDateTimeNullable("start_time"),
                        FinishTime = r.GetDateTimeNullable("finish_time"),
                        Operation = (OperationType)(r.GetIntNullable("polling_operation_type") ?? 0),
                    });
            }
        }

        /// <summary>
        /// Yields the parameters shared by create and edit. Nulls become database nulls, and the
        /// status is always Scheduled.
        /// </summary>
        private static IEnumerable<IDbDataParameter> CreateTaskParams(IDbController controller, CreateTask task)
        {
            yield return controller.CreateParameter("taskName", (object)task.taskName ?? DBNull.Value);
            yield return controller.CreateParameter("taskDescription", (object)task.taskDescription ?? DBNull.Value);
            yield return controller.CreateParameter("taskType", Convert.ToInt32(task.taskType));
            yield return controller.CreateParameter("statusId", (int)Status.Scheduled);
            yield return controller.CreateParameter("scheduledTime", (object)task.scheduledTime ?? DBNull.Value);
            yield return controller.CreateBlobParameter("jsonDefinition", task.jsonDefinition);
            yield return controller.CreateParameter("isPersistent", task.isPersistent);
            yield return controller.CreateParameter("isEnable", task.isEnabled);
            yield return controller.CreateParameter("triggerType", Convert.ToInt32(task.schedule));
        }

        /// <summary>
        /// The device and view targets and the trigger of a stored task.
        /// </summary>
        private static void InsertTaskDetails(IDbController controller, int taskId, CreateTask task)
        {
            // A null target list adds no mappings. Targets that are null, or that have a null
            // Target text, are skipped.
            foreach (var target in task.targets ?? Enumerable.Empty<OperationTarget>())
            {
                if (target?.Target == null)
                {
                    continue;
                }

                // A View target whose text is not a whole number is not written as a view. It goes
                // to the else branch and is stored as a device.
                if (target.TargetType == TargetType.View && int.TryParse(target.Target, out var viewId))
                {
                    controller.ExecuteNonQuery(TaskQueries.InsertTaskView, controller.CreateParameter("taskId", taskId), controller.CreateParameter("viewId", viewId));
                }
                else
                {
                    controller.ExecuteNonQuery(TaskQueries.InsertTaskDevice, controller.CreateParameter("taskId", taskId), controller.CreateParameter("deviceId", target.Target));
                    // The rule manager (058) finds the triggered tasks of a device, and counts their
                    // occurrences, in this mapping.
                    if (task.triggerDefinition != null)
                    {
                        controller.ExecuteNonQuery(TaskQueries.InsertTriggerDevice, controller.CreateParameter("taskId", taskId), controller.CreateParameter("deviceId", target.Target));
                    }
                }
            }

            var trigger = task.triggerDefinition;
            if (trigger != null)
            {
                // The trigger row is written once per task, not once per target. Missing
                // occurrence and time values are stored as database nulls.
                controller.ExecuteNonQuery(
                    TaskQueries.InsertTriggerData,
                    controller.CreateParameter("taskId", taskId),
                    controller.CreateParameter("triggerEvent", (int)trigger.TriggerEvent),
                    controller.CreateParameter("triggerSetting", (int)trigger.TriggerSetting),
                    controller.CreateParameter("triggerValue", (object)trigger.TriggerValue ?? DBNull.Value),
                    controller.CreateParameter("deviceProperty", Convert.ToInt32(trigger.PropertyName)),
                    controller.CreateParameter("occurences", (object)trigger.TriggerParams?.occurence?.occurrence ?? DBNull.Value),
                    controller.CreateParameter("unresolvedTime", (object)trigger.TriggerParams?.time?.time ?? DBNull.Value));
            }
        }

        /// <summary>
        /// These four statuses are the final ones. Queries that accept them can treat tasks in
        /// these states differently from live ones.
        /// </summary>
        private static IEnumerable<IDbDataParameter> FinalStatusParams(IDbController controller)
        {
            yield return controller.CreateParameter("completed", (int)Status.Completed);
            yield return controller.CreateParameter("failed", (int)Status.Failed);
            yield return controller.CreateParameter("completedWithErrors", (int)Status.CompletedWithErrors);
            yield return controller.CreateParameter("cancelled", (int)Status.Cancelled);
        }

        private static IEnumerable<IDbDataParameter> TriggerParams(IDbController controller, TriggerDefinition trigger)
        {
            // A null trigger gives the default TriggerEventType and device property 0, so the
            // query still gets both parameters.
            yield return controller.CreateParameter("triggerEvent", (int)(trigger?.TriggerEvent ?? default(TriggerEventType)));
            yield return controller.CreateParameter("deviceProperty", trigger == null ? 0 : Convert.ToInt32(trigger.PropertyName));
        }

        private static IDbDataParameter[] CreatedTimeParams(IDbController controller, DateTime? createdTime)
        {
            // Returns an empty array when no time is given. This matches WithCreatedSince being
            // called with false, so the query has no placeholder to fill.
            return createdTime.HasValue ? new[] { controller.CreateParameter("createdTime", createdTime.Value) } : new IDbDataParameter[0];
        }

        /// <summary>
        /// Opens a controller, passes it and the createdTime parameters to the callback, and
        /// converts the scalar it returns to long. The callback chooses the query text itself.
        /// </summary>
        private long CountCreated(string query, DateTime? createdTime, Func<IDbController, IDbDataParameter[], object> count)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return Convert.ToInt64(count(controller, CreatedTimeParams(controller, createdTime)));
            }
        }

        /// <summary>
        /// Counts succeeded operations of the given types. The types are passed as a list, with the
        /// optional createdTime and the succeeded status placed first.
        /// </summary>
        private long CountOperations(DateTime? createdTime, params OperationType[] types)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var first = CreatedTimeParams(controller, createdTime).Concat(new[] { controller.CreateParameter("succeeded", (int)OperationStatus.Succeeded) }).ToArray();
                var list = BaseDbParamsHelper.CreateListParams(
                    controller,
                    types.Select(t => (object)(int)t).ToArray(),
                    "operationTypes",
                    TaskQueries.WithCreatedSince(TaskQueries.CountOperationsOfTypes, createdTime.HasValue),
                    first);
                return Convert.ToInt64(controller.ExecuteScalar(list.Query, list.ParametersArray));
            }
        }

        private long CountCreatedOfTrigger(DateTime? createdTime, params TaskTrigger[] triggers)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var list = BaseDbParamsHelper.CreateListParams(
                    controller,
                    triggers.Select(t => (object)(int)t).ToArray(),
                    "triggerTypes",
                    TaskQueries.WithCreatedSince(TaskQueries.CountCreatedTasksOfTrigger, createdTime.HasValue),
                    CreatedTimeParams(controller, createdTime));
                return Convert.ToInt64(controller.ExecuteScalar(list.Query, list.ParametersArray));
            }
        }

        /// <summary>
        /// Runs a statement filtered by a list of task ids, always under the list name taskIds, and
        /// returns the number of rows affected.
        /// </summary>
        private static int ExecuteForIds(IDbController controller, string query, object[] ids)
        {
            var list = BaseDbParamsHelper.CreateListParams(controller, ids, "taskIds", query);
            return controller.ExecuteNonQuery(list.Query, list.ParametersArray);
        }

        private static List<T> SelectForIds<T>(IDbController controller, string query, object[] ids, Func<IDataReader, T> read)
        {
            var list = BaseDbParamsHelper.CreateListParams(controller, ids, "taskIds", query);
            return controller.SelectMultiple(list.Query, list.ParametersArray, read);
        }

        /// <summary>
        /// A null device list is treated as empty. The fixed parameters are placed ahead of the
        /// device list.
        /// </summary>
        private static List<ConflictingTasks> SelectForDevices(IDbController controller, string query, List<string> deviceIds, IDbDataParameter[] first)
        {
            var list = BaseDbParamsHelper.CreateListParams(controller, (deviceIds ?? new List<string>()).Cast<object>().ToArray(), "deviceIds", query, first);
            return controller.SelectMultiple(list.Query, list.ParametersArray, ReadConflictingTask);
        }

        /// <summary>
        /// Fills Targets and deviceIds of the tasks from their device and view mappings.
        /// </summary>
        private static void AddTargets(IDbController controller, List<TaskListResult> tasks)
        {
            // No tasks means no ids to query, so the target query is skipped.
            if (tasks.Count == 0)
            {
                return;
            }

            var targets = SelectForIds(
                controller,
                TaskQueries.SelectTaskTargets,
                tasks.Select(t => (object)t.TaskId).ToArray(),
                r => new
                {
                    TaskId = Convert.ToInt32(r["task_id"]),
                    Target = r.GetStringNullable("target")?.Trim(),
                    IsView = Convert.ToInt32(r["kind"]) == 1,
                });
            foreach (var task in tasks)
            {
                // Targets are matched to tasks in memory. A task with no mapping rows ends up with
                // empty Targets and deviceIds lists.
                var own = targets.Where(t => t.TaskId == task.TaskId).ToList();
                task.Targets = own.Select(t => new OperationTarget { Target = t.Target, TargetType = t.IsView ? TargetType.View : TargetType.Device }).ToList();
                // deviceIds holds only the device targets. Views appear only in Targets.
                task.deviceIds = own.Where(t => !t.IsView).Select(t => t.Target).ToList();
            }
        }

        /// <summary>
        /// The task's row; its notification flag and trigger event (the event its trigger row
        /// holds too) are kept in its definition only.
        /// </summary>
        private static TaskListResult ReadTask(IDataReader reader)
        {
            var json = reader.GetStringNullable("taskJsonDefinition");
            ScheduleTaskRequest definition = null;
            // A definition that is not valid JSON is ignored. The task is still returned, with the
            // default trigger event and SendNotification false.
            try
            {
                definition = string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<ScheduleTaskRequest>(json);
            }
            catch (JsonException)
            {
            }

            var finishTime = reader.GetDateTimeNullable("finish_time");
            return new TaskListResult
            {
                TaskId = Convert.ToInt32(reader["task_id"]),
                TaskName = reader.GetStringNullable("task_name"),
                TaskType = (TaskType)(reader.GetIntNullable("task_type") ?? 0),
                CreatedBy = reader.GetStringNullable("created_by"),
                StatusId = reader.GetIntNullable("status_id"),
                CreateTime = ToMilliSec(reader.GetDateTimeNullable("create_time")),
                ScheduledTime = ToMilliSec(reader.GetDateTimeNullable("scheduled_time")),
                StartTime = ToMilliSec(reader.GetDateTimeNullable("start_time")),
                FinishTime = finishTime.HasValue ? ToMilliSec(finishTime) : null,
                IsPersistent = reader.GetBooleanNullable("isPersistent") ?? false,
                IsEnabled = reader.GetBooleanNullable("isEnable") ?? false,
                TriggerEvent = definition?.TriggerDefinition?.TriggerEvent ?? default,
                SendNotification = definition?.SendNotification ?? false,
                JsonDefinitions = json,
            };
        }

        private static ConflictingTasks ReadConflictingTask(IDataReader reader)
        {
            return new ConflictingTasks
            {
                TaskId = Convert.ToInt32(reader["task_id"]),
                TaskName = reader.GetStringNullable("task_name"),
                StatusId = reader.GetIntNullable("status_id"),
                ScheduledTime = ToMilliSec(reader.GetDateTimeNullable("scheduled_time")),
            };
        }

        /// <summary>
        /// Returns 0 for a null time. Otherwise it converts through
        /// DateTimeUtil.DateTimeToMilliSec.
        /// </summary>
        private static long ToMilliSec(DateTime? time)
        {
            return time.HasValue ? DateTimeUtil.DateTimeToMilliSec(time.Value) : 0;
        }

        private static string SearchColumn(SearchTaskColumnType column)
        {
            // The enum is matched by name. Any value other than the two listed, including
            // TaskName, searches task_name.
            switch (column.ToString())
            {
                case "TaskDescription":
                    return @"""task_description""";
                case "CreatedBy":
                    return @"""created_by""";
                default:
                    return @"""task_name""";
            }
        }
    }
}
