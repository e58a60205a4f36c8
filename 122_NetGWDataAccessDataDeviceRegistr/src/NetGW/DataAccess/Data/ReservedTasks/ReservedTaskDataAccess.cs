/*
 * Stores each reserved task as one JSON text in the ReservedTask table, keyed by task id, and
 * looks up job names in the ReservedTaskJob table by task id and job type. Each method opens its
 * own controller through Open and disposes it before it returns, so calls never share a
 * connection. Tasks go through Json.NET both ways: saving serializes the whole object and reading
 * turns the stored text back into a ReservedTask.
 */
using Newtonsoft.Json;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Utility.DomainModel.ReservedTasks;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;

namespace NetGW.DataAccess.Data.ReservedTasks
{
    /// <summary>
    /// The reserved tasks pulled from the cloud, each kept as its JSON, and the names of the jobs
    /// scheduled for them.
    /// </summary>
    public class ReservedTaskDataAccess : BaseDataAccess, IReservedTaskDataAccess
    {
        /// <summary>
        /// Returns null when no row matches or when the stored JSON is null; otherwise it rebuilds
        /// the whole task from its JSON.
        /// </summary>
        public ReservedTask GetReservedTaskById(string id)
        {
            using (var controller = Open())
            {
                // The reader lambda reads at most one row, so if several rows shared an id only
                // the first would be used.
                var json = controller.Select(@"SELECT ""task_json"" FROM ""ReservedTask"" WHERE ""reserved_task_id"" = @id",
                    new[] { controller.CreateParameter("id", id) }, r => r.Read() ? r.GetStringNullable("task_json") : null);
                return json == null ? null : JsonConvert.DeserializeObject<ReservedTask>(json);
            }
        }

        public void SaveOrUpdateReservedTask(ReservedTask task)
        {
            using (var controller = Open())
            {
                var json = JsonConvert.SerializeObject(task);
                // The update runs first. An affected-row count of 0 means no row has this id yet,
                // so the same JSON is inserted instead, and saving a task twice leaves one row
                // holding the latest JSON.
                if (controller.ExecuteNonQuery(@"UPDATE ""ReservedTask"" SET ""task_json"" = @json WHERE ""reserved_task_id"" = @id",
                        controller.CreateBlobParameter("json", json), controller.CreateParameter("id", task.Id)) == 0)
                {
                    controller.ExecuteNonQuery(@"INSERT INTO ""ReservedTask"" (""reserved_task_id"", ""task_json"") VALUES (@id, @json)",
                        controller.CreateParameter("id", task.Id), controller.CreateBlobParameter("json", json));
                }
            }
        }

        public string GetJobNameForReservedTask(string reservedTaskId, ReservedTaskJobType jobType)
        {
            using (var controller = Open())
            {
                // The job type is compared as its integer value. The result is null when no job of
                // that type is recorded for the task.
                return controller.Select(@"SELECT ""job_name"" FROM ""ReservedTaskJob"" WHERE ""reserved_task_id"" = @id AND ""job_type"" = @jobType",
                    new[] { controller.CreateParameter("id", reservedTaskId), controller.CreateParameter("jobType", (int)jobType) },
                    r => r.Read() ? r.GetStringNullable("job_name") : null);
            }
        }

        private IDbController Open()
        {
            // Settings and ConnectionString come from the inherited base; every call gets a fresh
            // controller, which the caller's using block disposes.
            return DatabaseFactory.CreateController(Settings, ConnectionString);
        }
    }

    /// <summary>
    /// The reserved task configuration's store; its callers read no member yet.
    /// </summary>
    public class ReservedTaskConfiguratonDataAccess : IReservedTaskConfiguratonDataAccess
    {
    }

    /// <summary>
    /// The cloud integration services' store; its callers read no member yet.
    /// </summary>
    public class VelvirelIntegrationDataAccess : IVelvirelIntegrationDataAccess
    {
    }
}
