namespace VELRITIX.Service.OptionalFunctions.Controllers;

using JetBrains.Annotations;

using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Filters.Attributes;
using VELRITIX.Service.OptionalFunctions.Service.Abstract;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.Service;
using VELRITIX.Worker.OptionalFunctions.Controllers;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.License;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

using Newtonsoft.Json;

using System.Diagnostics;

/// <summary>
/// Represents controller responsible for optional functions management API.
/// </summary>
[Authorize]
[ApplicationRoute(typeof(OptionalFunctionsDescriptor))]
[RoleAuthorization(UserRoles.Administrator)]
[UnhandledExceptionFilter(typeof(OptionalFunctionsController))]
public sealed class OptionalFunctionsController : OptionalFunctionsWorkerController<OptionalFunctionsController>
{
    /// <summary>
    /// Represents service that provides operations API.
    /// </summary>
    private readonly IOptionalFunctionsService optionalFunctionsService;

    /// <summary>
    /// Initializes a new instance of the <see cref="OptionalFunctionsController" /> class.
    /// </summary>
    /// <param name="requestContainer">
    /// The specified request container.
    /// </param>
    /// <param name="logger">
    /// The specified logger.
    /// </param>
    /// <param name="optionalFunctionService">
    /// Represents service that provides operations API.
    /// </param>
    public OptionalFunctionsController(
        [NotNull] IRequestContainer requestContainer,
        [NotNull] ILogger<OptionalFunctionsController> logger,
        [NotNull] IOptionalFunctionsService optionalFunctionService)
        : base(requestContainer, logger)
    {
        this.optionalFunctionsService = optionalFunctionService;
    }

    /// <summary>
    /// Creates the task for refreshing optional functions data for specified devices.
    /// </summary>
    /// <param name="deviceIds">
    /// The device identifiers.
    /// </param>
    /// <returns>
    /// The Http code.
    /// </returns>
    [HttpPost]
    [Route("optional-functions/refresh")]
    [Produces(typeof(int?))]
    [Versions("v1.7")]
    [DeviceStatus("deviceIds", true, false, false)]
    public async Task<IActionResult> Refresh([FromBody] IEnumerable<string> deviceIds)
    {
        var stopwatch = new Stopwatch();
        stopwatch.Start();

        // Device ids are hashed with LogProtector before they are logged, so raw ids never reach
        // the debug log. The null-conditional keeps a null body from throwing here.
        this.logger.LogDebug("Refresh(" + BasicHelper.GetString(deviceIds?.Select(LogProtector.Hash)) + ") started.");

        // Returns the new task id, which may be null; the caller receives it as-is with a 200
        // response.
        int? taskId = await this.optionalFunctionsService.CreateTaskAsync(deviceIds, OperationType.GetListOF, this.HttpContext.User.GetUserLogin());

        stopwatch.Stop();
        this.logger.LogDebug($"Refresh() returned {taskId}. Execution time={stopwatch.Elapsed.TotalSeconds}");

        return base.Ok(taskId);
    }

