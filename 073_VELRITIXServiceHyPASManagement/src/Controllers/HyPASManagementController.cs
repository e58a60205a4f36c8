/*
 * Exposes HTTP endpoints for managing HyPAS packages and applications on devices, with
 * authorization, routing and exception-filter attributes applied at class level. Write endpoints
 * check the request, pass it with the caller's login (from RequestUserService) to
 * IHyPASManagementService, and return the integer ID of the task it schedules. Read endpoints
 * return applications, activation info and model capabilities from the same service. GetOperations
 * and GetModel convert in both directions between a HyPASConfigurationInfo and a list of Operation
 * records, each holding a type and JSON parameters. Install, Upgrade, UploadFile, Activate and
 * Deactivate turn any exception into a status code, while the refresh and read endpoints let
 * exceptions leave the action.
 */
namespace VELRITIX.Service.HyPASManagement.Controllers
{
    #region Using directives
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;

    using global::VELRITIX.DataAccess.Data.Abstract;
    using global::VELRITIX.Service.Device.Filters.Attribute;
    using global::VELRITIX.Service.Device.Filters.Attributes;
    using global::VELRITIX.Service.HyPASManagement.Service.Abstract;
    using global::VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
    using global::VELRITIX.Utility.DomainModel.HyPASApplications;
    using global::VELRITIX.Utility.DomainModel.HyPASApplications.Exceptions;
    using global::VELRITIX.Utility.DomainModel.HyPASApplications.OperationHandler;
    using global::VELRITIX.Worker.HyPASManagement.Controllers;
    using global::VELRITIX.Worker.HyPASManagement.Helpers;
    using global::VELRITIX.Worker.HyPASManagement.Services.Abstract;
    using global::Microsoft.AspNetCore.Authorization;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.Extensions.Logging;
    using global::Newtonsoft.Json;
    using global::OBROVIK.Utility.Common.Authentication;
    using global::OBROVIK.Utility.Common.Filters;
    using global::OBROVIK.Utility.Common.Security;
    using global::OBROVIK.Utility.Communication.Helpers;
    using global::OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
    using global::OBROVIK.Utility.DomainModel.Service;
    using global::OBROVIK.Utility.DomainModel.TaskManager;
    using global::OBROVIK.Utility.DomainModel.Users.Enums;
    using global::OBROVIK.Utility.Ioc;
    using global::OBROVIK.Worker.Base.RequestProcessing.Abstract;
    #endregion

    /// <summary>
    /// Controller to manage HyPAS packages.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(HyPASManagementDescriptor))]
    [UnhandledExceptionFilter(typeof(HyPASManagementController))]
    [RoleAuthorization(UserRoles.Administrator)]
    public sealed class HyPASManagementController : HyPASManagementWorkerController<HyPASManagementController>
    {
        /// <summary>
        /// Used by every endpoint except GetModel; GetOperations calls it only when install or
        /// upgrade parameters are present.
        /// </summary>
        private readonly IHyPASManagementService hyPASManagementService;

        /// <summary>
        /// Held as Lazy&lt;T&gt;, so the container lookup waits until the first Value access and
        /// the same instance is returned afterwards. This one is separate from the worker service
        /// the constructor passes to the base class.
        /// </summary>
        private readonly Lazy<IHyPASManagementWorkerService> lazyWorkerService = IoC.Instance().GetLazy<IHyPASManagementWorkerService>();

