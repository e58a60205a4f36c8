/*
 * Holds every SQL statement the gateway data access runs, as constants joined at compile time. The
 * agent insert has two dialect forms built from one shared column list and one shared values list,
 * and the two operation-row queries share one select list and differ only in their join. Parameter
 * names here must match the names passed to CreateParameter, and the list queries are used only
 * through the list helper.
 */
namespace NetGW.DataAccess.Data.Gateway
{
    /// <summary>
    /// SQL of the gateway records ("Agent", "AgentProperties", "GWJobs") and of the task, device
    /// and audit tables the gateway reports from; quoted names serve both dialects. List
    /// placeholders are expanded by BaseDbParamsHelper.CreateListParams.
    /// </summary>
    internal static class GatewayQueries
    {
        /// <summary>
        /// Ordering by the internal id makes the oldest inserted agent the first row, the one
        /// GetGatewayInfo reads.
        /// </summary>
        internal const string SelectAgent = @"SELECT ""agent_id"", ""device_rest_url"", ""refresh_token"", ""access_code"", ""user_name"", ""password"",
                ""description"", ""group_name"", ""registration_mode"", ""registration_time"", ""restart_time""
            FROM ""Agent"" ORDER BY ""agent_internal_id""";

        /// <summary>
        /// Column order must match AgentValues one to one.
        /// </summary>
        private const string AgentColumns = @"(""agent_id"", ""device_rest_url"", ""user_name"", ""password"", ""access_code"", ""description"", ""connection_mode"",
                ""device_registration_mode"", ""access_token"", ""refresh_token"", ""auto_device_registration"", ""registration_mode"", ""registration_time"")";

        private const string AgentValues = @"(@agentId, @deviceRestURL, @userName, @password, @accessCode, @description, @connectionMode,
                @deviceRegistrationMode, @accessToken, @refreshToken, @autoDeviceRegistration, @registrationMode, @registrationTime)";

        /// <summary>
        /// RETURNING hands the generated id back as the scalar result.
        /// </summary>
        internal const string InsertAgentFirebird = @"INSERT INTO ""Agent"" " + AgentColumns + " VALUES " + AgentValues + @" RETURNING ""agent_internal_id""";

        /// <summary>
        /// OUTPUT INSERTED has to sit between the column list and VALUES, which is why this form is
        /// put together differently from the Firebird one.
        /// </summary>
        internal const string InsertAgentMsSql = @"INSERT INTO ""Agent"" " + AgentColumns + @" OUTPUT INSERTED.""agent_internal_id"" VALUES " + AgentValues;

        /// <summary>
        /// This update and the next three have no WHERE clause and change every agent row.
        /// </summary>
        internal const string UpdateAccessToken = @"UPDATE ""Agent"" SET ""access_token"" = @accessToken";

        internal const string UpdateGroupName = @"UPDATE ""Agent"" SET ""group_name"" = @groupName";

        internal const string UpdateRestartTime = @"UPDATE ""Agent"" SET ""restart_time"" = @restartTime";

        internal const string ResetPassword = @"UPDATE ""Agent"" SET ""password"" = NULL";

        /// <summary>
        /// No uniqueness is checked here; SetProperty runs it only after UpdateProperty matched no
        /// row.
        /// </summary>
        internal const string InsertProperty = @"INSERT INTO ""AgentProperties"" (""property_id"", ""json_value"") VALUES (@propertyId, @jsonValue)";

        internal const string SelectProperty = @"SELECT ""json_value"" FROM ""AgentProperties"" WHERE ""property_id"" = @propertyId";

        internal const string UpdateProperty = @"UPDATE ""AgentProperties"" SET ""json_value"" = @jsonValue WHERE ""property_id"" = @propertyId";

        internal const string DeleteProperty = @"DELETE FROM ""AgentProperties"" WHERE ""property_id"" = @propertyId";

        internal const string InsertJob = @"INSERT INTO ""GWJobs"" (""job_id"", ""job_type"") VALUES (@jobId, @jobType)";

        internal const string DeleteJob = @"DELETE FROM ""GWJobs"" WHERE ""job_id"" = @jobId";

        /// <summary>
        /// COUNT(1) returns one scalar that the callers compare with zero.
        /// </summary>
        internal const string CountJobsOfType = @"SELECT COUNT(1) FROM ""GWJobs"" WHERE ""job_type"" = @jobType";

        /// <summary>
        /// The lower bound is inclusive, so an entry stamped exactly at fromTime is returned.
        /// </summary>
        internal const string SelectAuditLogs = @"SELECT ""timestamp"", ""event_type"", ""outcome"", ""user_name"", ""description""
            FROM ""AuditLog"" WHERE ""timestamp"" >= @fromTime ORDER BY ""timestamp""";

        internal const string CountTasksOfStatus = @"SELECT COUNT(1) FROM ""Tasks"" WHERE ""status_id"" = @status";

        internal const string CountOperationsOfStatus = @"SELECT COUNT(1) FROM ""Operations"" WHERE ""task_id"" = @taskId AND ""operation_status_id"" = @status";

        /// <summary>
        /// Device registration tasks with the share of their operations that have completed.
        /// </summary>
        internal const string SelectRegistrationTasks = @"SELECT t.""task_id"", t.""task_name"", t.""status_id"",
                (SELECT COUNT(1) FROM ""Operations"" o WHERE o.""task_id"" = t.""task_id"") AS ""operations"",
                (SELECT COUNT(1) FROM ""Operations"" o WHERE o.""task_id"" = t.""task_id"" AND o.""operation_progress"" = @complete) AS ""completed""
            FROM ""Tasks"" t WHERE t.""task_type"" = @taskType ORDER BY t.""task_id"" DESC";

        /// <summary>
        /// A NULL finish time never satisfies the comparison, so unfinished tasks drop out even
        /// before the status test.
        /// </summary>
        internal const string SelectFinishedTaskIds = @"SELECT ""task_id"" FROM ""Tasks""
            WHERE ""finish_time"" >= @fromTime AND ""status_id"" IN (@completed, @failed, @completedWithErrors, @cancelled) ORDER BY ""task_id""";

