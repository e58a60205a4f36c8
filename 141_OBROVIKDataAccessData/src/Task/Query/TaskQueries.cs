/*
 * Holds the SQL for tasks, their device and view targets, trigger data and operations, plus counts
 * for analytics. Many constants are joined from shared fragments: TaskColumns for full-row
 * selects, and ConflictColumns with the OnDevices, OnView and trigger filters for conflict checks.
 * The statistics carry a {createdSince} marker that WithCreatedSince must replace before they run.
 * Inserts ending in RETURNING or OUTPUT INSERTED come in Firebird and MS SQL Server pairs, and
 * each yields the new id as a single value.
 */
namespace OBROVIK.DataAccess.Data.Task.Query
{
    /// <summary>
    /// SQL of the task manager tables ("Tasks", "Operations", "TaskDeviceMapping",
    /// "TaskViewMapping", "TriggerData", "TriggerTaskDeviceMapping"), quoted for both dialects.
    /// List placeholders (@taskIds, @deviceIds) are expanded by BaseDbParamsHelper.CreateListParams.
    /// </summary>
    internal static class TaskQueries
    {
        /// <summary>
        /// Every full-row select below starts from this list, so a column added here appears in all
        /// of them.
        /// </summary>
        internal const string TaskColumns = @"""task_id"", ""task_name"", ""task_description"", ""task_type"", ""created_by"", ""status_id"",
                ""create_time"", ""scheduled_time"", ""start_time"", ""finish_time"", ""taskJsonDefinition"", ""isPersistent"", ""isEnable"", ""trigger_type""";

