/*
 * Holds the SQL text for the per-device job status and job log tables: DELETE by @deviceId, INSERT
 * with named parameters, and SELECT queries. Each INSERT's parameter names match an array built in
 * JobParameterFactory; for example, InsertPrintJobStatus takes the fifteen names that
 * CreatePrintJobStatusParams creates, so adding a column means changing both places together. The
 * print, send and scheduled SELECTs left join their sender-info or destination table on job_number
 * and device_id, while the store SELECTs read a single table. Every SELECT orders by job_number
 * descending, and the ByLimit variants keep only the first @maxLimit of those rows.
 */
namespace AccountQueries;

/// <summary>
/// SQL queries for job log operations.
/// </summary>
internal class JobQueryStrings
{
    /// <summary>
    /// SQL query to clear all print job statuses by device ID.
    /// </summary>
    public const string ClearPrintJobStatusByDeviceId = @"DELETE FROM ""JobStatusPrint""
                                                            WHERE ""device_id"" = @deviceId";

    /// <summary>
    /// SQL query to clear all send job statuses by device ID.
    /// </summary>
    public const string ClearSendJobStatusByDeviceId = @"DELETE FROM ""JobStatusSend""
                                                            WHERE ""device_id"" = @deviceId";

    /// <summary>
    /// SQL query to clear all store job statuses by device ID.
    /// </summary>
    public const string ClearStoreJobStatusByDeviceId = @"DELETE FROM ""JobStatusStore""
                                                            WHERE ""device_id"" = @deviceId";

    /// <summary>
    /// SQL query to clear all scheduled job statuses by device ID.
    /// </summary>
    public const string ClearScheduledJobStatusByDeviceId = @"DELETE FROM ""JobStatusScheduled""
                                                            WHERE ""device_id"" = @deviceId";

    /// <summary>
    /// SQL query to clear all print job logs by device ID.
    /// </summary>
    public const string ClearPrintJobLogByDeviceId = @"DELETE FROM ""JobLogPrint""
                                                            WHERE ""device_id"" = @deviceId";

    /// <summary>
    /// SQL query to clear all send job logs by device ID.
    /// </summary>
    public const string ClearSendJobLogByDeviceId = @"DELETE FROM ""JobLogSend""
                                                           WHERE ""device_id"" = @deviceId";

    /// <summary>
    /// SQL query to clear all store job logs by device ID.
    /// </summary>
    public const string ClearStoreJobLogByDeviceId = @"DELETE FROM ""JobLogStore""
                                                           WHERE ""device_id"" = @deviceId";

    /// <summary>
    /// SQL query to insert a print job status.
    /// </summary>
    public const string InsertPrintJobStatus = @"INSERT INTO ""JobStatusPrint""
                                                          (
                                                              ""device_id"",
                                                              ""job_number"",
                                                              ""index"",
                                                              ""cancel_id"",
                                                              ""job_status"",
                                                              ""job_type"",
                                                              ""job_name"",
                                                              ""job_user_name"",
                                                              ""job_account_name"",
                                                              ""job_start_time"",
                                                              ""job_original_pages"",
                                                              ""job_color"",
                                                              ""job_printed_pages"",
                                                              ""job_copies"",
                                                              ""job_completed_copies""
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
                                                          )";

    /// <summary>
    /// SQL query to insert a send job status.
    /// </summary>
    public const string InsertSendJobStatus = @"INSERT INTO ""JobStatusSend""
                                                        (
                                                            ""device_id"",
                                                            ""job_number"",
                                                            ""index"",
                                                            ""cancel_id"",
                                                            ""job_status"",
                                                            ""job_type"",
                                                            ""job_name"",
                                                            ""job_user_name"",
                                                            ""job_account_name"",
                                                            ""job_start_time"",
                                                            ""job_original_pages"",
                                                            ""job_color""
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
                                                        )";

