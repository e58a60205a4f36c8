/*
 * Exposes device endpoints over HTTP, with a class-level Admin role attribute that some actions
 * extend with a MODERATOR role attribute. Refresh and connection-settings actions register a
 * request with the inherited worker service and answer at once with that request's id instead of
 * the data. Read, description, tag and list actions call the injected device service, mostly
 * through the base class helpers GetResult and Get. Network-interface actions build their own
 * responses: they validate, log and map failures to 400 or 500. The memory cache is used only when
 * registering a general-info refresh, and the filter service is resolved lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Filters.Attributes;
using VELRITIX.Service.Device.Generate3DImage.Interfaces;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Worker.Device.Controllers;
using VELRITIX.Worker.Device.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.LicensedFeatureSupport.AspNetCore.Mvc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using IoC = OBROVIK.Utility.Ioc.IoC;

namespace VELRITIX.Service.Device.Controllers
{
    [Authorize]
    [ApplicationRoute(typeof(DeviceServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(DeviceController))]
    [RoleAuthorizationAttribute(UserRoles.Admin)]
    public partial class DeviceController: DeviceWorkerController<DeviceController>
    {
        /// <summary>
        /// A compile-time constant, so its value is copied into each assembly that references it
        /// rather than read from this class at run time.
        /// </summary>
        public const string DevicesExistsCacheKey = "DevicesExists";

        /// <summary>
        /// Device service set by the constructor; every read and write action below calls it.
        /// </summary>
        private readonly IDeviceService hc;

        /// <summary>
        /// Same audit log manager instance that the constructor also passes to the base controller.
        /// </summary>
        private readonly IAuditLogManager hd;

        /// <summary>
        /// Memory cache handed to the worker service when a general-info refresh is registered.
        /// </summary>
        private readonly IMemoryCache he;

        /// <summary>
        /// As a field initializer, IoC.Instance() runs during construction; the Lazy wrapper delays
        /// creating the value until filterService is first read.
        /// </summary>
        private readonly Lazy<IDeviceFilterService> hf = IoC.Instance()
                                                                    .GetLazy<IDeviceFilterService>();

        /// <summary>
        /// Reading this property forces the lazy value on first access and returns the same
        /// instance afterwards.
        /// </summary>
        protected IDeviceFilterService filterService
        {
            get
            {
                return hf.Value;
            }
        }

        /// <summary>
        /// Only deviceService, auditLogSessionManager and memoryCache are kept here; the request
        /// container, worker service and logger go to the base class.
        /// </summary>
        public DeviceController(IDeviceService deviceService, IDeviceWorkerService workerService,
                                 IRequestContainer requestContainer, ILogger<DeviceController> _logger,
                                 IAuditLogManager auditLogSessionManager, 
                                 IMemoryCache memoryCache)
            : base(requestContainer, workerService, _logger, auditLogSessionManager)
        {
            hc = deviceService;
            hd = auditLogSessionManager;
            he = memoryCache;
        }

        /// <summary>
        /// Starts an asynchronous refresh of one device's general info instead of returning the
        /// info itself.
        /// </summary>
        [HttpPost]
        [Route("devices/{deviceId}/general-info/refresh")]
        [Produces(typeof(int?))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> RefreshGeneralInfo(string deviceId)
        {
            // The response body is the worker request id (int?), which the caller keeps to track
            // the refresh; the cache is passed along with the device id.
            var requestId = await workerService.RegisterRECRequest(deviceId, he)
                          .ConfigureAwait(false);

            return Ok(requestId);
        }

        /// <summary>
        /// Full synchronous refresh of device statuses
        /// </summary>
        /// <response code="200">The request is processed successfully</response>
        [HttpPost]
        [Route("devices/status/refresh")]
        [Produces(typeof(int?))]
        [Versions("v1.7")]
        [DeviceStatus("deviceIds")]
        public async Task<IActionResult> RefreshDeviceStatuses([FromBody] [Required] string[] deviceIds)
        {
            // All ids go into one registration, so the whole batch gets a single request id.
            var requestId = await workerService.RegisterCMRequest(deviceIds)
                          .ConfigureAwait(false);

            return Ok(requestId);
        }

        /// <summary>
        /// Get device statuses
        /// </summary>
        /// <response code="200">The request is processed successfully</response>
        [HttpPost]
        [Route("devices/columns/info")]
        [Produces(typeof(IDictionary<string, DeviceStatus>))]
        [Versions("v1.7")]
        [DeviceStatusFromObject("deviceStatuses")]
        public async Task<IActionResult> GetDeviceStatuses([FromBody] GetDeviceStatusesRequest deviceStatuses)
        {
            // One GetStatus task is started per id and all are awaited together. Task.WhenAll
            // returns results in input order, not completion order, so statuses[i] belongs to
            // DeviceIds[i].
            var statuses = await Task.WhenAll(deviceStatuses.DeviceIds.Select(hc.GetStatus).ToList())
                                   .ConfigureAwait(false);

            // Pairs each id with its status by index, e.g. ids ["a","b"] give {"a": statuses[0],
            // "b": statuses[1]}. A repeated id makes ToDictionary throw ArgumentException, because
            // keys must be unique.
            return Ok(deviceStatuses.DeviceIds.Select((deviceId, index) => new
                                                                          {
                                                                              deviceId,
                                                                              status = statuses[index]
                                                                          })
                                  .ToDictionary(deviceData => deviceData.deviceId, 
                                                deviceData => deviceData.status));
        }

        /// <summary>
        /// Gets general information
        /// </summary>
        /// <response code="200">The request is processed successfully</response>
        [HttpGet]
        [Route("devices/{deviceId}/general-info")]
        [Produces(typeof(DeviceProperties))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        public Task<IActionResult> GetGeneralInfo(string deviceId)
        {
            return GetResult(() => hc.GetDeviceProperties(deviceId));
        }

        /// <summary>
        /// Gets the Device Alert Log (last 256 elements) with time order descending (from the newest to oldest)
        /// </summary>
        /// <returns>Alerts list</returns>
        /// <response code="200">The request is processed successfully</response>
        [HttpGet]
        [Route("devices/{deviceId}/alerts/log")]
        [Produces(typeof (IEnumerable<DeviceAlertViewModel>))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        public Task<IActionResult> GetAlerts(string deviceId)
        {
            return GetResult(() => hc.GetDeviceAlerts(deviceId));
        }

        /// <summary>
        /// Gets the Device Active Alert Log (last 16 elements) with time order descending (from the newest to oldest)
        /// </summary>
        /// <returns>Active Alerts list</returns>
        /// <response code="200">The request is processed successfully</response>
        [HttpGet]
        [Route("devices/{deviceId}/active-alerts/log")]
        [Produces(typeof(IEnumerable<ActiveDeviceAlertViewModel>))]
        [Versions("v1.4")]
        [DeviceStatus("deviceId")]
        public Task<IActionResult> GetActiveAlerts(string deviceId)
        {
            return GetResult(() => hc.GetActiveDeviceAlerts(deviceId));
        }

        /// <summary>
        /// Gets all certificates
        /// </summary>
        /// <returns>All certificates</returns>
        /// <response code="200">The request is processed successfully</response>
        [HttpGet]
        [Route("devices/{deviceId}/certificates/")]
        [Produces(typeof(IEnumerable<DeviceCertificate>))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public Task<IActionResult> GetCertificates(string deviceId)
        {
            return GetResult(() => hc.GetDeviceCertificates(deviceId));
        }

        /// <summary>
        /// Update Device Description
        /// </summary>
        /// <response code="200">The request is processed successfully</response>
        [HttpPut]
        [Route("devices/{deviceId}/description")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public Task<IActionResult> UpdateDescription([FromRoute] string deviceId, [FromQuery] string description)
        {
            return Get(() => hc.UpdateDeviceDescription(deviceId, description));
        }

        /// <summary>
        /// Registers an update of the device's connection parameters with the worker and returns
        /// the request id, not the applied settings.
        /// </summary>
        [HttpPut]
        [Route("devices/{deviceId}/connection-settings")]
        [Produces(typeof(OkResult))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId", true, true)]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public async Task<IActionResult> UpdateConnectionSettings(string deviceId, [FromBody] DeviceConnectionParams connectionParams)
        {
            var requestId = await workerService.RegisterURCSRequest(deviceId, connectionParams)
                          .ConfigureAwait(false);
            return Ok(requestId);
        }

        /// <summary>
        /// Registers a read of the connection settings with the worker; the body is the request id,
        /// which the caller uses to fetch the outcome later.
        /// </summary>
        [HttpGet]
        [Route("devices/{deviceId}/connection-settings")]
        [Produces(typeof(DeviceConnectionParams))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public async Task<IActionResult> GetConnectionSettings(string deviceId)
        {
            var requestId = await workerService.RegisterDCSRequest(deviceId)
                          .ConfigureAwait(false);

            return Ok(requestId);
        }

        /// <summary>
        /// Gets Device Management Network Interface Connection Settings
        /// </summary>
        [HttpGet]
        [Route("devices/{deviceId}/network-interface-settings")]
        [Produces(typeof(DeviceNetworkInterfacesSettings))]
        [Versions("v1.8")]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public IActionResult GetNetworkInterfaceSettings(string deviceId)
        {
            // The device id is passed through LogProtector.Hash before it is written, so the raw
            // id does not appear in the debug log.
            logger.LogDebug($"GetNetworkInterfaceSettings(): DeviceId = {LogProtector.Hash(deviceId)}");

            // Reads the settings through the service method that excludes passwords, so stored
            // passwords are not returned in this response.
            var niSettings = hc.GetNetworkInterfaceSettingsWithoutPasswords(deviceId);

            // The null check runs first, and || short-circuits, so Count is never read on a null
            // result. An empty interface list is treated as a failed read too and yields 500, not
            // an empty 200.
            if (niSettings == null || niSettings.NetworkInterfaces.Count < 1)
            {
                logger.LogError("GetNetworkInterfaceSettings(): Getting settings from a DB failed");

                return new ObjectResult("Getting Device Network Interface Connection Settings failed")
                       {
                           StatusCode = 500
                       };
            }

            logger.LogDebug("GetNetworkInterfaceSettings(): Getting Device Network Interface Connection Settings successful");
            // An ObjectResult with no StatusCode set is sent as 200 with the settings as the body.
            return new ObjectResult(niSettings);
        }

        /// <summary>
        /// Sets Device Management Network Interface Connection Settings
        /// </summary>
        [HttpPut]
        [Route("devices/{deviceId}/network-interface-settings")]
        [Produces(typeof(OkResult))]
        [Versions("v1.8")]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public IActionResult UpdateNetworkInterfaceSettings(string deviceId, [FromBody] DeviceNetworkInterfacesSettings niSettings)
        {
            logger.LogDebug($"UpdateNetworkInterfaceSettings(): DeviceId - {LogProtector.Hash(deviceId)}, Settings: [{string.Join("], [", niSettings)}]");

            // The body is rejected when it is missing, when it lists no interfaces, or when any
            // interface has no MAC address, before anything reaches the store.
            if (niSettings == null || niSettings.NetworkInterfaces.Count() < 1 || niSettings.NetworkInterfaces.Any(x => string.IsNullOrEmpty(x.MacAddress)))
            {
                logger.LogWarning("UpdateNetworkInterfaceSettings(): Operation failed: invalid request params");
                return new BadRequestObjectResult("Invalid request params");
            }

            // Exactly one interface must be marked as used. With zero or two used, the
            // request is refused, so the device never ends up with an ambiguous communication
            // path.
            if (niSettings.NetworkInterfaces.Where(x => x.IsUsed == true).Count() != 1)
            {
                logger.LogWarning("UpdateNetworkInterfaceSettings(): One network interface should be used to communicate with the device");
                return new BadRequestObjectResult("One network interface should be used to communicate with the device");
            }

            // The service reports success as a bool; false is mapped to 500, since the request
            // itself already passed validation.
            if (!hc.UpdateNetworkInterfaceSettings(deviceId, niSettings))
            {
                logger.LogWarning("UpdateNetworkInterfaceSettings(): Saving settings to the DB failed");
                return new ObjectResult("Updating was failed")
                       {
                           StatusCode = 500
                       };
            }

            logger.LogDebug("UpdateNetworkInterfaceSettings(): Updating Device Network Interface Connection Settings successful");
            return Ok();
        }

        [HttpPut]
        [Route("devices/{deviceId}/tags")]
        [Produces(typeof(OkResult))]
        [Versions("v1.8")]
        [DeviceStatus("deviceId")]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public async Task<IActionResult> UpdateTags(string deviceId, [FromBody] DeviceTags tags, int tagsOperationType)
        {
            // The service returns a success flag, the tag result and a status code as one tuple;
            // tagsOperationType is passed through as a raw int.
            var (isSuccess, tagsResult, statusCode) = await hc.UpdateTags(deviceId, tags, tagsOperationType);

            if (!isSuccess)
            {
                // Only a failure carrying 422 gets special handling; other failures and all
                // successes fall through to the plain Get call.
                if (statusCode == 422)
                {
                    // The tuple is wrapped by Get like on the normal path, then the ObjectResult's
                    // status is overwritten with 422 (UnprocessableEntity) so the client sees the
                    // validation status instead of the helper's default.
                    var result = Get(() => (isSuccess, tagsResult, statusCode));
                    ((ObjectResult)result.Result).StatusCode = (int)HttpStatusCode.UnprocessableEntity;

                    return result.Result;
                }
            }
            return await Get(() => (isSuccess, tagsResult, statusCode));
        }

        /// <summary>
        /// Gets the devices.
        /// </summary>
        /// <returns>The collection of all devices.</returns>  
        /// <response code="200">The device preview list</response>
        [HttpGet]
        [Route("devices")]
        [Produces(typeof(IEnumerable<VELRITIX.Utility.DomainModel.DeviceList.DeviceRow>))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetDevices([FromQuery] int viewId)
        {
            // Typed as object so both branches of the conditional below can share one
            // IActionResult type.
            object result = await hc.GetDevices(viewId);
            // A null result from the service becomes an empty 400; any other result, including an
            // empty list, is returned as 200.
            return result == null ? StatusCode((int) HttpStatusCode.BadRequest) : (IActionResult) new ObjectResult(result);
        }
    }
}