        /// <summary>
        /// task_id comes back through RETURNING. start_time and finish_time are not part of the
        /// insert.
        /// </summary>
        internal const string InsertTaskFirebird = @"INSERT INTO ""Tasks""
                (""task_name"", ""task_description"", ""task_type"", ""created_by"", ""status_id"", ""create_time"", ""scheduled_time"",
                 ""taskJsonDefinition"", ""isPersistent"", ""isEnable"", ""trigger_type"")
                VALUES (@taskName, @taskDescription, @taskType, @createdBy, @statusId, @createTime, @scheduledTime,
                 @jsonDefinition, @isPersistent, @isEnable, @triggerType)
                RETURNING ""task_id""";

        /// <summary>
        /// Same insert for MS SQL Server. OUTPUT INSERTED sits between the column list and VALUES.
        /// </summary>
        internal const string InsertTaskMsSql = @"INSERT INTO ""Tasks""
                (""task_name"", ""task_description"", ""task_type"", ""created_by"", ""status_id"", ""create_time"", ""scheduled_time"",
                 ""taskJsonDefinition"", ""isPersistent"", ""isEnable"", ""trigger_type"")
                OUTPUT INSERTED.""task_id""
                VALUES (@taskName, @taskDescription, @taskType, @createdBy, @statusId, @createTime, @scheduledTime,
                 @jsonDefinition, @isPersistent, @isEnable, @triggerType)";

        /// <summary>
        /// created_by, create_time, start_time and finish_time are left as they are.
        /// </summary>
        internal const string UpdateTask = @"UPDATE ""Tasks"" SET
                ""task_name"" = @taskName, ""task_description"" = @taskDescription, ""task_type"" = @taskType,
                ""scheduled_time"" = @scheduledTime, ""taskJsonDefinition"" = @jsonDefinition, ""isPersistent"" = @isPersistent,
                ""isEnable"" = @isEnable, ""trigger_type"" = @triggerType, ""status_id"" = @statusId
                WHERE ""task_id"" = @taskId";

        internal const string InsertTaskDevice = @"INSERT INTO ""TaskDeviceMapping"" (""task_id"", ""device_id"") VALUES (@taskId, @deviceId)";

        internal const string InsertTaskView = @"INSERT INTO ""TaskViewMapping"" (""task_id"", ""view_id"") VALUES (@taskId, @viewId)";

        internal const string InsertTriggerData = @"INSERT INTO ""TriggerData""
                (""task_id"", ""trigger_type"", ""trigger_settings"", ""trigger_setting_value"", ""device_property"", ""number_occurences_ui"", ""unresolved_time"")
                VALUES (@taskId, @triggerEvent, @triggerSetting, @triggerValue, @deviceProperty, @occurences, @unresolvedTime)";

        internal const string DeleteTaskDevices = @"DELETE FROM ""TaskDeviceMapping"" WHERE ""task_id"" IN (@taskIds)";

        internal const string DeleteTaskViews = @"DELETE FROM ""TaskViewMapping"" WHERE ""task_id"" IN (@taskIds)";

        internal const string DeleteTriggerData = @"DELETE FROM ""TriggerData"" WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// A new trigger-device row always starts with occurence_count 0.
        /// </summary>
        internal const string InsertTriggerDevice = @"INSERT INTO ""TriggerTaskDeviceMapping"" (""task_id"", ""device_id"", ""occurence_count"") VALUES (@taskId, @deviceId, 0)";

        internal const string DeleteTriggerDevices = @"DELETE FROM ""TriggerTaskDeviceMapping"" WHERE ""task_id"" IN (@taskIds)";

        internal const string DeleteOperations = @"DELETE FROM ""Operations"" WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// Removes only the Tasks rows. Mappings, trigger data and operations of the same ids are
        /// removed by their own statements above.
        /// </summary>
        internal const string DeleteTasks = @"DELETE FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)";

        /// <summary>
        /// Only tasks that have not finished yet (@completed.. are the final statuses) move to
        /// the cancelling status.
        /// </summary>
        internal const string UpdateTasksToCancelling = @"UPDATE ""Tasks"" SET ""status_id"" = @cancelling
                WHERE ""task_id"" IN (@taskIds) AND ""status_id"" NOT IN (@completed, @failed, @completedWithErrors, @cancelled)";

        /// <summary>
        /// Changes nothing while an operation of the task has not completed (@complete is
        /// OperationProgress.Complete).
        /// </summary>
        internal const string UpdateTaskStatusWhenOperationsFinished = @"UPDATE ""Tasks"" SET ""status_id"" = @status, ""finish_time"" = @finishTime
                WHERE ""task_id"" = @taskId
                  AND NOT EXISTS (SELECT 1 FROM ""Operations"" WHERE ""Operations"".""task_id"" = @taskId AND ""Operations"".""operation_progress"" <> @complete)";

        internal const string SelectTaskById = "SELECT " + TaskColumns + @" FROM ""Tasks"" WHERE ""task_id"" = @taskId";

        /// <summary>
        /// Ids with no task are simply absent from the result.
        /// </summary>
        internal const string SelectTasksByIds = "SELECT " + TaskColumns + @" FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)";

        internal const string SelectTaskTargets = @"SELECT ""task_id"", ""device_id"" AS ""target"", 0 AS ""kind"" FROM ""TaskDeviceMapping"" WHERE ""task_id"" IN (@taskIds)
                UNION ALL
                SELECT ""task_id"", CAST(""view_id"" AS VARCHAR(32)) AS ""target"", 1 AS ""kind"" FROM ""TaskViewMapping"" WHERE ""task_id"" IN (@taskIds)";

        internal const string SelectTasksStatus = @"SELECT ""task_id"", ""status_id"" FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)";

        internal const string SelectJsonDefinition = @"SELECT ""taskJsonDefinition"" FROM ""Tasks"" WHERE ""task_id"" = @taskId";

        internal const string SelectPersistentTasks = "SELECT " + TaskColumns + @" FROM ""Tasks"" WHERE ""isPersistent"" = 1 ORDER BY ""task_id""";

        /// <summary>
        /// Persistent tasks, newest first; the search condition is appended by the caller from
        /// a fixed column list, its values travel as @search0, @search1, ...
        /// </summary>
        internal const string SelectTaskList = "SELECT " + TaskColumns + @" FROM ""Tasks"" WHERE ""isPersistent"" = 1";