    /// <summary>
    /// Gets optional functions for corresponding device.
    /// </summary>
    /// <param name="deviceId">
    /// The device identifier.
    /// </param>
    /// <returns>
    /// The list of optional functions.
    /// </returns>
    [HttpGet]
    [Route("optional-functions/{deviceId}")]
    [Produces(typeof(IEnumerable<OptionalFunction>))]
    [Versions("v0.9", "v1.7")]
    [DeviceStatus("deviceId")]
    public async Task<IActionResult> GetOptionalFunctions(string deviceId)
    {
        this.logger.LogDebug("GetOptionalFunctions(" + deviceId.Hash() + ") started.");

        ObjectResult result = null;

        var stopwatch = new Stopwatch();
        stopwatch.Start();
        try
        {
            // Whitespace-only ids are rejected as well as null or empty ones. The service is
            // always called with a one-element array.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                result = this.BadRequest("Invalid parameter deviceId.");
                return result;
            }

            var optionalFunctionEntities = this.optionalFunctionsService.GetOptionalFunctions(deviceIds: new[] { deviceId });

            result = this.Ok(optionalFunctionEntities);

            return result;
        }
        finally
        {
            stopwatch.Stop();
            // result is set before both returns in the try block. An exception from the service
            // leaves it null, and reading StatusCode here would then throw from the finally block.
            this.logger.LogDebug($"GetOptionalFunctions({deviceId.Hash()}) returned {result.StatusCode} time={stopwatch.Elapsed.TotalSeconds}");
        }
    }

    /// <summary>
    /// Gets optional functions for corresponding device.
    /// </summary>
    /// <param name="deviceIds">
    /// The device identifiers.
    /// </param>
    /// <returns>
    /// The list of optional functions.
    /// </returns>
    [HttpPost]
    [Route("optional-functions")]
    [Produces(typeof(IEnumerable<OptionalFunction>))]
    [Versions("v1.7")]
    [DeviceStatus("deviceIds")]
    public async Task<IActionResult> GetOptionalFunctions([FromBody] IEnumerable<string> deviceIds)
    {
        var stopwatch = new Stopwatch();
        stopwatch.Start();
        this.logger.LogDebug("GetOptionalFunctions() deviceIds: " + BasicHelper.GetString(deviceIds?.Select(LogProtector.Hash)));

        var optionalFunctionEntities = this.optionalFunctionsService.GetOptionalFunctions(deviceIds);

        stopwatch.Stop();
        // -1 in the log marks a null result from the service, so it can be told apart from an
        // empty list.
        this.logger.LogDebug("GetOptionalFunctions() returned result.Count = {0}", optionalFunctionEntities?.Count() ?? -1);
        return base.Ok(optionalFunctionEntities);
    }

    /// <summary>
    /// Gets optional functions of specified type for corresponding device.
    /// </summary>
    /// <param name="deviceIds">
    /// List of device ids.
    /// </param>
    /// <param name="type">
    /// Type of optional functions.
    /// </param>
    /// <returns>
    /// The list of optional functions.
    /// </returns>
    [HttpPost]
    [Route("optional-functions-by-type")]
    [Produces(typeof(Dictionary<string, OptionalFunction>))]
    [Versions("v1.7")]
    public IActionResult GetOptionalFunctionsByType([FromBody] IEnumerable<string> deviceIds, [FromQuery] OptionalFunctionType type)
    {
        // The request is rejected only when no entry is non-blank. A list that mixes blank and
        // valid ids is passed to the service unchanged, blanks included.
        if (deviceIds is null || deviceIds.Where(i => !string.IsNullOrWhiteSpace(i)).Count() == 0)
        {
            this.logger.LogWarning($"{nameof(this.GetOptionalFunctionsByType)}(): deviceIds are not specified");
            return new BadRequestObjectResult("deviceIds are not specified");
        }
        
        this.logger.LogDebug($"{nameof(this.GetOptionalFunctionsByType)}(): Get {type.ToString()} optional functions for {deviceIds?.Count()} devices");

        var optionalFunctions = this.optionalFunctionsService.GetOptionalFunctions(deviceIds, type);

        // -1 marks a null result here as well.
        this.logger.LogDebug($"{nameof(this.GetOptionalFunctionsByType)}(): Found {optionalFunctions?.Count() ?? -1} optional functions");

        return base.Ok(optionalFunctions);
    }

    /// <summary>
    /// Activates optional function for specified devices.
    /// </summary>
    /// <param name="taskName">
    /// The task name.
    /// </param>
    /// <param name="model">
    /// The activation parameters.
    /// </param>
    /// <returns>
    /// The activation task id.
    /// </returns>
    [HttpPost]
    [Route("activate")]
    [Produces(typeof(int))]
    [Versions("v1.7", "v0.8")]
    [DeviceStatusFromObject("model", true, false, false)]
    public async Task<IActionResult> ActivateOptionalFunctions([FromQuery] string taskName, [FromBody] ActivationRequest model)
    {
        ObjectResult result = null;
        try
        {
            this.logger.LogDebug($"{nameof(this.ActivateOptionalFunctions)}({taskName}, {BasicHelper.GetString(model?.DeviceIds?.Select(LogProtector.Hash))}, model) started");

            // An empty parameter list is rejected as well as a null one, so a task is never
            // scheduled with nothing to activate.
            if (model is null || model.Params is null || model.Params.Count == 0)
            {
                result = new BadRequestObjectResult("Model is null or key is null or empty");
                return result;
            }

            if (!this.AreLicenseKeysValid(model.Params))
            {
                result = new BadRequestObjectResult("Incorrect license key or product id");
                return result;
            }

            foreach (var param in model.Params)
            {
                // Every entry is marked as a single set before serialisation, so the flag is
                // always true in the stored task parameters whatever the caller sent.
                param.IsSingleSet = true;
            }

            // The parameters are stored as JSON text; GetModel reads the same shape back with
            // DeserializeObject into a list of ActivationInfo.
            var serializedModel = JsonConvert.SerializeObject(model.Params);
            var username = this.HttpContext.User.GetUserLogin();
            var id = await this.optionalFunctionsService.CreateTask(
                model.DeviceIds,
                OperationType.ActivateOF,
                username,
                taskName,
                serializedModel,
                isPersistent: true);

            result = base.Ok(id);
            return result;
        }
        catch (Exception ex)
        {
            this.logger.LogError($"{nameof(this.ActivateOptionalFunctions)}({taskName}, deviceIds, model) has failed. Exception: {ex}");
            result = new ObjectResult("Internal server error occored. Cannot schedule HyPAS activation task.")
            {
                StatusCode = 500
            };
            return result;
        }
        finally
        {
            // result is assigned on every return path and in the catch block before this runs, so
            // StatusCode can be read here.
            this.logger.LogDebug($"{nameof(this.ActivateOptionalFunctions)}({taskName}, deviceIds, model) returned \"{result.StatusCode}\" status code");
        }
    }

    /// <summary>
    /// Gets operations by optional functions configuration info.
    /// </summary>
    /// <param name="model">
    /// The activation parameters.
    /// </param>
    /// <returns>
    /// The task operations.
    /// </returns>
    [HttpPost]
    [Route("settings/operations")]
    [Produces(typeof(List<Operation>))]
    [Versions("v0.9", "v0.8")]
    public async Task<IActionResult> GetOperations([FromBody] OptionalFunctionsConfigurationInfo model)
    {
        this.logger.LogDebug($"{nameof(this.GetOperations)}() started");

        // The same checks as ActivateOptionalFunctions, but this endpoint only builds an
        // operation. No task is created and IsSingleSet is left as the caller sent it.
        if (model is null || model.ActivationInfo is null || model.ActivationInfo.Count == 0)
        {
            return base.BadRequest("Model is null or key is null or empty");
        }

        if (!this.AreLicenseKeysValid(model.ActivationInfo))
        {
            return base.BadRequest("Incorrect license key or product id");
        }

        var operations = new List<Operation>()
        {
            new Operation()
            {
                // A single operation carries every activation entry, serialised as one JSON array.
                Type = OperationType.ActivateOF,
                Parameters = JsonConvert.SerializeObject(model.ActivationInfo)
            }
        };

        this.logger.LogDebug($"{nameof(this.GetOperations)}() returned result");

        return base.Ok(operations);
    }

    /// <summary>
    /// Gets optional functions configuration info by task operations.
    /// </summary>
    /// <param name="operations">
    /// Task operations.
    /// </param>
    /// <returns>
    /// The optional functions configuration info.
    /// </returns>
    [HttpPost]
    [Route("model")]
    [Produces(typeof(OptionalFunctionsConfigurationInfo))]
    [Versions("v0.9")]
    public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
    {
        this.logger.LogDebug($"{nameof(this.GetModel)}() started");

        OptionalFunctionsConfigurationInfo result = new OptionalFunctionsConfigurationInfo()
        {
            ActivationInfo = new List<ActivationInfo>(),
        };

        foreach (var operation in operations)
        {
            if (operation.Type == OperationType.ActivateOF)
            {
                // Each matching operation replaces the list rather than appending to it, so when
                // several activation operations are present only the last one's parameters are
                // returned. With no matching operation the result keeps its empty list, never
                // null.
                result.ActivationInfo = JsonConvert.DeserializeObject<List<ActivationInfo>>(operation.Parameters);
            }
        }

        this.logger.LogDebug($"{nameof(this.GetModel)}() returned result");

        return base.Ok(result);
    }

    /// <summary>
    /// Gets activation information for specified devices.
    /// </summary>
    /// <param name="deviceIds">The list of device ids.</param>
    /// <param name="types">The list of requested optional functions.</param>
    /// <returns>
    /// The list of activation information.
    /// </returns>
    [HttpPost]
    [Route("activation-info")]
    [Produces(typeof(IEnumerable<ActivationInfo>))]
    [Versions("v1.7")]
    [DeviceStatus("deviceIds", true)]
    public async Task<IActionResult> GetActivationInfo([FromBody] IEnumerable<string> deviceIds, [FromQuery] IEnumerable<OptionalFunctionType> types)
    {
        this.logger.LogDebug($"{nameof(this.GetActivationInfo)}({BasicHelper.GetString(deviceIds?.Select(LogProtector.Hash))}, {types.GetString()}) started.");

        // Stricter than the by-type endpoint: a single blank id rejects the whole request.
        if (deviceIds.IsNullOrEmpty() || !deviceIds.All(i => !string.IsNullOrWhiteSpace(i)))
        {
            return base.BadRequest("Invalid parameter deviceIds.");
        }

        var result = this.optionalFunctionsService.GetActivationInfo(deviceIds, types);

        this.logger.LogDebug($"{nameof(this.GetActivationInfo)}() returned {result.GetString()}");
        return base.Ok(result);
    }

    /// <summary>
    /// Gets supported optional functions by specified devices.
    /// </summary>
    /// <param name="deviceIds">
    /// The list of device ids.
    /// </param>
    /// <returns>
    /// The list of supported optional functions.
    /// </returns>
    [HttpPost]
    [Route("optional-functions/supported")]
    [Produces(typeof(IEnumerable<OptionalFunctionType>))]
    [Versions("v1.7")]
    [DeviceStatus("deviceIds")]
    public async Task<IActionResult> GetSupportedOptionalFunctions([FromBody] IEnumerable<string> deviceIds)
    {
        ObjectResult result = null;

        this.logger.LogDebug($"{nameof(this.GetSupportedOptionalFunctions)}(" + BasicHelper.GetString(deviceIds?.Select(LogProtector.Hash)) + ")");

        try
        {
            // A null list or any blank id returns 400 straight away. That path skips the trailing
            // log line, because the return leaves the method before it.
            if (!(deviceIds != null && deviceIds.All((i) => !string.IsNullOrWhiteSpace(i))))
            {
                return base.BadRequest("Invalid parameter deviceIds.");
            }

            var supportedOptionalFunctionsList = this.optionalFunctionsService.GetSupportedOptionalFunctions(deviceIds);

            result = base.Ok(supportedOptionalFunctionsList);
        }
        catch (Exception ex)
        {
            // Service failures become a 500 here rather than going to the exception filter, so the
            // final debug line still logs the status.
            this.logger.LogError($"{nameof(this.GetSupportedOptionalFunctions)}() has failed. Exception: {ex}");
            result = new ObjectResult("Internal server error occored. Cannot retrieve supported optional functions.")
            {
                StatusCode = 500
            };
        }

        this.logger.LogDebug($"{nameof(this.GetSupportedOptionalFunctions)}() returned {result.StatusCode}");
        return result;
    }

    #region private section

    /// <summary>
    /// Checks license key for activation.
    /// </summary>
    /// <param name="activationList">
    /// The list with activation info.
    /// </param>
    /// <returns>
    /// True - license keys are correct, false - license keys are incorrect.
    /// </returns>
    private bool AreLicenseKeysValid(IEnumerable<ActivationInfo> activationList)
    {
        bool result = true;

        foreach (var activationInfo in activationList)
        {
            // A key passes when it parses as a licence key or as a product id, or when it is null
            // or empty; only a non-empty value matching neither form fails the whole list. One bad
            // entry stops the scan, so later entries are not checked.
            if (!LicenseUtils.IsLiceseKey(activationInfo.KeyOrProductId)
                && !LicenseUtils.IsProductId(activationInfo.KeyOrProductId)
                && !string.IsNullOrEmpty(activationInfo.KeyOrProductId))
            {
                result = false;
                break;
            }
        }

        return result;
    }

    #endregion
}
