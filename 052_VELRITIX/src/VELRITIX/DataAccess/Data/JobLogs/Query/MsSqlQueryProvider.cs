/*
 * Supplies fixed T-SQL text for per-device job records in two groups: current job status for
 * print, send, store and scheduled jobs, and job logs for print, send and store jobs. Each
 * property overrides a QueryProvider member and holds no state, so every read returns the same
 * parameterized string, and callers must bind each @name the text uses. The statements fit
 * together through the pair (device_id, job_number). Delete statements empty a main table for one
 * device, inserts add main rows and detail rows carrying that pair, and the read queries LEFT JOIN
 * the detail rows back on the same pair, newest job number first.
 */
namespace VELRITIX.DataAccess.Data.JobLogs.Query;

using OBROVIK.DataAccess.DbController.Abstract;

public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
{
    public override string ClearPrintJobStatusByDeviceId => @"DELETE FROM [JobStatusPrint]
                                                                        WHERE [device_id] = @deviceId";

    public override string ClearSendJobStatusByDeviceId => @"DELETE FROM [JobStatusSend]
                                                                        WHERE [device_id] = @deviceId";

    /// <summary>
    /// Deletes the store status rows of one device. The store read queries join no detail table, so
    /// this single statement covers every table the store status queries read.
    /// </summary>
    public override string ClearStoreJobStatusByDeviceId => @"DELETE FROM [JobStatusStore]
                                                                        WHERE [device_id] = @deviceId";

    public override string ClearScheduledJobStatusByDeviceId => @"DELETE FROM [JobStatusScheduled]
                                                                        WHERE [device_id] = @deviceId";

    /// <summary>
    /// Adds one print status row. Columns and VALUES pair up by position, so a new column must go
    /// into both lists at the same place. [index] is bracketed because INDEX is a reserved word in
    /// T-SQL, and leaving the brackets off makes the statement fail to parse. Unlike the print log
    /// insert, the status row carries index and cancel_id but no end time. It also keeps the print
    /// counters job_printed_pages, job_copies and job_completed_copies.
    /// </summary>
    public override string InsertPrintJobStatus => @"INSERT INTO [JobStatusPrint]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [index],
                                                                                [cancel_id],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_name],
                                                                                [job_user_name],
                                                                                [job_account_name],
                                                                                [job_start_time],
                                                                                [job_original_pages],
                                                                                [job_color],
                                                                                [job_printed_pages],
                                                                                [job_copies],
                                                                                [job_completed_copies]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @index,
                                                                                @cancelId,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobName,
                                                                                @jobUserName,
                                                                                @jobAccountName,
                                                                                @jobStartTime,
                                                                                @jobOriginalPages,
                                                                                @jobColor,
                                                                                @jobPrintedPages,
                                                                                @jobCopies,
                                                                                @jobCompletedCopies
                                                                        );";

    public override string InsertSendJobStatus => @"INSERT INTO [JobStatusSend]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [index],
                                                                                [cancel_id],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_name],
                                                                                [job_user_name],
                                                                                [job_account_name],
                                                                                [job_start_time],
                                                                                [job_original_pages],
                                                                                [job_color]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @index,
                                                                                @cancelId,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobName,
                                                                                @jobUserName,
                                                                                @jobAccountName,
                                                                                @jobStartTime,
                                                                                @jobOriginalPages,
                                                                                @jobColor
                                                                        );";

    public override string InsertStoreJobStatus => @"INSERT INTO [JobStatusStore]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [index],
                                                                                [cancel_id],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_name],
                                                                                [job_user_name],
                                                                                [job_account_name],
                                                                                [job_start_time],
                                                                                [job_original_pages],
                                                                                [job_color],
                                                                                [job_box_type]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @index,
                                                                                @cancelId,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobName,
                                                                                @jobUserName,
                                                                                @jobAccountName,
                                                                                @jobStartTime,
                                                                                @jobOriginalPages,
                                                                                @jobColor,
                                                                                @jobBoxType
                                                                        );";

    public override string InsertScheduledJobStatus => @"INSERT INTO [JobStatusScheduled]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [index],
                                                                                [cancel_id],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_name],
                                                                                [job_user_name],
                                                                                [job_account_name],
                                                                                [job_scheduled_time],
                                                                                [job_color]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @index,
                                                                                @cancelId,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobName,
                                                                                @jobUserName,
                                                                                @jobAccountName,
                                                                                @jobScheduledTime,
                                                                                @jobColor
                                                                        );";

    /// <summary>
    /// Returns every print status column (s.*) plus sender info for one device. The sender's
    /// job_status and job_type are aliased to status and type because s.* already yields columns
    /// named job_status and job_type, and the aliases keep the two sources distinct in the result.
    /// LEFT JOIN keeps a job with no sender row, with NULL in status, type and job_address. A job
    /// with two sender rows appears twice.
    /// </summary>
    public override string GetAllPrintJobStatus => @"SELECT s.*, si.[job_status]  AS status,
                                                                   si.[job_type]    AS type,
                                                                   si.[job_address]
                                                                   FROM [JobStatusPrint] s
                                                                   LEFT JOIN [JobStatusPrintSenderInfo] si ON
                                                                           s.[device_id] = si.[device_id] AND
                                                                           s.[job_number] = si.[job_number]
                                                                   WHERE   s.[device_id] = @deviceId
                                                                   ORDER BY s.[job_number] DESC";

    /// <summary>
    /// Send status rows joined to their destinations on device_id and job_number. Each destination
    /// yields its own result row, so a job with three destinations comes back as three rows that
    /// share the s.* values. A job with none comes back once, with NULL in status, type,
    /// job_address and job_port. Rows are ordered by job_number descending, and the order among
    /// rows of the same job is not fixed by this query.
    /// </summary>
    public override string GetAllSendJobStatus => @"SELECT s.*, d.[job_status]  AS status,
                                                                  d.[job_type]    AS type,
                                                                  d.[job_address],
                                                                  d.[job_port]
                                                                    FROM [JobStatusSend] s
                                                                    LEFT JOIN [JobStatusSendDestination] d ON
                                                                            s.[device_id] = d.[device_id] AND
                                                                            s.[job_number] = d.[job_number]
                                                                    WHERE   s.[device_id] = @deviceId
                                                                    ORDER BY s.[job_number] DESC";

    public override string GetAllStoreJobStatus => @"SELECT * FROM    [JobStatusStore]
                                                                WHERE   [device_id] = @deviceId
                                                                ORDER BY [job_number] DESC";

    /// <summary>
    /// Scheduled status rows with their destinations from [JobStatusSchedDestination], using the
    /// same join shape and the same status/type aliases as GetAllSendJobStatus. A reader can
    /// therefore use one column mapping for both result sets, and the s.* part differs by
    /// job_scheduled_time. One row comes back per destination, and a job without destinations
    /// appears once with NULLs in the joined columns.
    /// </summary>
    public override string GetAllScheduledJobStatus => @"SELECT s.*, d.[job_status]  AS status,
                                                                       d.[job_type]    AS type,
                                                                       d.[job_address],
                                                                       d.[job_port] 
                                                                       FROM [JobStatusScheduled] s
                                                                       LEFT JOIN [JobStatusSchedDestination] d ON
                                                                               s.[device_id] = d.[device_id] AND
                                                                               s.[job_number] = d.[job_number]
                                                                       WHERE   s.[device_id] = @deviceId
                                                                       ORDER BY s.[job_number] DESC";

    public override string InsertJobStatusPrintSenderInfo => @"INSERT INTO [JobStatusPrintSenderInfo]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_address]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobAddress
                                                                        );";

    public override string InsertJobStatusSendDestination => @"INSERT INTO [JobStatusSendDestination]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_address],
                                                                                [job_port]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobAddress,
                                                                                @jobPort
                                                                        );";

    /// <summary>
    /// Destination insert for scheduled status jobs into [JobStatusSchedDestination], with the same
    /// six columns and parameters as the send destination insert. Its device_id and job_number must
    /// match a [JobStatusScheduled] row for GetAllScheduledJobStatus to return it.
    /// </summary>
    public override string InsertJobStatusScheduledDestination => @"INSERT INTO [JobStatusSchedDestination]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_address],
                                                                                [job_port]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobAddress,
                                                                                @jobPort
                                                                        );";

    /// <summary>
    /// Deletes all print log rows for one device from [JobLogPrint]. The log tables are separate
    /// from the status tables, so this leaves [JobStatusPrint] untouched and the status deletes
    /// leave logs in place. [JobLogPrintSenderInfo] is not named either.
    /// </summary>
    public override string ClearPrintJobLogByDeviceId => @"DELETE FROM [JobLogPrint]
                                                                        WHERE [device_id] = @deviceId";

    /// <summary>
    /// Deletes the send log rows of one device. The destination rows in [JobLogSendDestination]
    /// that GetAllSendJobLog and GetSendJobLogByLimit join in are outside this statement.
    /// </summary>
    public override string ClearSendJobLogByDeviceId => @"DELETE FROM [JobLogSend]
                                                                        WHERE [device_id] = @deviceId";

    public override string ClearStoreJobLogByDeviceId => @"DELETE FROM [JobLogStore]
                                                                        WHERE [device_id] = @deviceId";

    public override string InsertPrintJobLog => @"INSERT INTO [JobLogPrint]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_name],
                                                                                [job_user_name],
                                                                                [job_account_name],
                                                                                [job_start_time],
                                                                                [job_end_time],
                                                                                [job_original_pages],
                                                                                [job_color],
                                                                                [job_printed_pages],
                                                                                [job_copies],
                                                                                [job_completed_copies]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobName,
                                                                                @jobUserName,
                                                                                @jobAccountName,
                                                                                @jobStartTime,
                                                                                @jobEndTime,
                                                                                @jobOriginalPages,
                                                                                @jobColor,
                                                                                @jobPrintedPages,
                                                                                @jobCopies,
                                                                                @jobCompletedCopies
                                                                        );";

    /// <summary>
    /// Send log row: the print log columns up to job_color, without the print counters.
    /// Destinations for the logged job go into [JobLogSendDestination] through
    /// InsertJobLogSendDestination, keyed by the same device and job number.
    /// </summary>
    public override string InsertSendJobLog => @"INSERT INTO [JobLogSend]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_name],
                                                                                [job_user_name],
                                                                                [job_account_name],
                                                                                [job_start_time],
                                                                                [job_end_time],
                                                                                [job_original_pages],
                                                                                [job_color]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobName,
                                                                                @jobUserName,
                                                                                @jobAccountName,
                                                                                @jobStartTime,
                                                                                @jobEndTime,
                                                                                @jobOriginalPages,
                                                                                @jobColor
                                                                        );";

    public override string InsertStoreJobLog => @"INSERT INTO [JobLogStore]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_name],
                                                                                [job_user_name],
                                                                                [job_account_name],
                                                                                [job_start_time],
                                                                                [job_end_time],
                                                                                [job_original_pages],
                                                                                [job_color],
                                                                                [job_box_type]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobName,
                                                                                @jobUserName,
                                                                                @jobAccountName,
                                                                                @jobStartTime,
                                                                                @jobEndTime,
                                                                                @jobOriginalPages,
                                                                                @jobColor,
                                                                                @jobBoxType
                                                                        );";

    /// <summary>
    /// Reads every print log row for a device with its sender info. It follows the same pattern as
    /// the status query: sender job_status and job_type are renamed to status and type so they do
    /// not collide with the log's own columns from l.*. A log row without sender info is kept, with
    /// NULLs in the joined columns.
    /// </summary>
    public override string GetAllPrintJobLog => @"SELECT l.*, si.[job_status]  AS status,
                                                                si.[job_type]    AS type,
                                                                si.[job_address]
                                                                FROM    [JobLogPrint] l
                                                                LEFT JOIN [JobLogPrintSenderInfo] si ON
                                                                        l.[device_id] = si.[device_id] AND
                                                                        l.[job_number] = si.[job_number]
                                                                WHERE   l.[device_id] = @deviceId
                                                                ORDER BY l.[job_number] DESC";

    public override string GetAllSendJobLog => @"SELECT l.*,  d.[job_status]  AS status,
                                                                d.[job_type]    AS type,
                                                                d.[job_address],
                                                                d.[job_port]
                                                                FROM [JobLogSend] l
                                                                LEFT JOIN [JobLogSendDestination] d ON
                                                                        l.[device_id] = d.[device_id] AND
                                                                        l.[job_number] = d.[job_number]
                                                                WHERE   l.[device_id] = @deviceId
                                                                ORDER BY l.[job_number] DESC";

    /// <summary>
    /// Every store log row for the device, newest job_number first, one result row per logged job
    /// since nothing is joined.
    /// </summary>
    public override string GetAllStoreJobLog => @"SELECT *    FROM    [JobLogStore]
                                                                WHERE   [device_id] = @deviceId
                                                                ORDER BY [job_number] DESC";

    public override string GetPrintJobLogByLimit => @"SELECT TOP (@maxlimit) l.*, si.[job_status]  AS status,
                                                                                    si.[job_type]    AS type,
                                                                                    si.[job_address]
                                                                                    FROM [JobLogPrint] l
                                                                                    LEFT JOIN [JobLogPrintSenderInfo] si ON
                                                                                            l.[device_id] = si.[device_id] AND
                                                                                            l.[job_number] = si.[job_number]
                                                                                    WHERE   l.[device_id] = @deviceId
                                                                                    ORDER BY l.[job_number] DESC";

    public override string GetSendJobLogByLimit => @"SELECT TOP (@maxlimit) l.*,  d.[job_status]  AS status,
                                                                                    d.[job_type]    AS type,
                                                                                    d.[job_address],
                                                                                    d.[job_port]
                                                                                    FROM [JobLogSend] l
                                                                                    LEFT JOIN [JobLogSendDestination] d ON
                                                                                            l.[device_id] = d.[device_id] AND
                                                                                            l.[job_number] = d.[job_number]
                                                                                    WHERE   l.[device_id] = @deviceId
                                                                                    ORDER BY l.[job_number] DESC";

    public override string GetStoreJobLogByLimit => @"SELECT TOP (@maxlimit) * FROM    [JobLogStore]
                                                                            WHERE   [device_id] = @deviceId
                                                                            ORDER BY [job_number] DESC";

    public override string InsertJobLogPrintSenderInfo => @"INSERT INTO [JobLogPrintSenderInfo]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_address]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobAddress
                                                                        );";

    public override string InsertJobLogSendDestination => @"INSERT INTO [JobLogSendDestination]
                                                                        (
                                                                                [device_id],
                                                                                [job_number],
                                                                                [job_status],
                                                                                [job_type],
                                                                                [job_address],
                                                                                [job_port]
                                                                        )
                                                                        VALUES
                                                                        (
                                                                                @deviceId,
                                                                                @jobNumber,
                                                                                @jobStatus,
                                                                                @jobType,
                                                                                @jobAddress,
                                                                                @jobPort
                                                                        );";
}