        /// <summary>
        /// update_time and result_json are not part of the insert.
        /// </summary>
        internal const string InsertOperationFirebird = @"INSERT INTO ""Operations""
                (""task_id"", ""operation_type"", ""target"", ""target_type"", ""operation_status_id"", ""operation_progress"", ""retries_attempted"", ""create_time"")
                VALUES (@taskId, @operationType, @target, @targetType, @operationStatus, @operationProgress, @retriesAttempted, @createTime)
                RETURNING ""operation_id""";

        internal const string InsertOperationMsSql = @"INSERT INTO ""Operations""
                (""task_id"", ""operation_type"", ""target"", ""target_type"", ""operation_status_id"", ""operation_progress"", ""retries_attempted"", ""create_time"")
                OUTPUT INSERTED.""operation_id""
                VALUES (@taskId, @operationType, @target, @targetType, @operationStatus, @operationProgress, @retriesAttempted, @createTime)";

        internal const string UpdateOperationProgress = @"UPDATE ""Operations"" SET
                ""operation_progress"" = @operationProgress, ""operation_status_id"" = @operationStatus,
                ""result_json"" = COALESCE(@resultJson, ""result_json""), ""update_time"" = @updateTime
                WHERE ""operation_id"" = @operationId";

        internal const string UpdateOperationStatus = @"UPDATE ""Operations"" SET
                ""operation_status_id"" = @operationStatus, ""operation_progress"" = @complete,
                ""result_json"" = COALESCE(@resultJson, ""result_json""), ""update_time"" = @updateTime
                WHERE ""operation_id"" = @operationId";

        // The result an operation finished with, kept for its task in "TempOperations", where the
        // services read a task's result (052's SelectJsonResult).
        internal const string InsertTempOperation = @"INSERT INTO ""TempOperations"" (""jsonResult"", ""task_id"")
                SELECT ""result_json"", ""task_id"" FROM ""Operations"" WHERE ""operation_id"" = @operationId AND ""result_json"" IS NOT NULL";

        /// <summary>
        /// Has no ORDER BY, so the rows come in whatever order the database returns.
        /// </summary>
        internal const string SelectDeviceOperations = @"SELECT ""operation_id"", ""operation_type"", ""operation_status_id"", ""operation_progress"",
                ""retries_attempted"", ""target"", ""result_json"" FROM ""Operations"" WHERE ""task_id"" = @taskId";

        /// <summary>
        /// Also overwrites start_time, so every status change through this statement must pass the
        /// start time again.
        /// </summary>
        internal const string UpdateTaskStatus = @"UPDATE ""Tasks"" SET ""status_id"" = @status, ""start_time"" = @startTime WHERE ""task_id"" = @taskId";

        /// <summary>
        /// Switches isEnable for every listed task, whatever its status.
        /// </summary>
        internal const string UpdateTasksEnable = @"UPDATE ""Tasks"" SET ""isEnable"" = @isEnable WHERE ""task_id"" IN (@taskIds)";

        internal const string SelectOperationsForDownload = @"SELECT ""operation_type"", ""operation_status_id"", ""target"", ""target_type""
                FROM ""Operations"" WHERE ""task_id"" = @taskId ORDER BY ""operation_id""";

        /// <summary>
        /// Uses the same four final statuses as UpdateTasksToCancelling. A task in any other status
        /// counts as unfinished.
        /// </summary>
        private const string ActiveStatusFilter = @"t.""status_id"" NOT IN (@completed, @failed, @completedWithErrors, @cancelled)";

        /// <summary>
        /// DISTINCT drops repeats when a task matches through several devices or views. The
        /// trailing space lets a WHERE follow directly.
        /// </summary>
        private const string ConflictColumns = @"SELECT DISTINCT t.""task_id"", t.""task_name"", t.""status_id"", t.""scheduled_time"", t.""trigger_type"" FROM ""Tasks"" t ";

        /// <summary>
        /// Unfinished tasks, other than the task itself, that target one of its devices or views.
        /// </summary>
        internal const string SelectConflictingTasksForTask = ConflictColumns + @"
                WHERE t.""task_id"" <> @taskId AND " + ActiveStatusFilter + @"
                  AND (t.""task_id"" IN (SELECT m2.""task_id"" FROM ""TaskDeviceMapping"" m1 INNER JOIN ""TaskDeviceMapping"" m2 ON m1.""device_id"" = m2.""device_id"" WHERE m1.""task_id"" = @taskId)
                    OR t.""task_id"" IN (SELECT v2.""task_id"" FROM ""TaskViewMapping"" v1 INNER JOIN ""TaskViewMapping"" v2 ON v1.""view_id"" = v2.""view_id"" WHERE v1.""task_id"" = @taskId))";

