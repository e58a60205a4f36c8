/*
 * Serves the HTTP API for device settings and message boards: it reports which devices support
 * settings, reads current, advanced and allowed values, validates values, turns settings into
 * downloadable template files and back, and schedules tasks that change settings or message
 * boards. Read endpoints mostly hand their input straight to a service and return its result.
 * Write endpoints check the request, let the password protector process any settings, convert the
 * request into a ScheduleTaskRequest with RequestConverting, and then all go through the private
 * SetDeviceSettingsTask. That method records the caller's login and either edits an existing task
 * or creates a new one. The operation endpoints serialize parameters into JSON inside an
 * Operation, and the matching model endpoints deserialize that JSON back into a model.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Filters.Attributes;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Service.DeviceSettings.Services.Abstract;
using VELRITIX.Service.FeatureSetting.Services;
using VELRITIX.Utility.DomainModel.ApplicationException;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.TaskManager;
using VELRITIX.Utility.DomainModel.Users.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;
using VELRITIX.Utility.FeatureSupport.PropertyAccessor.DeviceSettings;
using VELRITIX.Utility.FeatureSupport.PropertyAccessor;
using VELRITIX.Worker.DeviceSettings.Controllers;
using VELRITIX.Worker.DeviceSettings.Exceptions;
using VELRITIX.Worker.DeviceSettings.Services.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Exceptions;
using VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Exceptions;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.Users.Contants;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Service.DeviceSettings.Controllers
{
    /// <summary>
    /// These class-level attributes apply to every action. Many actions also declare their own
    /// RoleAuthorization with Level1_Operator, and a few repeat Level2_DeviceSettingsManagement.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(DeviceSettingsDescriptor))]
    [UnhandledExceptionFilter(typeof(DeviceSettingsController))]
    [RoleAuthorization(UserCommandAccessLevels.Level2_DeviceSettingsManagement)]
    public class DeviceSettingsController : DeviceSettingsWorkerController<DeviceSettingsController>
    {
        private static readonly string AcceptTherisks = "Accept_the_risks";

        // ReSharper disable once PrivateFieldCanBeConvertedToLocalVariable
        private readonly Lazy<IDeviceSettingsService> _deviceSettingsService = IoC.Instance().GetLazy<IDeviceSettingsService>();
        // ReSharper disable once PrivateFieldCanBeConvertedToLocalVariable
        private readonly Lazy<IDeviceService> _deviceService = IoC.Instance().GetLazy<IDeviceService>();
        // ReSharper disable once PrivateFieldCanBeConvertedToLocalVariable
        private readonly Lazy<IMessageBoardService> _messageBoardService = IoC.Instance().GetLazy<IMessageBoardService>();
        /// <summary>
        /// Each service is fetched from the IoC container singleton through a Lazy, so the lookup
        /// happens only when an action first reads .Value. An action that never uses, for example,
        /// the message board service never resolves it.
        /// </summary>
        private readonly Lazy<IDeviceFilterService> _deviceFilterService = IoC.Instance().GetLazy<IDeviceFilterService>();
        private readonly Lazy<IDeviceSettingsPasswordProtectorService> _passwordService = IoC.Instance().GetLazy<IDeviceSettingsPasswordProtectorService>();

        /// <summary>
        /// These expression-bodied accessors read .Value on every call. Lazy returns the same
        /// instance after the first read, so repeated calls within one controller instance share
        /// one service object.
        /// </summary>
        private IDeviceSettingsService service => _deviceSettingsService.Value;
        private IDeviceService deviceService => _deviceService.Value;
        private IMessageBoardService messageBoardService => _messageBoardService.Value;
        /// <summary>
        /// filterService and passwordService are protected rather than private, so derived
        /// controllers can reach them.
        /// </summary>
        protected IDeviceFilterService filterService => _deviceFilterService.Value;
        protected IDeviceSettingsPasswordProtectorService passwordService => _passwordService.Value;

        /// <summary>
        /// Only the worker service, request container and logger come in through the constructor,
        /// and all three go to the base class. The services this class calls directly come from the
        /// Lazy IoC fields above.
        /// </summary>
        public DeviceSettingsController(IDeviceSettingsWorkerService workerService, IRequestContainer requestContainer,
            ILogger<DeviceSettingsController> _logger) : base(requestContainer, workerService, _logger)
        {
        }

        /// <summary>
        /// Retrieves the supported device settings for the specified device IDs or VIEW ID.
        /// </summary>
        /// <param name="deviceIds">The unique identifiers of the devices for which to retrieve supported settings.</param>
        /// <param name="viewId">The VIEW ID for which to retrieve supported settings. This parameter is optional.</param>
        /// <returns>
        /// An <see cref="IActionResult"/> representing the result of the operation. 
        /// If the operation is successful, it contains a map of device IDs and their corresponding supported settings.
        /// If the operation fails, it may return an error response.
        /// </returns>
        [HttpPost]
        [Route("settings/support")]
        [Produces(typeof(IDictionary<string, bool>))]
        [Versions("v1.7")]
        public async Task<IActionResult> SupportDeviceSettings([FromBody] string[] deviceIds, [FromQuery] int? viewId)
        {
            // Device ids are passed through LogProtector.Hash before logging, so raw ids are not
            // written to the log. The ?. operator hands null to GetString when the body held no
            // ids.
            logger.LogDebug($"SupportDeviceSettings({BasicHelper.GetString(deviceIds?.Select(OBROVIK.Utility.Common.Security.LogProtector.Hash))}, {viewId}) started.");

            // A view id and explicit device ids cannot be combined. For example, viewId=5 with a
            // body of ["a"] is answered with 400 before any lookup.
            if (viewId.HasValue && !BasicHelper.IsNullOrEmpty(deviceIds))
            {
                var error = "Request with viewId and device ids";
                logger.LogError(error);

                return BadRequest(error);
            }

            if (viewId.HasValue)
            {
                // With only a view id, the device ids are replaced by those of the devices in that
                // view. An empty view leaves an empty array, which the next check rejects.
                var devices = await _deviceService.Value.GetDeviceBaseInfoLight(viewId.Value);
                deviceIds = devices.Select(x => x.DeviceId).ToArray();
            }

            // This one check covers two cases: a request with neither a view id nor ids, and a
            // view that contains no devices.
            if (BasicHelper.IsNullOrEmpty(deviceIds))
            {
                var error = $"DeviceIds are empty";
                logger.LogError(error);

                return BadRequest(error);
            }

            // The second argument is passed as null. The result is sent back unchanged, as the map
            // of device id to supported flag that Produces declares.
            var settings = _deviceFilterService.Value.GetSupportedDeviceSettings(deviceIds, null);

            return Ok(settings);
        }

        /// <summary>
        /// Refreshes the device settings for a specified device.
        /// </summary>
        /// <param name="deviceId">The unique identifier of the device whose settings are to be refreshed.</param>
        /// <param name="categories">An optional array of settings categories to filter the refresh operation.</param>
        /// <returns>
        /// An <see cref="IActionResult"/> representing the result of the device settings refresh operation.
        /// If successful, it contains the task ID associated with the operation. 
        /// If it fails, it may return an error response.
        /// </returns>
        [HttpPost]
        [Route("settings/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [Versions("v3.1")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> RefreshDeviceSettings(
            [FromRoute] string deviceId, [FromBody] DeviceSettingsUICategory[] categories = null)
        {
            logger.LogDebug($"RefreshDeviceSettings({deviceId.Hash()} started");

            // The task is created under the login of the authenticated user. A null task id means
            // no task was created, and that is reported as a 500 with a plain message instead of
            // an id.
            var result = await _deviceSettingsService.Value.CreateGetDeviceSettingsTask(deviceId, categories, RequestUserService.GetUserLogin(HttpContext.User));

            if (!result.HasValue)
            {
                return new ObjectResult("Get device settings failed") { StatusCode = 500 };
            }

            return Ok(result);
        }

        /// <summary>
        /// Obtains modifiable device settings for the specified device
        /// </summary>
        /// <returns>Modifiable device settings</returns>
        [HttpGet]
        [Route("settings/")]
        [Produces(typeof(DeviceSettingsValues))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> GetDeviceSettings([FromQuery] string deviceId)
        {
            logger.LogDebug($"GetDeviceSettings({deviceId.Hash()}) started");

            // The current values are read synchronously from the service and returned as the body.
            var settings = service.GetCurrentDeviceSettings(deviceId);

            return Ok(settings);
        }

        /// <summary>
        /// Obtains allowed device settings for the specified device
        /// </summary>
        /// <returns>Allowed device settings</returns>
        [HttpPost]
        [Route("constraints/")]
        [Produces(typeof(Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues>))]
        [Versions("v3.1")]
        [DeviceStatus("param")]
        public async Task<IActionResult> GetDeviceConstrains([FromBody] DeviceSettingsRequests param)
        {
            // Device ids are hashed for the log in the same way as in SupportDeviceSettings.
            logger.LogDebug($"GetDeviceConstraints {string.Join(" ,", param.DeviceIds?.Select(OBROVIK.Utility.Common.Security.LogProtector.Hash))}");
            // IsDevicePropertiesPage is state held on the service object, not an argument. It must
            // therefore be assigned before GetAllConstraints runs for that call to see the value
            // from this request.
            service.IsDevicePropertiesPage = param.IsDeviceProperties;

            return new ObjectResult(service.GetAllConstraints(param.DeviceIds, param.Categories));
        }

        /// <summary>
        /// Changes device settings on the device
        /// </summary>
        /// <returns>Task identifier</returns>
        [HttpPost]
        [Route("settings/")]
        [Produces(typeof(int))]
        [Versions("v1.7", "v1.0")]
        [DeviceStatusFromObject("taskParams")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceSettingsRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceSettingsRequestScheduleAccessor))]
        public async Task<IActionResult> SetDeviceSettingsTask([FromBody] ScheduleTaskDeviceSettingsRequest taskParams)
        {
            // A null body, or one whose IsValid() returns false, is rejected with 400 before the
            // password protector or the converter sees it.
            if (taskParams == null || !taskParams.IsValid())
            {
                var error = $"SetDeviceSettings(). Set device settings parameters is null or invalid.";
                logger.LogError(error);

                return BadRequest(error);
            }

            // The password protector runs before RequestConverting.Convert, so the request is
            // converted, and the task scheduled, only after the protector has processed its
            // settings.
            passwordService.ProtectDeviceSettingsPasswords(taskParams);

            // This overload targets the explicit DeviceIds from the body. The view overload below
            // passes the view id instead. Both then share the private SetDeviceSettingsTask, which
            // receives ModifyTask and TaskId from the body.
            var requestInformation = RequestConverting.Convert(taskParams, taskParams.DeviceIds);
            return await SetDeviceSettingsTask(requestInformation, taskParams.ModifyTask, taskParams.TaskId);
        }

        /// <summary>
        /// Changes device settings on the device
        /// </summary>
        /// <returns>Task identifier</returns>
        [HttpPost]
        [Route("settings/{viewId}")]
        [Produces(typeof(int))]
        [Versions("v0.8", "v1.0")]
        [ValidateView("viewId")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceSettingsRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceSettingsRequestScheduleAccessor))]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> SetDeviceSettingsTask(
            int viewId, [FromBody] ScheduleTaskDeviceSettingsRequest taskParams)
        {
            // The same null and IsValid() rule as the device-id overload applies here.
            if (taskParams == null || !taskParams.IsValid())
            {
                var error = $"SetDeviceSettings(). Set device settings parameters is null or invalid.";
                logger.LogError(error);

                return BadRequest(error);
            }

            // The ordering is the same as in the device-id overload: passwords are protected
            // before conversion.
            passwordService.ProtectDeviceSettingsPasswords(taskParams);

            // The route's viewId decides which devices the task targets, not any ids in the body.
            var requestInformation = RequestConverting.Convert(taskParams, viewId);
            return await SetDeviceSettingsTask(requestInformation, taskParams.ModifyTask, taskParams.TaskId);
        }

        /// <summary>
        /// Obtains editable device settings for the specified device and their constraints.
        /// The task containing settings is created if it does not exist.
        /// </summary>
        /// <param name="deviceId">device identifier</param>
        /// <returns>Task identifier</returns>
        [HttpPost]
        [Route("advanced-settings/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        [RoleAuthorization(UserCommandAccessLevels.Level2_DeviceSettingsManagement)]
        public async Task<IActionResult> RefreshAdvancedDeviceSettings(
            [FromRoute] string deviceId)
        {
            logger.LogDebug($"RefreshAdvancedDeviceSettings {deviceId.Hash()}");

            // The advanced-settings task is created under the caller's login. A null result is
            // turned into a 500 with a plain message.
            var result = await service.CreateGetAdvancedSettings(deviceId,
                RequestUserService.GetUserLogin(HttpContext.User));

            if (!result.HasValue)
            {
                return new ObjectResult("Get advanced settings failed") { StatusCode = 500 };
            }

            return Ok(result);
        }

        /// <summary>
        /// Obtains editable device settings for the specified device and their constraints.
        /// </summary>
        [HttpGet]
        [Route("advanced-settings")]
        [Produces(typeof(DeviceSettingsValues))]
        [Versions("v0.8")]
        [RoleAuthorization(UserCommandAccessLevels.Level2_DeviceSettingsManagement)]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> GetAdvancedSettings(
            [FromQuery] string deviceId)
        {
            logger.LogDebug($"GetAdvancedDeviceSettings {deviceId.Hash()}");
            // The advanced settings, and their constraints, are read synchronously and returned as
            // they are.
            var result = service.GetAdvancedDeviceSettings(deviceId);
            return Ok(result);
        }

        /// <summary>
        /// Check the occurrence of the secret key
        /// </summary>
        [HttpPost]
        [Route("advanced-settings/secret-key")]
        [Produces(typeof(SecretKeyResponse))]
        [Versions("v0.8", "v1.0")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> CheckSecretKey([FromBody] string secretKey, [FromQuery] string clientLocale = null)
        {
            logger.LogDebug("CheckSecretKey() started");

            // An empty or whitespace-only key is rejected with 400 before the locale is resolved.
            if (string.IsNullOrWhiteSpace(secretKey))
            {
                var exception = $"CheckSecretKey(). Invalid secret key";
                logger.LogError(exception);

                return BadRequest(exception);
            }
            
            //get locale from header if locale is not set
            if (string.IsNullOrEmpty(clientLocale))
            {
                // When no locale is given, the first comma-separated entry of Accept-Language is
                // used. For example, "de-DE,de;q=0.9" gives "de-DE", and "en;q=0.8,de" gives
                // "en;q=0.8" with the weight kept. A missing header gives an empty StringValues,
                // so the locale becomes "". Any exception here is swallowed, and the locale keeps
                // its previous value.
                try
                {
                    StringValues headerLocaleCollection = this.Request.Headers["Accept-Language"];
                    clientLocale = headerLocaleCollection.ToString().Split(',').FirstOrDefault();
                }
                catch
                {
                    // IGNORE exception
                }
            }

            // The service checks the key with the resolved locale and returns a SecretKeyResponse,
            // which is sent back as it is.
            var response = service.VerifySecretKey(secretKey, clientLocale);
            return Ok(response);
        }

        /// <summary>
        /// Obtains settings from the corresponding values.
        /// Used for update settings via file.
        /// </summary>
        /// <returns>Device settings values</returns>
        [HttpPost]
        [Route("settings/template/load")]
        [Produces(typeof(DeviceSettingsSectionsValues))]
        [Versions("v1.7")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [DeviceStatusFromForm("deviceIds")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> LoadDeviceSettingsTemplate([FromForm(Name = "deviceIds")] string deviceIds, [FromForm(Name = "file")] IFormFile file)
        {
            // The form field is one comma-separated string, and empty entries are dropped. For
            // example, "a,,b," becomes ["a","b"].
            var ids = deviceIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // A missing file part is rejected with 400 before any device or file processing.
            if (file == null) // no file to process (multipart also was not be there), end processing
            {
                logger.LogError("GetSettingsFromSourceFile(). request is null");
                return BadRequest("file not loaded");
            }

            // Duplicates are found by comparing the count before and after Distinct, which uses
            // ordinal string equality. For example, "a,b,a" gives 3 against 2 and is rejected, and
            // the id array itself is returned as the 400 body.
            if (ids.Count() != ids.Distinct().Count())
            {
                logger.LogError($"GetSettingsFromSourceFile ids contains duplication= <{string.Join(", ", ids?.Select(OBROVIK.Utility.Common.Security.LogProtector.Hash))}>");
                return BadRequest(ids);
            }

            DeviceSettingsSectionsValues settings;
            try
            {
                // The flag is set to false before deserializing because it lives on the service,
                // and GetDeviceConstrains may have left it set to true.
                service.IsDevicePropertiesPage = false;
                settings = service.DeserializelizeSourceFile(ids, file);
            }
            catch (MsteBadRequest ex)
            {
                logger.LogError($"GetSettingsFromSourceFile(). MsteBadRequest: {ex}");
                if (ex.Message == "deviceInfo is null")
                {
                    return BadRequest("str_msg_could-not-upload-file");
                }
                return BadRequest("LBL_DEVICE_SETTINGS_INVALID_FILE");
            }
            catch (Exception ex)
            {
                logger.LogError($"GetSettingsFromSourceFile(). Exception: {ex}");
                return BadRequest("LBL_DEVICE_SETTINGS_INVALID_FILE");
            }

            // The file is rejected only when it holds no device settings but does hold additional
            // settings. A file with neither kind passes and comes back as empty settings with 200.
            if (!settings.DeviceSettings.Any() && settings.AdditionalSettings.Any())
            {
                logger.LogError($"GetSettingsFromSourceFile(). File does not contain any supported properties, only additional properties");
                return BadRequest("LBL_DEVICE_SETTINGS_FILE_PROPERTIES_NOT_SUPPORTED");
            }

            return Ok(settings);
        }

        /// <summary>
        /// Obtains a source file from the corresponding values
        /// Used to create a file for installation on other devices
        /// </summary>
        /// <returns>Source file</returns>
        [HttpPost]
        [Route("settings/template/save")]
        [IgnoreAntiforgeryToken]
        [Produces(typeof(FileStreamResult))]
        [Versions("v0.8")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> SaveDeviceSettingsTemplate([FromQuery] int? taskId, [FromQuery] string replicateDeviceId, [FromBody] DeviceSettingsValues settings)
        {
            // A null or empty settings body is rejected before the password protector and the file
            // builder run.
            if (settings == null || !settings.Any())
            {
                logger.LogError($"GetSettingsFromSourceFile(): settings is incorrect");
                return BadRequest("settings");
            }

            // Passwords are protected using the replicate device id and task id as context before
            // the service builds the file. The same device id is then given to CreateSourceFile.
            passwordService.ProtectDeviceSettingsPasswords(settings, replicateDeviceId, taskId);
            var result = service.CreateSourceFile(settings, replicateDeviceId);

            // The content type comes from the file type the service produced, not from the
            // request.
            var contentType = GetMediaType(result.Type);

            // A zero-length stream means no template could be built. This is checked after
            // creation and answered with 400 rather than an empty download.
            if (result.Stream.Length == 0) // no file to process, end processing
            {
                logger.LogError($"GetSettingsFromSourceFile(): File stream is empty");
                return BadRequest("Unable to create template file using provided device settings");
            }

            // The stream is handed to FileStreamResult together with the service's file name.
            // ASP.NET Core writes the stream to the response and then disposes it.
            return new FileStreamResult(result.Stream, contentType) { FileDownloadName = result.FileName };
        }

        /// <summary>
        /// Only MsteFileType.Zip maps to application/zip. Every other value falls through to
        /// text/xml.
        /// </summary>
        private string GetMediaType(MsteFileType type)
        {
            if (type == MsteFileType.Zip)
            {
                return "application/zip";
            }

            return "text/xml";
        }

        /// <summary>
        /// Obtains operation parameters that must be done to change device setting.
        /// Used when task contain many restart parameters.
        /// </summary>
        /// <returns>Operation collection</returns>
        [HttpPost]
        [Route("settings/operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.8")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> GetOperations(
            [FromQuery] int? taskId, [FromQuery] string replicateDeviceId, [FromBody] DeviceSettingsConfigurationInfo deviceSettingsConfigurationInfo)
        {
            // The request is rejected only when both parts are missing or empty. For example, a
            // null DeviceSetting with one additional setting passes, and so does a DeviceSetting
            // with values and null AdditionalSettings.
            if ((deviceSettingsConfigurationInfo?.DeviceSetting == null || !deviceSettingsConfigurationInfo.DeviceSetting.Values.Any()) &&
                (deviceSettingsConfigurationInfo?.AdditionalSettings == null || !deviceSettingsConfigurationInfo.AdditionalSettings.Any()))
            {
                var error = $"GetSetDeviceSettingsTaskOperations(). Set device settings parameters is null or invalid.";
                logger.LogError(error);

                return BadRequest(error);
            }

            // Passwords in the settings values are protected, with the replicate device id and
            // task id as context, before they are copied into the operation parameters.
            passwordService.ProtectDeviceSettingsPasswords(deviceSettingsConfigurationInfo.DeviceSetting, replicateDeviceId, taskId);

            // SourceDeviceId records the replicate device, and the restart and source-file flags
            // are copied from the request.
            var parameters = new SetDeviceSettingsInformation
            {
                Values = deviceSettingsConfigurationInfo.DeviceSetting,
                AdditionalSettings = deviceSettingsConfigurationInfo.AdditionalSettings,
                IsRestartAutomatic = deviceSettingsConfigurationInfo.IsRestartAutomatic,
                IsFromSourceFile = deviceSettingsConfigurationInfo.IsFromSourceFile,
                SourceDeviceId = replicateDeviceId
            };

            // The result is always a one-element list. Parameters holds the JSON of
            // SetDeviceSettingsInformation, which GetModel deserializes back.
            var operations = new List<Operation>
            {
                new Operation
                {
                    Type = OperationType.SetDeviceSettings,
                    Parameters = JsonConvert.SerializeObject(parameters)
                }
            };

            return Ok(operations);
        }

        /// <summary>
        /// Obtains task details with device settings passwords hidden
        /// </summary>
        /// <param name="taskId">Task identifier</param>
        /// <returns>Task details</returns>
        [HttpGet]
        [Route("task/{taskId}/details")]
        [Produces(typeof(TaskDetailsResult))]
        [Versions("v0.9")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> ModelPreparation([FromRoute] int taskId)
        {
            // This overload of HideDeviceSettingsPasswords takes a task id and returns the task
            // details. The call in GetModel takes settings instead.
            var details = await service.HideDeviceSettingsPasswords(taskId);
            return new ObjectResult(details);
        }

        /// <summary>
        /// Obtains device setting model by operation parameters
        /// </summary>
        /// <returns>Device setting model</returns>
        [HttpPost]
        [Route("settings/model")]
        [Produces(typeof(DeviceSettingsConfigurationInfo))]
        [Versions("v0.8")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // model stays null unless an operation of type SetDeviceSettings is found. In that
            // case Ok(null) is returned. When there are several such operations, each one replaces
            // the model, so the last one wins.
            DeviceSettingsConfigurationInfo model = null;
            foreach (var operation in operations)
            {
                if (operation.Type == OperationType.SetDeviceSettings)
                {
                    model = new DeviceSettingsConfigurationInfo();
                    // Only Values from the deserialized parameters reach the model.
                    // AdditionalSettings, the restart flag and the source device id are not
                    // copied.
                    var parameters = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(operation.Parameters);
                    var settings = parameters.Values;
                    // Passwords are hidden in the settings object before it is put into the model,
                    // so the response carries the hidden form.
                    service.HideDeviceSettingsPasswords(settings);
                    model.DeviceSetting = settings;
                }
            }

            return Ok(model);
        }

        /// <summary>
        /// Every task-creating endpoint ends here. The request already targets devices or a view,
        /// and this method adds the creator and chooses between editing an existing task and
        /// creating a new one.
        /// </summary>
        private async Task<IActionResult> SetDeviceSettingsTask(ScheduleTaskRequest requestInfo, bool taskModify, int taskId)
        {
            // CreatedBy is stamped here from the authenticated user, after conversion, so callers
            // cannot set it through the body.
            requestInfo.CreatedBy = RequestUserService.GetUserLogin(HttpContext.User);

            // On the modify path the task id must be positive. For example, ModifyTask=true with
            // TaskId=0 gives 400, and the service is not called.
            if (taskModify)
            {
                if (taskId <= 0)
                {
                    var error = $"SetDeviceSettings(). Set device settings parameters taskId is 0";
                    logger.LogError(error);

                    return BadRequest(error);
                }

                // The service edits or resubmits the existing task, and its returned id is sent
                // back after being wrapped as int?.
                var newTask = await service.EditOrResubmitSetDeviceSettingsTask(taskId, requestInfo);
                int? resultNewTask = newTask;
                return new ObjectResult(resultNewTask);
            }

            // On the create path a null id is turned into a 500. Otherwise the new task id is
            // logged and returned.
            var result = await service.CreateSetDeviceSettingsTask(requestInfo);

            if (!result.HasValue)
            {
                return new ObjectResult("Set device settings failed") { StatusCode = 500 };
            }

            logger.LogDebug($"SetDeviceSettings(). taskId - {result}");

            return new ObjectResult(result);
        }

        /// <summary>
        /// Verifies settings values.
        /// The result contains a collection of invalid settings for each device.
        /// </summary>
        /// <param name="deviceIds">Device Ids</param>
        /// <param name="settings">device settings values</param>
        /// <returns>list of invalid settings for each device</returns>
        [HttpPost]
        [Route("settings/validate")]
        [Produces(typeof(IDictionary<string, IEnumerable<DeviceSettingValidationInfo>>))]
        [Versions("v0.8")]
        [DeviceStatus("deviceIds")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> ValidateDeviceSettingValues([FromQuery] string[] deviceIds, [FromBody] DeviceSettingsValues settings)
        {
            // Only the settings body is checked here. deviceIds is handed to the service as
            // received.
            if (settings == null || !settings.Any())
            {
                var error = $"ValidateDeviceSettingsValues(). Set device settings parameters is null or invalid.";
                logger.LogError(error);

                return BadRequest(error);
            }

            IDictionary<string, IEnumerable<DeviceSettingValidationInfo>> result = null;
            // The service returns, for each device id, the settings that failed validation. That
            // dictionary is returned as the body.
            result = service.ValidateDeviceSettings(deviceIds, settings);
           

            return Ok(result);
        }

        /// <summary>
        /// Obtains restart type (auto or manual) for specified device settings
        /// </summary>
        /// <param name="deviceIds">device identifiers</param>
        /// <param name="ids">device settings identifiers</param>
        /// <returns>list of restarts</returns>
        [HttpPost]
        [Route("settings/restart/type")]
        [Produces(typeof(IEnumerable<RestartTypeResult>))]
        [Versions("v1.7")]
        [DeviceStatus("deviceIds")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public IActionResult GetRestartType(
            [FromQuery] IEnumerable<int> ids, [FromBody] string[] deviceIds)
        {
            // A null or empty list of setting ids is rejected with the plain body "ids".
            if (ids == null || !ids.Any())
            {
                return BadRequest("ids");
            }

            IEnumerable<RestartTypeResult> result = null;
            // The explicit base qualifier selects the service member inherited from the base
            // controller, not this class's private IDeviceSettingsService property of the same
            // name.
            result = base.service.GetRestartType(deviceIds, ids);

            return Ok(result);
        }

        /// <summary>
        /// Three checks run in order, and the first failure returns 400: the request must exist, it
        /// must have device ids, and it must have property ids.
        /// </summary>
        [HttpPost]
        [Route("settings/is-restart-required")]
        [Produces(typeof(bool))]
        [Versions("v1.1")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> IsRestartOperationRequired([FromBody] IsRestartOperationRequiredRequest request)
        {
            if (request == null)
            {
                var error = "IsRestartOperationRequired(). Request model is null";
                logger.LogError(error);

                return BadRequest(error);
            }

            if (request.DeviceIds == null || !request.DeviceIds.Any())
            {
                var error = "IsRestartOperationRequired(). Device ids are ampty";
                logger.LogError(error);

                return BadRequest(error);
            }

            if (request.PropertyIds == null || !request.PropertyIds.Any())
            {
                var error = "IsRestartOperationRequired(). Propery ids are empty";
                logger.LogError(error);

                return BadRequest(error);
            }

            // The service decides whether changing these properties on these devices needs a
            // restart, and the bool is returned as it is.
            var required = service.IsRestartOperationRequired(request.DeviceIds, request.PropertyIds);

            return Ok(required);
        }

        /// <summary>
        /// Refreshed the message board settings
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>Message board operation related task id</returns>
        [HttpPost]
        [Route("message-board/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> RefreshMessageBoard([FromRoute] string deviceId)
        {
            logger.LogDebug($"Start RefreshMessageBoard. Deviceid - {deviceId.Hash()}");

            // The refresh task is created under the caller's login, and its id is returned without
            // a null check.
            var result = await messageBoardService.CreateRefreshMessageBoardTask(deviceId,
                RequestUserService.GetUserLogin(HttpContext.User));

            logger.LogDebug($"Finished RefreshMessageBoard. Task id - {result}");

            return Ok(result);
        }

        /// <summary>
        /// Obtains message board settings for specified device.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>Message board settings</returns>
        [HttpGet]
        [Route("message-board/{deviceId}")]
        [Produces(typeof(MessageBoardSettings))]
        [Versions("v0.9")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> GetMessageBoard([FromRoute] string deviceId)
        {
            logger.LogDebug($"GetMessageBoard({deviceId.Hash()}) started");

            // The settings are read synchronously. The start and finish log entries bracket only
            // this call.
            var settings = messageBoardService.GetMessageBoardSettings(deviceId);
            logger.LogDebug($"GetMessageBoard({deviceId.Hash()}) finished");

            return Ok(settings);
        }

        [HttpPost]
        [Route("message-board/history")]
        [Produces(typeof(string))]
        [Versions("v0.9")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> SaveMessageBoardHistory([FromBody] IEnumerable<SaveMessageBoardHistoryItem> historyItems)
        {
            // Every item is checked before anything is saved. A title longer than 30 characters or
            // a body longer than 300 rejects the whole batch. For example, a single 31-character
            // title means nothing is stored. These limits match the device-id overload of
            // ModifyMessageBoardSettings.
            foreach (var item in historyItems)
            {
                if (item.Title.Length > 30)
                {
                    return new BadRequestObjectResult("ModifiedMessageBoardItems");
                }

                if (item.Body.Length > 300)
                {
                    return new BadRequestObjectResult("ModifiedMessageBoardItems");
                }
            }

            logger.LogDebug("Start SaveMessageBoardHistory");
            // The history is updated only after every item has passed the length checks.
            messageBoardService.UpdateHistoryMessages(historyItems);
            logger.LogDebug("Finished SaveMessageBoardHistory");

            return Ok("Success");
        }

        [HttpGet]
        [Route("message-board/history")]
        [Produces(typeof(IEnumerable<MessageBoardHistoryItem>))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetMessageBoardHistory()
        {
            logger.LogDebug("Start GetMessageBoardHistory");
            // The history comes straight from the service with no filtering.
            return new ObjectResult(messageBoardService.GetHistoryMessages());
        }

        /// <summary>
        /// Change message board settings on the device
        /// </summary>
        /// <param name="message"> see cref="MessageBoardApiRequest.Params"/> and cref="ModifyMessageBoardRequest.DeviceIds"/></param> 
        /// <returns>Task identifier</returns>
        [HttpPost]
        [Route("message-board/")]
        [Produces(typeof(int))]
        [Versions("v1.7", "v1.0")]
        [DeviceStatusFromObject("message")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskModifyMessageBoardScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskModifyMessageBoardScheduleAccessor))]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> ModifyMessageBoardSettings([FromBody] ModifyMessageBoardRequest message)
        {
            // The target device ids must be present, and they are checked before the items.
            if (message.DeviceIds == null || !message.DeviceIds.Any())
            {
                return new BadRequestObjectResult("deviceIds");
            }

            // No more than 10 modified items are allowed. For example, 11 items give 400 before
            // any item's length is checked.
            if (message.Params.ModifiedMessageBoardItems != null && message.Params.ModifiedMessageBoardItems.Count() > 10)
            {
                return new BadRequestObjectResult("requestParams.Params.ModifiedMessageBoardItems.Count() max 10");
            }

            if (message.Params.ModifiedMessageBoardItems != null)
            {
                // The same 30-character title and 300-character body limits as
                // SaveMessageBoardHistory apply to each item.
                foreach (var item in message.Params.ModifiedMessageBoardItems)
                {
                    if (item.Title.Length > 30)
                    {
                        return new BadRequestObjectResult("ModifiedMessageBoardItems");
                    }

                    if (item.Body.Length > 300)
                    {
                        return new BadRequestObjectResult("ModifiedMessageBoardItems");
                    }
                }
            }

            // This is a structured log call, so {0} is filled with the hashed, comma-joined device
            // ids.
            logger.LogDebug("Start ModifyMessageBoardSettings. Deviceids - {0}", string.Join(",", message.DeviceIds?.Select(OBROVIK.Utility.Common.Security.LogProtector.Hash)));
            // The message board parameters are converted by the service and serialized to JSON.
            // Convert receives SetMessageBoardSetting and ModifyMessageBoardType, so the shared
            // SetDeviceSettingsTask path schedules a message board task instead of a settings
            // task.
            var taskParams = JsonConvert.SerializeObject(messageBoardService.GetMessageBoardParams(message.Params));
            var requestInformation = RequestConverting.Convert(message, message.DeviceIds, OperationType.SetMessageBoardSetting, TaskType.ModifyMessageBoardType, taskParams);

            return await SetDeviceSettingsTask(requestInformation, message.ModifyTask, message.TaskId);
        }

        /// <summary>
        /// Change message board settings on the device
        /// </summary>
        /// <param name="viewId">View Id</param>
        /// <param name="requestParams">see cref="MessageBoardApiRequest.Params" />.</param>
        /// <returns>Task identifier</returns>
        [HttpPost]
        [Route("message-board/{viewId}")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v1.0")]
        [ValidateView("viewId")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskModifyMessageBoardScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskModifyMessageBoardScheduleAccessor))]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> ModifyMessageBoardSettings([FromRoute] int viewId, [FromBody] ModifyMessageBoardRequest requestParams)
        {
            // This overload logs the view id and goes straight to conversion. The device-id,
            // item-count and length checks of the device-id overload are not applied here.
            logger.LogDebug("Start ModifyMessageBoardSettings. ViewId - {0}", viewId);
            var taskParams = JsonConvert.SerializeObject(messageBoardService.GetMessageBoardParams(requestParams.Params));
            // The route's viewId selects the target devices, and the operation and task types are
            // the same as in the device-id overload.
            var requestInformation = RequestConverting.Convert(requestParams, viewId, OperationType.SetMessageBoardSetting, TaskType.ModifyMessageBoardType, taskParams);

            return await SetDeviceSettingsTask(requestInformation, requestParams.ModifyTask, requestParams.TaskId);
        }

        /// <summary>
        /// Returns operations to execute depending on the restart type and the modified message board items
        /// </summary>
        /// <param name="messageBoardConfiguration">The message board configuration information.</param>
        [HttpPost]
        [Route("message-board/operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.9")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> GetMessageBoardOperations([FromBody] MessageBoardConfigurationInfo messageBoardConfiguration)
        {
            // The request is rejected when it is null, or when it has neither an enabled flag nor
            // any items. For example, MessageBoardEnabled=false with no items passes, because the
            // flag alone is enough.
            if (messageBoardConfiguration == null ||
                (!messageBoardConfiguration.MessageBoardEnabled.HasValue &&
                    (messageBoardConfiguration.MessageBoardItems == null || !messageBoardConfiguration.MessageBoardItems.Any())))
            {
                var error = $"GetOperations(). Modify message board parameters is null or invalid.";
                logger.LogError(error);

                return BadRequest(error);
            }

            // FullMessagesOverriding is always true for operations built here, whatever the
            // request contains.
            var parameters = new MessageBoardParams
            {
                ModifiedMessageBoardItems = messageBoardConfiguration.MessageBoardItems,
                MessageBoardEnabled = messageBoardConfiguration.MessageBoardEnabled,
                FullMessagesOverriding = true
            };

            // The result is always a single SetMessageBoardSetting operation, whose Parameters
            // holds the JSON of MessageBoardParams.
            var operations = new List<Operation>
            {
                new Operation
                {
                    Type = OperationType.SetMessageBoardSetting,
                    Parameters = JsonConvert.SerializeObject(parameters)
                }
            };

            return new ObjectResult(operations);
        }

        [HttpPost]
        [Route("message-board/model")]
        [Produces(typeof(DeviceSettingsConfigurationInfo))]
        [Versions("v0.9")]
        [RoleAuthorization(UserCommandAccessLevels.Level1_Operator)]
        public async Task<IActionResult> GetMessageBoardModel([FromBody] IEnumerable<Operation> operations)
        {
            // model stays null when no SetMessageBoardSetting operation is present. When there are
            // several, each replaces the model, so the last one wins.
            MessageBoardConfigurationInfo model = null;
            foreach (var operation in operations)
            {
                if (operation.Type == OperationType.SetMessageBoardSetting)
                {
                    model = new MessageBoardConfigurationInfo();
                    // The JSON is read as ModifyMessageBoardParams, while
                    // GetMessageBoardOperations writes MessageBoardParams. Newtonsoft matches
                    // properties by name, so MessageBoardEnabled and ModifiedMessageBoardItems
                    // must keep the same names in both types for this round trip to work.
                    var parameters = JsonConvert.DeserializeObject<ModifyMessageBoardParams>(operation.Parameters);
                    model.MessageBoardEnabled = parameters.MessageBoardEnabled;
                    model.MessageBoardItems = parameters.ModifiedMessageBoardItems;
                }
            }

            return new ObjectResult(model);
        }
    }
}
