/*
 * Exposes a POST "cleanup" endpoint that turns a request body into a data cleanup task. Access is
 * limited to authenticated callers in the PhysicalUser role. The action rejects a missing body and
 * a Disable storage period. Otherwise it resolves the caller's login and passes both to
 * IDataCleanerService.CreateDataCleanupTask. A null result from the service becomes a 500 response
 * carrying a message key; any other result is the new task id.
 */
using VELRITIX.Service.DataCleaner.Service.Abstract;
using VELRITIX.Utility.DomainModel.DataCleaner;
using VELRITIX.Worker.DataCleaner.Controllers;
using VELRITIX.Worker.DataCleaner.Services.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System.Threading.Tasks;

namespace VELRITIX.Service.DataCleaner.Controllers
{
    /// <summary>
    /// Controls the Cleanup routes.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(DataCleanerServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(DataCleanerController))]
    [RoleAuthorization(UserRoles.PhysicalUser)]
    public class DataCleanerController : DataCleanerWorkerController<DataCleanerController>
    {
        /// <summary>
        /// The logger
        /// </summary>
        private ILogger<DataCleanerController> _logger;

        /// <summary>
        /// The data cleaner service.
        /// </summary>
        private readonly IDataCleanerService _dataCleanerService;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCleanerController" /> class.
        /// </summary>
        /// <param name="requestContainer">Request container.</param>
        /// <param name="workerService">Worker service.</param>
        /// <param name="logger">Application logger.</param>
        /// <param name="service">The data cleaner service.</param>
        public DataCleanerController(
            IRequestContainer requestContainer,
            IDataCleanerWorkerService workerService,
            ILogger<DataCleanerController> logger,
            IDataCleanerService service)
            : base(requestContainer, workerService, logger)
        {
            // The logger is passed to the base class and also kept here, because this class writes
            // its own error entries for each rejected request.
            _logger = logger;
            _dataCleanerService = service;
        }

        /// <summary>
        /// Creates a new data cleanup task.
        /// </summary>
        /// <param name="dataCleanupOperationParams">Task params.</param>
        /// <returns>Task ID.</returns>
        [HttpPost]
        [Route("cleanup")]
        [Produces(typeof(int))]
        [Versions(new[] { "v3.3" })]
        public async Task<IActionResult> CreateDataCleanupTask([FromBody] DataCleanupOperationParams dataCleanupOperationParams)
        {
            // A missing body is rejected before any service call. The service would also return
            // null for it, which would otherwise surface as a misleading 500.
            if (dataCleanupOperationParams is null)
            {
                _logger.LogError("CreateDataCleanupTask(). Failed to create cleanup taks. Invalid parameters.");

                return BadRequest("invalid parameters");
            }

            // Disable is refused here, so only concrete retention periods reach the service and
            // get serialized into the task operations.
            if (dataCleanupOperationParams.LogStoragePeriod == OBROVIK.Utility.DomainModel.AuditLog.LogStoragePeriod.Disable)
            {
                _logger.LogError($"CreateDataCleanupTask(). Failed to create cleanup task with invalid log storage period: {dataCleanupOperationParams.LogStoragePeriod}");

                return BadRequest("invalid log storage period");
            }

            // The login falls back to an empty string when there is no HttpContext, no user, or
            // GetUserLogin returns null. The service treats a blank login as the scheduled job's
            // case, so such a request is described as the daily job task rather than a manual one.
            string userLogin = (HttpContext?.User is not null ? RequestUserService.GetUserLogin(HttpContext.User) : null) ?? string.Empty;

            int? taskId = await _dataCleanerService.CreateDataCleanupTask(dataCleanupOperationParams, userLogin);

            // The service returns null when the task manager client throws FormatException. Other
            // exceptions propagate out of this action.
            if (taskId is null)
            {
                _logger.LogError($"CreateDataCleanupTask(). No task id. Failed to create cleanup task with log storage period: {dataCleanupOperationParams.LogStoragePeriod}");

                return new ObjectResult("str_lbl_TaskNotCreated_DbTransactionIsFull") { StatusCode = 500 };
            }

            // No StatusCode is set on this ObjectResult, so the task id is returned with the
            // default success status.
            return new ObjectResult(taskId);
        }
    }
}
