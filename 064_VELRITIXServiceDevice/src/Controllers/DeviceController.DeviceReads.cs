using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.Service.Device.Common.ActionResults;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Filters.Attributes;
using VELRITIX.Service.Device.Services.Abstract;
using VELRITIX.Utility.Communication;
using VELRITIX.Utility.Communication.Importer;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.RequestModels;
using VELRITIX.Worker.Device.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Common.ExceptionHandling;
using OBROVIK.Utility.DomainModel.ErrorHandling;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.EventBase.Events;
using OBROVIK.Utility.FileStorage;
using Newtonsoft.Json;

namespace VELRITIX.Service.Device.Controllers
{
    public partial class DeviceController : DeviceWorkerController<DeviceController>
    {
        /// <summary>
        /// Get device image
        /// </summary>
        /// <response code="200">Image</response>
        [HttpGet, Route("devices/{deviceId}/image")]
        [Produces(typeof(FileStream))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> GetImage(string deviceId)
        {
            var fileStorageResult = await GetServiceProvider<OBROVIK.Utility.FileStorage.IFileStorage>()
                .Download(deviceId);

            return new FileStreamResult(fileStorageResult.Item1, fileStorageResult.Item2);
        }


        /// <summary>
		/// Get devices list
		/// </summary>
		/// <param name="viewId">Id of the view where display selected devices</param>
		/// <param name="request">Parameters for filtering or searching</param>
		/// <response code="422">Validation error. See "details" for validation results</response>
        [HttpPost, Route("devices/{viewId}")]
        [Produces(typeof(DevicePage))]
        [Versions("v1.7")]
        public async Task<IActionResult> GetDevices(int viewId, [FromBody] GetDevicesRequest request)
        {
            if (!request.IsValid())
            {
                logger.LogWarning($"GetDevices(): Unable to load devices: invalid request parameters");

                return BadRequest("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting devices. PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            var customization = GetCustomizationId();
            var page = await hc.GetDevices(viewId, request, customization);

            logger.LogDebug($"GetDevices(): {page.Rows.Count()} devices found (TotalNumber = {page.TotalNumber}). PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            return new ObjectResult(page);
        }


        /// <summary>
        /// Get devices list filtered by viewId and sorted by fixViewId
        /// </summary>
        /// <param name="viewId">Id of the view where display selected devices</param>
        /// <param name="request">Parameters for filtering or searching</param>
        /// <response code="422">Validation error. See "details" for validation results</response>
        [HttpPost, Route("devices/fixview/{viewId}")]
        [Produces(typeof(DevicePage))]
        [Versions("v1.7")]
        public async Task<IActionResult> GetDevicesByFixViewId(int viewId, [FromBody] GetDevicesRequest request)
        {
            if (!request.IsValid())
            {
                logger.LogWarning($"GetDevices(): Unable to load devices: invalid request parameters");

                return BadRequest("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting devices. PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            var customization = GetCustomizationId();
            var page = await hc.GetDevicesForFixView(viewId, request, customization);

            logger.LogDebug($"GetDevices(): {page.Rows.Count()} devices found (TotalNumber = {page.TotalNumber}). PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            return new ObjectResult(page);
        }

        /// <summary>
        /// Get devices list filtered by the specific displayed columns. Then they are displayed if they are visible.
        /// </summary>
        /// <param name="viewId">Id of the view where display selected devices</param>
        /// <param name="request">Parameters for filtering or searching</param>
        /// <response code="422">Validation error. See "details" for validation results</response>
        [HttpPost, Route("devices/{viewId}/selected-columns")]
        [Produces(typeof(DevicePage))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetDevices(int viewId, [FromBody] GetDevicesWithSpecificColumnsRequest request)
        {
            if (!request.IsValid())
            {
                logger.LogWarning($"GetDevices(): Unable to load devices: invalid request parameters");

                return BadRequest("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting devices. PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            var customization = GetCustomizationId();
            var page = await hc.GetDevices(viewId, request, customization);

            logger.LogDebug($"GetDevices(): {page.Rows.Count()} devices found (TotalNumber = {page.TotalNumber}). PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            return new ObjectResult(page);
        }

        /// <summary>
		/// Get deleted devices list
		/// </summary>
		/// <param name="request">Parameters for filtering or searching</param>
		/// <response code="422">Validation error. See "details" for validation results</response>
        [HttpPost, Route("devices/deleted")]
        [Produces(typeof(DevicePage))]
        [Versions("v0.8")]
        [RoleAuthorization(UserRoles.Administrator)]
        public IActionResult GetDeletedDevices([FromBody] GetDevicesRequest request)
        {
            if (!request.IsValid())
            {
                logger.LogWarning($"GetDevices(): Unable to load deleted devices: invalid request parameters");

                return BadRequest("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting deleted devices. PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            var customization = GetCustomizationId();
            var page = hc.GetDeletedDevices(request, customization);

            logger.LogDebug($"GetDevices(): {page.Rows.Count()} deleted devices found (TotalNumber = {page.TotalNumber}). PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            return new ObjectResult(page);
        }

        /// <summary>
        /// Get devices list with all columns.
        /// </summary>
        /// <param name="viewId">Id of the view where display selected devices</param>
        /// <param name="request">Parameters for filtering or searching</param>
        /// <response code="422">Validation error. See "details" for validation results</response>
        [HttpPost, Route("devices/{viewId}/all-columns")]
        [Produces(typeof(DevicePage))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetDevicesAllColumns(int viewId, [FromBody] GetDevicesRequest request)
        {
            if (!request.IsValid())
            {
                logger.LogWarning($"GetDevices(): Unable to load devices: invalid request parameters");

                return BadRequest("Loading devices was failed. Invalid request parameters.");
            }

            logger.LogDebug($"GetDevices(): Getting devices. PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            var customization = GetCustomizationId();

            var page = await hc.GetDevicesAllColumns(viewId, request, customization);

            logger.LogDebug($"GetDevices(): {page.Rows.Count()} devices found (TotalNumber = {page.TotalNumber}). PageNumber = {request.PageNumber}, DevicesPerPage = {request.DevicesPerPage}");

            return new ObjectResult(page);
        }

        /// <summary>
        /// Get device toners log
        /// </summary>
        /// <response code="200">Toners history successfully sent. Has no content if history is empty. </response>
        [HttpGet, Route("devices/{deviceId}/toners/log")]
        [Produces(typeof(List<Toners>))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> GetTonersHistory(string deviceId, [FromQuery] DataRange range)
        {
            var tonersHistory = hc.GetTonerHistory(deviceId, range);

            logger.LogDebug($"GetTonersHistory(): {tonersHistory.Count()} toners log found.");

            return NoPageResult(tonersHistory);
        }

        /// <summary>
        /// Get device counters log
        /// </summary>
        /// <response code="200">Counters history successfully sent. Has no content if history is empty. </response>
        [HttpGet, Route("devices/{deviceId}/counters/log")]
        [Produces(typeof(List<DeviceCounters>))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> GetDeviceCountersHistory(string deviceId, [FromQuery] DataRange range)
        {
            var countersHistory = hc.GetDeviceCountersHistory(deviceId, range);

            logger.LogDebug($"GetDeviceCountersHistory(): {countersHistory.Count()} counters log found.");

            return NoPageResult(countersHistory);
        }

        /// <summary>
        /// Get Device Properties Requested by Device Ids
        /// </summary>
        /// <param name="request">Device Property Request</param>
        /// <response code="200">Device Properties Loaded</response>
        /// <response code="400">Cannot load Device Properties. Some of parameters are not specified or invalid.</response>
        [HttpPost, Route("devices/properties")]
        [Produces(typeof(IEnumerable<PropertyRow>))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetDeviceProperties([FromBody] DevicePropertiesRequest request)
        {
            var devices = hc.GetDeviceProperties(request.DeviceIds, request.Properties);

            logger.LogDebug($"GetDeviceProperties(): {devices.Count()} properties found.");

            return NoPageResult(devices);
        }

        /// <summary>
        /// Get Device Base Densetu Info Requested by Device Ids
        /// </summary>
        /// <param name="deviceIds">UUIDs of devices</param>
        /// <response code="200">Devices Base Info Loaded</response>
        /// <response code="400">Cannot load Devices Base Info. Some of parameters are not specified or invalid.</response>
        [HttpPost, Route("devices/baseinfo")]
        [Produces(typeof(IEnumerable<DeviceBaseInfoLight>))]
        [Versions("v0.8")]
        [DeviceStatus("deviceIds")]
        public async Task<IActionResult> GetDeviceBaseInfo([FromBody] IEnumerable<string> deviceIds)
        {

            var devices = hc.GetDeviceBaseInfoLight(deviceIds);

            logger.LogDebug($"GetDeviceBaseInfo(): {devices.Count()} base info found.");

            return NoPageResult(devices);
        }

        /// <summary>
        /// Get Devices Base Info with specified ViewId
        /// </summary>
        /// <param name="viewId">Id of the view where displayed devices</param>
		/// <response code="422">Validation error. See "details" for validation results</response>
        [HttpGet, Route("devices/baseinfo/view")]
        [Produces(typeof(IEnumerable<DeviceBaseInfoLight>))]
        [Versions("v0.8")]
        [ValidateView("viewId")]
        public async Task<IActionResult> GetViewDeviceBaseInfo([Required][FromQuery] int viewId)
        {
            var devices = await hc.GetDeviceBaseInfoLight(viewId);

            logger.LogDebug($"GetViewDeviceBaseInfo(): {devices.Count()} base info found.");

            return NoPageResult(devices);
        }

        /// <summary>
        /// Get grouped Devices Base Densetu Info Requested by Device Ids
        /// </summary>
        /// <param name="deviceIds">UUIDs of devices</param>
        /// <param name="groupType">Type of grouping</param>
        /// <response code="200">Devices Base Info Loaded</response>
        /// <response code="400">Cannot load Devices Base Info. Some of parameters are not specified or invalid.</response>
        [HttpPost, Route("devices/baseinfo/grouped")]
        [Produces(typeof(IEnumerable<GroupedDevicesBaseInfoLight>))]
        [Versions("v0.8")]
        [DeviceStatus("deviceIds")]
        public async Task<IActionResult> GetDevicesGroupedInfo([Required][FromBody] IEnumerable<string> deviceIds, [FromQuery] GroupType groupType = GroupType.ClusterName)
        {

            var devices = hc.GetDeviceGroupedInfoLight(deviceIds, groupType);

            logger.LogDebug($"GetDeviceCountersHistory(): {devices.Count()} counters log found.");

            return NoPageResult(devices);
        }

        [HttpGet, Route("devices/baseinfo/all")]
        [Produces(typeof(IEnumerable<DeviceBaseInfoLight>))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetDeviceBaseInfo()
        {
            var devices = hc.GetDeviceBaseInfoLight();

            logger.LogDebug($"GetDeviceBaseInfo(): {devices.Count()} base info found.");

            return NoPageResult(devices);
        }

        [HttpGet, Route("devices/baseinfo/jalrovik/online")]
        [Produces(typeof(IEnumerable<DeviceBaseInfoLight>))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetDeviceJalrovikOnlineBaseInfo()
        {
            var devices = hc.GetDeviceJalrovikOnlineBaseInfo();

            logger.LogDebug($"GetDeviceBaseInfo(): {devices.Count()} base info found.");

            return NoPageResult(devices);
        }

        /// <summary>
        /// Get Device Home Page
        /// </summary>
        /// <param name="deviceId">UUID of the device</param>
        /// <response code="200">Home Page Loaded</response>
        /// <response code="400">Cannot load Home Page. Some of parameters are not specified or invalid</response>
        [HttpGet, Route("devices/homepage")]
        [Produces(typeof(DeviceHomePage))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId")]
        [RoleAuthorization(UserRoles.Administrator)]
        public async Task<IActionResult> GetDeviceHomePage([Required][FromQuery] string deviceId)
        {
            return NoPageResult(await hc.GetDeviceHomePage(deviceId));
        }

        /// <summary>
        /// Get Device Supported Functionality (featureSupportId)
        /// </summary>
        /// <param name="deviceIds">List of UUIDs of devices</param>
        [HttpPost, Route("devices/supported-functionality")]
        [Produces(typeof(List<DeviceSupportedFunctionality>))]
        [Versions("v1.7")]
        [DeviceStatus("deviceIds")]
        [RoleAuthorization(UserRoles.Client)]
        public IActionResult GetDeviceSupportedFunctionality([FromBody][Required] IEnumerable<string> deviceIds)
        {
            return new ObjectResult(filterService.GetDeviceSupportedFunctionality(deviceIds));
        }

        /// <summary>
        /// Get Device Supported Functionality (featureSupportId) of devices in a specific view
        /// </summary>
        [HttpGet, Route("devices/supported-functionality/{viewId}")]
        [Produces(typeof(MultipleDevicesSupportedFunctionality))]
        [Versions("v1.0")]
        [RoleAuthorization(UserRoles.Client)]
        public async Task<IActionResult> GetViewSupportedFunctionality([FromRoute] int viewId)
        {
            return new ObjectResult(await hc.GetSupportedFunctionality(viewId));
        }

        /// <summary>
        /// Get Device Alerts Requested by Device Id
        /// </summary>
        /// <param name="deviceId">UUID of the device</param>
        /// <response code="200">Device Alerts Loaded</response>
        [HttpGet]
        [Versions("v0.9")]
        [Route("devices/{deviceId}/alerts")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> GetDeviceAlerts([FromRoute] string deviceId)
        {
            var result = hc.GetCurrentDeviceAlerts(deviceId);

            logger.LogDebug($"GetDeviceAlerts(): {result.Count()} alerts found.");

            return NoPageResult(result);
        }

        /// <summary>
        /// Get Device Counters Requested by Device Id
        /// </summary>
        /// <param name="deviceId">UUID of the device</param>
        /// <response code="200">Device Counters Loaded</response>
        [HttpGet]
        [Route("devices/{deviceId}/counters")]
        [Produces(typeof(DeviceCounters))]
        [Versions("v0.8", "v0.9")]
        public async Task<IActionResult> GetCounters(string deviceId)
        {
            var counters = hc.GetDeviceCounters(deviceId);

            return NoPageResult(counters);
        }

        /// <summary>
        /// Get Device Consumables Requested by Device Id (Only for Administrators)
        /// </summary>
        /// <param name="deviceId">UUID of the device</param>
        /// <response code="200">Device Counters Loaded</response>
        [HttpGet]
        [Versions("v0.9")]
        [Route("devices/{deviceId}/consumables")]
        [RoleAuthorization(UserRoles.Administrator)]
        public async Task<IActionResult> GetDeviceConsumables([FromRoute] string deviceId)
        {
            var consumables = hc.GetCurrentDeviceConsumables(deviceId);

            logger.LogDebug($"GetDeviceConsumables(): {(consumables == null ? 0 : 1)} consumables found.");

            return NoPageResult(consumables);
        }

        /// <summary>
        /// Check if devices exists in view.
        /// </summary>
        [HttpGet, Route("devices/exists")]
        [Versions("v0.9")]
        public IActionResult DevicesExists()
        {
            if (!he.TryGetValue(DevicesExistsCacheKey, out object result))
            {
                result = hc.DevicesExists();
                he.Set(DevicesExistsCacheKey, result, TimeSpan.FromSeconds(5));
            }

            return Ok(result);
        }

        /// <summary>
        /// Upload and parse csv file (base auth settings)
        /// </summary>
        /// <response code="200">File successfully validated. The validation result is contained in the response body</response>
        /// <response code="400">Bad request. Unable to validate a file</response>
        /// <response code="403">Access denied</response>
        [HttpPost, Route("devices/parse")]
        [Versions("v3.2")]
        [Produces(typeof(UploadFileResponse<DeviceAdminAuthCsvColumnType>))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> ImportDeviceUserMapFile([Required][FromForm(Name = "file")] IFormFile file)
        {
            var result = await hc.ImportAdminPasswords(file);

            logger.LogDebug($"ImportDeviceUserMapFile(): File processed.");

            return new ObjectResult(result);
        }
        
    }
}
