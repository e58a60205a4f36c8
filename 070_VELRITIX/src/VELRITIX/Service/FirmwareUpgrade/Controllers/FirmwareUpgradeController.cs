/*
 * Exposes HTTP endpoints for firmware upgrades: uploading a package for a device list or a view,
 * validating uploaded or selected packages, creating or editing upgrade tasks, and converting
 * between operation lists and upgrade configuration. Each action checks its input in a fixed order
 * and returns 400 with a message on the first failure; otherwise it hands the request to the
 * firmwareUpgradeService field and wraps the result in a 200 response. Some known service
 * exceptions are turned into 400 responses; any other exception leaves the action uncaught.
 * Task-finish events reach the same service through the event hook at the bottom, so HTTP calls
 * and events share that one service instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.Service.FirmwareUpgrade.Services;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceList.Exceptions;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade.Attributes;
using VELRITIX.Utility.FeatureSupport.AccessAttribute;
using VELRITIX.Utility.FeatureSupport.PropertyAccessor.FirmwareUpgrade;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

using VELRITIX.Service.Device.Filters.Attributes;

using Newtonsoft.Json;

namespace VELRITIX.Service.FirmwareUpgrade.Controllers
{
    /// <summary>
    /// Attributes on the class cover every action below; [Authorize] demands an authenticated user,
    /// while routes, versions and body size limits are added per action.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(FirmwareUpgradeServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(FirmwareUpgradeController))]
    [RoleAuthorization(UserRoles.TechnicalSupport)]
    [RequestFormSizeLimit(500)]
    public class FirmwareUpgradeController: EventDependendController<FirmwareUpgradeController>
    {
        /// <summary>
        /// The only dependency the actions and the event hook call; every result returned to
        /// clients comes from it.
        /// </summary>
        private readonly IFirmwareUpgradeService firmwareUpgradeService;

        /// <summary>
        /// The logger goes to the base class, which supplies the _logger used by the view upload
        /// action.
        /// </summary>
        public FirmwareUpgradeController(IFirmwareUpgradeService service, IFwUpgradeService workerService, IRequestContainer requestContainer, ILogger<FirmwareUpgradeController> logger)
            : base(logger)
        {
            this.firmwareUpgradeService = service;
        }

        /// <summary>
        /// RequestSizeLimit raises the body cap to 2,000,000,000 bytes (about 2 GB) so large
        /// firmware images are accepted on this route.
        /// </summary>
        [HttpPost, RequestSizeLimit(2000000000L), Route("devices/upload"), Produces(typeof(PackageValidationResult))]
        [Versions(new[] { "v1.7" })]
        public async Task<IActionResult> UploadPackage(IFormFile package, [FromForm]string deviceIds)
        {
            // A file with Length 0 is rejected here as well as a missing file.
            if (package == null || package.Length == 0)
                return BadRequest("str_msg_upload-file-invalid-package");

            // Ids stay as strings and are not parsed here; RemoveEmptyEntries drops blanks, so
            // "12,,34," becomes ["12","34"].
            var devices = deviceIds?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Covers both a missing form field (null) and input made only of commas, such as ",,",
            // which splits to an empty array.
            if (devices == null || devices.Length == 0)
                return BadRequest("Device ids cannot be empty");

            var result = await firmwareUpgradeService.UploadPackageForDevices(package, devices);
            return Ok(result);
        }

        [HttpPost, RequestSizeLimit(2000000000L), Route("devices/upload/views/{viewId}"), Produces(typeof(PackageValidationResult))]
        [Versions(new[] { "v0.8" })]
        public async Task<IActionResult> UploadPackage(IFormFile package, int viewId)
        {
            // Only null is rejected here; a zero-length file still goes to the service, unlike the
            // device-list upload.
            if (package == null)
                return BadRequest("str_msg_upload-file-invalid-package");

            if (viewId <= 0)
                return BadRequest("A view id cannot be less or equal 0");
            // Only the two view exceptions are caught; both are logged and become 400 responses
            // naming the view id, and any other exception propagates.
            try
            {
                var result = await firmwareUpgradeService.UploadPackageForView(package, viewId);
                return Ok(result);
            }
            catch (ViewNotFoundException)
            {
                _logger.LogError($"UploadPackage(): View {viewId} not found");
                return BadRequest($"View {viewId} not found");
            }
            catch (EmptyViewException)
            {
                _logger.LogError($"UploadPackage(): View {viewId} has no devices");
                return BadRequest($"View {viewId} has no devices");
            }
        }

        /// <summary>
        /// DeviceStatusFromObject names the action parameter by its string "taskModel", so the two
        /// must stay in step if the parameter is renamed.
        /// </summary>
        [HttpPost, Route("devices/upgrade"), Produces(typeof(int))]
        [Versions(new[] { "v1.7", "v1.0" })]
        [DeviceStatusFromObject("taskModel")]
        [CreateScheduledTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        public async Task<IActionResult> UpdateFirmware([FromBody]FirmwareUpgradeRequest taskModel)
        {
            // Checks run in this order and the first failure wins: a body with empty DeviceIds and
            // AcknowledgeRisks false gets "Device ids cannot be empty".
            if (taskModel == null)
                return BadRequest("Task model is invalid");

            if (taskModel.DeviceIds == null || !taskModel.DeviceIds.Any())
                return BadRequest("Device ids cannot be empty");

            if (String.IsNullOrWhiteSpace(taskModel.PackageId))
                return BadRequest("Package ID is empty");

            // A request is refused unless the caller explicitly sets AcknowledgeRisks to true.
            if (!taskModel.AcknowledgeRisks)
                return BadRequest("User does not acknowledge firmware upgrade risks");

            try
            {
                // DeviceIds are passed separately from the model, together with the login taken
                // from the request's authenticated principal; the returned task id is sent back as
                // the body.
                var taskId = await firmwareUpgradeService.CreateFirmwareUpgradeTaskAsync(taskModel.DeviceIds, taskModel, RequestUserService.GetUserLogin(HttpContext.User));
                return Ok(taskId);
            }
            catch (FileNotFoundException)
            {
                return BadRequest("A package was not found");
            }
            catch (NotSupportedException)
            {
                return BadRequest("A task was not created. Package is not supported");
            }
        }

        /// <summary>
        /// DeviceIds are not checked in this view variant because the view id is passed instead; a
        /// missing upgradeConflictedDevices query value binds as false.
        /// </summary>
        [HttpPost, Route("devices/upgrade/views/{viewId}"), Produces(typeof(int))]
        [Versions(new[] { "v0.8", "v1.0" })]
        [CreateScheduledTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        public async Task<IActionResult> UpdateFirmware(int viewId, [FromQuery]bool upgradeConflictedDevices, [FromBody]FirmwareUpgradeRequest taskModel)
        {
            if (viewId <= 0)
                return BadRequest("A view id cannot be less or equal 0");

            if (taskModel == null)
                return BadRequest("Task model is invalid");

            if (String.IsNullOrWhiteSpace(taskModel.PackageId))
                return BadRequest("Package ID is empty");

            if (!taskModel.AcknowledgeRisks)
                return BadRequest("User does not acknowledge firmware upgrade risks");

            // Only FileNotFoundException is mapped here; a NotSupportedException is not caught in
            // this action, unlike the device-list variant.
            try
            {
                var taskId = await firmwareUpgradeService.CreateFirmwareUpgradeTaskAsync(viewId, upgradeConflictedDevices, taskModel, RequestUserService.GetUserLogin(HttpContext.User));
                return Ok(taskId);
            }
            catch (FileNotFoundException)
            {
                return BadRequest("A package was not found");
            }
        }

        /// <summary>
        /// PUT on an existing task id; the same body checks as task creation apply, but after the
        /// task id has been validated.
        /// </summary>
        [HttpPut, Route("devices/upgrade/tasks/{taskId}"), Produces(typeof(int))]
        [Versions(new[] { "v1.7", "v1.0" })]
        [DeviceStatusFromObject("upgradeRequest")]
        [CreateScheduledTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        public async Task<IActionResult> UpdateFirmware(int taskId, [FromBody]FirmwareUpgradeRequest upgradeRequest)
        {
            if (taskId <= 0)
                return BadRequest("A task id cannot be less or equal 0");

            if (upgradeRequest == null)
                return BadRequest("Task model is invalid");

            if (upgradeRequest.DeviceIds == null || !upgradeRequest.DeviceIds.Any())
                return BadRequest("Device ids cannot be empty");

            if (String.IsNullOrWhiteSpace(upgradeRequest.PackageId))
                return BadRequest("Package ID is empty");

            if (!upgradeRequest.AcknowledgeRisks)
                return BadRequest("User does not acknowledge firmware upgrade risks");

            try
            {
                var id = await firmwareUpgradeService.EditOrResubmitFirmwareUpgradeTaskAsync(taskId, upgradeRequest.DeviceIds, upgradeRequest, RequestUserService.GetUserLogin(HttpContext.User));
                return Ok(id);
            }
            catch (FileNotFoundException ex)
            {
                // Unlike task creation, the exception's own message is returned to the client
                // instead of a fixed text.
                return BadRequest(ex.Message);
            }
            catch (NotSupportedException)
            {
                return BadRequest("A task was not created. Package is not supported");
            }
        }

        /// <summary>
        /// Combines the task id of the edit endpoint with the view id and the
        /// upgradeConflictedDevices flag of the view creation endpoint; DeviceIds are again not
        /// checked.
        /// </summary>
        [HttpPut, Route("devices/upgrade/tasks/{taskId}/views/{viewId}"), Produces(typeof(int))]
        [Versions(new[] { "v0.8", "v1.0" })]
        [CreateScheduledTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(FirmwareUpgradeRequestScheduleAccessor))]
        public async Task<IActionResult> UpdateFirmware(int taskId, int viewId, [FromQuery]bool upgradeConflictedDevices, [FromBody]FirmwareUpgradeRequest taskModel)
        {
            if (taskId <= 0)
                return BadRequest("A task id cannot be less or equal 0");

            if (viewId <= 0)
                return BadRequest("A view id cannot be less or equal 0");

            if (taskModel == null)
                return BadRequest("Task model is invalid");

            if (String.IsNullOrWhiteSpace(taskModel.PackageId))
                return BadRequest("Package ID is empty");

            if (!taskModel.AcknowledgeRisks)
                return BadRequest("User does not acknowledge firmware upgrade risks");

            try
            {
                var id = await firmwareUpgradeService.EditOrResubmitFirmwareUpgradeTaskAsync(taskId, viewId, upgradeConflictedDevices, taskModel, RequestUserService.GetUserLogin(HttpContext.User));
                return Ok(id);
            }
            catch (FileNotFoundException ex)
            {
                return BadRequest(ex.Message);
            }
        }

        [HttpPost, RequestSizeLimit(2000000000L), Route("devices/validate"), Produces(typeof(PackageValidationResult))]
        [Versions(new[] { "v0.9" })]
        public async Task<IActionResult> ValidateUploadedPackage([FromBody]FirmwarePackageValidationModel uploadedPackageValidationModel)
        {
            // A blank or whitespace-only PackageId is rejected before IsValid, which the model
            // defines, checks whether devices or a view are present.
            if (String.IsNullOrWhiteSpace(uploadedPackageValidationModel.PackageId))
                return BadRequest("A package cannot be empty");

            if (!uploadedPackageValidationModel.IsValid())
                return BadRequest("Model should contain devices or view");

            var result = await firmwareUpgradeService.ValidateUploadedPackage(uploadedPackageValidationModel);
            return Ok(result);
        }

        [HttpPost, Route("operations")]
        [Versions(new[] { "v0.8" })]
        public async Task<IActionResult> GetOperations([FromBody]FirmwareUpgradeConfigurationInfo firmwareUpgradeConfigurationInfo)
        {
            if (firmwareUpgradeConfigurationInfo == null)
                return BadRequest("Request was null");

            // The request passes if either FirmwareUpgradeInfo or PackageId is present;
            // IsNullOrEmpty lets a PackageId of " " through, unlike the IsNullOrWhiteSpace checks
            // elsewhere.
            if (firmwareUpgradeConfigurationInfo.FirmwareUpgradeInfo == null && string.IsNullOrEmpty(firmwareUpgradeConfigurationInfo.PackageId))
                return BadRequest("Invalid firmware upgrade configuration information");

            try
            {
                var operations = await firmwareUpgradeService.GetFirmwareUpgradeOperationDefinition(firmwareUpgradeConfigurationInfo);

                // JsonResult serializes the operations directly with a 200 status, bypassing
                // content negotiation.
                return new JsonResult(operations);
            }
            catch (FileNotFoundException)
            {
                return BadRequest("Package was not found");
            }
        }

        [HttpGet, Route("packages/list"), Produces(typeof(IEnumerable<FirmwarePackageFile>))]
        [Versions(new[] { "v2.0" })]
        public async Task<IActionResult> GetUploadedFirmwarePackages()
        {
            try
            {
                // A FileNotFoundException from the listing becomes a 400 instead of an empty list.
                var packages = await firmwareUpgradeService.GetFirmwarePackageList();
                
                return new ObjectResult(packages);
            }
            catch (FileNotFoundException)
            {
                return BadRequest("Packages were not found");
            }
        }

        [HttpPost, Route("packages/selected/validate"), Produces(typeof(PackageValidationResult))]
        [Versions(new[] { "v2.0" })]
        public async Task<IActionResult> ValidateSelectedPackage([FromBody]FirmwarePackageValidationModel selectedPackageValidationModel)
        {
            // Only null and "" are rejected, so a whitespace PackageId such as "  " reaches
            // IsValid and the service.
            if (selectedPackageValidationModel.PackageId == null || selectedPackageValidationModel.PackageId == "")
                return BadRequest("A package should be selected");

            if (!selectedPackageValidationModel.IsValid())
                return BadRequest("Device ids or view id cannot be empty");

            var result = await firmwareUpgradeService.ValidateSelectedPackage(selectedPackageValidationModel);

            return Ok(result);
        }

        [HttpPost, Route("packages/selected/views/validate"), Produces(typeof(PackageValidationResult))]
        [Versions(new[] { "v2.0" })]
        public async Task<IActionResult> ValidateSelectedViewPackage([FromBody]FirmwarePackageValidationModel selectedPackageValidationModel)
        {
            // Same model type and checks as ValidateSelectedPackage, but it calls the
            // view-specific service method and returns a view-specific message.
            if (selectedPackageValidationModel.PackageId == null || selectedPackageValidationModel.PackageId == "")
                return BadRequest("A package should be selected");

            if (!selectedPackageValidationModel.IsValid())
                return BadRequest("View id cannot be empty");

            var result = await firmwareUpgradeService.ValidateSelectedViewPackage(selectedPackageValidationModel);

            return Ok(result);
        }

        /// <summary>
        /// Converts the reverse way to GetOperations: it rebuilds configuration info from an
        /// operation list by reading the JSON Parameters of firmware upgrade operations.
        /// </summary>
        [HttpPost, Route("model"), Produces(typeof(FirmwareUpgradeConfigurationInfo))]
        [Versions(new[] { "v0.8" })]
        public IActionResult GetModel([FromBody] IEnumerable<Operation> operations)
        {
            FirmwareUpgradeConfigurationInfo firmwareUpgradeConfigurationInfo = null;

            foreach (var operation in operations)
            {
                // With several FirmwareUpgrade operations, each one replaces the previous result,
                // so the last wins; with none, Ok is returned with a null value.
                if (operation.Type == OperationType.FirmwareUpgrade)
                {
                    // Parameters must be JSON for FirmwareUpgradeInfo; malformed JSON throws from
                    // JsonConvert and is not caught in this action.
                    FirmwareUpgradeInfo firmwareUpgradeInfo = JsonConvert.DeserializeObject<FirmwareUpgradeInfo>(operation.Parameters);
                    firmwareUpgradeConfigurationInfo = new FirmwareUpgradeConfigurationInfo()
                    {
                        FirmwareUpgradeInfo = firmwareUpgradeInfo
                    };
                }
            }

            return Ok(firmwareUpgradeConfigurationInfo);
        }

        /// <summary>
        /// Overrides the base controller's event hook; it runs outside any HTTP request and shares
        /// only the service field with the actions.
        /// </summary>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            // The end of a task (TaskFinish, the event the activator subscribes to), completed or
            // aborted, reaches the service. Any other event type is ignored here.
            if (applicationEvent.EventType == ApplicationEventType.TaskFinish)
            {
                firmwareUpgradeService.HandleTaskFinish(applicationEvent);
            }
        }
    }
}