        /// <summary>
        /// The first call resolves the worker service from the IoC container; later calls reuse the
        /// cached instance.
        /// </summary>
        private IHyPASManagementWorkerService GetWorkerService()
        {
            return this.lazyWorkerService.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HyPASManagementController"/> class.
        /// </summary>
        /// <param name="hyPASManagementService">HyPAS service.</param>
        /// <param name="requestContainer">To retrieve image request.</param>
        /// <param name="hypasManagementWorkerService">The HyPAS management worker service.</param>
        /// <param name="dataAccess">Device data access.</param>
        /// <param name="logger">Logger.</param>
        public HyPASManagementController(
            IHyPASManagementService hyPASManagementService, 
            IRequestContainer requestContainer, 
            IHyPASManagementWorkerService hypasManagementWorkerService, 
            IDeviceWorkerDataAccess dataAccess,
            ILogger<HyPASManagementController> logger)
            : base(requestContainer, hypasManagementWorkerService, dataAccess, logger)
        {
            // Only the management service is kept here; the request container, worker service,
            // data access and logger go to the base constructor.
            this.hyPASManagementService = hyPASManagementService;
        }

        /// <summary>
        /// Install applications to device
        /// </summary>
        /// <param name="installRequest">target devices list</param>
        /// <returns>task id</returns>
        [HttpPost]
        [Route("package/install")]
        [Produces(typeof(Int32?))]
        [Versions("v3.5")]
        public async Task<IActionResult> Install([FromBody]HypasInstallData installRequest)
        {
            // Every path assigns result before the final log line reads result.StatusCode.
            ObjectResult result = null;
            // A missing body or a null Packages collection gets a 400 before any task is created.
            if (installRequest == null || installRequest.Packages == null)
            {
                result = new BadRequestObjectResult("Empty request");
                return result;
            }

            // Count() enumerates the packages; an empty collection is rejected separately with its
            // own message.
            if (installRequest.Packages.Count() < 1)
            {
                result = new BadRequestObjectResult("Hypas packages are empty");
                return result;
            }

            // Set to 0 before the try, so if CreateInstallTaskAsync throws, the error log reports
            // task ID 0.
            Int32 taskId = 0;
            try
            {
                taskId = await this.hyPASManagementService.CreateInstallTaskAsync(installRequest, RequestUserService.GetUserLogin(this.HttpContext.User));

                // A returned ID of 0 counts as failure. Throwing here sends it to the catch below,
                // so the client gets a 500 instead of a 200 carrying 0.
                if (taskId == 0)
                    throw new ArgumentNullException("Request parameters is empty");

                result = new OkObjectResult(taskId);
            }
            catch (Exception ex)
            {
                this.logger.LogError($"Install() has failed with task ID: {taskId}. Exception: {ex}");
                // The exception is logged in full, but the client only gets a fixed message with
                // status 500.
                result = new ObjectResult("Cannot start install HyPAS package") { StatusCode = 500 };
            }

            this.logger.LogDebug($"Install() returned \"{result.StatusCode}\" status code");
            return result;
        }

        /// <summary>
        /// Upgrade packages on devices
        /// </summary>
        /// <param name="taskName">Task name</param>
        /// <param name="deviceIds">Target device Ids</param>
        /// <param name="packageIds">Operation data</param>
        /// <returns>task Ids</returns>
        [HttpPost]
        [Route("package/upgrade")]
        [Produces(typeof(int?))]
        [Versions("v1.7")]
        [DeviceStatus("deviceIds", statusCodeMustBeOnline: true)]
        public async Task<IActionResult> Upgrade([FromQuery]string taskName, [FromBody]IEnumerable<string> deviceIds, [FromQuery]IEnumerable<string> packageIds)
        {
            ObjectResult result = null;

            // The null check sits inside the try, so the finally block also logs the status code
            // of the 400 early return.
            try
            {
                // Only a null packageIds is rejected; an empty collection and deviceIds are passed
                // to the service unchecked in this method.
                if (packageIds == null)
                {
                    result = new BadRequestObjectResult("Packages are empty");
                    return result;
                }

                // taskName may be null or empty here; it is forwarded as is, together with the
                // caller's login.
                Int32 resultOperationId = await hyPASManagementService.CreateUpgradeTaskAsync(taskName, deviceIds, packageIds, RequestUserService.GetUserLogin(this.HttpContext.User));
                this.logger.LogDebug($"Upgrade() scheduled task with ID: \"{resultOperationId}\"");
                result = new OkObjectResult(resultOperationId);
            }
            catch (Exception ex)
            {
                this.logger.LogError($"Upgrade() has failed. Exception: {ex}");
                result = new ObjectResult("Cannot start Upgrade HyPAS package") { StatusCode = 500 };
            }
            finally
            {
                // Runs on every path, including the early return. result is already assigned by
                // then, so StatusCode can be read.
                this.logger.LogDebug($"Upgrade() returned \"{result.StatusCode}\" status code");
            }

            return result;
        }

        /// <summary>
        /// Upload a file into repository
        /// </summary>
        /// <param name="package">file stream</param>
        /// <returns>result with if file is zip file</returns>
        [HttpPost]
        [Route("package/upload")]
        [Produces(typeof(PackageUploadResult))]
        [Versions("v0.8")]
        public async Task<IActionResult> UploadFile(IFormFile package)
        {
            ObjectResult result = null;

            try
            {
                // package is null when the form has no file under that name; the null-conditional
                // keeps the log call from throwing.
                this.logger.LogDebug($"UploadFile({package?.FileName}) started.");
                // The service does the checking and storage; its result object is returned to the
                // client unchanged inside a 200.
                PackageUploadResult uploadResult = await hyPASManagementService.UploadFileAsync(package);
                result = new OkObjectResult(uploadResult);
            }
            catch (HyPASPackageException)
            {
                result = new BadRequestObjectResult("str_msg_upload-file-invalid-package");
            }
            catch (Exception ex)
            {
                this.logger.LogError($"UploadFile() has failed. Exception: {ex}");
                // Any other failure is logged with the full exception and returned as a 500 with a
                // generic text.
                result = new ObjectResult("Internal server error occured. Cannot upload HyPAS package into repository.") { StatusCode = 500 };
            }

            this.logger.LogDebug($"UploadFile({package?.FileName}) returned \"{result.StatusCode}\" status code");
            return result;
        }

        /// <summary>
        /// Activate applications
        /// </summary>
        /// <param name="taskName">target task name</param>
        /// <param name="activateApplicationRecords">client request</param>
        /// <returns>task result</returns>
        [HttpPost]
        [Route("applications/activate")]
        [Produces(typeof(Int32?))]
        [Versions("v0.8")]
        [DeviceStatus("activateApplicationRecords", statusCodeMustBeOnline: true)]
        public async Task<IActionResult> Activate([FromQuery]string taskName, 
            [FromBody]IEnumerable<ActivateApplicationInfo> activateApplicationRecords)
        {
            ObjectResult result = null;

            try
            {
                this.logger.LogDebug($"Activate({taskName}, activateApplicationRecords) started");

                // The validator reports through an out string; on failure, that text is appended
                // to the 400 body and written to the error log.
                var isValidResult = new ApplicationInfoValidator().IsValid(
                    activateApplicationRecords, out string errors);

                if (!isValidResult)
                {
                    result = new BadRequestObjectResult("Bad request. " + errors);
                    this.logger.LogError($"Activate({taskName}, activateApplicationRecords) has returned bad request. {errors}");
                    return result;
                }

                // Reached only after validation passes, so the service gets records the validator
                // accepted.
                Int32 activateOperationId = await this.hyPASManagementService.CreateActivateTaskAsync(taskName,
                        activateApplicationRecords, RequestUserService.GetUserLogin(this.HttpContext.User));
                this.logger.LogDebug( $"Activate({taskName}, activateApplicationRecords) scheduled task with ID: \"{activateOperationId}\"");
                result = new OkObjectResult(activateOperationId);
            }
            catch (Exception ex)
            {
                this.logger.LogError($"Activate({taskName}, activateApplicationRecords) has failed. Exception: {ex}");
                // The exception is logged first, and the client gets a generic 500 without
                // exception details.
                result = new ObjectResult("Internal server error occored. Cannot schedule HyPAS activation task.") { StatusCode = 500 };
            }
            finally
            {
                // Logs the final status for both the 400 early return and the success or failure
                // paths.
                this.logger.LogDebug($"Activate({taskName}, activateApplicationRecords) returned \"{result.StatusCode}\" status code");
            }

            return result;
        }

        /// <summary>
        /// Send task to deactivate applications.
        /// </summary>
        /// <param name="taskName">Task name</param>
        /// <param name="uninstallOption">Flag indicating, should application be uninstalled</param>
        /// <param name="request">Device ids and applications to deactivate.</param>
        /// <remarks>Asynchronous operation</remarks>
        /// <returns>Task Id</returns>
        [HttpPost]
        [Route("applications/deactivate")]
        [Produces(typeof(Int32?))]
        [Versions("v1.7")]
        [DeviceStatusFromObject("request", statusCodeMustBeOnline: true)]
        public async Task<IActionResult> Deactivate([FromQuery]string taskName,
            [FromQuery]bool uninstallOption,
            [FromBody]HyPASDeactivateRequest request)
        {
            ObjectResult result = null;

            try
            {
                this.logger.LogDebug($"Deactivate({taskName}, deviceIds, applicationIds, {uninstallOption}) started.");

                // Only request.DeactivateApplications is validated here; request.DeviceIds goes to
                // the service without a check in this method.
                var isValidResult = new DeactivateHypasApplicationValidator().IsValid(
                    request.DeactivateApplications, out string errors);

                if (!isValidResult)
                {
                    result = new BadRequestObjectResult("Bad request. " + errors);
                    this.logger.LogError($"Deactivate({taskName}, deviceIds, applicationIds, {uninstallOption}) has returned bad request. {errors}");
                    return result;
                }

                // uninstallOption is passed through unchanged; this method does not branch on it.
                Int32 deactivateOperationId = await this.hyPASManagementService.CreateDeactivateTaskAsync(taskName, 
                    request.DeviceIds, request.DeactivateApplications, uninstallOption, RequestUserService.GetUserLogin(this.HttpContext.User));
                this.logger.LogDebug($"Deactivate({taskName}, deviceIds, applicationIds, {uninstallOption}) scheduled task with ID: \"{deactivateOperationId}\"");
                result = new OkObjectResult(deactivateOperationId);
            }
            catch (Exception ex)
            {
                this.logger.LogError($"Deactivate({taskName}, deviceIds, applicationIds, {uninstallOption}) has failed. Exception: {ex}");
                // Any failure while scheduling becomes a 500 with a fixed text; details go only to
                // the error log.
                result = new ObjectResult("Internal server error occored. Cannot schedule HyPAS deactivation task.") { StatusCode = 500 };
            }
            finally
            {
                this.logger.LogDebug($"Deactivate({taskName}, deviceIds, applicationIds, {uninstallOption}) returned \"{result.StatusCode}\" status code");
            }

            return result;
        }

        /// <summary>
        /// Refresh applications from device.
        /// </summary>
        /// <param name="deviceId">Device to refresh.</param>
        /// <remarks>Asynchronous operation.</remarks>
        /// <returns>Task Id.</returns>
        [HttpPost]
        [Route("applications/refresh/{deviceId}")]
        [Produces(typeof(Int32?))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId", statusCodeMustBeOnline: true)]
        public async Task<IActionResult> Refresh(String deviceId)
        {
            // The device ID is written to the log only after passing through LogProtector.Hash.
            this.logger.LogDebug($"Refresh({LogProtector.Hash(deviceId)}) started.");

            // The single ID is wrapped in a one-element array so the batch refresh method can be
            // reused. There is no try/catch, so exceptions leave the action.
            Int32? outOperationId = await this.hyPASManagementService.CreateRefreshTaskAsync(new[] { deviceId }, RequestUserService.GetUserLogin(this.HttpContext.User));
            this.logger.LogDebug($"Refresh({LogProtector.Hash(deviceId)}) scheduled task with ID: \"{outOperationId}\"");

            // The nullable ID is wrapped in an ObjectResult without an explicit status code, so a
            // null ID is returned as is.
            return new ObjectResult(outOperationId);
        }

        /// <summary>
        /// Refresh applications from devices.
        /// </summary>
        /// <param name="deviceIds">Devices to refresh.</param>
        /// <remarks>Asynchronous operation.</remarks>
        /// <returns>Task Id.</returns>
        [HttpPost]
        [Route("applications/refresh")]
        [Produces(typeof(Int32?))]
        [Versions("v1.7")]
        [DeviceStatus("deviceIds", statusCodeMustBeOnline: true)]
        public async Task<IActionResult> Refresh([FromBody]IEnumerable<String> deviceIds)
        {
            // Times the whole scheduling call; the elapsed seconds appear in the completion log
            // line.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Builds a comma-separated list of hashed IDs. For example, IDs a and b are logged as
            // hash(a),hash(b).
            String devices = string.Join(",", deviceIds?.Select(LogProtector.Hash));
            this.logger.LogDebug($"Refresh({devices}) started");

            // All IDs go to the service in one call, which returns at most one task ID for the
            // batch.
            Int32? outOperationId = await this.hyPASManagementService.CreateRefreshTaskAsync(deviceIds, RequestUserService.GetUserLogin(this.HttpContext.User));
            sw.Stop();
            this.logger.LogDebug($"Refresh({devices}) scheduled task with ID: \"{outOperationId}\". Execution time={sw.Elapsed.TotalSeconds} seconds");

            return new ObjectResult(outOperationId);
        }

        /// <summary>
        /// Get applications
        /// </summary>
        /// <param name="deviceId">target device id</param>
        /// <returns>list of applications</returns>
        [HttpGet]
        [Route("applications/{deviceId}")]
        [Produces(typeof(IEnumerable<HyPASApplication>))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId", statusCodeMustBeOnline: true)]
        public async Task<IActionResult> GetApplications(String deviceId)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            this.logger.LogDebug($"GetApplications({LogProtector.Hash(deviceId)}) started");

            // The service call is synchronous. Passing false keeps the per-device list of
            // applications unjoined.
            IEnumerable<HyPASApplication> applications = hyPASManagementService.GetHyPASApplications(new[] { deviceId }, false);
            sw.Stop();
            // `?? -1` logs -1 when the service returns null, which tells that case apart from an
            // empty list logged as 0.
            this.logger.LogDebug($"GetApplications({LogProtector.Hash(deviceId)}) returned {applications?.Count() ?? -1}. Execution time = {sw.Elapsed.TotalSeconds} seconds");

            return new ObjectResult(applications);
        }

        /// <summary>
        /// Get applications
        /// </summary>
        /// <param name="deviceIds">target device ids</param>
        /// <param name="joinApplications">Collect HyPAS applications by the devices serial number quality and firmware version</param>
        /// <returns>list of applications</returns>
        [HttpPost]
        [Route("applications")]
        [Produces(typeof(IEnumerable<HyPASApplication>))]
        [Versions("v1.7")]
        [DeviceStatus("deviceIds", statusCodeMustBeOnline: true)]
        public async Task<IActionResult> GetApplications([FromBody] IEnumerable<String> deviceIds, [FromQuery] Boolean joinApplications)
        {
            String devices = string.Join(",", deviceIds?.Select(LogProtector.Hash));
            this.logger.LogDebug($"GetApplications({devices}), joinApplications = ({joinApplications}) started.");

            // joinApplications is forwarded unchanged; any joining is done by the service.
            IEnumerable<HyPASApplication> applications = hyPASManagementService.GetHyPASApplications(deviceIds, joinApplications);
            this.logger.LogDebug($"GetApplications({devices}) returned {applications?.Count() ?? -1}");

            return new ObjectResult(applications);
        }

        /// <summary>
        /// Get HyPAS activation info.
        /// </summary>
        /// <param name="deviceIds">target device ids</param>
        /// <param name="applicationIds">target application ids</param>
        /// <returns>list of activation info</returns>
        [HttpPost]
        [Route("activation-info")]
        [Produces(typeof(IEnumerable<ActivateApplicationInfo>))]
        [Versions("v1.7")]
        [DeviceStatus("deviceIds", statusCodeMustBeOnline: true)]
        public async Task<IActionResult> GetActivationInfo([FromBody] IEnumerable<String> deviceIds, [FromQuery] IEnumerable<String> applicationIds)
        {
            // A null device collection is logged as "empty". Device IDs are hashed, but
            // application IDs on the next line are logged as given.
            var devices = deviceIds == null ? "empty" : string.Join(",", deviceIds.Select(LogProtector.Hash));
            var applications = applicationIds != null ? string.Join(",", applicationIds) : "empty";
            this.logger.LogDebug($"GetActivationInfo(deviceIds={devices}, applicationIds={applications})");

            var result = hyPASManagementService.GetHyPASActivationInfo(deviceIds, applicationIds);
            // The {0} placeholder is filled with the results joined by commas, using each
            // element's ToString.
            this.logger.LogDebug("GetActivationInfo() result: {0}; ", result != null ? String.Join(",", result) : "empty");

            return new ObjectResult(result);
        }

        /// <summary>
        /// Get device operations by hyPAS configuration
        /// </summary>
        /// <param name="hyPasConfigurationInfo">hyPAS configuration</param>
        /// <returns>Operations</returns>
        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetOperations([FromBody] HyPASConfigurationInfo hyPasConfigurationInfo)
        {
            // A null body and a body without HyPASModel both get this 400.
            if (hyPasConfigurationInfo?.HyPASModel == null)
                return new BadRequestObjectResult("All the parameters empty");

            HyPASApplicationTaskModel hyPasModel = hyPasConfigurationInfo.HyPASModel;
            // A model where all four parameter groups are null has nothing to convert, so it gets
            // the same 400 message.
            if (hyPasModel.ActivateParameters == null && hyPasModel.DeactivateParameters == null &&
                    hyPasModel.InstallParameters == null && hyPasModel.UpgradeParameters == null)
                return new BadRequestObjectResult("All the parameters empty");

            // Operations are added in a fixed order: install, upgrade, activate, deactivate. Any
            // group that is present produces exactly one operation.
            var operations = new List<Operation>();
            if (hyPasModel.InstallParameters != null)
            {
                // Install and upgrade operations are built by the service, which is awaited.
                // Activate and deactivate operations are built here by serializing their
                // parameters.
                Operation installOp = await hyPASManagementService.GetOperationByInstallParameters(hyPasModel.InstallParameters);
                operations.Add(installOp);
            }
            if (hyPasModel.UpgradeParameters != null)
            {
                Operation upgradeOp = await hyPASManagementService.GetOperationByUpgradeParameters(hyPasModel.UpgradeParameters);
                operations.Add(upgradeOp);
            }
            if (hyPasModel.ActivateParameters != null)
            {
                operations.Add(new Operation
                {
                    Type = OperationType.ActivateHyPAS,
                    Parameters = JsonHelpers.Serialize(hyPasModel.ActivateParameters)
                });
            }
            if (hyPasModel.DeactivateParameters != null)
            {
                // UninstallOption chooses the type. For example, true gives UninstallHyPAS and
                // false gives DeactivateHyPAS, both with the same serialized DeactivateParameters.
                operations.Add(new Operation
                {
                    Type = hyPasModel.DeactivateParameters.UninstallOption ? OperationType.UninstallHyPAS : OperationType.DeactivateHyPAS,
                    Parameters = JsonHelpers.Serialize(hyPasModel.DeactivateParameters)
                });
            }

            return new ObjectResult(operations);
        }

        /// <summary>
        /// Get model by operations
        /// </summary>
        /// <param name="operations">operations</param>
        /// <returns>model</returns>
        [HttpPost]
        [Route("model")]
        [Produces(typeof(HyPASConfigurationInfo))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // Starts from a model whose four parameter groups are all null. Only types found in
            // the list are filled, so missing groups stay null.
            var hyPasModel = new HyPASConfigurationInfo { HyPASModel = new HyPASApplicationTaskModel() };
            // Each match assigns its group directly. If two operations have the same type, such as
            // two ActivateHyPAS, the later one replaces the earlier.
            foreach (var operation in operations)
            {
                switch (operation.Type)
                {
                    case OperationType.HyPASInstall:
                        // Parameters are read with JsonConvert here but written with
                        // JsonHelpers.Serialize in GetOperations, so a round trip depends on both
                        // using the same format.
                        hyPasModel.HyPASModel.InstallParameters = JsonConvert.DeserializeObject<InstallParameters>(operation.Parameters);
                        break;
                    case OperationType.HyPASUpgrade:
                        hyPasModel.HyPASModel.UpgradeParameters = JsonConvert.DeserializeObject<UpgradeParameters>(operation.Parameters);
                        break;
                    case OperationType.ActivateHyPAS:
                        hyPasModel.HyPASModel.ActivateParameters = JsonConvert.DeserializeObject<ActivateParameters>(operation.Parameters);
                        break;
                    case OperationType.DeactivateHyPAS:
                        hyPasModel.HyPASModel.DeactivateParameters = JsonConvert.DeserializeObject<DeactivateParameters>(operation.Parameters);
                        break;
                    // Uninstall maps back to DeactivateParameters, like Deactivate. The
                    // distinction is kept only through the UninstallOption flag inside the JSON,
                    // which GetOperations reads to pick the type again.
                    case OperationType.UninstallHyPAS:
                        hyPasModel.HyPASModel.DeactivateParameters = JsonConvert.DeserializeObject<DeactivateParameters>(operation.Parameters);
                        break;
                    // Operations of any other type are skipped without an error and leave the
                    // model unchanged.
                    default:
                        break;
                }
            }

            return new OkObjectResult(hyPasModel);
        }

        /// <summary>
        /// Gets HyPAS capabilities for requested devices
        /// </summary>
        /// <param name="deviceIds">target device ids</param>
        /// <returns>HyPAS capabilities</returns>
        [HttpPost]
        [Route("hypas-capabilities")]
        [Produces(typeof(IEnumerable<HyPASDeviceModelCapabilities>))]
        [Versions("v1.7")]
        [DeviceStatus("deviceIds", statusCodeMustBeOnline: false)]
        public async Task<IActionResult> GetDeviceModelsCapabilities([FromBody] IEnumerable<String> deviceIds)
        {
            // Unlike the other device endpoints, the DeviceStatus attribute here sets
            // statusCodeMustBeOnline to false.
            IEnumerable<HyPASDeviceModelCapabilities> result = await hyPASManagementService.GetDeviceModelsCapabilities(deviceIds);

            // Modifies each object the service returned before it is serialized.
            // IsBravaLiaSupportModel is recomputed from the model name, replacing any value the
            // service set.
            foreach (HyPASDeviceModelCapabilities model in result)
            {
                model.IsBravaLiaSupportModel = IsBravaLiaSupportModel(model.ModelName);
            }

            return new OkObjectResult(result);
        }

    }
}