        private const string OnDevices = @" AND t.""task_id"" IN (SELECT ""task_id"" FROM ""TaskDeviceMapping"" WHERE ""device_id"" IN (@deviceIds))";

        /// <summary>
        /// Matches a single view id, not a list.
        /// </summary>
        private const string OnView = @" AND t.""task_id"" IN (SELECT ""task_id"" FROM ""TaskViewMapping"" WHERE ""view_id"" = @viewId)";

        /// <summary>
        /// Narrower than ActiveStatusFilter: only in-progress and pending tasks count, and no time
        /// or trigger is compared.
        /// </summary>
        internal const string SelectActiveConflictingByDevices = ConflictColumns + @"WHERE t.""task_id"" <> @excludedTaskId AND t.""status_id"" IN (@inProgress, @pending)" + OnDevices;

        /// <summary>
        /// Unfinished tasks scheduled for the same time.
        /// </summary>
        internal const string SelectScheduledConflictingByDevices = ConflictColumns + @"WHERE t.""task_id"" <> @excludedTaskId AND " + ActiveStatusFilter + @" AND t.""scheduled_time"" = @scheduledTime" + OnDevices;

        /// <summary>
        /// View variant of the same-schedule check. scheduled_time must match exactly, not within a
        /// range.
        /// </summary>
        internal const string SelectScheduledConflictingByView = ConflictColumns + @"WHERE t.""task_id"" <> @excludedTaskId AND " + ActiveStatusFilter + @" AND t.""scheduled_time"" = @scheduledTime" + OnView;

        /// <summary>
        /// Enabled tasks triggered by the same event (and, for property events, the same property).
        /// </summary>
        private const string SameTrigger = @" AND t.""isEnable"" = 1 AND t.""task_id"" IN (SELECT ""task_id"" FROM ""TriggerData"" WHERE ""trigger_type"" = @triggerEvent AND COALESCE(""device_property"", 0) = @deviceProperty)";

        internal const string SelectTriggeredConflictingByDevices = ConflictColumns + @"WHERE t.""task_id"" <> @excludedTaskId" + SameTrigger + OnDevices;

        internal const string SelectTriggeredConflictingByView = ConflictColumns + @"WHERE t.""task_id"" <> @excludedTaskId" + SameTrigger + OnView;

        /// <summary>
        /// Grouped over the whole table. A task with no device rows gets no row here, rather than a
        /// count of 0.
        /// </summary>
        internal const string SelectDeviceCountForTasks = @"SELECT ""task_id"", COUNT(""device_id"") AS ""Count"" FROM ""TaskDeviceMapping"" GROUP BY ""task_id""";

        /// <summary>
        /// Same rule for operations: a task without operations is absent, not 0.
        /// </summary>
        internal const string SelectOperationCountForTasks = @"SELECT ""task_id"", COUNT(""operation_id"") AS ""Count"" FROM ""Operations"" GROUP BY ""task_id""";

        internal const string CountScheduledTasks = @"SELECT COUNT(1) FROM ""Tasks"" WHERE ""isPersistent"" = 1 AND ""scheduled_time"" IS NOT NULL AND ""status_id"" = @scheduled";

        /// <summary>
        /// Counts each enabled task once even with several trigger rows, since IN only tests
        /// membership.
        /// </summary>
        internal const string CountTriggeredTasks = @"SELECT COUNT(1) FROM ""Tasks"" WHERE ""isEnable"" = 1 AND ""task_id"" IN (SELECT ""task_id"" FROM ""TriggerData"")";

        /// <summary>
        /// Placeholder for the creation time condition; see <see cref="CreatedSinceCondition"/>.
        /// </summary>
        private const string CreatedSince = " {createdSince}";

