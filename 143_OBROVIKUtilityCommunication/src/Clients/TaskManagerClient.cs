/*
 * Calls the task manager service over HTTP to schedule, edit, delete, enable and trigger tasks,
 * and to read task details and operation results. Every call goes through Url, which asks the
 * registry for the task manager's endpoint each time and fills {taskId} into the route. Calls that
 * return an id hand their response to ReadId, which checks the status and parses the body. Calls
 * without a result check the status themselves, so a non-success status surfaces as an exception.
 * GetResultFromJsonResult makes no call and only parses a JSON result the caller already holds.
 */
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Models;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// <see cref="ITaskManagerClient"/> calling the task manager service found in the registry.
    /// </summary>
    public class TaskManagerClient : ITaskManagerClient
    {
        /// <summary>
        /// Routes below the task manager endpoint; Url replaces {taskId} when a task id is given.
        /// </summary>
        private const string TasksRoute = "tasks";
        private const string TaskRoute = "tasks/{taskId}";
        private const string TaskDetailsRoute = "tasks/{taskId}/details";
        private const string ResubmitRoute = "tasks/{taskId}/resubmit";
        private const string DeleteTasksRoute = "tasks/delete";
        private const string EnableTasksRoute = "tasks/enable";
        private const string TriggerRoute = "tasks/{taskId}/trigger";
        private const string TempOperationsRoute = "tasks/{taskId}/temp-operations";
        private const string TempOperationResultRoute = "tasks/{taskId}/temp-operations/result";
        private const string OperationResultRoute = "tasks/{taskId}/operations/result";

        private readonly IRegistryClient registryClient;

        /// <summary>
        /// Creates a client finding the task manager through <paramref name="registryClient"/>.
        /// </summary>
        public TaskManagerClient(IRegistryClient registryClient)
        {
            this.registryClient = registryClient ?? throw new ArgumentNullException(nameof(registryClient));
        }

        /// <inheritdoc />
        public async Task<int> ScheduleTask(ScheduleTaskRequest request)
        {
            // The request task is handed to ReadId unawaited, so ReadId awaits it, disposes the
            // response and parses the id.
            return await ReadId(PostHelper.PostRequest(await Url(TasksRoute), request)).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<int> ResubmitTask(int taskId, ScheduleTaskRequest request)
        {
            return await ReadId(PostHelper.PostRequest(await Url(ResubmitRoute, taskId), request)).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<int> EditTaskParameters(int taskId, ScheduleTaskRequest request)
        {
            // Editing uses PUT on the task's own route and, like scheduling and resubmitting,
            // reads back an id from the body.
            return await ReadId(PostHelper.PutRequest(await Url(TaskRoute, taskId), request)).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public Task<TaskDetailsResult> GetTaskDetails(int taskId)
        {
            // Same as the overload with extra query parameters, but with none given.
            return GetTaskDetails(taskId, null);
        }

        /// <inheritdoc />
        public async Task<TaskDetailsResult> GetTaskDetails(int taskId, Dictionary<string, string> parameters)
        {
            return await PostHelper.GetRequestParams<TaskDetailsResult>(await Url(TaskDetailsRoute, taskId), parameters).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public Task<TaskDetailsResult> GetTaskDetailsWithResult(int taskId)
        {
            // Adds includeResult=true to the details request; GetTaskDetails(int) sends no such
            // parameter.
            return GetTaskDetails(taskId, new Dictionary<string, string> { { "includeResult", "true" } });
        }

        /// <inheritdoc />
        public async Task<TaskRequestResult> GetTask(int taskId)
        {
            // The task's stored JSON definitions are read back as a ScheduleTaskRequest. The
            // null-conditionals pass null on when the details or TaskDetails are missing. TaskId
            // is always the requested id.
            var details = await GetTaskDetails(taskId).ConfigureAwait(false);
            return new TaskRequestResult
            {
                TaskId = taskId,
                Result = JsonHelpers.CreateFromJsonString<ScheduleTaskRequest>(details?.TaskDetails?.JsonDefinitions)
            };
        }

        /// <inheritdoc />
        public async Task DeleteTask(int taskId)
        {
            var url = await Url(TaskRoute, taskId);
            // The cast picks which DeleteRequestParams overload the bare null binds to.
            using var response = await PostHelper.DeleteRequestParams(url, (IDictionary<string, string>)null).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }

        /// <inheritdoc />
        public async Task DeleteTasks(IEnumerable<int> taskIds)
        {
            // The ids are copied into an array once, so a lazy sequence is enumerated a single
            // time. A null sequence throws ArgumentNullException from ToArray.
            using var response = await PostHelper.PostRequest(await Url(DeleteTasksRoute), new DeleteTasksRequest { TaskIds = taskIds.ToArray() }).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }

        /// <inheritdoc />
        public async Task EnableOrDisableTasks(IEnumerable<int> taskIds, bool enable)
        {
            // The flag goes into the query string through bool.ToString, giving "?enable=True" or
            // "?enable=False". The ids form the body as a plain array.
            using var response = await PostHelper.PostRequest($"{await Url(EnableTasksRoute)}?enable={enable}", taskIds.ToArray()).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }

        /// <inheritdoc />
        public async Task ExecuteTriggeredTask(int taskId, IEnumerable<OperationTarget> targets)
        {
            // The targets are materialized into a list before posting, so the sequence is
            // enumerated once.
            using var response = await PostHelper.PostRequest(await Url(TriggerRoute, taskId), targets.ToList()).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }

        /// <inheritdoc />
        public async Task<IEnumerable<TempOperationResult>> GetTempOpDetails(int taskId)
        {
            return await PostHelper.GetRequest<List<TempOperationResult>>(await Url(TempOperationsRoute, taskId)).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<string> GetResultForTempOperation(int taskId, SubOperationType subOperationType)
        {
            // The identity selector returns the response body unchanged, as a string, instead of
            // deserializing it.
            return await PostHelper.GetRequest(
                Query(await Url(TempOperationResultRoute, taskId), subOperationType), content => content).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<T> GetResultForOperation<T>(int taskId, SubOperationType subOperationType)
        {
            return await PostHelper.GetRequest<T>(Query(await Url(OperationResultRoute, taskId), subOperationType)).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public string GetResultFromJsonResult(string jsonResult, SubOperationType subOperationType)
        {
            // Null, empty or whitespace input returns null without parsing.
            if (string.IsNullOrWhiteSpace(jsonResult))
            {
                return null;
            }

            var result = JsonHelpers.CreateFromJsonString<OperationDetailedJSONResult>(jsonResult);
            // Returns null when parsing yields nothing or the result holds no entry for
            // subOperationType.
            return result != null && result.TryGetResult(subOperationType, out var value) ? value : null;
        }

        private static string Query(string url, SubOperationType subOperationType)
        {
            // The enum is interpolated through ToString, so the query carries its name rather than
            // its number. An undefined value gives its number.
            return $"{url}?subOperationType={subOperationType}";
        }

        private async Task<string> Url(string route, int? taskId = null)
        {
            var taskManager = await registryClient.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            // Without a taskId the route is used as is, so routes holding {taskId} must be given
            // one.
            var path = taskId.HasValue ? route.Replace("{taskId}", taskId.Value.ToString()) : route;
            // Trailing slashes on the endpoint are trimmed, so exactly one '/' joins it to the
            // path.
            return $"{taskManager.ServiceEndpoint.ToString().TrimEnd('/')}/{path}";
        }

        private static async Task<int> ReadId(Task<HttpResponseMessage> request)
        {
            // Awaiting inside the using disposes the response even when the status check or the
            // parsing throws.
            using var response = await request.ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            // The body is read as a JSON number; for example, "42" gives 42.
            return JsonHelpers.CreateFromJsonString<int>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }
    }
}
