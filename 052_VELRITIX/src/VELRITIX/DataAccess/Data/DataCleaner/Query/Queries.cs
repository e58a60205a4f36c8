/*
 * Holds the SQL text for cleanup by age and by orphan checks. Most statements delete rows whose
 * timestamp column is older than the @date parameter. A few remove rows that no parent row
 * references any more. Two SELECTs return ids matching all or part of a delete's filter, so
 * callers can handle those rows before the delete runs.
 */
namespace VELRITIX.DataAccess.Data.DataCleaner.Query
{
    internal class Queries
    {
        internal static string DeleteToners =
"""

        DELETE FROM "DeviceToners"
        WHERE "added_time" < @date
""";

        internal static string DeleteCounters =
"""

        DELETE FROM "DeviceCounter"
        WHERE "added_time" < @date
""";

        /// <summary>
        /// Alerts older than the cutoff are kept unless is_completed equals 1.
        /// </summary>
        internal static string DeleteAlerts =
"""

        DELETE FROM "DeviceAlerts"
        WHERE "receive_time" < @date AND "is_completed" = 1
""";

        internal static string DeleteReports =
"""

        DELETE FROM "Reports"
        WHERE "generated_time" < @date
""";

        internal static string DeleteNotifications =
"""

        DELETE FROM "Notifications"
        WHERE "timestamp" < @date
""";


        internal static string DeleteAuditLogs =
"""

        DELETE FROM "AuditLog"
        WHERE "timestamp" < @date
""";

        /// <summary>
        /// Removes job detail rows of one job class that neither a trigger nor a task references.
        /// The Tasks subquery excludes NULL job_id because NOT IN against a list holding NULL
        /// matches no rows, which would make the whole delete do nothing.
        /// </summary>
        internal static string DeleteTaskJobsWithoutTaskAndTrigger =
@"
DELETE
FROM ""QRTZ_JOB_DETAILS""
WHERE 
	""JOB_CLASS_NAME"" = 'OBROVIK.Manager.Task.Scheduler.TaskJob, OBROVIK.Manager.Task' AND 
	""JOB_NAME"" NOT IN (SELECT ""JOB_NAME"" FROM ""QRTZ_TRIGGERS"") AND
	""JOB_NAME"" NOT IN (SELECT ""job_id"" FROM ""Tasks"" WHERE ""job_id"" IS NOT NULL);";

        /// <summary>
        /// Must run before DeleteEventTracking: it finds the old tracking rows through
        /// EventTracking, so once those rows are gone this subquery matches nothing and their alert
        /// details stay behind.
        /// </summary>
        internal static string DeleteAlertDetails =
"""

        DELETE FROM "AlertDetails"
        WHERE "event_track_id" IN
        (SELECT "event_tracking_id" FROM "EventTracking"
        WHERE "event_track_time" < @date)
""";

        internal static string DeleteEventTracking =
"""

        DELETE FROM "EventTracking"
        WHERE "event_track_time" < @date
""";

        /// <summary>
        /// Not filtered by date; it removes notifications whose task no longer exists, so it
        /// catches more rows when run after the task deletes.
        /// </summary>
        internal static string DeleteAlertNotification =
"""

        DELETE FROM "AlertNotification"
        WHERE "task_id" NOT IN (SELECT "task_id" FROM "Tasks")
""";

        internal static string DeleteFileStorage =
"""

        DELETE FROM "FileStorage"
        WHERE "timestamp" < @date AND
        ("file_type" = 2 OR "file_type" = 4 OR "file_type" = 5 OR "file_type" = 6 OR "file_type" = 7 OR "file_type" = 8 OR "file_type" = 9 OR "file_type" = 10 OR "file_type" = 11 OR "file_type" = 12)
""";

        /// <summary>
        /// Selects only file types 4 and 5, a subset of the types DeleteFileStorage removes, so
        /// only those files' ids can be collected before the delete.
        /// </summary>
        internal static string GetFileStorageUniqueIdsForDeletion =
"""

        SELECT "unique_file_id" FROM "FileStorage"
        WHERE "timestamp" < @date AND
        ("file_type" = 4 OR "file_type" = 5)
""";

        internal static string DeleteFinishedTasks =
"""

        DELETE FROM "Tasks" WHERE "scheduled_time" is not NULL AND "start_time" < @date AND ("status_id" = 2 OR "status_id" = 3 OR "status_id" = 4 OR "status_id" = 5 OR "status_id" = 7)
""";

        /// <summary>
        /// Uses the same filter as DeleteFinishedTasks, so the ids it returns are exactly the rows
        /// that delete would remove.
        /// </summary>
        internal static string GetFinishedTasks =
"""

        SELECT task_id FROM "Tasks" WHERE "scheduled_time" is not NULL AND "start_time" < @date AND ("status_id" = 2 OR "status_id" = 3 OR "status_id" = 4 OR "status_id" = 5 OR "status_id" = 7)
""";

        internal static string DeleteTasks =
"""

        DELETE FROM "Tasks" WHERE "task_id" IN (@taskIds)
""";
    }
}
