/*
 * Holds the SQL text run by the data cleaner: DELETE statements bounded by a cutoff date for each
 * log-style table, cleanup deletes for orphaned scheduler jobs and alert notifications, and SELECT
 * statements that return ids a caller needs before the matching rows are deleted. The @date
 * placeholder is filled by DataCleanerParamHelper.CreateDateParams, and @taskIds by
 * CreateTaskIdParams.
 */
namespace DeviceQueries2
{
    internal class DataCleanerCommands
    {
        internal static string DeleteTonersSql = @"
        DELETE FROM ""DeviceToners""
        WHERE ""added_time"" < @date";

        internal static string DeleteCountersSql = @"
        DELETE FROM ""DeviceCounter""
        WHERE ""added_time"" < @date";

        /// <summary>
        /// Only alerts flagged as completed are removed; open alerts are kept however old they are.
        /// </summary>
        internal static string DeleteAlertsSql = @"
        DELETE FROM ""DeviceAlerts""
        WHERE ""receive_time"" < @date AND ""is_completed"" = 1";

        internal static string DeleteReportsSql = @"
        DELETE FROM ""Reports""
        WHERE ""generated_time"" < @date";

        internal static string DeleteNotificationsSql = @"
        DELETE FROM ""Notifications""
        WHERE ""timestamp"" < @date";

        internal static string DeleteAuditLogsSql = @"
        DELETE FROM ""AuditLog""
        WHERE ""timestamp"" < @date";

        /// <summary>
        /// Takes no date: it removes job details of a single job class that no trigger and no task
        /// still refers to. The IS NOT NULL filter matters because NOT IN against a subquery that
        /// yields a NULL matches no rows, so the statement would delete nothing.
        /// </summary>
        internal static string DeleteQuartzJobsSql = @"
DELETE
FROM ""QRTZ_JOB_DETAILS""
WHERE 
	""JOB_CLASS_NAME"" = 'OBROVIK.Manager.Task.Scheduler.TaskJob, OBROVIK.Manager.Task' AND 
	""JOB_NAME"" NOT IN (SELECT ""JOB_NAME"" FROM ""QRTZ_TRIGGERS"") AND
	""JOB_NAME"" NOT IN (SELECT ""job_id"" FROM ""Tasks"" WHERE ""job_id"" IS NOT NULL);";

        /// <summary>
        /// Must run before DeleteEventTrackingSql, because once those tracking rows are gone this
        /// subquery finds nothing to match.
        /// </summary>
        internal static string DeleteAlertDetailsSql = @"
        DELETE FROM ""AlertDetails""
        WHERE ""event_track_id"" IN
        (SELECT ""event_tracking_id"" FROM ""EventTracking""
        WHERE ""event_track_time"" < @date)";

        internal static string DeleteEventTrackingSql = @"
        DELETE FROM ""EventTracking""
        WHERE ""event_track_time"" < @date";

        /// <summary>
        /// Takes no date: it removes notifications whose task no longer exists, so it belongs after
        /// the task deletes.
        /// </summary>
        internal static string DeleteAlertNotificationsSql = @"
        DELETE FROM ""AlertNotification""
        WHERE ""task_id"" NOT IN (SELECT ""task_id"" FROM ""Tasks"")";

        internal static string DeleteFileStorageSql = @"
        DELETE FROM ""FileStorage""
        WHERE ""timestamp"" < @date AND
        (""file_type"" = 2 OR ""file_type"" = 4 OR ""file_type"" = 5 OR ""file_type"" = 6 OR ""file_type"" = 7 OR ""file_type"" = 8 OR ""file_type"" = 9 OR ""file_type"" = 10 OR ""file_type"" = 11 OR ""file_type"" = 12)";

        /// <summary>
        /// Matches a subset of the rows DeleteFileStorageSql removes, so these ids can only be read
        /// before that delete runs.
        /// </summary>
        internal static string SelectFileStorageIdsSql = @"
        SELECT ""unique_file_id"" FROM ""FileStorage""
        WHERE ""timestamp"" < @date AND
        (""file_type"" = 4 OR ""file_type"" = 5)";

        internal static string DeleteFinishedTasksSql = @"
        DELETE FROM ""Tasks"" WHERE ""scheduled_time"" is not NULL AND ""start_time"" < @date AND (""status_id"" = 2 OR ""status_id"" = 3 OR ""status_id"" = 4 OR ""status_id"" = 5 OR ""status_id"" = 7)";

        /// <summary>
        /// Uses the same WHERE clause as DeleteFinishedTasksSql, so the batched id path and the
        /// single-statement path target the same rows.
        /// </summary>
        internal static string SelectFinishedTaskIdsSql = @"
        SELECT task_id FROM ""Tasks"" WHERE ""scheduled_time"" is not NULL AND ""start_time"" < @date AND (""status_id"" = 2 OR ""status_id"" = 3 OR ""status_id"" = 4 OR ""status_id"" = 5 OR ""status_id"" = 7)";

        internal static string DeleteTasksByIdsSql = @"
        DELETE FROM ""Tasks"" WHERE ""task_id"" IN (@taskIds)";

    }
}
