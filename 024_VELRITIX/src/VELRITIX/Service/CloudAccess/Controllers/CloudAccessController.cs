/*
 * Exposes HTTP endpoints that read, submit, import, export and convert cloud access settings for
 * devices. Each action checks its input first, then delegates the work to ICloudAccessService and
 * wraps the return value in an action result. The class attributes require an authenticated
 * application user. Seven of the nine actions also require the admin role; GetOperations and
 * GetModel do not. Only the settings reads and Submit catch exceptions, turning them into fixed
 * 500 or 400 messages; the other actions have no try block.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.CloudAccessController;
using VELRITIX.Service.CloudAccess.Services;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Worker.CloudAccess.Controllers;
using VELRITIX.Worker.CloudAccess.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

#endregion

namespace VELRITIX.Service.CloudAccess.Controllers;

[Authorize]
[ApplicationRoute(typeof(CloudAccessServiceDescriptor))]
[UnhandledExceptionFilter(typeof(CloudAccessController))]
[OBROVIK.Utility.Common.Authentication.RoleAuthorizationAttribute(UserRoles.ApplicationUser)]
public class CloudAccessController : CloudAccessWorkerController<CloudAccessController>
{
    #region Private Fields

    /// <summary>
    /// Performs all settings logic; the controller itself only validates input and maps results to
    /// status codes.
    /// </summary>
    private readonly ICloudAccessService _cloudAccessService;
    /// <summary>
    /// Also passed to the base class; in this class only Submit logs through it.
    /// </summary>
    private readonly ILogger<CloudAccessController> _logger;

    #endregion

    #region Constructors

    /// <summary>
    /// The request container, worker service and logger are handed to CloudAccessWorkerController,
    /// so the base class shares these instances.
    /// </summary>
    public CloudAccessController(ICloudAccessService cloudAccessService, IRequestContainer requestContainer, ILogger<CloudAccessController> logger, ICloudAccessWorkerService workerService)
        : base(requestContainer, workerService, logger)
    {
        _cloudAccessService = cloudAccessService;
        _logger = logger;
    }

    #endregion

    #region Web Api

    [HttpGet]
    [Route("devices/{deviceId}/settings-list")]
    [Produces(typeof(int))]
    [Versions("v3.3")]
    [DeviceStatusAttribute("deviceId", true, false, false)]
    [OBROVIK.Utility.Common.Authentication.RoleAuthorizationAttribute(UserRoles.ApplicationAdmin)]
    public async Task<IActionResult> GetCloudSettingsAsync(string deviceId)
    {
        // A null, empty or whitespace id is answered with 400 before any service call.
        if (string.IsNullOrWhiteSpace(deviceId))
        {
            return new BadRequestObjectResult("Device ids cannot be empty");
        }

        try
        {
            // The caller's login comes from HttpContext.User and is passed as the service's
            // createdBy argument.
            return new OkObjectResult(await _cloudAccessService.GetCloudAccessSettings(deviceId, RequestUserService.GetUserLogin(HttpContext.User)));
        }
        catch (Exception)
        {
            // The exception is neither logged nor returned, so clients see only this fixed 500
            // message.
            return new ObjectResult("Internal server error occored. Cannot retrieve Cloud access settings.") { StatusCode = StatusCodes.Status500InternalServerError };
        }
    }

    [HttpGet]
    [Route("devices/settings-list/{deviceId}")]
    [Produces(typeof(List<CloudAccessObj>))]
    [Versions("v3.3")]
    [OBROVIK.Utility.Common.Authentication.RoleAuthorizationAttribute(UserRoles.ApplicationAdmin)]
    public IActionResult GetCloudSettingsResult(string deviceId)
    {
        if (string.IsNullOrWhiteSpace(deviceId))
        {
            return new BadRequestObjectResult("Device id not found");
        }

        try
        {
            var result = _cloudAccessService.GetCloudAccessSettingsResult(deviceId);
            // A null list from the service becomes 404; otherwise ToList copies it into the
            // response body.
            return result is null ? new NotFoundObjectResult("Cloud Access cannot be received") : new OkObjectResult(result.ToList());
        }
        catch (Exception)
        {
            return new ObjectResult("Internal server error occored. Cannot retrieve Cloud access settings items.") { StatusCode = StatusCodes.Status500InternalServerError };
        }
    }

    [HttpPost]
    [Route("devices/{deviceId}/submit")]
    [Produces(typeof(int))]
    [Versions("v3.3")]
    [OBROVIK.Utility.Common.Authentication.RoleAuthorizationAttribute(UserRoles.ApplicationAdmin)]
    [DeviceStatusAttribute("deviceId", true, false, false)]
    public async Task<IActionResult> Submit(string deviceId, [FromBody] SubmittingData submittingData)
    {
        // Only null is rejected here, so an empty or whitespace deviceId still reaches the
        // service, unlike the GET actions.
        if (deviceId is null || submittingData is null)
        {
            _logger.LogError("Cloud access submitting data cannot be null or empty");
            return new BadRequestObjectResult("Cloud access submitting data cannot be null or empty");
        }

        try
        {
            return new OkObjectResult(await _cloudAccessService.SubmitCloudAccess(deviceId, submittingData, RequestUserService.GetUserLogin(HttpContext.User)));
        }
        catch (Exception)
        {
            // Any failure during submission becomes 400 with the bare text "Invalid", not 500.
            return new BadRequestObjectResult("Invalid");
        }
    }

    [HttpPost]
    [Route("upload")]
    [Produces(typeof(CloudAccessInfo))]
    [Versions("v3.3")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [OBROVIK.Utility.Common.Authentication.RoleAuthorizationAttribute(UserRoles.ApplicationAdmin)]
    public async Task<IActionResult> UploadFile([FromForm] IFormFile file)
    {
        // A zero-length upload is treated the same as a missing file.
        if (file is null || file.Length == 0)
        {
            return new BadRequestObjectResult("No file is uploaded");
        }

        // The template call is synchronous, so this action finishes without ever awaiting.
        var model = _cloudAccessService.LoadCloudAccessTemplate(file);

        return model is null ? new BadRequestObjectResult("info is null") : new OkObjectResult(model);
    }

    [HttpPost]
    [Route("export")]
    [Produces(typeof(FileStreamResult))]
    [Versions("v3.3")]
    [OBROVIK.Utility.Common.Authentication.RoleAuthorizationAttribute(UserRoles.ApplicationAdmin)]
    public async Task<IActionResult> ExportFile([FromBody] CloudAccessInfo cloudAccessInfo)
    {
        if (cloudAccessInfo is null)
        {
            return new BadRequestObjectResult("No cloud access provided");
        }

        // The XML stream is returned uncaught and unbuffered; FileStreamResult disposes it after
        // writing the response.
        return new FileStreamResult(_cloudAccessService.SaveCloudAccessTemplate(cloudAccessInfo), "text/xml");
    }

    [HttpPost]
    [Route("operations")]
    [Produces(typeof(List<Operation>))]
    [Versions("v3.3")]
    public IActionResult GetOperations([FromBody] CloudAccessInfo cloudAccessInfo)
    {
        if (cloudAccessInfo == null)
        {
            return new BadRequestObjectResult("Cloud access cannot be null or empty");
        }
        var operations = new List<Operation>();

        // Validation runs after the null check; an invalid model gets 400 with an empty operation
        // list as its body.
        if (!ModelState.IsValid) return new BadRequestObjectResult(operations);

        // The response always holds exactly one ApplyAutomaticConfiguration operation whose
        // Parameters string is built by the service.
        operations.Add(new Operation { Type = OperationType.ApplyAutomaticConfiguration, Parameters = _cloudAccessService.GetAutomaticConfigurationCloudAccessInfo(cloudAccessInfo) });

        return new OkObjectResult(operations);
    }

    [HttpPost]
    [Route("supported")]
    [Produces(typeof(List<Operation>))]
    [Versions("v3.3")]
    public IActionResult GetModel([FromBody] IEnumerable<Operation> operations)
    {
        // A null or empty list yields 200 with a null body rather than 400.
        if (operations is null || !operations.Any()) return Ok(null);

        CloudAccessInfo cloudAccessInfo = null;

        // Only the first operation that is non-null, has non-empty Parameters and has one of the
        // two handled types is used. For example, in [device-property operation with empty
        // Parameters, ApplyAutomaticConfiguration operation with Parameters], the first is skipped
        // and the second is converted.
        foreach (var operation in operations)
        {
            if (operation is not null && !string.IsNullOrEmpty(operation.Parameters))
            {
                if (operation.Type == OperationType.ApplyAutomaticConfiguration)
                {
                    cloudAccessInfo = _cloudAccessService.GetAutomaticConfigurationModel(operation.Parameters);
                    break;
                }

                if (operation.Type == OperationType.ApplyAutomaticDevicePropertyConfiguration)
                {
                    cloudAccessInfo = _cloudAccessService.GetAutomaticConfigurationModelFromDeviceProperties(operation.Parameters);
                    break;
                }
            }
        }

        // If no operation qualified, cloudAccessInfo is still null and the response is 200 with a
        // null body.
        return Ok(cloudAccessInfo);
    }

    [HttpPost]
    [Route("devices/constraints")]
    [Produces(typeof(CloudAccessModel))]
    [Versions("v3.3")]
    [OBROVIK.Utility.Common.Authentication.RoleAuthorizationAttribute(UserRoles.ApplicationAdmin)]
    public IActionResult GetRestriction([FromBody] IEnumerable<string> deviceIds)
    {
        // An empty list is rejected like null, so GetConstraints always receives at least one id.
        if (deviceIds == null || !deviceIds.Any())
        {
            return new BadRequestObjectResult("deviceIds can not be null or empty");
        }

        return new OkObjectResult(_cloudAccessService.GetConstraints(deviceIds));
    }

    #endregion
}