        internal const string SelectTask = @"SELECT ""task_id"", ""task_name"", ""task_description"", ""created_by"", ""status_id"", ""start_time"", ""finish_time"", ""taskJsonDefinition""
            FROM ""Tasks"" WHERE ""task_id"" = @taskId";

        /// <summary>
        /// COALESCE falls back to the operation target when no device info joined or its address is
        /// NULL; the trailing space lets the JOIN text be appended directly.
        /// </summary>
        private const string OperationRowColumns = @"SELECT b.""model_name"", b.""serial_number"", COALESCE(b.""ip_address"", o.""target"") AS ""ip_address"", b.""host_name"",
                o.""operation_type"", o.""operation_status_id"", o.""status_info"", o.""result_json""
            FROM ""Operations"" o ";

        /// <summary>
        /// Operations on devices (target is the device id).
        /// </summary>
        internal const string SelectDeviceOperations = OperationRowColumns + @"LEFT JOIN ""DeviceBaseInfo"" b ON b.""device_id"" = o.""target""
            WHERE o.""task_id"" = @taskId ORDER BY o.""operation_id""";

        /// <summary>
        /// Operations on addresses (target is an IP address or host name), with the device
        /// discovered there if there is one.
        /// </summary>
        internal const string SelectAddressOperations = OperationRowColumns + @"LEFT JOIN ""DeviceBaseInfo"" b ON b.""ip_address"" = o.""target"" OR b.""host_name"" = o.""target""
            WHERE o.""task_id"" = @taskId ORDER BY o.""operation_id""";

        /// <summary>
        /// EXISTS returns each task once, however many of its operations match the type.
        /// </summary>
        internal const string SelectFailedTasksWithOperation = @"SELECT t.""task_id"", t.""taskJsonDefinition"" FROM ""Tasks"" t
            WHERE t.""status_id"" IN (@failed, @completedWithErrors)
              AND EXISTS (SELECT 1 FROM ""Operations"" o WHERE o.""task_id"" = t.""task_id"" AND o.""operation_type"" = @operationType)
            ORDER BY t.""task_id""";

        /// <summary>
        /// Same operation filter without any status test, newest first.
        /// </summary>
        internal const string SelectTasksWithOperation = @"SELECT t.""task_id"", t.""taskJsonDefinition"" FROM ""Tasks"" t
            WHERE EXISTS (SELECT 1 FROM ""Operations"" o WHERE o.""task_id"" = t.""task_id"" AND o.""operation_type"" = @operationType)
            ORDER BY t.""task_id"" DESC";

        internal const string CountSkippedOperations = @"SELECT COUNT(1) FROM ""Operations"" WHERE ""operation_type"" = @operationType AND ""operation_status_id"" = @skipped";

        /// <summary>
        /// Runs before DeleteTask, inside the same transaction.
        /// </summary>
        internal const string DeleteTaskOperations = @"DELETE FROM ""Operations"" WHERE ""task_id"" = @taskId";

        internal const string DeleteTask = @"DELETE FROM ""Tasks"" WHERE ""task_id"" = @taskId";

        /// <summary>
        /// A flag of 1 means registered; SetDevicesRegistered writes 1 or 0.
        /// </summary>
        internal const string SelectRegisteredDevices = @"SELECT ""device_id"" FROM ""Device"" WHERE ""registered_to_dordalix"" = 1";

        internal const string SetDevicesRegistered = @"UPDATE ""Device"" SET ""registered_to_dordalix"" = @registered WHERE ""device_id"" IN (@deviceIds)";

        /// <summary>
        /// The inner join drops operations whose target is no known device, and the flag test drops
        /// devices marked not registered since; a device with several succeeded operations appears
        /// once per operation.
        /// </summary>
        internal const string SelectSucceededRegistrations = @"SELECT d.""device_id"", d.""registration_type"" FROM ""Operations"" o
                INNER JOIN ""Device"" d ON d.""device_id"" = o.""target""
            WHERE o.""task_id"" = @taskId AND o.""operation_status_id"" = @succeeded AND d.""registered_to_dordalix"" = 1";

        /// <summary>
        /// Same list-based update shape as SetDevicesRegistered, changing the group name instead of
        /// the flag.
        /// </summary>
        internal const string SetDevicesGroupName = @"UPDATE ""Device"" SET ""group_name"" = @groupName WHERE ""device_id"" IN (@deviceIds)";
    }
}
