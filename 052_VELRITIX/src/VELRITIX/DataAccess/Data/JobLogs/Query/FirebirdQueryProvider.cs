/*
 * Supplies the Firebird SQL text that reads, clears and inserts job status and job log records,
 * each scoped to one device. Every property overrides a string member of QueryProvider and returns
 * a constant verbatim string; nothing here opens a connection or runs a statement. Callers run the
 * text and bind its named parameters, such as @deviceId, @jobNumber and @maxLimit. Most read
 * queries join a main table to a child table on both device_id and job_number, and that pair is
 * the only link between them. A child row inserted through one of the child-table statements
 * therefore shows up in a read only when both values match a main row.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.JobLogs.Query
{
    /// <summary>
    /// Gives Firebird-specific text for each query string of QueryProvider and is also typed as
    /// IFirebirdQueryProviderType. Identifiers are written in double quotes, which Firebird treats
    /// as case-sensitive, so each table and column name must match the schema exactly, including
    /// case. Inside the verbatim strings each doubled quote yields one double quote in the SQL.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region GET

        #region Firebird SQL

        /// <inheritdoc/>
        public override string GetAllPrintJobStatus 
        { 
            // Builds a fresh copy of the same literal on every read, so the value can be cached or
            // compared by callers.
            get
            {
                // Reads the current print jobs for one device, newest job number first. Because
                // this is a LEFT JOIN, a job with no sender-info row still appears once, with null
                // status, type and address. A job with several sender-info rows appears once per
                // row. For example, job 12 with two sender-info rows gives two result rows that
                // repeat the same s.* columns. The child's job_status and job_type come out under
                // the aliases status and type, so they do not clash with the same-named columns in
                // s.*.
                return @"SELECT 
                                                  s.*,
                                                  si.""job_status"" AS ""status"",
                                                  si.""job_type"" AS ""type"",
                                                  si.""job_address""
                                                  FROM ""JobStatusPrint"" AS s
                                                  LEFT JOIN ""JobStatusPrintSenderInfo"" AS si
                                                    ON s.""job_number"" = si.""job_number"" AND s.""device_id"" = si.""device_id""
                                                  WHERE s.""device_id"" = @deviceId
                                                  ORDER BY s.""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetAllSendJobStatus
        {
            // Same shape as the print status read, but the child table is the send-destination
            // table, and the result also carries job_port.
            get
            {
                // Each destination row of a send job becomes its own result row. A job sent to
                // three destinations returns three rows sharing the main-table columns and
                // differing in status, type, address and port. A job with no destination row
                // returns one row with those four columns null. Rows come back ordered by
                // job_number descending.
                return @"SELECT
                                                  s.*,
                                                  d.""job_status"" AS ""status"",
                                                  d.""job_type"" AS ""type"",
                                                  d.""job_address"",
                                                  d.""job_port""
                                                  FROM ""JobStatusSend"" AS s
                                                  LEFT JOIN ""JobStatusSendDestination"" AS d
                                                    ON s.""job_number"" = d.""job_number"" AND s.""device_id"" = d.""device_id""
                                                  WHERE s.""device_id"" = @deviceId
                                                  ORDER BY s.""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetAllStoreJobStatus
        {
            // Store jobs have no child table here, so this read never multiplies rows. It returns
            // one row per stored JobStatusStore record.
            get
            {
                // Filters by device and sorts by job_number descending. When the device has no
                // rows, the result is simply empty.
                return @"SELECT * FROM ""JobStatusStore""
                                                  WHERE ""device_id"" = @deviceId
                                                  ORDER BY ""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetAllScheduledJobStatus
        {
            // Follows the send status pattern, but over the scheduled tables.
            get
            {
                // The child table is named JobStatusSchedDestination rather than
                // JobStatusScheduledDestination. InsertJobStatusScheduledDestination writes to the
                // same shortened name, so the read finds those rows. A scheduled job with no
                // destination row still appears once, with null destination columns.
                return @"SELECT
                                                  s.*,
                                                  d.""job_status"" AS ""status"",
                                                  d.""job_type"" AS ""type"",
                                                  d.""job_address"",
                                                  d.""job_port""
                                                  FROM ""JobStatusScheduled"" AS s
                                                  LEFT JOIN ""JobStatusSchedDestination"" AS d
                                                    ON s.""job_number"" = d.""job_number"" AND s.""device_id"" = d.""device_id""
                                                  WHERE s.""device_id"" = @deviceId
                                                  ORDER BY s.""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetAllPrintJobLog
        {
            // Log counterpart of the print status read. It reads JobLogPrint and its sender-info
            // table instead of the status tables.
            get
            {
                // One row per sender-info row, or a single row with null child columns when none
                // exist. The join matches on both device_id and job_number, so a sender-info row
                // logged for another device with the same job number is never attached.
                return @"SELECT 
                                                  l.*,
                                                  si.""job_status"" AS ""status"",
                                                  si.""job_type"" AS ""type"",
                                                  si.""job_address""
                                                  FROM ""JobLogPrint"" AS l
                                                  LEFT JOIN ""JobLogPrintSenderInfo"" AS si
                                                    ON l.""job_number"" = si.""job_number"" AND l.""device_id"" = si.""device_id""
                                                  WHERE l.""device_id"" = @deviceId
                                                  ORDER BY l.""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetAllSendJobLog
        {
            // Log counterpart of the send status read, including job_port from the destination
            // table.
            get
            {
                // Returns every logged send job for the device, newest job number first, expanded
                // to one row per destination. With no limit applied, the size of the result grows
                // with the whole log for that device.
                return @"SELECT 
                                                  l.*,
                                                  d.""job_status"" AS ""status"",
                                                  d.""job_type"" AS ""type"",
                                                  d.""job_address"",
                                                  d.""job_port""
                                                  FROM ""JobLogSend"" AS l
                                                  LEFT JOIN ""JobLogSendDestination"" AS d
                                                    ON l.""job_number"" = d.""job_number"" AND l.""device_id"" = d.""device_id""
                                                  WHERE l.""device_id"" = @deviceId
                                                  ORDER BY l.""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetAllStoreJobLog
        {
            // Plain single-table read of the store log for one device.
            get
            {
                // Returns all JobLogStore rows for the device, ordered by job_number descending.
                // There is no join, so each logged store job appears exactly once.
                return @"SELECT * FROM ""JobLogStore""
                                                  WHERE ""device_id"" = @deviceId
                                                  ORDER BY ""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetPrintJobLogByLimit
        {
            // Limited version of GetAllPrintJobLog; the caller must bind @maxLimit as well as
            // @deviceId.
            get
            {
                // Firebird needs parentheses around FIRST when its argument is a parameter. FIRST
                // is applied after ORDER BY, so it keeps the highest job numbers. It counts joined
                // rows, not jobs. With @maxLimit = 5 and each job having one sender-info row, jobs
                // 40, 39, 38, 37 and 36 come back. If job 40 has three sender-info rows, the five
                // rows are 40, 40, 40, 39 and 38.
                return @"SELECT FIRST (@maxLimit) 
                                                  l.*,
                                                  si.""job_status"" AS ""status"",
                                                  si.""job_type"" AS ""type"",
                                                  si.""job_address""
                                                  FROM ""JobLogPrint"" AS l
                                                  LEFT JOIN ""JobLogPrintSenderInfo"" AS si
                                                    ON l.""job_number"" = si.""job_number"" AND l.""device_id"" = si.""device_id""
                                                  WHERE l.""device_id"" = @deviceId
                                                  ORDER BY l.""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetSendJobLogByLimit
        {
            // Limited version of GetAllSendJobLog, taking the same @maxLimit and @deviceId
            // parameters as the print variant.
            get
            {
                // FIRST (@maxLimit) counts result rows after the destination join. A send job with
                // several destinations uses up several slots of the limit, so fewer distinct jobs
                // may be returned than @maxLimit.
                return @"SELECT FIRST (@maxLimit) 
                                                  l.*,
                                                  d.""job_status"" AS ""status"",
                                                  d.""job_type"" AS ""type"",
                                                  d.""job_address"",
                                                  d.""job_port""
                                                  FROM ""JobLogSend"" AS l
                                                  LEFT JOIN ""JobLogSendDestination"" AS d
                                                    ON l.""job_number"" = d.""job_number"" AND l.""device_id"" = d.""device_id""
                                                  WHERE l.""device_id"" = @deviceId
                                                  ORDER BY l.""job_number"" DESC";
            }
        }

        /// <inheritdoc/>
        public override string GetStoreJobLogByLimit
        {
            // Limited version of GetAllStoreJobLog. Without a join, the limit here equals the
            // number of jobs returned when enough rows exist.
            get
            {
                // With @maxLimit = 10 and 4 stored log rows for the device, all 4 rows come back.
                // With 25 rows, the 10 highest job numbers come back.
                return @"SELECT FIRST (@maxLimit) * FROM ""JobLogStore""
                                                  WHERE ""device_id"" = @deviceId
                                                  ORDER BY ""job_number"" DESC";
            }
        }

        #endregion

        #endregion

        #region CLEAR

        #region Firebird SQL

        /// <inheritdoc/>
        public override string ClearPrintJobStatusByDeviceId 
        {
            // The clear statements take only @deviceId and return no rows.
            get
            {
                // Removes every JobStatusPrint row for the given device and leaves other devices'
                // rows in place. The statement names no other table, so JobStatusPrintSenderInfo
                // rows are not deleted by this text itself.
                return @"DELETE FROM ""JobStatusPrint""
                                                            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <inheritdoc/>
        public override string ClearSendJobStatusByDeviceId
        {
            // Device-scoped delete on the send status table.
            get
            {
                // Deletes all JobStatusSend rows with a matching device_id. If none match, the
                // statement completes with zero rows affected.
                return @"DELETE FROM ""JobStatusSend""
                                                            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <inheritdoc/>
        public override string ClearStoreJobStatusByDeviceId
        {
            // Device-scoped delete on the store status table.
            get
            {
                // Clears all JobStatusStore rows for the device. The store tables have no child
                // table in these queries, so this one statement covers the store status data read
                // by GetAllStoreJobStatus.
                return @"DELETE FROM ""JobStatusStore""
                                                            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <inheritdoc/>
        public override string ClearScheduledJobStatusByDeviceId
        {
            // Device-scoped delete on the scheduled status table.
            get
            {
                // Deletes JobStatusScheduled rows for the device only. JobStatusSchedDestination
                // is not named in the statement.
                return @"DELETE FROM ""JobStatusScheduled""
                                                            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <inheritdoc/>
        public override string ClearPrintJobLogByDeviceId
        {
            // Device-scoped delete on the print log table.
            get
            {
                // Removes the device's JobLogPrint rows. After this, GetAllPrintJobLog for that
                // device returns nothing, because the main table drives the LEFT JOIN.
                return @"DELETE FROM ""JobLogPrint""
                                                            WHERE ""device_id"" = @deviceId";
            }
        }

        /// <inheritdoc/>
        public override string ClearSendJobLogByDeviceId
        {
            // Device-scoped delete on the send log table.
            get
            {
                // Deletes JobLogSend rows for the device. Any JobLogSendDestination rows left
                // behind no longer appear in reads, since reads start from the main table.
                return @"DELETE FROM ""JobLogSend""
                                                           WHERE ""device_id"" = @deviceId";
            }
        }

        /// <inheritdoc/>
        public override string ClearStoreJobLogByDeviceId
        {
            // Device-scoped delete on the store log table.
            get
            {
                // Deletes all JobLogStore rows whose device_id equals @deviceId.
                return @"DELETE FROM ""JobLogStore""
                                                           WHERE ""device_id"" = @deviceId";
            }
        }
        #endregion

        #endregion

        #region INSERT

        #region Firebird SQL

        /// <inheritdoc/>
        public override string InsertJobStatusPrintSenderInfo
        {
            // The child-row inserts take @deviceId and @jobNumber. Those two values must equal the
            // pair on the main row for the read joins to attach the child.
            get
            {
                // Inserts one sender-info row: 5 columns bound to 5 parameters in the same order.
                // A print job needing several sender-info entries gets one execution of this
                // statement per entry, and each extra entry adds a row to GetAllPrintJobStatus.
                return @"INSERT INTO ""JobStatusPrintSenderInfo""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertJobStatusSendDestination
        {
            // Destination insert for send status rows, which also carries @jobPort.
            get
            {
                // Six columns map position by position to six parameters. Adding a column means
                // adding its parameter at the same position, or the values shift into the wrong
                // columns. One execution adds one destination, and so one extra row for that job
                // in GetAllSendJobStatus.
                return @"INSERT INTO ""JobStatusSendDestination""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertJobStatusScheduledDestination
        {
            // Writes scheduled destinations into JobStatusSchedDestination, the same table
            // GetAllScheduledJobStatus joins.
            get
            {
                // Same six columns and parameters as the send destination insert. Only the target
                // table differs.
                return @"INSERT INTO ""JobStatusSchedDestination""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertJobLogPrintSenderInfo
        {
            // Sender-info insert for the print log, paired with InsertPrintJobLog through
            // device_id and job_number.
            get
            {
                // Five columns to five parameters. The row is joined back by GetAllPrintJobLog and
                // GetPrintJobLogByLimit.
                return @"INSERT INTO ""JobLogPrintSenderInfo""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertJobLogSendDestination
        {
            // Destination insert for the send log, read back by GetAllSendJobLog and
            // GetSendJobLogByLimit.
            get
            {
                // Six columns including job_port. Each execution adds one destination row, and so
                // one more row per send job in the joined log reads.
                return @"INSERT INTO ""JobLogSendDestination""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertPrintJobStatus
        {
            // Main print status insert. Unlike the log inserts, it carries index and cancel_id.
            get
            {
                // Fifteen columns map in order to fifteen parameters, from @deviceId to
                // @jobCompletedCopies. The print variant alone among the status inserts adds
                // printed pages, copies and completed copies. The column is written as index in
                // double quotes and is bound from @index.
                return @"INSERT INTO ""JobStatusPrint""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertSendJobStatus
        {
            // Main send status insert, without the copy and printed-page counts of the print
            // variant.
            get
            {
                // Twelve columns map in order to twelve parameters, ending with @jobColor.
                // Destinations are written separately through InsertJobStatusSendDestination,
                // using the same device and job number.
                return @"INSERT INTO ""JobStatusSend""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertStoreJobStatus
        {
            // Main store status insert, adding job_box_type to the send status columns.
            get
            {
                // Thirteen columns map to thirteen parameters; the last pair is job_box_type and
                // @jobBoxType. Store status has no child insert, so this single row is the whole
                // record that GetAllStoreJobStatus returns.
                return @"INSERT INTO ""JobStatusStore""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertScheduledJobStatus
        {
            // Main scheduled status insert. It stores a scheduled time instead of a start time.
            get
            {
                // Eleven columns map to eleven parameters. job_scheduled_time replaces
                // job_start_time, and there is no job_original_pages column. A caller reusing the
                // send status parameter set must supply @jobScheduledTime instead.
                return @"INSERT INTO ""JobStatusScheduled""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertPrintJobLog
        {
            // Main print log insert. Compared with the print status insert, it drops index and
            // cancel_id and adds job_end_time.
            get
            {
                // Fourteen columns map in order to fourteen parameters. Both @jobStartTime and
                // @jobEndTime are bound. Sender-info rows for the same job go through
                // InsertJobLogPrintSenderInfo.
                return @"INSERT INTO ""JobLogPrint""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertSendJobLog
        {
            // Main send log insert, carrying start and end times but no copy counts.
            get
            {
                // Eleven columns map to eleven parameters, from @deviceId to @jobColor.
                // Destinations for the logged job are inserted separately with the same device_id
                // and job_number.
                return @"INSERT INTO ""JobLogSend""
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
            }
        }

        /// <inheritdoc/>
        public override string InsertStoreJobLog
        {
            // Main store log insert, the send log columns plus job_box_type.
            get
            {
                // Twelve columns map to twelve parameters, the last being @jobBoxType. Store log
                // reads use no join, so each execution adds exactly one row to GetAllStoreJobLog
                // for that device.
                return @"INSERT INTO ""JobLogStore""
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
            }
        }

        #endregion INSERT
        #endregion
    }
}
