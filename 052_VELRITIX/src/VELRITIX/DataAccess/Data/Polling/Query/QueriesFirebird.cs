/*
 * Holds the Firebird SQL for polling as internal string constants with double-quoted identifiers,
 * which FirebirdQueryProvider exposes. The statements cover the DeviceActivityHistory rating
 * table, the PollingIntervals and PollingJobs configuration tables, per-device polling counts on
 * Device, and task history in Tasks. Parameter names such as @DeviceId are written into each
 * statement, so the code that binds values must use the same names.
 */
namespace VELRITIX.DataAccess.Data.Polling.Query
{
    public class QueriesFirebird
    {
        internal const string SelectDeviceActivityHistory = "SELECT \"device_id\", \"activity_rating\" FROM \"DeviceActivityHistory\" WHERE " +
                                  "\"device_id\" = @DeviceId";

        /// <summary>
        /// VALUES is positional with no column list, so it relies on the table's column order. The
        /// third value, the literal 1, lands in whichever column comes third.
        /// </summary>
        internal const string InsertNewDevice = "INSERT INTO \"DeviceActivityHistory\" VALUES (@DeviceId, @ActivityRating, 1)";

        /// <summary>
        /// Same text as InsertNewDevice.
        /// </summary>
        internal const string InsertNewRating = "INSERT INTO \"DeviceActivityHistory\" VALUES (@DeviceId, @ActivityRating, 1)";

        internal const string UpdateRating =
            "UPDATE \"DeviceActivityHistory\" SET \"activity_rating\" = @ActivityRating, " +
            "\"damping_factor\" = @DampingFactor WHERE \"device_id\" =  @DeviceId";

        internal const string RemoveDeviceFromPollingActivityHistory = "DELETE\r\n" +
              "              FROM \"DeviceActivityHistory\"\r\n" +
              "              WHERE \"device_id\" IN (@deviceIds);";

        /// <summary>
        /// No WHERE clause, so every row changes. Integer division rounds down: a rating of 75
        /// becomes 37 and 1 becomes 0. Every damping factor is set to 1.
        /// </summary>
        internal const string HalveDevicerating =
            "UPDATE \"DeviceActivityHistory\" SET \"activity_rating\" = \"activity_rating\" / 2, \"damping_factor\" =" +
            " 1";

        /// <summary>
        /// Updates every row: a damping factor of 0 becomes 1, and any other value is written back
        /// unchanged.
        /// </summary>
        internal const string UnzeroDampingFactor =
            "UPDATE  \"DeviceActivityHistory\" SET \"damping_factor\" = CASE when \"damping_factor\" = 0 THEN 1 ELSE \"damping_factor\" END";

        internal const string SelectAllActivities = "SELECT * from \"DeviceActivityHistory\"";

        internal const string SelectUsbDeviceIds = "SELECT \"d\".\"device_id\", \"d\".\"ip_address\"\r\n" +
              "              FROM \"Device\" AS \"d\"\r\n" +
              "              WHERE \"is_local_device_agent\" = 1 AND \"registered_to_dordalix\" = 1;";

        internal const string GetPollingSettings = "SELECT * FROM \"PollingIntervals\"";

        internal const string GetAccCounterPollingSetting = "SELECT * FROM \"PollingIntervals\" WHERE " +
                                  "\"polling_category_id\" = 7;";

        internal const string GetDevicePollingSettings =
            "SELECT \"polling_category\", \"interval\" FROM \"PollingJobs\" WHERE " +
            "\"category_priority\" = @pollingPriority";

        internal const string ModifyPollingSettings =
            "UPDATE \"PollingIntervals\" SET" +
            "\"high_priority_time\" = CASE \"polling_category_id\" " +
            "WHEN 0 THEN @deviceAlertsInterval " +
            "WHEN 1 THEN @countersInterval " +
            "WHEN 2 THEN @tonerLevelInterval " +
            "WHEN 3 THEN @deviceInformationInterval " +
            "WHEN 5 THEN @deviceCertificateInterval " +
            "WHEN 6 THEN @usbDeviceInfoInterval " +
            "WHEN 7 THEN @accountCounterInterval " +
            "ELSE \"high_priority_time\" " +
            "END," +
            "\"recurring_settings\" = CASE \"polling_category_id\" " +
            "WHEN 7 THEN @json " +
            "ELSE \"recurring_settings\" " +
            "END " +
            "WHERE \"polling_category_id\" in (@categoryIds)";

        internal const string SelectJobIds = "SELECT \"job_id\", \"interval\" FROM \"PollingJobs\"";

        internal const string SelectDeviceIds = "SELECT \"device_id\" FROM \"Device\"";

        internal const string SelectRegisteredDeviceIds = "SELECT \"device_id\" FROM \"Device\" where \"registered_to_dordalix\"=1";

        internal const string InsertNewJobId = "INSERT INTO \"PollingJobs\" VALUES (@jobId, @pollingCategory, @interval, " +
                                  "@deviceIds, @jobSize, @categoryPriority)";

        internal const string SelectPollingJobs =
            "SELECT \"job_id\", \"interval\", \"job_size\", \"polling_category\", \"category_priority\"  FROM " +
            "\"PollingJobs\"";

        internal const string DeletePollingJobs = "DELETE FROM \"PollingJobs\" WHERE \"job_id\" IN (@jobIds)";

        internal const string GetPollingJobsForSystemLoad =
            "SELECT FIRST @historicalEntries \"task_id\", \"task_name\", \"start_time\", \"taskJsonDefinition\", \"finish_time\" " +
            "FROM \"Tasks\" " +
            "WHERE(\"task_name\" LIKE '%PM' OR \"task_name\" LIKE '%AM') " +
            "AND \"task_name\" LIKE @categoryAndPriority " +
            "AND \"finish_time\" IS NOT NULL " +
            "AND DATEDIFF(hour, \"start_time\", \"finish_time\") < 4 " +
            "ORDER BY \"start_time\" DESC";

        internal const string UpdatePollingCounters =
            "UPDATE \"Device\" SET \"gw_counter_polling_count\" = \"gw_counter_polling_count\" + 1 WHERE " +
            "\"device_id\" = @DeviceId";

        internal const string UpdatePollingConsumables =
            "UPDATE \"Device\" SET \"gw_consumable_polling_count\" = \"gw_consumable_polling_count\" + 1 WHERE " +
            "\"device_id\" = @DeviceId";

        internal const string UpdatePollingAlerts = "UPDATE \"Device\" SET \"gw_alert_polling_count\" = \"gw_alert_polling_count\" + 1 " +
                                  "WHERE \"device_id\" = @DeviceId";

        /// <summary>
        /// Rows with equal ratings have no tie-break column, so their relative order is left to the
        /// database.
        /// </summary>
        internal const string SelectDevicesByBatch = "SELECT \"device_id\" FROM \"DeviceActivityHistory\" ORDER BY \"activity_rating\" " +
                                  "DESC";

        /// <summary>
        /// Verbatim string with doubled quotes. FIRST 1 with task_id DESC returns only the matching
        /// task with the highest id.
        /// </summary>
        internal const string SelectPreviousTaskJob = @"SELECT FIRST 1 ""task_id"", ""task_name"", ""create_time"", ""scheduled_time"", ""start_time"", ""finish_time"", ""status_id"" FROM ""Tasks"" WHERE ""task_name"" LIKE @taskName ORDER BY ""task_id"" DESC";
    }
}