    /// <summary>
    /// SQL query to insert a store job status.
    /// </summary>
    public const string InsertStoreJobStatus = @"INSERT INTO ""JobStatusStore""
                                                        (
                                                            ""device_id"",
                                                            ""job_number"",
                                                            ""index"",
                                                            ""cancel_id"",
                                                            ""job_status"",
                                                            ""job_type"",
                                                            ""job_name"",
                                                            ""job_user_name"",
                                                            ""job_account_name"",
                                                            ""job_start_time"",
                                                            ""job_original_pages"",
                                                            ""job_color"",
                                                            ""job_box_type""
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
                                                        )";

    /// <summary>
    /// SQL query to insert a scheduled job status.
    /// </summary>
    public const string InsertScheduledJobStatus = @"INSERT INTO ""JobStatusScheduled""
                                                        (
                                                            ""device_id"",
                                                            ""job_number"",
                                                            ""index"",
                                                            ""cancel_id"",
                                                            ""job_status"",
                                                            ""job_type"",
                                                            ""job_name"",
                                                            ""job_user_name"",
                                                            ""job_account_name"",
                                                            ""job_scheduled_time"",
                                                            ""job_color""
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
                                                        )";

    /// <summary>
    /// SQL query to insert a print job log.
    /// </summary>
    public const string InsertPrintJobLog = @"INSERT INTO ""JobLogPrint""
                                                        (
                                                            ""device_id"",
                                                            ""job_number"",
                                                            ""job_status"",
                                                            ""job_type"",
                                                            ""job_name"",
                                                            ""job_user_name"",
                                                            ""job_account_name"",
                                                            ""job_start_time"",
                                                            ""job_end_time"",
                                                            ""job_original_pages"",
                                                            ""job_color"",
                                                            ""job_printed_pages"",
                                                            ""job_copies"",
                                                            ""job_completed_copies""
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
                                                        )";

    /// <summary>
    /// SQL query to insert a send job log.
    /// </summary>
    public const string InsertSendJobLog = @"INSERT INTO ""JobLogSend""
                                                        (
                                                            ""device_id"",
                                                            ""job_number"",
                                                            ""job_status"",
                                                            ""job_type"",
                                                            ""job_name"",
                                                            ""job_user_name"",
                                                            ""job_account_name"",
                                                            ""job_start_time"",
                                                            ""job_end_time"",
                                                            ""job_original_pages"",
                                                            ""job_color""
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
                                                        )";

    /// <summary>
    /// SQL query to insert a store job log.
    /// </summary>
    public const string InsertStoreJobLog = @"INSERT INTO ""JobLogStore""
                                                        (
                                                            ""device_id"",
                                                            ""job_number"",
                                                            ""job_status"",
                                                            ""job_type"",
                                                            ""job_name"",
                                                            ""job_user_name"",
                                                            ""job_account_name"",
                                                            ""job_start_time"",
                                                            ""job_end_time"",
                                                            ""job_original_pages"",
                                                            ""job_color"",
                                                            ""job_box_type""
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
                                                        )";

    /// <summary>
    /// SQL query to insert print job status sender info.
    /// </summary>
    public const string InsertJobStatusPrintSenderInfo = @"INSERT INTO ""JobStatusPrintSenderInfo""
                                                              (
                                                                  ""device_id"",
                                                                  ""job_number"",
                                                                  ""job_status"",
                                                                  ""job_type"",
                                                                  ""job_address""
                                                              )
                                                              VALUES
                                                              (
                                                                  @deviceId,
                                                                  @jobNumber,
                                                                  @jobStatus,
                                                                  @jobType,
                                                                  @jobAddress
                                                              )";

    /// <summary>
    /// SQL query to insert send job status destination.
    /// </summary>
    public const string InsertJobStatusSendDestination = @"INSERT INTO ""JobStatusSendDestination""
                                                              (
                                                                  ""device_id"",
                                                                  ""job_number"",
                                                                  ""job_status"",
                                                                  ""job_type"",
                                                                  ""job_address"",
                                                                  ""job_port""
                                                              )
                                                              VALUES
                                                              (
                                                                  @deviceId,
                                                                  @jobNumber,
                                                                  @jobStatus,
                                                                  @jobType,
                                                                  @jobAddress,
                                                                  @jobPort
                                                              )";