        /// <summary>
        /// Tasks created since @createdTime, or all tasks when there is no time.
        /// </summary>
        internal static string WithCreatedSince(string query, bool hasTime)
        {
            // "1 = 1" keeps "WHERE" followed by " AND ..." valid when there is no time. Example:
            // CountCreatedTasksOfTrigger with hasTime false becomes ... t WHERE  1 = 1 AND
            // t."trigger_type" IN (@triggerTypes). Until this replacement runs, the statement
            // still holds the literal {createdSince} text.
            return query.Replace("{createdSince}", hasTime ? CreatedSinceCondition : "1 = 1");
        }

        /// <summary>
        /// Refers to the alias t, so every statement carrying the marker must alias "Tasks" as t.
        /// </summary>
        private const string CreatedSinceCondition = @"t.""create_time"" >= @createdTime";

        internal const string CountCreatedTasks = @"SELECT COUNT(1) FROM ""Tasks"" t WHERE" + CreatedSince;

        internal const string CountCreatedTasksOfTrigger = @"SELECT COUNT(1) FROM ""Tasks"" t WHERE" + CreatedSince + @" AND t.""trigger_type"" IN (@triggerTypes)";

        /// <summary>
        /// Counts each created task once even when it has several trigger rows.
        /// </summary>
        internal const string CountCreatedTriggeredTasks = @"SELECT COUNT(1) FROM ""Tasks"" t WHERE" + CreatedSince + @" AND t.""task_id"" IN (SELECT ""task_id"" FROM ""TriggerData"")";

        /// <summary>
        /// Succeeded operations of the types in tasks created since @createdTime.
        /// </summary>
        internal const string CountOperationsOfTypes = @"SELECT COUNT(1) FROM ""Operations"" o INNER JOIN ""Tasks"" t ON t.""task_id"" = o.""task_id""
                WHERE" + CreatedSince + @" AND o.""operation_type"" IN (@operationTypes) AND o.""operation_status_id"" = @succeeded";

        /// <summary>
        /// Targets that got both an install and an activation in the same task.
        /// </summary>
        internal const string CountActivatedAndInstalled = @"SELECT COUNT(1) FROM ""Operations"" o INNER JOIN ""Tasks"" t ON t.""task_id"" = o.""task_id""
                WHERE" + CreatedSince + @" AND o.""operation_type"" = @install AND o.""operation_status_id"" = @succeeded
                  AND EXISTS (SELECT 1 FROM ""Operations"" a WHERE a.""task_id"" = o.""task_id"" AND a.""target"" = o.""target""
                              AND a.""operation_type"" = @activate AND a.""operation_status_id"" = @succeeded)";

        /// <summary>
        /// The device count is a correlated subquery for each task, so a task without devices still
        /// appears, with a count of 0.
        /// </summary>
        internal const string SelectTaskGeneralInfo = @"SELECT t.""task_id"", t.""start_time"", t.""finish_time"",
                (SELECT COUNT(1) FROM ""TaskDeviceMapping"" m WHERE m.""task_id"" = t.""task_id"") AS ""device_count""
                FROM ""Tasks"" t WHERE" + CreatedSince;

        /// <summary>
        /// The finished operations (@complete is OperationProgress.Complete) of the tasks created
        /// since @createdTime.
        /// </summary>
        internal const string SelectFinishedOperations = @"SELECT o.""task_id"", o.""operation_type"", o.""target"", o.""operation_status_id""
                FROM ""Operations"" o INNER JOIN ""Tasks"" t ON t.""task_id"" = o.""task_id""
                WHERE" + CreatedSince + @" AND o.""operation_progress"" = @complete";

        /// <summary>
        /// The polling tasks (the polling manager names them by category and priority and types
        /// them as polling).
        /// </summary>
        internal const string SelectPollingTasks = "SELECT " + TaskColumns + @",
                (SELECT MIN(o.""operation_type"") FROM ""Operations"" o WHERE o.""task_id"" = ""Tasks"".""task_id"") AS ""polling_operation_type""
                FROM ""Tasks"" WHERE ""task_type"" = @pollingType ORDER BY ""task_id""";
    }
}
