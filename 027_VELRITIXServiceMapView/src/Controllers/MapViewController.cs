/*
 * Exposes HTTP endpoints for maps: listing, creating and deleting maps, uploading and serving
 * background images, reading and editing map options, and placing, moving and removing devices.
 * Each action checks simple input, delegates to IMapViewService and turns known exception types
 * into 400 or 404 responses carrying a label key or the exception message. Adding or moving a
 * device first passes the device id through IDeviceFilterService. Uploading an image returns an id
 * string, and EditMapBackground takes such an id in its query string.
 */
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.MapView.Services;
using VELRITIX.Utility.DomainModel.MapView;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Users.Enums;
using ConstraintException = System.Data.ConstraintException;

namespace VELRITIX.Service.MapView.Controllers;

/// <summary>
/// Every action needs the class-level Customer role, and each action that changes data also carries
/// a Chief role attribute. Read actions have no role attribute of their own.
/// </summary>
[Authorize]
[ApplicationRoute(typeof(MapViewDescriptor))]
[RoleAuthorization(UserRoles.Customer)]
[UnhandledExceptionFilter(typeof(MapViewController))]
public class MapViewController : Controller
{
    /// <summary>
    /// Filled once in the constructor from dependency injection and only read afterwards. ASP.NET
    /// Core creates a controller per request, while these services are shared singletons.
    /// </summary>
    private ILogger<MapViewController> m_Logger { get; set; }

    private IMapViewService m_MapViewService { get; set; }
    private IDeviceFilterService m_DeviceFilterService { get; set; }


    public MapViewController(ILogger<MapViewController> logger, IMapViewService service, IDeviceFilterService deviceFilterService)
    {
        m_Logger = logger;
        m_MapViewService = service;
        m_DeviceFilterService = deviceFilterService;
    }


    /// <summary>
    ///     Gets all maps.
    /// </summary>
    /// <returns>List of maps.</returns>
    [HttpGet]
    [Route("maps")]
    [Produces(typeof(IEnumerable<MapListInfo>))]
    [VersionsAttribute(new[] { "v1.2" })]
    public IActionResult GetMapList()
    {
        // The service result is returned as it is, so an empty list yields 200 with an empty
        // array.
        var list = m_MapViewService.GetMapList();
        return Ok(list);
    }

    /// <summary>
    ///     Uploads a background image
    /// </summary>
    /// <return>Returns a background image Id</return>
    [HttpPost]
    [Route("background")]
    [Produces(typeof(string))]
    [VersionsAttribute(new[] { "v1.2" })]
    [RoleAuthorization(UserRoles.Chief)]
    public async Task<IActionResult> UploadBackgroundImage(IFormFile backgroundImage)
    {
        // The null check must run first, because reading Length on a missing form file would
        // throw. A missing file and a zero-byte file both get the empty-file label.
        if (backgroundImage == null || backgroundImage.Length == 0)
        {
            m_Logger.LogError("UploadBackgroundImage file is null or empty");
            return BadRequest("LBL_MAP-VIEW_UPLOAD-ERROR-EMPTY");
        }

        // Length counts bytes, so a file of exactly 5,345,280 bytes passes and one byte more is
        // rejected before any stream is opened.
        if (backgroundImage.Length > 5345280)
        {
            m_Logger.LogError($"UploadBackgroundImage size ({backgroundImage.Length}) > 5mb");
            return BadRequest("LBL_MAP-VIEW_UPLOAD-ERROR-TOO-LARGE");
        }
        
        // The using declaration disposes the stream when the method ends, which is after the
        // awaited upload has finished reading it.
        using var stream = backgroundImage.OpenReadStream();

        // NotSupportedException gets its own label, and every other exception from the upload
        // becomes a generic 400. No upload failure leaves this action as an unhandled exception.
        try
        {
            var bgImageId = await m_MapViewService.UploadBackgroundImage(stream, backgroundImage.FileName);
            return Ok(bgImageId);
        }
        catch (NotSupportedException e)
        {
            m_Logger.LogError(e, "UploadBackgroundImage invalid format");
            return BadRequest("LBL_MAP-VIEW_UPLOAD-ERROR-NOT-SUPPORTED");
        }
        catch (Exception e)
        {
            m_Logger.LogError(e, "UploadBackgroundImage error");
            return BadRequest("LBL_MAP-VIEW_UPLOAD-ERROR");
        }
    }

