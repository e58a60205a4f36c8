/*
 * Holds the SQL Server forms of the polling statements as internal constants, which
 * MSSQLQueryProvider exposes. Most use bracketed, dbo-qualified names, while several later ones
 * use double-quoted identifiers and unqualified table names. The line breaks and padding inside
 * the strings only lay out the text. Parameter names written in each string must match the ones
 * the executing code binds.
 */
namespace VELRITIX.DataAccess.Data.Polling.Query
{
    public class QueriesMSSQL
    {
        internal const string SelectDeviceActivityHistory =
            "SELECT device_id, activity_rating FROM [dbo].[DeviceActivityHistory] WHERE [device_id] = @DeviceId;";

        /// <summary>
        /// VALUES is positional with no column list, and the literal 1 goes into the third column.
        /// Reordering the table's columns would change which field receives it.
        /// </summary>
        internal const string InsertNewDevice = "INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";

        /// <summary>
        /// Same text as InsertNewDevice.
        /// </summary>
        internal const string InsertNewRating = "INSERT INTO [dbo].[DeviceActivityHistory] VALUES (@DeviceId, @ActivityRating, 1);";

        internal const string UpdateRating =
            "UPDATE [dbo].[DeviceActivityHistory] SET [activity_rating] = @ActivityRating, " +
            "[damping_factor] = @DampingFactor WHERE [device_id] =  @DeviceId";

        internal const string RemoveDeviceFromPollingActivityHistory = "DELETE\r\n" +
              "              FROM [DeviceActivityHistory]\r\n" +
              "              WHERE [device_id] IN (@deviceIds);";

        /// <summary>
        /// Updates all rows: activity_rating is integer-divided by 2, so 75 becomes 37 and 1
        /// becomes 0, and every damping_factor resets to 1.
        /// </summary>
        internal const string HalveDevicerating =
            "UPDATE [dbo].[DeviceActivityHistory] SET activity_rating = activity_rating / 2, " +
            "damping_factor = 1";

        internal const string UnzeroDampingFactor =
            "UPDATE  [dbo].[DeviceActivityHistory] SET damping_factor = CASE when damping_factor = 0 THEN 1 ELSE " +
            "damping_factor END";

        internal const string SelectAllActivities = "SELECT * from [dbo].[DeviceActivityHistory]";

        internal const string SelectUsbDeviceIds = "SELECT \"d\".\"device_id\", \"d\".\"ip_address\"\r\n" +
              "              FROM \"Device\" AS \"d\"\r\n" +
              "              WHERE \"is_local_device_agent\" = 1 AND \"registered_to_dordalix\" = 1;";

        internal const string GetPollingSettings = "SELECT * FROM [dbo].[PollingIntervals]";

        internal const string GetAccCounterPollingSetting = "SELECT * FROM [dbo].[PollingIntervals] WHERE " +
                                  "polling_category_id = 7;";

        internal const string GetDevicePollingSettings =
            "SELECT polling_category, interval FROM [dbo].[PollingJobs] WHERE category_priority = " +
            "@pollingPriority";

        internal const string ModifyPollingSettings =
            "UPDATE [dbo].[PollingIntervals] SET \r\n" +
            "                                                        high_priority_time = CASE polling_category_id\r\n" +
            "                                                            WHEN 0 THEN @deviceAlertsInterval\r\n" +
            "                                                            WHEN 1 THEN @countersInterval\r\n" +
            "                                                            WHEN 2 THEN @tonerLevelInterval\r\n" +
            "                                                            WHEN 3 THEN @deviceInformationInterval\r\n" +
            "                                                            WHEN 5 THEN @deviceCertificateInterval\r\n" +
            "                                                            WHEN 6 THEN @usbDeviceInfoInterval\r\n" +
            "                                                            WHEN 7 THEN @accountCounterInterval\r\n" +
            "                                                            ELSE high_priority_time\r\n" +
            "                                                            END,\r\n" +
            "                                                        recurring_settings = CASE polling_category_id\r\n" +
            "                                                            WHEN 7 THEN @json\r\n" +
            "                                                            ELSE recurring_settings\r\n" +
            "                                                            END\r\n" +
            "                                                        WHERE polling_category_id in (@categoryIds)";

