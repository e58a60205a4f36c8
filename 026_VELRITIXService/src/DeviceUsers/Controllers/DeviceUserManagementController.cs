/*
 * Exposes HTTP endpoints for managing device users, network groups, simple login keys and device
 * authentication settings. Most POST "refresh" actions do not return data: they pass the device
 * ids and the caller's login, read from the request's claims principal, to a service that creates
 * a task, and return that task's id. The matching GET actions return what the services hold.
 * Submitting changes runs a per-device validation pass before one submit task is created, and
 * GetOperations and GetModel convert a configuration model into operations and back, filling or
 * hiding passwords through the passwords protector. CSV import and export also go through the user
 * management service, with the language taken from the Accept-Language header.
 */
using DeviceAuthentication;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.Worker.Services.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Filters.Attributes;
using VELRITIX.Service.DeviceSettings.Services.Abstract;
using VELRITIX.Service.DeviceUsers.Activation;
using VELRITIX.Service.DeviceUsers.Services.Abstract;
using VELRITIX.Utility.Common.Extensions;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users.ImportExport;
using VELRITIX.Utility.DomainModel.FileStorage;
using VELRITIX.Utility.DomainModel.Login.Enums;
using VELRITIX.Utility.DomainModel.Mfp.Enums;
using OBROVIK.Utility.DomainModel.Service;
using VELRITIX.Validator;
using VELRITIX.Validator.Models;
using VELRITIX.Worker.DeviceUsersManagement.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Extensions;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.IO.Csv;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.FileStorage.ExportFiles.Csv;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Notifications;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading.Tasks;

namespace VELRITIX.Service.DeviceUsers.Controllers
{
    /// <summary>
    /// Class-level attributes apply to every action: an authenticated user with the DeviceOperator
    /// role check is required, and several actions add a DeviceAdministrator role check of their
    /// own.
    /// </summary>
    [Authorize]
    [UnhandledExceptionFilter(typeof(DeviceUserManagementController))]
    [ApplicationRoute(typeof(DeviceUsersDescriptor))]
    [RoleAuthorization(UserRoles.DeviceOperator)]
    public class DeviceUserManagementController : DeviceUsersManagementWorkerController<DeviceUserManagementController>
    {
        /// <summary>
        /// These services come from the global IoC container wrapped in Lazy, so each is resolved
        /// only when its Value is first read in this controller instance; actions that never touch
        /// a service never resolve it.
        /// </summary>
        private readonly Lazy<IDeviceNetworkGroupService> _deviceNetworkGroupService = IoC.Instance().GetLazy<IDeviceNetworkGroupService>();
        private readonly Lazy<IDeviceSimpleLoginKeyService> _deviceSimpleLoginKeyService = IoC.Instance().GetLazy<IDeviceSimpleLoginKeyService>();
        private readonly Lazy<IDeviceAuthenticationSettingsProvider> _deviceAuthSettingsService = IoC.Instance().GetLazy<IDeviceAuthenticationSettingsProvider>();
        private readonly Lazy<IDeviceFilterService> _deviceFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();
        private readonly Lazy<IDeviceUserPasswordsProtector> _deviceUserPasswordsProtector = IoC.Instance().GetLazy<IDeviceUserPasswordsProtector>();
        private readonly Lazy<IDeviceDataAccess> _deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        /// <summary>
        /// Constructor-injected service that most actions delegate to for task creation,
        /// import/export and stored settings.
        /// </summary>
        private readonly IDeviceUserManagementService userManagementService;
        /// <summary>
        /// The base controller receives the request container and logger; the logger field used by
        /// the actions below is inherited from it.
        /// </summary>
        public DeviceUserManagementController(IRequestContainer requestContainer,
            ILogger<DeviceUserManagementController> logger,
            IDeviceUserManagementService userManagementService)
            : base(requestContainer, logger)
        {
            this.userManagementService = userManagementService;
        }

        #region NetworkGroup

        [HttpPost]
        [Route("network-groups/refresh")]
        [Versions("v1.7")]        
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> RefreshDeviceNetowrkGroupList([FromBody] IEnumerable<string> deviceIds)
        {
            // Schedules one refresh task covering all given devices and records the caller's login
            // with it; the service's task result is returned as the 200 body.
            var task = await userManagementService.ScheduleRefreshNetworkGroupsTask(deviceIds, RequestUserService.GetUserLogin(HttpContext.User));
            return Ok(task);
        }

