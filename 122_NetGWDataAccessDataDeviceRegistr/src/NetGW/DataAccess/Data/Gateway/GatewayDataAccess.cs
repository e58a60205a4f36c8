/*
 * Reads and writes the gateway's agent row, its JSON-valued properties, its job rows and the
 * devices' registration flags and group names, and reports on tasks, operations and audit entries.
 * Every public method calls Open for a fresh controller, runs one statement or a short sequence
 * inside a using block, and disposes the controller, so no connection or state is shared between
 * calls. The connection and port settings go through SetProperty, which tries an update first and
 * inserts only when no row changed. Registration flags are changed only by SetRegistered, which
 * turns an id list into one list query through BaseDbParamsHelper.CreateListParams.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Utility.DomainModel.Gateway.Enum;
using NetGW.Utility.DomainModel.GWSetup;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using GWAuditLogs = NetGW.DataAccess.Data.Gateway.GWAuditLogs;

namespace NetGW.DataAccess.Data.Gateway
{
    /// <summary>
    /// The gateway's records on the local database. The connection and the ports are kept as
    /// JSON gateway properties.
    /// </summary>
    public class GatewayDataAccess : BaseDataAccess, IGatewayDataAccess
    {
        /// <summary>
        /// Property id under which GetGatewayConnectionModel reads, and CreateGatewayExternalProxy
        /// and UpdateGWConnection write, the ConnectionModel as JSON.
        /// </summary>
        internal const string ConnectionProperty = "GatewayConnection";

        /// <summary>
        /// Property id of the GatewayPorts JSON read by GetGatewayPorts and written by
        /// SetGatewayPorts.
        /// </summary>
        internal const string PortsProperty = "GatewayPorts";

        /// <summary>
        /// Tables written by <see cref="SaveDbToCSV"/>; columns holding secrets are left out.
        /// </summary>
        private static readonly string[] DumpTables = { "Tasks", "Operations", "Device", "DeviceBaseInfo" };

        /// <summary>
        /// Maps the agent row to settings, or returns null when the table has no rows; a NULL
        /// registration mode becomes 0, and the refresh token and password come back as stored.
        /// </summary>
        public GatewaySettingsInfo GetGatewayInfo()
        {
            using (var controller = Open())
            {
                // Read is called once, so only the first row in agent_internal_id order is used
                // and any further agent rows are ignored.
                return controller.Select(GatewayQueries.SelectAgent, r => r.Read()
                    ? new GatewaySettingsInfo
                    {
                        AgentId = r.GetStringNullable("agent_id"),
                        DeviceRestURL = r.GetStringNullable("device_rest_url"),
                        RefreshToken = r.GetStringNullable("refresh_token"),
                        AccessCode = r.GetStringNullable("access_code"),
                        UserName = r.GetStringNullable("user_name"),
                        Password = r.GetStringNullable("password"),
                        Description = r.GetStringNullable("description"),
                        GroupName = r.GetStringNullable("group_name"),
                        RegistrationMode = r.GetIntNullable("registration_mode") ?? 0,
                        RegistrationTime = r.GetDateTimeNullable("registration_time"),
                        RestartTime = r.GetDateTimeNullable("restart_time"),
                    }
                    : null);
            }
        }

        /// <summary>
        /// Inserts one agent row and returns the internal id the database generated for it.
        /// </summary>
        public int CreateAgent(CreateGateway request)
        {
            // A null request throws before any connection is opened.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            using (var controller = Open())
            {
                // The Firebird form returns the new id through RETURNING and the other through
                // OUTPUT INSERTED; both make ExecuteScalar yield the id, which Convert.ToInt32
                // turns into the result.
                var query = DatabaseFactory.IsFirebird(Settings) ? GatewayQueries.InsertAgentFirebird : GatewayQueries.InsertAgentMsSql;
                // Optional strings go through Value so a null is sent as DBNull, the enum modes
                // are sent as their integer values, both tokens as blob parameters, and the
                // registration time is stamped with the current UTC time.
                return Convert.ToInt32(controller.ExecuteScalar(
                    query,
                    controller.CreateParameter("agentId", request.AgentId),
                    controller.CreateParameter("deviceRestURL", Value(request.DeviceRestURL)),
                    controller.CreateParameter("userName", Value(request.UserName)),
                    controller.CreateParameter("password", Value(request.Password)),
                    controller.CreateParameter("accessCode", Value(request.AccessCode)),
                    controller.CreateParameter("description", Value(request.Description)),
                    controller.CreateParameter("connectionMode", Convert.ToInt32(request.ConnectionMode)),
                    controller.CreateParameter("deviceRegistrationMode", Convert.ToInt32(request.DeviceRegistraionMode)),
                    controller.CreateBlobParameter("accessToken", request.AccessToken),
                    controller.CreateBlobParameter("refreshToken", request.RefreshToken),
                    controller.CreateParameter("autoDeviceRegistration", request.AutoDeviceRegistrationEnabled),
                    controller.CreateParameter("registrationMode", request.RegistrationMode),
                    controller.CreateParameter("registrationTime", DateTime.UtcNow)));
            }
        }

        /// <summary>
        /// The update has no filter, so every agent row gets the token; the result is the number of
        /// rows changed, 0 when no agent exists.
        /// </summary>
        public int UpdateAccessToken(string accessToken)
        {
            using (var controller = Open())
            {
                return controller.ExecuteNonQuery(GatewayQueries.UpdateAccessToken, controller.CreateBlobParameter("accessToken", accessToken));
            }
        }

        /// <summary>
        /// Sets the group name on every agent row; a null name is stored as NULL.
        /// </summary>
        public void UpdateGroupName(string groupName)
        {
            using (var controller = Open())
            {
                controller.ExecuteNonQuery(GatewayQueries.UpdateGroupName, controller.CreateParameter("groupName", Value(groupName)));
            }
        }

        /// <summary>
        /// Stamps every agent row with the current UTC time as its restart time.
        /// </summary>
        public void UpdateGatewayRestartTime()
        {
            using (var controller = Open())
            {
                controller.ExecuteNonQuery(GatewayQueries.UpdateRestartTime, controller.CreateParameter("restartTime", DateTime.UtcNow));
            }
        }

        /// <summary>
        /// Forgets the stored cloud password of the agent.
        /// </summary>
        public void ResetPassword()
        {
            using (var controller = Open())
            {
                controller.ExecuteNonQuery(GatewayQueries.ResetPassword);
            }
        }

        /// <summary>
        /// Inserts a property row and reports whether a row was added; SetProperty calls this only
        /// after an update matched no row.
        /// </summary>
        public bool CreateAgentProperties(string propertyId, string jsonValue)
        {
            using (var controller = Open())
            {
                return controller.ExecuteNonQuery(GatewayQueries.InsertProperty, controller.CreateParameter("propertyId", propertyId), controller.CreateBlobParameter("jsonValue", jsonValue)) > 0;
            }
        }

        /// <summary>
        /// The JSON of the property, or null when it is not stored.
        /// </summary>
        public string GetGatewayPropertiesJson(string propertyId)
        {
            using (var controller = Open())
            {
                // Only the first matching row is read; a stored NULL also yields null.
                return controller.Select(
                    GatewayQueries.SelectProperty,
                    new[] { controller.CreateParameter("propertyId", propertyId) },
                    r => r.Read() ? r.GetStringNullable("json_value") : null);
            }
        }

        /// <summary>
        /// False means no row has that id, which SetProperty takes as the signal to insert instead.
        /// </summary>
        public bool UpdateGatewayProperties(string propertyId, string jsonValue)
        {
            using (var controller = Open())
            {
                return controller.ExecuteNonQuery(GatewayQueries.UpdateProperty, controller.CreateBlobParameter("jsonValue", jsonValue), controller.CreateParameter("propertyId", propertyId)) > 0;
            }
        }

        /// <summary>
        /// True when at least one row with that id was removed.
        /// </summary>
        public bool DeleteGatewayProperty(string propertyId)
        {
            using (var controller = Open())
            {
                return controller.ExecuteNonQuery(GatewayQueries.DeleteProperty, controller.CreateParameter("propertyId", propertyId)) > 0;
            }
        }

        /// <summary>
        /// A missing row, a NULL value and an empty string all give null instead of a
        /// deserialization attempt.
        /// </summary>
        public ConnectionModel GetGatewayConnectionModel()
        {
            var json = GetGatewayPropertiesJson(ConnectionProperty);
            return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<ConnectionModel>(json);
        }

        /// <summary>
        /// Same write as UpdateGWConnection: both upsert the connection property through
        /// SetProperty.
        /// </summary>
        public bool CreateGatewayExternalProxy(ConnectionModel connectionModel)
        {
            return SetProperty(ConnectionProperty, connectionModel);
        }

        public bool UpdateGWConnection(ConnectionModel connectionModel)
        {
            return SetProperty(ConnectionProperty, connectionModel);
        }

        /// <summary>
        /// Same pattern as GetGatewayConnectionModel, for the ports property.
        /// </summary>
        public GatewayPorts GetGatewayPorts()
        {
            var json = GetGatewayPropertiesJson(PortsProperty);
            return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<GatewayPorts>(json);
        }

        /// <summary>
        /// A null ports object is stored as a NULL value, which GetGatewayPorts then reads back as
        /// null.
        /// </summary>
        public bool SetGatewayPorts(GatewayPorts ports)
        {
            return SetProperty(PortsProperty, ports);
        }

        /// <summary>
        /// Stores the job type as its integer value; true when the row was added.
        /// </summary>
        public bool CreateGWJobs(JobType jobType, string jobId)
        {
            using (var controller = Open())
            {
                return controller.ExecuteNonQuery(GatewayQueries.InsertJob, controller.CreateParameter("jobId", jobId), controller.CreateParameter("jobType", Convert.ToInt32(jobType))) > 0;
            }
        }

        /// <summary>
        /// True when a job with that id was removed; an unknown id gives false.
        /// </summary>
        public bool DeletGWJob(string jobId)
        {
            using (var controller = Open())
            {
                return controller.ExecuteNonQuery(GatewayQueries.DeleteJob, controller.CreateParameter("jobId", jobId)) > 0;
            }
        }

        /// <summary>
        /// Convert.ToInt64 accepts whichever integer type the provider returns for COUNT, so the
        /// comparison with zero works on either database.
        /// </summary>
        public bool isHealthCheckJobExists()
        {
            using (var controller = Open())
            {
                return Convert.ToInt64(controller.ExecuteScalar(GatewayQueries.CountJobsOfType, controller.CreateParameter("jobType", Convert.ToInt32(JobType.HealthCheck)))) > 0;
            }
        }

        /// <summary>
        /// True when a connection to the database opens.
        /// </summary>
        public bool IsDBConnected()
        {
            // Any failure while building the controller or opening the connection is returned as
            // false instead of being thrown.
            try
            {
                using (var controller = Open())
                {
                    var connection = controller.GetConnection();
                    // The connection may come back already open or still closed, so it is opened
                    // only when needed and the state is checked afterwards.
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }

                    return connection.State == ConnectionState.Open;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the task, operation and device tables as CSV files (one per table) into the
        /// "DatabaseDump" folder beside the program; columns of passwords and tokens are left out.
        /// </summary>
        public bool SaveDbToCSV()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "DatabaseDump");
            // The folder is created when absent and reused otherwise; each WriteAllText overwrites
            // the file of an earlier dump.
            Directory.CreateDirectory(folder);
            using (var controller = Open())
            {
                foreach (var table in DumpTables)
                {
                    // Table names come only from the fixed DumpTables list and are quoted into the
                    // statement; ToCsv drains the reader into one string per table.
                    var csv = controller.Select($"SELECT * FROM \"{table}\"", ToCsv);
                    // UTF8Encoding(true) writes a byte order mark at the start of each file.
                    File.WriteAllText(Path.Combine(folder, table + ".csv"), csv, new UTF8Encoding(true));
                }
            }

            // True whenever no exception escaped; a database or file failure propagates to the
            // caller.
            return true;
        }

        /// <summary>
        /// Audit entries at or after fromTime, oldest first; a NULL timestamp becomes
        /// default(DateTime), and NULL event types and outcomes become the enum's zero value.
        /// </summary>
        public List<GWAuditLogs> GetAuditLogs(DateTime fromTime)
        {
            using (var controller = Open())
            {
                return controller.SelectMultiple(
                    GatewayQueries.SelectAuditLogs,
                    new[] { controller.CreateParameter("fromTime", fromTime) },
                    r => new GWAuditLogs
                    {
                        timeStamp = r.GetDateTimeNullable("timestamp") ?? default(DateTime),
                        eventType = (EventType)(r.GetIntNullable("event_type") ?? 0),
                        outcome = (Outcome)(r.GetIntNullable("outcome") ?? 0),
                        userName = r.GetStringNullable("user_name"),
                        description = r.GetStringNullable("description"),
                    });
            }
        }

        /// <summary>
        /// True when at least one task has the in-progress status.
        /// </summary>
        public bool isAnyTaskProcessing()
        {
            using (var controller = Open())
            {
                return Convert.ToInt64(controller.ExecuteScalar(GatewayQueries.CountTasksOfStatus, controller.CreateParameter("status", (int)Status.InProgress))) > 0;
            }
        }

        /// <summary>
        /// True when the given task owns at least one operation that succeeded.
        /// </summary>
        public bool isAnyOperationSuccessfull(int taskId)
        {
            using (var controller = Open())
            {
                return Convert.ToInt64(controller.ExecuteScalar(
                    GatewayQueries.CountOperationsOfStatus,
                    controller.CreateParameter("taskId", taskId),
                    controller.CreateParameter("status", (int)OperationStatus.Succeeded))) > 0;
            }
        }

        /// <summary>
        /// Device registration tasks, newest id first, each with the whole-number percentage of its
        /// operations whose progress is Complete.
        /// </summary>
        public List<DeviceRegistrationTasks> GetDeviceRegistrationTasks()
        {
            using (var controller = Open())
            {
                return controller.SelectMultiple(
                    GatewayQueries.SelectRegistrationTasks,
                    new[] { controller.CreateParameter("complete", (int)OperationProgress.Complete), controller.CreateParameter("taskType", (int)TaskType.RegisterDevices) },
                    r =>
                    {
                        // Integer division truncates, and a task with no operations reports 0
                        // instead of dividing by zero; for example 7 complete of 9 gives 700 / 9 =
                        // 77.
                        var operations = Convert.ToInt32(r["operations"]);
                        return new DeviceRegistrationTasks
                        {
                            taskId = Convert.ToInt32(r["task_id"]),
                            taskName = r.GetStringNullable("task_name"),
                            TaskStatus = (Status)(r.GetIntNullable("status_id") ?? (int)Status.None),
                            PercentageDone = operations == 0 ? 0 : Convert.ToInt32(r["completed"]) * 100 / operations,
                        };
                    });
            }
        }

        /// <summary>
        /// Ids of tasks finished at or after fromTime in any of the four end states (completed,
        /// failed, completed with errors, cancelled), in ascending order.
        /// </summary>
        public List<int> GetCompletedTasksForAgentLog(DateTime fromTime)
        {
            using (var controller = Open())
            {
                return controller.SelectMultiple(
                    GatewayQueries.SelectFinishedTaskIds,
                    new[]
                    {
                        controller.CreateParameter("fromTime", fromTime),
                        controller.CreateParameter("completed", (int)Status.Completed),
                        controller.CreateParameter("failed", (int)Status.Failed),
                        controller.CreateParameter("completedWithErrors", (int)Status.CompletedWithErrors),
                        controller.CreateParameter("cancelled", (int)Status.Cancelled),
                    },
                    r => Convert.ToInt32(r["task_id"]));
            }
        }

        /// <summary>
        /// One task by id, or null; start and finish times go through ToMilliSec, so a NULL time
        /// stays null.
        /// </summary>
        public GatewayTaskResult GetTaskByTaskId(int taskId)
        {
            using (var controller = Open())
            {
                return controller.Select(
                    GatewayQueries.SelectTask,
                    new[] { controller.CreateParameter("taskId", taskId) },
                    r => r.Read()
                        ? new GatewayTaskResult
                        {
                            TaskId = Convert.ToInt32(r["task_id"]),
                            TaskName = r.GetStringNullable("task_name"),
                            TaskDescription = r.GetStringNullable("task_description"),
                            CreatedBy = r.GetStringNullable("created_by"),
                            StatusId = r.GetIntNullable("status_id"),
                            StartTime = ToMilliSec(r.GetDateTimeNullable("start_time")),
                            FinishTime = ToMilliSec(r.GetDateTimeNullable("finish_time")),
                            JsonDefinitions = r.GetStringNullable("taskJsonDefinition"),
                        }
                        : null);
            }
        }

        /// <summary>
        /// Operation rows of the task joined to device info by device id.
        /// </summary>
        public List<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownload(int taskId)
        {
            return SelectOperationRows(GatewayQueries.SelectDeviceOperations, taskId);
        }

        /// <summary>
        /// Operation rows of the task joined to device info by IP address or host name;
        /// SelectOperationRows gives both queries the same row shape.
        /// </summary>
        public List<DeviceInfoTaskResultDownload> GetDiscoverTaskInfoForDownload(int taskId)
        {
            return SelectOperationRows(GatewayQueries.SelectAddressOperations, taskId);
        }

        /// <summary>
        /// Failed tasks that posted alerts to the cloud.
        /// </summary>
        public List<FailedPostOperationTasks> GetFailedPostAlertsTasks()
        {
            using (var controller = Open())
            {
                // Tasks in the failed or completed-with-errors state that own at least one
                // notify-on-alerts operation, ascending by id, each read by ReadFailedTask.
                return controller.SelectMultiple(
                    GatewayQueries.SelectFailedTasksWithOperation,
                    new[]
                    {
                        controller.CreateParameter("failed", (int)Status.Failed),
                        controller.CreateParameter("completedWithErrors", (int)Status.CompletedWithErrors),
                        controller.CreateParameter("operationType", (int)OperationType.NotifyOnAlerts),
                    },
                    ReadFailedTask);
            }
        }

        /// <summary>
        /// The newest task with an operation of the type, or null.
        /// </summary>
        public FailedPostOperationTasks GetLastCounterConsumableTask(OperationType operationType)
        {
            using (var controller = Open())
            {
                // The query orders by id descending and only the first row is read, so the newest
                // matching task is returned whatever its status.
                return controller.Select(
                    GatewayQueries.SelectTasksWithOperation,
                    new[] { controller.CreateParameter("operationType", (int)operationType) },
                    r => r.Read() ? ReadFailedTask(r) : null);
            }
        }

        /// <summary>
        /// True when any operation of the type, in any task, has the skipped status.
        /// </summary>
        public bool IsAnyTasksSkipped(OperationType operationType)
        {
            using (var controller = Open())
            {
                return Convert.ToInt64(controller.ExecuteScalar(
                    GatewayQueries.CountSkippedOperations,
                    controller.CreateParameter("operationType", (int)operationType),
                    controller.CreateParameter("skipped", (int)OperationStatus.Skipped))) > 0;
            }
        }

        /// <summary>
        /// Operations are deleted first and then the task, and both deletes are committed together;
        /// the result is true only when the task row itself was removed.
        /// </summary>
        public bool DeleteTask(int taskId)
        {
            using (var controller = Open())
            {
                controller.BeginTransaction();
                controller.ExecuteNonQuery(GatewayQueries.DeleteTaskOperations, controller.CreateParameter("taskId", taskId));
                var deleted = controller.ExecuteNonQuery(GatewayQueries.DeleteTask, controller.CreateParameter("taskId", taskId));
                controller.Commit();
                return deleted > 0;
            }
        }

        /// <summary>
        /// Ids of devices whose registered flag is 1.
        /// </summary>
        public List<string> GetRegisteredDevices()
        {
            using (var controller = Open())
            {
                return controller.SelectMultiple(GatewayQueries.SelectRegisteredDevices, r => r.GetStringNullable("device_id"));
            }
        }

        /// <summary>
        /// Marks the locally registered devices that the cloud no longer lists as not registered;
        /// returns their ids.
        /// </summary>
        public List<string> GetRegisteredToNotRegisteredDevice(List<string> registeredDevices)
        {
            // A null cloud list counts as empty, so every locally registered device is then
            // unmarked; for example local {A, B, C} against cloud {B} gives [A, C].
            var cloud = new HashSet<string>(registeredDevices ?? new List<string>());
            var removed = GetRegisteredDevices().Where(id => !cloud.Contains(id)).ToList();
            // The update is skipped when nothing differs, so no empty id list reaches the query.
            if (removed.Count > 0)
            {
                SetRegistered(removed, false);
            }

            return removed;
        }

        /// <summary>
        /// Any status other than Registered clears the flag; a null or empty list does nothing.
        /// </summary>
        public void UpdateDeviceRegistrationStatus(List<string> deviceIds, DeviceRegistrationStatus registrationStatus)
        {
            SetRegistered(deviceIds, registrationStatus == DeviceRegistrationStatus.Registered);
        }

        /// <summary>
        /// The devices the task registered, with their registration type.
        /// </summary>
        public Dictionary<string, RegistrationType> GetSuccessfulRegisteredDevices(int taskId)
        {
            using (var controller = Open())
            {
                // A device with several succeeded operations in the task appears in several rows;
                // grouping keeps the first row's registration type per id, so ToDictionary sees
                // each key once.
                return controller.SelectMultiple(
                        GatewayQueries.SelectSucceededRegistrations,
                        new[] { controller.CreateParameter("taskId", taskId), controller.CreateParameter("succeeded", (int)OperationStatus.Succeeded) },
                        r => new KeyValuePair<string, RegistrationType>(r.GetStringNullable("device_id"), (RegistrationType)(r.GetIntNullable("registration_type") ?? 0)))
                    .GroupBy(p => p.Key)
                    .ToDictionary(g => g.Key, g => g.First().Value);
            }
        }

        public void UpdateDevicesGroupName(DevicesGroupedByGroupName groupInfo)
        {
            // A null group info, a null id list or an empty one returns without opening a
            // connection.
            var ids = groupInfo?.DeviceIds?.Cast<object>().ToArray();
            if (ids == null || ids.Length == 0)
            {
                return;
            }

            using (var controller = Open())
            {
                // The helper builds the final query and parameter array from the ids and the
                // group-name parameter; a null group name is stored as NULL.
                var list = BaseDbParamsHelper.CreateListParams(controller, ids, "deviceIds", GatewayQueries.SetDevicesGroupName, new[] { controller.CreateParameter("groupName", Value(groupInfo.GroupName)) });
                controller.ExecuteNonQuery(list.Query, list.ParametersArray);
            }
        }

        /// <summary>
        /// A new controller per call, built from the inherited Settings and ConnectionString; every
        /// caller disposes it with using.
        /// </summary>
        private IDbController Open()
        {
            return DatabaseFactory.CreateController(Settings, ConnectionString);
        }

        /// <summary>
        /// Upsert: the value is serialized (null stays null), the update runs first, and the
        /// short-circuit || runs the insert only when the update matched no row.
        /// </summary>
        private bool SetProperty(string propertyId, object value)
        {
            var json = value == null ? null : JsonConvert.SerializeObject(value);
            return UpdateGatewayProperties(propertyId, json) || CreateAgentProperties(propertyId, json);
        }

        /// <summary>
        /// Sets the registered flag to 1 or 0 for all given ids in one statement; a null or empty
        /// list returns early.
        /// </summary>
        private void SetRegistered(List<string> deviceIds, bool registered)
        {
            if (deviceIds == null || deviceIds.Count == 0)
            {
                return;
            }

            using (var controller = Open())
            {
                var list = BaseDbParamsHelper.CreateListParams(
                    controller,
                    deviceIds.Cast<object>().ToArray(),
                    "deviceIds",
                    GatewayQueries.SetDevicesRegistered,
                    new[] { controller.CreateParameter("registered", registered ? 1 : 0) });
                controller.ExecuteNonQuery(list.Query, list.ParametersArray);
            }
        }

        /// <summary>
        /// Shared reader for both download queries; NULL enum columns become the enum's zero value,
        /// and the SQL already falls back to the operation target for a missing IP address.
        /// </summary>
        private List<DeviceInfoTaskResultDownload> SelectOperationRows(string query, int taskId)
        {
            using (var controller = Open())
            {
                return controller.SelectMultiple(
                    query,
                    new[] { controller.CreateParameter("taskId", taskId) },
                    r => new DeviceInfoTaskResultDownload
                    {
                        ModelName = r.GetStringNullable("model_name"),
                        SerialNumber = r.GetStringNullable("serial_number"),
                        IPAddress = r.GetStringNullable("ip_address"),
                        HostName = r.GetStringNullable("host_name"),
                        OperationType = (OperationType)(r.GetIntNullable("operation_type") ?? 0),
                        Status = (OperationStatus)(r.GetIntNullable("operation_status_id") ?? 0),
                        StatusInfo = (OperationStatusInfo)(r.GetIntNullable("status_info") ?? 0),
                        jsonResult = r.GetStringNullable("result_json"),
                    });
            }
        }

        /// <summary>
        /// Reads the current row only; the caller must already have advanced the reader with Read.
        /// </summary>
        private static FailedPostOperationTasks ReadFailedTask(IDataReader reader)
        {
            return new FailedPostOperationTasks
            {
                taskId = Convert.ToInt32(reader["task_id"]),
                jsonDefinition = reader.GetStringNullable("taskJsonDefinition"),
            };
        }

        private static string ToCsv(IDataReader reader)
        {
            // Columns whose lowercased name contains password, token, community or access_code are
            // dropped by index, so the header and every row keep the same column order.
            var columns = Enumerable.Range(0, reader.FieldCount)
                .Where(i =>
                {
                    var name = reader.GetName(i).ToLowerInvariant();
                    return !name.Contains("password") && !name.Contains("token") && !name.Contains("community") && !name.Contains("access_code");
                })
                .ToList();
            var csv = new StringBuilder();
            csv.AppendLine(string.Join(",", columns.Select(i => Quote(reader.GetName(i)))));
            while (reader.Read())
            {
                // NULL becomes an empty unquoted field while every other value is quoted, so NULL
                // and an empty string stay distinguishable; the invariant culture keeps numbers
                // and dates independent of the machine's locale.
                csv.AppendLine(string.Join(",", columns.Select(i => reader.IsDBNull(i) ? string.Empty : Quote(Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture)))));
            }

            return csv.ToString();
        }

        /// <summary>
        /// Wraps the value in double quotes and doubles inner quotes, so He said "hi" becomes "He
        /// said ""hi"""; null is written as "".
        /// </summary>
        private static string Quote(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Keeps null as null; otherwise DateTimeUtil.DateTimeToMilliSec converts the time.
        /// </summary>
        private static long? ToMilliSec(DateTime? time)
        {
            return time.HasValue ? DateTimeUtil.DateTimeToMilliSec(time.Value) : (long?)null;
        }

        /// <summary>
        /// Maps null to DBNull.Value, which ADO.NET parameters send as SQL NULL.
        /// </summary>
        private static object Value(object value)
        {
            return value ?? DBNull.Value;
        }
    }
}