    /// <summary>
    /// SQL query to insert scheduled job status destination.
    /// </summary>
    public const string InsertJobStatusScheduledDestination = @"INSERT INTO ""JobStatusSchedDestination""
                                                              (
                                                                  ""device_id"",
                                                                  ""job_number"",
                                                                  ""job_status"",
                                                                  ""job_type"",
                                                                  ""job_address"",
                                                                  ""job_port""
                                                              )
                                                              VALUES
                                                              (
                                                                  @deviceId,
                                                                  @jobNumber,
                                                                  @jobStatus,
                                                                  @jobType,
                                                                  @jobAddress,
                                                                  @jobPort
                                                              )";

    /// <summary>
    /// SQL query to insert print job log sender info.
    /// </summary>
    public const string InsertJobLogPrintSenderInfo = @"INSERT INTO ""JobLogPrintSenderInfo""
                                                              (
                                                                  ""device_id"",
                                                                  ""job_number"",
                                                                  ""job_status"",
                                                                  ""job_type"",
                                                                  ""job_address""
                                                              )
                                                              VALUES
                                                              (
                                                                  @deviceId,
                                                                  @jobNumber,
                                                                  @jobStatus,
                                                                  @jobType,
                                                                  @jobAddress
                                                              )";

    /// <summary>
    /// SQL query to insert send job log destination.
    /// </summary>
    public const string InsertJobLogSendDestination = @"INSERT INTO ""JobLogSendDestination""
                                                              (
                                                                  ""device_id"",
                                                                  ""job_number"",
                                                                  ""job_status"",
                                                                  ""job_type"",
                                                                  ""job_address"",
                                                                  ""job_port""
                                                              )
                                                              VALUES
                                                              (
                                                                  @deviceId,
                                                                  @jobNumber,
                                                                  @jobStatus,
                                                                  @jobType,
                                                                  @jobAddress,
                                                                  @jobPort
                                                              )";

    /// <summary>
    /// SQL query to get all print job statuses for a device.
    /// </summary>
    public const string GetAllPrintJobStatus = @"SELECT 
                                                  s.*,
                                                  si.""job_status"" AS ""status"",
                                                  si.""job_type"" AS ""type"",
                                                  si.""job_address""
                                                  FROM ""JobStatusPrint"" AS s
                                                  LEFT JOIN ""JobStatusPrintSenderInfo"" AS si
                                                    ON s.""job_number"" = si.""job_number""
                                                    AND s.""device_id"" = si.""device_id""
                                                  WHERE s.""device_id"" = @deviceId
                                                  ORDER BY s.""job_number"" DESC";

    /// <summary>
    /// SQL query to get all send job statuses for a device.
    /// </summary>
    public const string GetAllSendJobStatus = @"SELECT
                                                  s.*,
                                                  d.""job_status"" AS ""status"",
                                                  d.""job_type"" AS ""type"",
                                                  d.""job_address"",
                                                  d.""job_port""
                                                  FROM ""JobStatusSend"" AS s
                                                  LEFT JOIN ""JobStatusSendDestination"" AS d
                                                    ON s.""job_number"" = d.""job_number""
                                                    AND s.""device_id"" = d.""device_id""
                                                  WHERE s.""device_id"" = @deviceId
                                                  ORDER BY s.""job_number"" DESC";

    /// <summary>
    /// SQL query to get all store job statuses for a device.
    /// </summary>
    public const string GetAllStoreJobStatus = @"SELECT * FROM ""JobStatusStore""
                                                  WHERE ""device_id"" = @deviceId
                                                  ORDER BY ""job_number"" DESC";