        internal const string SelectJobIds = "SELECT [job_id], [interval]  FROM [dbo].[PollingJobs]";

        internal const string SelectDeviceIds = "SELECT device_id FROM [dbo].[Device]";

        internal const string SelectRegisteredDeviceIds = "SELECT device_id FROM [dbo].[Device] where registered_to_dordalix=1";

        /// <summary>
        /// Six positional values whose order must match the PollingJobs column order.
        /// </summary>
        internal const string InsertNewJobId = "INSERT INTO [dbo].[PollingJobs] VALUES (@jobId, @pollingCategory, @interval, " +
                                  "@deviceIds, @jobSize, @categoryPriority)";

        internal const string SelectPollingJobs =
            "SELECT job_id, interval, job_size, polling_category, category_priority FROM [dbo].[PollingJobs]";

        internal const string DeletePollingJobs = "DELETE FROM [dbo].[PollingJobs] WHERE job_id IN (@jobIds)";

        internal const string GetPollingJobsForSystemLoad =
            "SELECT TOP @historicalEntries task_id, task_name, start_time, taskJsonDefinition, finish_time FROM Tasks" +
            " \r\n" +
            "                                                            WHERE (task_name LIKE '%PM' OR task_name LIKE '%AM')\r\n" +
            "                                                            AND task_name LIKE @categoryAndPriority\r\n" +
            "                                                            AND finish_time IS NOT NULL\r\n" +
            "                                                            AND DATEDIFF(hh, start_time, finish_time) < 4\r\n" +
            "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tORDER BY start_time DESC";

        /// <summary>
        /// Adds 1 to the device's counter-polling count. A device_id with no row changes nothing.
        /// </summary>
        internal const string UpdatePollingCounters =
            "UPDATE [dbo].[Device] \r\n" + "                                    SET [gw_counter_polling_count] = " +
            "[gw_counter_polling_count] + 1\r\n" + "                                    WHERE [device_id] = @DeviceId";

        internal const string UpdatePollingConsumables =
            "UPDATE [dbo].[Device] \r\n" + "                                    SET [gw_consumable_polling_count] = " +
            "[gw_consumable_polling_count] + 1\r\n" + "                                    WHERE [device_id] = " +
            "@DeviceId";

        internal const string UpdatePollingAlerts = "UPDATE [dbo].[Device] \r\n" +
                                  "                                    SET [gw_alert_polling_count] = " +
                                  "[gw_alert_polling_count] + 1\r\n" +
                                  "                                   WHERE [device_id] = @DeviceId";

        internal const string SelectDevicesByBatch = "SELECT \"device_id\" from \"DeviceActivityHistory\"\r\n" +
                                  "              ORDER BY \"activity_rating\" DESC, \"device_id\"\r\n" +
                                  "              OFFSET @offset ROWS\r\n              FETCH NEXT @batch_size ROWS " +
                                  "ONLY";

        internal const string SelectPreviousTaskJob =
            "SELECT TOP 1 \"task_id\", \"task_name\", \"create_time\", \"scheduled_time\", \"start_time\", \"finish_time\", \"status_id\"\r\n" +
            "            FROM \"Tasks\" \r\n" +
            "            WHERE \"task_name\" LIKE @taskName \r\n" +
            "            ORDER BY \"task_id\" DESC";

        /// <summary>
        /// Numbers every device in the same order that SelectDevicesByBatch pages through, then
        /// keeps only the requested device, so row_pos is its 1-based rank. For example, ratings A
        /// 90, B 90 and C 50 give A 1, B 2 and C 3. With a batch size of 500, a device at row_pos
        /// 730 appears in the batch fetched at offset 500.
        /// </summary>
        internal const string SelectDeviceActivityHistoryRanking = "SELECT * FROM (SELECT \"t1\".\"device_id\", ROW_NUMBER() OVER (ORDER BY " +
                                  "\"t1\".\"activity_rating\" DESC, \"t1\".\"device_id\") AS \"row_pos\"\r\n            " +
                                  "FROM \"DeviceActivityHistory\" AS \"t1\" ) as \"v1\"\r\n            WHERE " +
                                  "\"v1\".\"device_id\" = @DeviceId";
    }
}
