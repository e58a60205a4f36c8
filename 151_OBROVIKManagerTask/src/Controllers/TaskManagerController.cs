using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBROVIK.Manager.Task.Constants;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.DataAccess.Data.Task.Models;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Manager.Task.Controllers
{
    /// <summary>
    /// The task manager service: services schedule tasks here, workers report the progress and
    /// results of the operations they were handed, and the task list and details are read here.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(TaskManagerServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(TaskManagerController))]
    [RoleAuthorization(UserRoles.System)]
    public class TaskManagerController : Controller
    {
        private static readonly TimeSpan ProgressCacheDuration = TimeSpan.FromSeconds(2);

        private readonly ILogger<TaskManagerController> logger;
        private readonly ITaskService taskService;
        private readonly IResourceManager resourceManager;
        private readonly IMemoryCache memoryCache;

        public TaskManagerController(ILogger<TaskManagerController> logger, ITaskService taskService,
            IResourceManager resourceManager, IMemoryCache memoryCache)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.taskService = taskService ?? throw new ArgumentNullException(nameof(taskService));
            this.resourceManager = resourceManager;
            this.memoryCache = memoryCache;
        }

        /// <summary>Schedules a new task; returns its id.</summary>
        [HttpPost]
        [Route("tasks")]
        [Produces(typeof(int))]
        [Versions("v0.8", "v1.0")]
        public IActionResult ScheduleTask([FromBody] ScheduleTaskRequest request)
        {
            if (request == null)
                return BadRequest("request is null");

            int taskId = taskService.CreateTask(ToCreateTask(request));
            logger.LogDebug("ScheduleTask(): task {0} ({1}) created.", taskId, request.TaskName);
            return Ok(taskId);
        }

        /// <summary>Replaces the definition of a task not run yet; returns its id.</summary>
        [HttpPut]
        [Route("tasks/{taskId}")]
        [Produces(typeof(int))]
        [Versions("v0.8", "v1.0")]
        public IActionResult EditScheduledTask(int taskId, [FromBody] ScheduleTaskRequest request)
        {
            if (taskId <= 0 || request == null)
                return BadRequest("invalid task");

            var task = taskService.GetTaskByTaskId(taskId);
            if (task == null)
                return NotFound(taskId);

            // The name shown in the list stays the stored one when the request names none.
            if (string.IsNullOrEmpty(request.TaskName))
                request.TaskName = task.TaskName;
            if (string.IsNullOrEmpty(request.CreatedBy))
                request.CreatedBy = task.CreatedBy;

            if (!taskService.EditTask(taskId, ToCreateTask(request)))
                return BadRequest("task not edited");
            return Ok(taskId);
        }

        /// <summary>Submits a finished task again as a new task; returns the new id.</summary>
        [HttpPost]
        [Route("tasks/{taskId}/resubmit")]
        [Produces(typeof(int))]
        [Versions("v0.8", "v1.0")]
        public IActionResult ResubmitTask(int taskId, [FromBody] ScheduleTaskRequest request)
        {
            var task = taskService.GetTaskByTaskId(taskId);
            if (task == null)
                return BadRequest("task not found");
            if (task.StatusId == null || !TaskManagerHelper.IsCompletedStatus((Status)task.StatusId.Value))
                return BadRequest("task not finished");

            request ??= JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions ?? string.Empty);
            if (request == null)
                return BadRequest("task definition not readable");

            return Ok(taskService.CreateTask(ToCreateTask(request)));
        }

        /// <summary>Cancels tasks; returns the number of tasks changed.</summary>
        [HttpPost]
        [Route("tasks/cancel")]
        [Produces(typeof(int))]
        [Versions("v0.8", "v1.0")]
        public IActionResult CancelTasks([FromBody] TaskIdsRequest request)
        {
            if (request?.TaskIds == null)
                return BadRequest("no task ids");
            return Ok(taskService.UpdateTaskToCancelled(request.TaskIds));
        }

        /// <summary>Deletes tasks that are not running.</summary>
        [HttpPost]
        [Route("tasks/delete")]
        [Produces(typeof(bool))]
        [Versions("v0.8", "v1.0")]
        public IActionResult DeleteTasks([FromBody] DeleteTasksRequest request)
        {
            if (request?.TaskIds == null)
                return BadRequest("no task ids");
            return Ok(taskService.DeleteTasks(request.TaskIds));
        }

        /// <summary>Deletes a task that is not running.</summary>
        [HttpDelete]
        [Route("tasks/{taskId}")]
        [Produces(typeof(bool))]
        [Versions("v0.8", "v1.0")]
        public IActionResult DeleteTask(int taskId)
        {
            if (taskId <= 0)
                return BadRequest("invalid task id");
            return Ok(taskService.DeleteTasks(new[] { taskId }));
        }

        /// <summary>Enables or disables tasks.</summary>
        [HttpPost]
        [Route("tasks/enable")]
        [Produces(typeof(bool))]
        [Versions("v0.8", "v1.0")]
        public IActionResult EnableTasks([FromBody] int[] taskIds, [FromQuery] bool enable)
        {
            if (taskIds == null)
                return BadRequest("no task ids");
            return Ok(taskService.EnableTasks(taskIds, enable));
        }

        /// <summary>Starts a triggered task on the given targets.</summary>
        [HttpPost]
        [Route("tasks/{taskId}/trigger")]
        [Versions("v0.8", "v1.0")]
        public IActionResult ExecuteTriggeredTask(int taskId, [FromBody] List<OperationTarget> targets)
        {
            if (taskId <= 0)
                return BadRequest("invalid task id");
            taskService.ExecuteTriggeredTask(taskId, targets);
            return Ok();
        }

        /// <summary>One page of the task list.</summary>
        [HttpPost]
        [Route("tasks/list")]
        [Produces(typeof(TaskListUiResponse))]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetTaskList([FromBody] GetTaskListRequest request)
        {
            if (request == null)
                return BadRequest("request is null");
            return Ok(taskService.GetTaskListByType(request, Language()));
        }

        /// <summary>A task with the operations of its devices.</summary>
        [HttpGet]
        [Route("tasks/{taskId}/details")]
        [Produces(typeof(TaskDetailsResult))]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetTaskDetails(int taskId, [FromQuery] bool includeResult = false)
        {
            if (taskId <= 0)
                return BadRequest("invalid task id");

            var details = taskService.GetTaskDetails(taskId, includeResult);
            if (details?.TaskDetails == null)
                return NotFound(taskId);
            return Ok(details);
        }

        /// <summary>A task with the operations of one device.</summary>
        [HttpGet]
        [Route("tasks/{taskId}/devices/{deviceId}/details")]
        [Produces(typeof(TaskDetailsResult))]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetTaskDetailsByDeviceId(int taskId, string deviceId, [FromQuery] bool includeResult = false)
        {
            if (taskId <= 0 || string.IsNullOrEmpty(deviceId))
                return BadRequest("invalid task or device id");
            return Ok(taskService.GetTaskDetailsByDeviceId(taskId, deviceId, includeResult));
        }

        /// <summary>How far a task is, in percent.</summary>
        [HttpGet]
        [Route("tasks/{taskId}/progress")]
        [Produces(typeof(TaskStatusResult))]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetTaskProgress(int taskId)
        {
            if (taskId <= 0)
                return BadRequest("invalid task id");

            // Lists poll the progress of every running task, so an answer is reused briefly.
            if (memoryCache == null)
                return Ok(taskService.GetTaskProgress(taskId));
            var progress = memoryCache.GetOrCreate("task-progress-" + taskId, entry =>
            {
                entry.AbsoluteExpirationRelativeToNow = ProgressCacheDuration;
                return taskService.GetTaskProgress(taskId);
            });
            return Ok(progress);
        }

        /// <summary>The results of the operations of a task as a CSV file.</summary>
        [HttpGet]
        [Route("tasks/{taskId}/download")]
        [Versions("v0.8", "v1.0")]
        public IActionResult DownloadTaskResult(int taskId)
        {
            if (taskId <= 0)
                return new BadRequestObjectResult("invalid task id");

            var task = taskService.GetTaskByTaskId(taskId);
            if (task == null)
                return new BadRequestObjectResult("task not found");

            var csv = new StringBuilder();
            csv.AppendLine("target,targetType,operationType,status");
            foreach (var row in taskService.GetOperationDetailsForDownload(taskId))
            {
                csv.AppendLine(string.Join(",", Csv(row.target), Csv(((TargetType)row.targetType).ToString()),
                    Csv(((OperationType)row.operation_type).ToString()), Csv(row.status)));
            }

            var name = string.Concat((task.TaskName ?? "task" + taskId).Split(System.IO.Path.GetInvalidFileNameChars()));
            return File(new UTF8Encoding(true).GetBytes(csv.ToString()), TaskManagerConstants.CsvContentType, name + ".csv");
        }

        /// <summary>The tasks in conflict with a task about to be scheduled.</summary>
        [HttpPost]
        [Route("tasks/conflicts")]
        [Produces(typeof(List<ConflictingTasks>))]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetConflictingTasks([FromBody] TaskScheduleDetailsRequest request, [FromQuery] int useType = -1)
        {
            if (request == null)
                return BadRequest();
            return Ok(taskService.GetConflictingTasks(request, useType));
        }

        /// <summary>The tasks in conflict with a stored task.</summary>
        [HttpGet]
        [Route("tasks/{taskId}/conflicts")]
        [Produces(typeof(List<ConflictingTasks>))]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetConflictingTasksForTaskDetail(int taskId)
        {
            if (taskId <= 0)
                return BadRequest();
            return Ok(taskService.GetConflictingTasks(taskId));
        }

        /// <summary>The stored operation results of a task, per target.</summary>
        [HttpGet]
        [Route("tasks/{taskId}/temp-operations")]
        [Produces(typeof(List<TempOperationResult>))]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetTempOperations(int taskId)
        {
            if (taskId <= 0)
                return BadRequest("invalid task id");
            return Ok(taskService.GetTempOperationResults(taskId));
        }

        /// <summary>The value an operation of the task stored for a sub operation, as text.</summary>
        [HttpGet]
        [Route("tasks/{taskId}/temp-operations/result")]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetResultForTempOperation(int taskId, [FromQuery] SubOperationType subOperationType)
        {
            var value = taskService.GetSubOperationResult(taskId, subOperationType);
            if (value == null)
                return NotFound();
            return Content(value, "text/plain");
        }

        /// <summary>The value an operation of the task stored for a sub operation, as JSON.</summary>
        [HttpGet]
        [Route("tasks/{taskId}/operations/result")]
        [Versions("v0.8", "v1.0")]
        public IActionResult GetResultForOperation(int taskId, [FromQuery] SubOperationType subOperationType)
        {
            var value = taskService.GetSubOperationResult(taskId, subOperationType);
            if (value == null)
                return NotFound();
            return Content(IsJson(value) ? value : JsonConvert.SerializeObject(value), "application/json");
        }

        /// <summary>
        /// A worker asks for the next waiting operation of a type; an operation id of 0 means
        /// none is waiting.
        /// </summary>
        [HttpGet]
        [Route("operations/assign/{operationType}")]
        [Produces(typeof(AssignOperationResult))]
        [Versions("v0.8", "v1.0")]
        public IActionResult RequestAssignOperation(OperationType operationType)
        {
            return Ok(taskService.RequestAssignOperation(operationType));
        }

        /// <summary>A worker reports the progress of an operation.</summary>
        [HttpPost]
        [Route("operations/progress")]
        [Produces(typeof(int))]
        [Versions("v0.8", "v1.0")]
        public IActionResult ReportOperationProgress([FromBody] OperationProgressUpdate progress)
        {
            if (progress == null)
                return BadRequest("progress is null");
            return Ok(taskService.ReportOperationProgress(progress));
        }

        /// <summary>A worker reports that an operation finished, with its result.</summary>
        [HttpPost]
        [Route("operations/finished")]
        [Produces(typeof(int))]
        [Versions("v0.8", "v1.0")]
        public IActionResult NotifyOperationFinished([FromBody] OperationStatusUpdate status)
        {
            if (status == null)
                return BadRequest("status is null");
            logger.LogDebug("NotifyOperationFinished(): operation {0} finished as {1}.", status.OperationId, status.Status);
            return Ok(taskService.NotifyOperationFinished(status));
        }

        private CreateTask ToCreateTask(ScheduleTaskRequest request)
        {
            if (string.IsNullOrEmpty(request.CreatedBy))
                request.CreatedBy = HttpContext?.User?.Identity?.Name;

            return new CreateTask
            {
                taskName = request.TaskName,
                taskDescription = request.Description,
                taskType = request.TaskType,
                schedule = request.Schedule,
                scheduledTime = request.ScheduleTime.HasValue ? DateTimeUtil.MilliSecToDateTime(request.ScheduleTime.Value) : DateTime.UtcNow,
                isPersistent = request.Persistent,
                isEnabled = request.IsEnabled,
                createdBy = request.CreatedBy,
                targets = request.Targets,
                triggerDefinition = request.TriggerDefinition,
                jsonDefinition = JsonConvert.SerializeObject(request)
            };
        }

        private string Language()
        {
            var header = HttpContext?.Request?.Headers["Accept-Language"].ToString();
            var language = header?.Split(',').FirstOrDefault()?.Split(';').FirstOrDefault()?.Trim();
            return string.IsNullOrEmpty(language) ? TaskManagerConstants.DefaultLanguage : language;
        }

        private static bool IsJson(string value)
        {
            try
            {
                JToken.Parse(value);
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        private static string Csv(string value)
        {
            value ??= string.Empty;
            return value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}