    /// <summary>
    /// SQL query to get all scheduled job statuses for a device.
    /// </summary>
    public const string GetAllScheduledJobStatus = @"SELECT
                                                  s.*,
                                                  d.""job_status"" AS ""status"",
                                                  d.""job_type"" AS ""type"",
                                                  d.""job_address"",
                                                  d.""job_port""
                                                  FROM ""JobStatusScheduled"" AS s
                                                  LEFT JOIN ""JobStatusSchedDestination"" AS d
                                                    ON s.""job_number"" = d.""job_number""
                                                    AND s.""device_id"" = d.""device_id""
                                                  WHERE s.""device_id"" = @deviceId
                                                  ORDER BY s.""job_number"" DESC";

    public const string GetAllPrintJobLog = @"SELECT 
                                                  l.*,
                                                  si.""job_status"" AS ""status"",
                                                  si.""job_type"" AS ""type"",
                                                  si.""job_address""
                                                  FROM ""JobLogPrint"" AS l
                                                  LEFT JOIN ""JobLogPrintSenderInfo"" AS si
                                                    ON l.""job_number"" = si.""job_number""
                                                    AND l.""device_id"" = si.""device_id""
                                                  WHERE l.""device_id"" = @deviceId
                                                  ORDER BY l.""job_number"" DESC";

    /// <summary>
    /// SQL query to get all send job logs for a device.
    /// </summary>
    public const string GetAllSendJobLog = @"SELECT 
                                                  l.*,
                                                  d.""job_status"" AS ""status"",
                                                  d.""job_type"" AS ""type"",
                                                  d.""job_address"",
                                                  d.""job_port""
                                                  FROM ""JobLogSend"" AS l
                                                  LEFT JOIN ""JobLogSendDestination"" AS d
                                                    ON l.""job_number"" = d.""job_number""
                                                    AND l.""device_id"" = d.""device_id""
                                                  WHERE l.""device_id"" = @deviceId
                                                  ORDER BY l.""job_number"" DESC";

    /// <summary>
    /// SQL query to get all store job logs for a device.
    /// </summary>
    public const string GetAllStoreJobLog = @"SELECT * FROM ""JobLogStore""
                                                  WHERE ""device_id"" = @deviceId
                                                  ORDER BY ""job_number"" DESC";

    /// <summary>
    /// SQL query to get print job logs by limit and device ID.
    /// </summary>
    public const string GetPrintJobLogByLimit = @"SELECT FIRST (@maxLimit) 
                                                  l.*,
                                                  si.""job_status"" AS ""status"",
                                                  si.""job_type"" AS ""type"",
                                                  si.""job_address""
                                                  FROM ""JobLogPrint"" AS l
                                                  LEFT JOIN ""JobLogPrintSenderInfo"" AS si
                                                    ON l.""job_number"" = si.""job_number""
                                                    AND l.""device_id"" = si.""device_id""
                                                  WHERE l.""device_id"" = @deviceId
                                                  ORDER BY l.""job_number"" DESC";

    /// <summary>
    /// SQL query to get send job logs by limit and device ID.
    /// </summary>
    public const string GetSendJobLogByLimit = @"SELECT FIRST (@maxLimit) 
                                                  l.*,
                                                  d.""job_status"" AS ""status"",
                                                  d.""job_type"" AS ""type"",
                                                  d.""job_address"",
                                                  d.""job_port""
                                                  FROM ""JobLogSend"" AS l
                                                  LEFT JOIN ""JobLogSendDestination"" AS d
                                                    ON l.""job_number"" = d.""job_number""
                                                    AND l.""device_id"" = d.""device_id""
                                                  WHERE l.""device_id"" = @deviceId
                                                  ORDER BY l.""job_number"" DESC";

    /// <summary>
    /// SQL query to get store job logs by limit and device ID.
    /// </summary>
    public const string GetStoreJobLogByLimit = @"SELECT FIRST (@maxLimit) * FROM ""JobLogStore""
                                                  WHERE ""device_id"" = @deviceId
                                                  ORDER BY ""job_number"" DESC";
}