    /// <summary>
    ///     Creates a new map
    /// </summary>
    /// <returns>Returns map id</returns>
    [HttpPost]
    [Route("maps")]
    [Produces(typeof(int))]
    [VersionsAttribute(new[] { "v1.2" })]
    [RoleAuthorization(UserRoles.Chief)]
    public async Task<IActionResult> CreateMap([FromBody] MapOptions request)
    {
        if (!ModelState.IsValid) return BadRequest(ModelState.ToString());

        try
        {
            // The creating user's login is read from the request's claims principal and passed to
            // the service with the options.
            var mapId = await m_MapViewService.CreateMap(request, RequestUserService.GetUserLogin(HttpContext.User));
            return Ok(mapId);
        }
        catch (ConstraintException e)
        {
            m_Logger.LogError(e, "EditMapOptions error");
            return BadRequest("LBL_MAP-VIEW_UPLOAD-MAP_MAP-NAME_VALIDATION-MESSAGE");
        }
        catch (NotSupportedException e)
        {
            m_Logger.LogError(e, "CreateMap error");
            return BadRequest(e.Message);
        }
    }

    /// <summary>
    ///     Retrieves background image by map id
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <returns>Returns background image</returns>
    [HttpGet]
    [Route("maps/{mapId}/background")]
    [Produces(typeof(FileContentResult))]
    [VersionsAttribute(new[] { "v1.2" })]
    public async Task<IActionResult> GetBackground(int mapId)
    {
        try
        {
            var mapBackground = await m_MapViewService.GetBackground(mapId);
            // When the stored content type is null, the response falls back to image/jpg.
            return File(mapBackground.Content, mapBackground.ContentType ?? "image/jpg");
        }
        catch (Exception e) when (e is FileNotFoundException or MapNotFoundException)
        {
            m_Logger.LogError(e, "GetBackground error");
            return NotFound(e.Message);
        }
    }


    /// <summary>
    ///     Edits map's background image
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="backgroundImageId">Background image id</param>
    [HttpPut]
    [Route("maps/{mapId}/background")]
    [Produces(typeof(string))]
    [VersionsAttribute(new[] { "v1.2" })]
    [RoleAuthorization(UserRoles.Chief)]
    public async Task<IActionResult> EditMapBackground(int mapId, [FromQuery] string backgroundImageId)
    {
        try
        {
            // ArgumentNullException and ArgumentOutOfRangeException derive from ArgumentException,
            // so they also produce 404 here.
            await m_MapViewService.EditMapBackground(mapId, backgroundImageId);
            return Ok();
        }
        catch (ArgumentException e)
        {
            m_Logger.LogError(e, "EditMapBackground error");
            return NotFound(e.Message);
        }
    }

    /// <summary>
    ///     Deletes map by map id
    /// </summary>
    /// <param name="mapId">Map id</param>
    [HttpDelete]
    [Route("maps/{mapId}")]
    [Produces(typeof(string))]
    [VersionsAttribute(new[] { "v1.2" })]
    [RoleAuthorization(UserRoles.Chief)]
    public IActionResult DeleteMap(int mapId)
    {
        // Ids of zero or below are rejected before the service runs, so a request for map 0 gets
        // 400 rather than 404.
        if (mapId <= 0) return BadRequest("A map id cannot be less or equal to 0");
        try
        {
            m_MapViewService.DeleteMap(mapId);
            m_Logger.LogDebug($"Map {mapId} was deleted");

            return Ok();
        }
        catch (ArgumentException ex)
        {
            m_Logger.LogError(ex, "DeleteMap error");

            return NotFound(ex.Message);
        }
    }


    /// <summary>
    ///     Gets all devices with coordinates.
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <returns>
    ///     See <see cref="DeviceOnMap" />.
    /// </returns>
    [HttpGet]
    [Route("maps/{mapId}/devices")]
    [Produces(typeof(List<DeviceOnMap>))]
    [VersionsAttribute(new[] { "v1.2" })]
    public IActionResult GetDevicePositions(int mapId)
    {
        // The map id goes to the service unchecked, and nothing here catches what the service
        // throws.
        var devices = m_MapViewService.GetDevices(mapId);
        return Ok(devices);
    }