        [HttpGet]
        [Route("network-groups/{deviceId}")]
        [Produces(typeof(IEnumerable<NetworkGroup>))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> GetNetworkGroups([FromRoute]string deviceId)
        {
            // Unlike the simple-key and settings endpoints, this lookup has no DeviceStatus
            // filter, so the id is passed straight to the network group service.
            var networkGroups = _deviceNetworkGroupService.Value.GetNetworkGroups(deviceId);
            return Ok(networkGroups);
        }

        [HttpPost]
        [Route("network-groups/capabilities")]
        [Produces(typeof(NetworkGroupCapabilities))]
        [Versions("v1.7")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> GetNetworkGroupsCapabilities([FromBody]IEnumerable<string> deviceIds)
        {
            // Capabilities for several devices are resolved in one call and returned as a single
            // NetworkGroupCapabilities object.
            var networkGroupCapabilities = _deviceNetworkGroupService.Value.GetNetworkGroupCapabilities(deviceIds);
            return Ok(networkGroupCapabilities);
        }

        /// <summary>
        /// Marked Obsolete but still routed and callable; it returns the stored network group
        /// settings for one device.
        /// </summary>
        [Obsolete]
        [HttpGet]
        [Route("network-groups/settings/{deviceId}")]
        [Produces(typeof(NetworkGroupSettings))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> GetNetworkGroupSettings([FromRoute]string deviceId)
        {
            var settings = _deviceNetworkGroupService.Value.GetNetworkGroupsSettings(deviceId);
            return Ok(settings);
        }


        #endregion

        #region SimpleLoginKey

        [HttpPost]
        [Route("simple-keys/list/{deviceId}")]
        [Produces(typeof(int?))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RefreshDeviceSimpleLoginKeys([FromRoute]string deviceId)
        {
            // The device id is hashed through LogProtector before logging, while the resulting
            // task id is logged as is.
            logger.LogDebug("RefreshDeviceSimpleLoginKeys(). DeviceId - {0}", LogProtector.Hash(deviceId));
            // The task id is nullable; a null result is returned as the body without any error
            // status.
            int? taskId = await _deviceSimpleLoginKeyService.Value.CreateRefreshSimpleKeysTask(deviceId, RequestUserService.GetUserLogin(HttpContext.User));
            logger.LogDebug("RefreshDeviceSimpleLoginKeys(). TaskId - {0}", taskId);
            return new ObjectResult(taskId);
        }

        [HttpGet]
        [Route("simple-keys/list/{deviceId}")]
        [Produces(typeof(IEnumerable<SimpleLoginValue>))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetDeviceSimpleLoginKeys([FromRoute]string deviceId)
        {
            // Returns the keys the service holds for the device; producing a fresh list needs the
            // POST refresh on the same route first.
            return new ObjectResult(_deviceSimpleLoginKeyService.Value.GetSimpleKeys(deviceId));
        }

        [HttpPost]
        [Route("simple-keys/constrains")]
        [Produces(typeof(Dictionary<string, DeviceSipleLoginKeyConstraints>))]
        [Versions("v1.7")]
        public IActionResult GetDeviceSimpleLoginKeysConstrainsByModelName([FromBody, Required]IEnumerable<string> modelNames)
        {
            // Rejects the request only when no entry is usable: ["", " "] gives 400, but ["", "A"]
            // passes and the whole list, blanks included, goes to the service.
            if (modelNames == null || modelNames.Where(mn => !string.IsNullOrWhiteSpace(mn)).Count() == 0)
            {
                return new BadRequestObjectResult("modelNames are not specified");
            }
            // The result is keyed by model name; an empty or null dictionary means none of the
            // names matched a known model, which is reported as 400.
            var contrainsList = userManagementService.GetDeviceSimpleLoginKeysConstrainsByModelNames(modelNames);
            if(contrainsList == null || contrainsList.Count == 0)
            {
                return new BadRequestObjectResult("modelNames are not supported");
            }
            return new ObjectResult(contrainsList);

        }
        #endregion

        #region AuthenticationSettings
        [HttpPost]
        [Route("authentication/general/{deviceId}")]
        [Produces(typeof(int?))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RefreshGeneralAuthenticationSettings([FromRoute] string deviceId)
        {
            // The three settings refresh endpoints share CreateRefreshSettingsTask and differ only
            // in the OperationType, which selects what the task refreshes.
            var taskId = await userManagementService.CreateRefreshSettingsTask(deviceId, OperationType.RefreshDeviceAuthenticationSettings, RequestUserService.GetUserLogin(HttpContext.User));
            return Ok(taskId);
        }

        [HttpGet]
        [Route("authentication/general/{deviceId}")]
        [Produces(typeof(DeviceAuthenticationSettings))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetGeneralAuthenticationSettings([FromRoute]string deviceId)
        {
            // A device with no stored general settings gets 204 No Content instead of a null 200
            // body.
            var generalSettings = _deviceAuthSettingsService.Value.GetDeviceAuthenticationSettings(deviceId);
            if(generalSettings == null)
                return NoContent();

            return Ok(generalSettings);
        }

        [HttpPost]
        [Route("password-policy/{deviceId}")]
        [Produces(typeof(int?))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RefreshPasswordPolicySettings([FromRoute] string deviceId)
        {
            var taskId = await userManagementService.CreateRefreshSettingsTask(deviceId, OperationType.RefreshDevicePasswordPolicySettings, RequestUserService.GetUserLogin(HttpContext.User));
            return Ok(taskId);
        }

        [HttpGet]
        [Route("password-policy/{deviceId}")]
        [Produces(typeof(PasswordPolicySettings))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetPasswordPolicySettings([FromRoute] string deviceId)
        {
            // The service result is returned directly, without the null-to-204 mapping used for
            // general settings.
            return Ok(userManagementService.GetPasswordPolicySettings(deviceId));
        }

        [HttpPost]
        [Route("account-lockout/{deviceId}")]
        [Produces(typeof(int?))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RefreshLockoutSettings([FromRoute] string deviceId)
        {
            var taskId = await userManagementService.CreateRefreshSettingsTask(deviceId, OperationType.RefreshDeviceAccountLockoutSettings, RequestUserService.GetUserLogin(HttpContext.User));
            return Ok(taskId);
        }

        [HttpGet]
        [Route("account-lockout/{deviceId}")]
        [Produces(typeof(AccountLockoutSettings))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetLockoutSettings([FromRoute] string deviceId)
        {
            var lockoutSettings = userManagementService.GetLockoutSettings(deviceId);

            return Ok(lockoutSettings);
        }

        [HttpGet]
        [Route("authentication-settings/{deviceId}")]
        [Produces(typeof(SupportedUserAuthenticationSettings))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetSupportAuthenticationSettings([FromRoute]string deviceId)
        {
            // The response combines two sources: supported settings from the filter service, whose
            // GeneralAuthenticationSettingsCapabilities is then replaced by the capabilities from
            // the authentication settings provider.
            var localizationSettings = _deviceFilterService.Value.GetSupportedAuthenticationSettings(deviceId);
            localizationSettings.GeneralAuthenticationSettingsCapabilities = _deviceAuthSettingsService.Value.GetDeviceUserAuthenticationSettingsCapabilities(deviceId); 
            return Ok(localizationSettings);
        }

        #endregion

        #region DeviceUserManagement

        /// <summary>
        /// The DeviceStatusFromObject filter is pointed at the "request" argument, where the device
        /// ids live in the body rather than the route.
        /// </summary>
        [HttpPost]
        [Route("submit")]
        [Produces(typeof(int?))]
        [Versions("v1.7", "v1.0")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        [DeviceStatusFromObjectAttribute("request", false, false, false)]
        public async Task<IActionResult> Submit([FromBody] SubmitRequest request)
        {
            // Device ids are hashed one by one before being joined, so plain ids never reach the
            // log.
            logger.LogDebug("Submit(). Device ids - {0}",
                string.Join(",", request.DeviceIds?.Select(LogProtector.Hash)));

            var errorList = new List<string>();
            // Without a model nothing can be validated, so the request is rejected with a one-item
            // error list before any device is examined.
            if (request.Model == null)
            {
                errorList.Add("Submit(). Model is null");
                logger.LogError(errorList[0]);
                return new BadRequestObjectResult(errorList);
            }

            // Every device is checked before rejecting, so one response lists all failing devices;
            // e.g. with two devices where only the second fails, the list holds one entry and no
            // task is created.
            foreach (var deviceId in request.DeviceIds)
            {
                var networkGroupCapabilities = _deviceAuthSettingsService.Value.GetDeviceUserAuthenticationSettingsCapabilities(deviceId);
                // The same model is validated against each device's own capabilities; an empty
                // string means valid, any other text is the reason it fails.
                var validationResult = request.Model.IsValid(networkGroupCapabilities);
                if (!String.IsNullOrEmpty(validationResult))
                {
                    var deviceBaseInfo = _deviceDataAccess.Value.GetDeviceBaseInfo(deviceId);
                    var deviceName = $"{deviceBaseInfo.BrandName} {deviceBaseInfo.ModelName} ({deviceBaseInfo.IpAddress})";
                    errorList.Add($"Device \"{deviceName}\": {validationResult}");
                }
            }
            if (errorList.Count > 0)
            {
                logger.LogError("Submit(). " + string.Join(";", errorList));
                return new BadRequestObjectResult(errorList);
            }
            // Reached only when every device passed, and a single submit task then covers all the
            // devices with the same model.
            int? taskId = await userManagementService.CreateSubmitTask(request.DeviceIds, request.Model, RequestUserService.GetUserLogin(HttpContext.User));
            logger.LogDebug("Submit(). Task id - {0}", taskId);
            return new ObjectResult(taskId);
        }

        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.9", "v1.0")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> GetOperations([FromQuery]int? taskId, [FromQuery]string replicateDeviceId, [FromBody] DeviceUsersConfigurationInfo usersConfiguration)
        {
            // At least one of the four sub-models must be present; a body whose SubmitModel has
            // all four null gets 400 like a missing body.
            if (usersConfiguration == null || usersConfiguration.SubmitModel == null ||
                (usersConfiguration.SubmitModel.SubmitSimpleLoginKeyModel == null &&
                usersConfiguration.SubmitModel.SubmitNetworkGroupModel == null &&
                usersConfiguration.SubmitModel.SubmitUserModel == null &&
                usersConfiguration.SubmitModel.SubmitAuthenticationSettings == null))
            {
                var message = "GetOperations(). Modify user settings is null or invalid.";
                logger.LogWarning(message);
                return new BadRequestObjectResult(message);
            }

            // Passwords are filled, using the replicate device and task id when given, before the
            // operations list is built from the same SubmitModel, so the operations see the filled
            // values.
            await _deviceUserPasswordsProtector.Value.FillPasswords(usersConfiguration.SubmitModel, replicateDeviceId, taskId);
            // MergePreference from the body is passed along and controls how the operations are
            // built from the model.
            return new ObjectResult(userManagementService.CreateSubmitOperationsList(usersConfiguration.SubmitModel, usersConfiguration.MergePreference));
        }

        [HttpPost]
        [Route("model")]
        [Produces(typeof(DeviceUsersConfigurationInfo))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // Reverses GetOperations: only the first ModifyUserFromConfiguration operation is used
            // and later ones are ignored; if none is present, null is returned as the body.
            DeviceUsersConfigurationInfo info = null;
            foreach (var op in operations)
            {
                if (op.Type == OperationType.ModifyUserFromConfiguration)
                {
                    // The operation's Parameters string is JSON holding both the submit model and
                    // the merge preference.
                    var opParams = JsonConvert.DeserializeObject<SubmitModelParams>(op.Parameters);
                    // Passwords are hidden in the deserialized model before it is returned, so the
                    // response does not carry them.
                    _deviceUserPasswordsProtector.Value.HidePasswords(opParams.SubmitModel);
                    info = new DeviceUsersConfigurationInfo() { SubmitModel = opParams.SubmitModel, MergePreference = opParams.MergePreference };
                    break;
                }
            }
            return new ObjectResult(info);
        }

        [HttpPost]
        [Route("template/load")]
        [Versions("v0.9")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [Produces(typeof(DeviceUsersConfigurationInfo))]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public IActionResult LoadTemplate([FromForm] IFormFile file)
        {
            // Null or zero-length uploads are rejected before any stream is opened.
            if (file == null || file.Length == 0)
            {
                logger.LogWarning("Import(): Invalid file.");
                return new BadRequestObjectResult("Invalid file.");
            }
            // The uploaded file's stream is parsed by the service into a configuration model that
            // is returned as 200.
            return new OkObjectResult(userManagementService.Import(file.OpenReadStream()));
        }

        [HttpPost]
        [Route("template/save")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v1.7","v1.0")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> SaveTemplate([FromQuery]int? taskId, [FromQuery]string replicateDeviceId, [FromBody] SaveDeviceUsersConfigurationRequest configuration)
        {
            // Only the device ids are checked here; an empty list gives 400 before any password
            // work is done.
            if (configuration.DeviceIds == null || configuration.DeviceIds.Count() <= 0)
            {
                logger.LogWarning("deviceIds is null or empty");
                return new BadRequestObjectResult("deviceIds is null or empty");
            }
            // Passwords are filled before export, so the saved template is built from the model
            // after filling; file name and MIME type come from the service's export result.
            await _deviceUserPasswordsProtector.Value.FillPasswords(configuration.UsersConfiguration.SubmitModel, replicateDeviceId, taskId);
            var exportFileProperties = userManagementService.Export(configuration.DeviceIds, configuration.UsersConfiguration.SubmitModel);
            return new FileStreamResult(exportFileProperties.Stream, exportFileProperties.MimeType)
            {
                FileDownloadName = exportFileProperties.FileName
            };
        }

        [HttpGet]
        [Route("task/{taskId}/enable")]
        [Produces(typeof(bool))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> IsTaskEnableForRetryOrEdit([FromRoute] int taskId)
        {
            // Task ids start at 1, so zero and negatives are rejected without calling the service.
            if (taskId <= 0)
            {
                var message = string.Format("Invalid taskId - {0}", taskId);
                logger.LogWarning(message);
                return new BadRequestObjectResult(message);
            }
            // The result is three-state: null means the task is not a device user management
            // operation (400), while true or false is returned as 200.
            var result = await userManagementService.IsTaskEnableForRetryOrEdit(taskId);
            if (!result.HasValue)
            {
                var message = string.Format("Invalid device user management operation with taskId - {0}", taskId);
                logger.LogWarning(message);
                return new BadRequestObjectResult(message);
            }
            return new OkObjectResult(result.Value);
        }

        [HttpPost]
        [Route("user/list/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RefreshDeviceUserList([FromRoute] string deviceId)
        {
            // The single route id is wrapped in an array because the service takes a set of
            // devices.
            int? taskId = await userManagementService.CreateRefreshUserListTask(new[] { deviceId }, RequestUserService.GetUserLogin(HttpContext.User));
            return new ObjectResult(taskId);
        }

        [HttpGet]
        [Route("user/list/{deviceId}")]
        [Produces(typeof(IEnumerable<DeviceUser>))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetDeviceUserList([FromRoute] string deviceId)
        {
            // Returns the user list the service holds; a fresh read from the device needs the
            // refresh POST first.
            return new ObjectResult(await userManagementService.GetUserList(deviceId));
        }

        /// <summary>
        /// Here deviceId comes from the query string, and the DeviceStatus filter refers to it by
        /// that same parameter name.
        /// </summary>
        [HttpPost]
        [Route("user/constrains")]
        [Produces(typeof(DeviceUserProperties))]
        [Versions("v3.2")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> GetDeviceUser([FromQuery]string deviceId, [FromBody] GetDeviceUserConstrainsRequest request)
        {
            // A missing body yields 400 since the login, task id and model name all come from it.
            if(request == null)            
                return new BadRequestObjectResult("GetDeviceUserConstrainsRequest is empty");
            
            // Login, task id and model name from the body are passed with the device id to look up
            // one user's properties.
            return new ObjectResult(await userManagementService.GetUser(deviceId, request.Login, request.TaskId, request.ModelName));
        }

        [HttpPost]
        [Route("user/export/{deviceId}")]
        [Produces(typeof(int))]
        [Versions("v3.1")]
        [DeviceStatus("deviceId", false, false, false)]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> ExportDeviceUser([FromRoute]string deviceId, [FromBody] ExportDeviceUserModel userIds)
        {
            // A missing body is tolerated: UserIds is then null and passed on as is, with the
            // request language for the export.
            var exportUsersParams = new ExportUsersParams
            {
                UserIds = userIds?.UserIds,
                Language = GetLanguageFromRequest()
            };

            // Returns an id for the export; the CSV itself is fetched later from the download
            // endpoint by task id.
            var operationId = await userManagementService.ExportDeviceUser(deviceId, exportUsersParams, RequestUserService.GetUserLogin(HttpContext.User));
            return new ObjectResult(operationId);
        }

        /// <summary>
        /// Antiforgery validation is skipped for this GET so the file can be downloaded by a plain
        /// link.
        /// </summary>
        [HttpGet]
        [Route("user/export/result/download")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> ExportDeviceUserDownloadResult([FromQuery]int taskId)
        {
            // The service returns the finished export as a stream, which the FileStreamResult
            // returns as the response body.
            var fileStream = await userManagementService.ExportDeviceUser(taskId);

            // The download name is built from the task id, e.g. task 42 gives "ExportUser-42.csv".
            return new FileStreamResult(fileStream, "application/CSV") { FileDownloadName = $"ExportUser-{taskId}.csv" };
        }

        [HttpPost]
        [Route("user/import/map")]
        [Produces(typeof(UploadFileResponse<DeviceUserCsvColumnType>))]
        [Versions("v0.9")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> ImportDeviceUserMapFile([Required, FromForm(Name = "file")] IFormFile file)
        {
            // The error bodies in the import actions are label keys, not readable text; the same
            // key is used for a missing file and for a file the service cannot map.
            if (file == null || file.Length == 0)
            {
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }
            // The service reads the uploaded CSV and returns a column mapping response; null means
            // the file could not be used.
            var uploadFileResponse = await userManagementService.ImportDeviceUserMapFile(file, GetLanguageFromRequest());
            if (uploadFileResponse == null)
            {
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            return new ObjectResult(uploadFileResponse);
        }

        [HttpPost]
        [Route("user/import/parse/{deviceId}")]
        [Produces(typeof(int))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> ImportDeviceUserParse([FromRoute] string deviceId, [FromBody, Required] ImportRequest<int> request)
        {
            // A missing import request is rejected with the generic import-failed label.
            if (request == null)
            {
                return new BadRequestObjectResult("LBL-DEVICE_USERS-IMPORT_FAILED_DIALOG-MESSAGE");
            }

            // Starts parsing of the previously mapped file for the device in the request language
            // and returns the service result.
            var result = await userManagementService.ImportDeviceUsersParseFile(deviceId, request, GetLanguageFromRequest(), RequestUserService.GetUserLogin(HttpContext.User));

            return new ObjectResult(result);
        }

        [HttpGet]
        [Route("user/import/result/{taskId}")]
        [Produces(typeof(List<DeviceUser>))]
        [Versions("v0.9")]
        [RoleAuthorization(UserRoles.DeviceAdministrator)]
        public async Task<IActionResult> ImportDeviceUserDownloadResult([FromRoute] int taskId)
        {
            // Non-positive task ids are rejected with the "task not created" label before the
            // service is asked.
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("LBL_TASK-PROGRESS-STEP_TASK-DETAILED-ERROR-STATUS_TASKNOTCREATED");
            }

            // A null or empty parse result is reported as a failed import rather than an empty
            // 200.
            var properties = await userManagementService.ImportDeviceUsersParseFileResult(taskId);
            if (properties == null || !properties.Any())
            {
                return new BadRequestObjectResult("LBL-DEVICE_USERS-IMPORT_FAILED_DIALOG-MESSAGE");
            }

            return new ObjectResult(properties);
        }

        /// <summary>
        /// deviceId has no binding attribute, so ASP.NET Core binds it as a simple type from the
        /// route or query string and it may be null.
        /// </summary>
        [HttpGet]
        [Route("user/constrains/{modelName}")]
        [Produces(typeof(DefaultDeviceUserConstrains))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetDeviceUserConstrainsByModelName([FromRoute][Required] string modelName, string deviceId)
        {

            // An empty model name is rejected here; [Required] alone does not stop the action from
            // running.
            if (string.IsNullOrEmpty(modelName))
                return new BadRequestObjectResult("modelName is null or empty");
            
            var deviceUserConstrains = await userManagementService.GetDeviceUserConstrainsByModelName(modelName, deviceId);

            // A null result from the service means the model is unknown and is reported as 400.
            if (deviceUserConstrains == null)
                return new BadRequestObjectResult("modelName is not supported");

            return new ObjectResult(deviceUserConstrains);
        }

        private string GetLanguageFromRequest()
        {
            // Only the first comma-separated entry is kept, quality value included: "en;q=0.8,de"
            // gives "en;q=0.8", and "de-DE,de" gives "de-DE". A missing header gives an empty
            // string, not null.
            return Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
        }
        

        #endregion USerManagement

    }
}