    /// <summary>
    ///     Adds a device at specified map.
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="request">See <see cref="DeviceCoordinates" />.</param>
    /// <returns>Ok</returns>
    [HttpPost]
    [Route("maps/{mapId}/devices")]
    [Produces(typeof(OkResult))]
    [VersionsAttribute(new[] { "v1.2" })]
    [RoleAuthorization(UserRoles.Chief)]
    public IActionResult AddDevice(int mapId, [FromBody] DeviceCoordinates request)
    {
        // The single device id is wrapped in an array for the filter. A non-empty returned string
        // means the device is rejected, and that string becomes the 400 body.
        var filteredDevices = m_DeviceFilterService.FilterDevices(new string[] { request.DeviceId }, true, true, true);
        if (!string.IsNullOrEmpty(filteredDevices)) return BadRequest(filteredDevices);
        // This call has no try block, so service exceptions leave the action instead of becoming
        // 404 as they do in EditDevicePosition.
        m_MapViewService.AddDevice(mapId, request);
        return Ok();
    }

    /// <summary>
    ///     Changes device's coordinates on specific map.
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="request">See <see cref="DeviceCoordinates" />.</param>
    [HttpPut]
    [Route("maps/{mapId}/devices")]
    [Produces(typeof(OkResult))]
    [VersionsAttribute(new[] { "v1.2" })]
    [RoleAuthorization(UserRoles.Chief)]
    public IActionResult EditDevicePosition(int mapId, [FromBody] DeviceCoordinates request)
    {
        var filteredDevices = m_DeviceFilterService.FilterDevices(new string[] { request.DeviceId }, true, true, true);
        if (!string.IsNullOrEmpty(filteredDevices)) return BadRequest(filteredDevices);

        try
        {
            m_MapViewService.EditDevicePosition(mapId, request);
            return Ok();
        }
        catch (ArgumentException e)
        {
            m_Logger.LogError(e, "EditDevicePosition error");
            return NotFound(e.Message);
        }
    }

    /// <summary>
    ///     Deletes a device at specified map.
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="deviceIds">Device ids</param>
    [HttpDelete]
    [Route("maps/{mapId}/devices")]
    [Produces(typeof(OkResult))]
    [VersionsAttribute(new[] { "v1.2" })]
    [DeviceStatus("deviceIds", false, false, false)]
    [RoleAuthorization(UserRoles.Chief)]
    public IActionResult DeleteDevices(int mapId, [FromQuery] IEnumerable<string> deviceIds)
    {
        // The ids bind from repeated query keys, so deviceIds=a&deviceIds=b gives two ids. These
        // ids are screened by the DeviceStatus attribute, not by FilterDevices.
        if (mapId <= 0) return BadRequest("A map id cannot be less or equal to 0");
        m_MapViewService.DeleteDevices(mapId, deviceIds);
        return Ok();
    }

    /// <summary>
    ///     Get map options
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <returns>
    ///     <see cref="MapOptions" />
    /// </returns>
    [HttpGet]
    [Route("maps/{mapId}")]
    [Produces(typeof(MapOptions))]
    [VersionsAttribute(new[] { "v1.2" })]
    public IActionResult GetMapOptions(int mapId)
    {
        // Service exceptions are not caught here.
        var options = m_MapViewService.GetMapOptions(mapId);
        return Ok(options);
    }

    /// <summary>
    ///     Edit map options
    /// </summary>
    /// <param name="mapId">Map id</param>
    /// <param name="options">See <see cref="MapOptions" /></param>
    /// <returns>“Ok”</returns>
    [HttpPut]
    [Route("maps/{mapId}")]
    [Produces(typeof(OkResult))]
    [VersionsAttribute(new[] { "v1.2" })]
    [RoleAuthorization(UserRoles.Chief)]
    public IActionResult EditMapOptions(int mapId, [FromBody] MapOptions options)
    {
        if (!ModelState.IsValid) return BadRequest(ModelState.ToString());

        try
        {
            m_MapViewService.EditMapOptions(mapId, options);
            return Ok();
        }
        catch (ConstraintException e)
        {
            m_Logger.LogError(e, "EditMapOptions error");
            return BadRequest("LBL_MAP-VIEW_UPLOAD-MAP_MAP-NAME_VALIDATION-MESSAGE");
        }
        catch (ArgumentException e)
        {
            m_Logger.LogError(e, "EditMapOptions error");
            return NotFound(e.Message);
        }
    }
}
