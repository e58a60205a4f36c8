/*
 * An ASP.NET Core controller that exposes a device's media groups and size lists over HTTP. Most
 * actions pass the request to IMediaCatalogService. The controller itself checks the input, adds
 * the caller's login where a device task is created, and turns null or failing service results
 * into 400 or 500 responses. The main flows are: load endpoints that start a task plus result
 * endpoints that read by device id, export endpoints that return a task id plus download endpoints
 * that stream the file for that id, a two-step import (upload a file, then submit by device id),
 * and auto-configuration endpoints for templates and operations. The class carries the
 * Administrator role attribute, and most actions add Operator. GetOperations and GetModel have
 * only the class-level attributes.
 */
using Microsoft.AspNetCore.Mvc;
using VELRITIX.Worker.MediaCatalog.Controllers;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using VELRITIX.AccessDevice.MediaCatalog;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using VELRITIX.Service.MediaCatalog.Services;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.Worker.MediaCatalog.Services;
using System.Linq;
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Constants.Language;
using Microsoft.AspNetCore.Authorization;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Common.Authentication;
using System.IO;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.Debugging.Logs;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Configuration;
using OBROVIK.Utility.FileStorage.Models;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Filters.Enums;

namespace VELRITIX.Service.MediaCatalog.Controllers
{
    /// <summary>
    /// Media Group controller.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(MediaCatalogServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(MediaCatalogController))]
    [RoleAuthorization(UserRoles.Administrator)]
    public class MediaCatalogController : MediaCatalogWorkerController<MediaCatalogController>
    {
        /// <summary>
        /// Every action in this controller passes its real work to this service, so the controller
        /// holds no media catalog state between requests.
        /// </summary>
        readonly IMediaCatalogService _mediaCatalogService;
        /// <summary>
        /// The same logger is also handed to the base controller; here it is used only to record
        /// rejected uploads and submits, and an empty template export request.
        /// </summary>
        readonly ILogger<MediaCatalogController> _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:VELRITIX.Service.MediaCatalog.Controllers.MediaCatalogController"/> class.
        /// </summary>
        public MediaCatalogController(IMediaCatalogService mediaCatalogService, IRequestContainer requestContainer,
                                      ILogger<MediaCatalogController> logger, IMediaCatalogWorkerService workerService)
            : base(requestContainer, workerService, logger)
        {
            // Both dependencies are stored as given from dependency injection, with no null
            // checks.
            _mediaCatalogService = mediaCatalogService;
            _logger = logger;
        }

        /// <summary>
        /// Gets loaded media ids and media names from the device.
        /// </summary>
        /// <returns>The media group.</returns>
        /// <param name="deviceId">Device identifier.</param>
        [DeviceStatus("deviceId")]
        [HttpGet]
        [Route("devices/{deviceId}/media-group")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> GetMediaGroup(string deviceId)
        {
            // A null, empty or whitespace-only id is rejected with 400 before any service call,
            // although the message speaks of a missing device.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device not found");
            }

            // Any exception inside this block becomes a 500 with a fixed message. The exception
            // itself is neither logged nor returned, so the service's error detail is lost here.
            try
            {                
                // The login taken from the authenticated principal goes with the request so the
                // service can tie the created task to the caller; the service's result is sent
                // back unchanged.
                var createTaskResult = await _mediaCatalogService.LoadMediaValues(deviceId, RequestUserService.GetUserLogin(HttpContext.User));
                if (createTaskResult == null)
                {
                    // Throwing here sends a null result down the same 500 path as a service
                    // exception, instead of returning an empty 200.
                    throw new Exception("Failed to create task");
                }

                return new OkObjectResult(createTaskResult);
            }
            catch (Exception)
            {
                // The 500 status is set on a plain ObjectResult, because the framework has no
                // dedicated result type that carries a message body with that code.
                return new ObjectResult(
                    "Internal server error occored. Cannot retrieve Media group."
                )
                { 
                    StatusCode = 500
                };
            }
        }

        /// <summary>
        /// Get Media Group results
        /// </summary>
        /// <returns>The Media Group results</returns>
        /// <param name="deviceId">Device identifier.</param>
        [HttpGet]
        [Route("devices/{deviceId}/media-group-result")]
        [Produces(typeof(List<MediaGroupObj>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult GetMediaGroupResults(string deviceId)
        {
            // Uses the same whitespace check as the load endpoint, so both ends of the
            // load-then-read pair reject the same ids.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device not found");
            }

            try
            {
                // The read is synchronous and creates no task. Unlike the size-list result
                // endpoint, this action carries no DeviceStatus attribute.
                var res = _mediaCatalogService.GetMediaGroupResult(deviceId);
                if (res == null)
                {
                    throw new Exception("Media Group data is empty");
                }

                // ToList enumerates the service's sequence inside the try block. An error raised
                // during enumeration is therefore caught and returned as 500, instead of surfacing
                // later while the response is serialized.
                return new OkObjectResult((res.ToList()));
            }
            catch (Exception)
            {
                return new ObjectResult(
                    "Internal server error occurred. Cannot retrieve Media group"
                )
                { 
                    StatusCode = 500
                };
            }
        }

        /// <summary>
        /// Gets the size list.
        /// </summary>
        /// <returns>The size list.</returns>
        /// <param name="deviceId">Device identifier.</param>
        [DeviceStatus("deviceId")]
        [HttpGet]
        [Route("devices/{deviceId}/size-list")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> GetSizeList(string deviceId)
        {
            // Same guard as the media group load. An id made only of spaces is treated as missing.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device not found");
            }            

            try
            {                
                // Starts the size-list load for the device as the current user; the result is
                // treated as the created task.
                var createTaskResult = await _mediaCatalogService.LoadSizeListValues(deviceId, RequestUserService.GetUserLogin(HttpContext.User));
                if (createTaskResult == null)
                {
                    throw new Exception("Failed to create task");
                }

                // The created task result is returned as the 200 body, so the caller can follow
                // the load.
                return new OkObjectResult(createTaskResult);
            }
            catch (Exception)
            {
                // This endpoint reuses the media group error text even though it loads size lists.
                return new ObjectResult(
                    "Internal server error occored. Cannot retrieve Media group."
                )
                { 
                    StatusCode = 500
                };
            }
        }

        /// <summary>
        /// Get Size List results.
        /// </summary>
        /// <returns>The Size List results.</returns>
        /// <param name="deviceId">Device identifier.</param>
        [DeviceStatus("deviceId")]
        [HttpGet]
        [Route("devices/{deviceId}/size-list-result")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult GetSizeListResults(string deviceId)
        {
            // The result read rejects the same ids as the load endpoint.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device not found");
            }

            try
            {
                // Reads size profile data for the device with no task and no await.
                var res = _mediaCatalogService.GetSizeProfileResult(deviceId);
                if (res == null)
                {
                    throw new Exception("Size list data is empty");
                }

                // The sequence is materialized inside the try block, so enumeration errors end up
                // as 500, as with media groups.
                return new OkObjectResult(res.ToList());
            }
            catch (Exception)
            {
                return new ObjectResult(
                    "Internal server error occurred. Cannot retrieve Size list"
                )
                { 
                    StatusCode = 500
                };
            }
        }

        /// <summary>
        /// Output min/max constraint values for given device from device controller from every possible device remotely.
        /// This controller function always sends data from first device.
        /// </summary>
        /// <returns>Media group constraints</returns>
        /// <param name="deviceIds">List of device ids to retrieve constraints from</param>
        [HttpPost]
        [Route("devices/media-group-constraints")]
        [Produces(typeof(MediaCatalogModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult GetMediaGroupConstraints([FromBody] IEnumerable<string> deviceIds)
        {
            // A null body or a list with no elements is rejected. Any() looks only at the first
            // element, so the whole list is not walked here.
            if (deviceIds == null || !deviceIds.Any())
            {
                return new BadRequestObjectResult("Device list is empty");
            }

            // The full id list goes to the service unchanged. There is no try block, so an
            // exception falls to the class-level unhandled exception filter, while a null result
            // is reported as 400 rather than 500.
            var res = _mediaCatalogService.GetMediaGroupConstraints(deviceIds);
            if (res == null)
            {
                return new BadRequestObjectResult("No constraints retrieved");
            }

            // The constraints object from the service is returned as is.
            return new OkObjectResult(res);
        }

        /// <summary>
        /// Output min/max constraint values for given device from device controller from every possible device remotely.
        /// This controller function always sends data from first device.
        /// </summary>
        /// <returns>Size list constraints</returns>
        /// <param name="deviceIds">List of device ids to retrieve constraints from</param>
        [HttpPost]
        [Route("devices/size-list-constraints")]
        [Produces(typeof(MediaCatalogModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult GetSizeListConstraints([FromBody] IEnumerable<string> deviceIds)
        {
            // Same empty-list rule as the media group constraints endpoint.
            if (deviceIds == null || !deviceIds.Any())
            {
                return new BadRequestObjectResult("Device list is empty");
            }

            // As above, exceptions are not caught here, and only a null result is mapped to 400.
            var res = _mediaCatalogService.GetSizeListConstraints(deviceIds);
            if (res == null)
            {
                return new BadRequestObjectResult("No constraints retrieved");
            }

            // The size-list constraints are returned as is.
            return new OkObjectResult(res);
        }        

        /// <summary>
        /// Export size lists to mamed device
        /// </summary>
        /// <param name="deviceId">Device id to export size list</param>
        /// <param name="exportSizeProfileParams">Input params to export size list to device</param>
        /// <returns>Task id</returns>
        [DeviceStatus("deviceId", blockOnBackup: false, blockOnOperation: false, blockOnRestore: false)]
        [HttpPost]
        [Route("size-list/{deviceId}/export-size-list")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> ExportSizeList([FromRoute] string deviceId, [FromBody] ExportSizeProfileParams exportSizeProfileParams)
        {
            // Only null is checked here, not whitespace as in the load endpoints. DeviceStatus for
            // this action turns off blocking during backup, operation and restore.
            if (deviceId == null || exportSizeProfileParams == null)
            {
                return new BadRequestObjectResult("Device id or export data cannot be empty");
            }

            // A fresh params object is built from the ids and file format in the body, with
            // Language taken from the request's Accept-Language header. Any language or other
            // field the client put in the body is dropped.
            var sizeListData = new ExportSizeProfileParams()
            {
                SizeProfileIds = exportSizeProfileParams.SizeProfileIds,
                FileFormat = exportSizeProfileParams.FileFormat,
                Language = GetPrimaryLanguage()
            };

            // The service creates the export task as the current user and returns its id. The id
            // is later passed to the matching download endpoint.
            var taskId = await _mediaCatalogService.ExportSizeList(deviceId, sizeListData, RequestUserService.GetUserLogin(HttpContext.User));
            if (taskId == null)
            {
                // A null task id is reported as 400, not 500, and exceptions are not caught here.
                return new BadRequestObjectResult("Failed to create task");
            }

            // An ObjectResult with no StatusCode set is written with 200, so this behaves like Ok
            // with the task id.
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Gets an exported size list file.
        /// </summary>
        /// <param name="taskId">Task id which downloads exported size list</param>
        /// <returns>File</returns>
        [HttpGet]
        [Route("export/size-list/tasks/{taskId}")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> ExportSizeListDownloadResult([FromRoute] int taskId)
        {
            // The task id from the route finds the exported file. The result is used without a
            // null check, so the service is expected to return a file for any id it is given.
            var file = await _mediaCatalogService.ExportSizeListFile(taskId);
            // GetExtension includes the dot and Substring(1) strips it. For example, a stored name
            // ending in .csv gives csv, which yields content type text/csv. The stored name must
            // therefore carry an extension.
            var fileFormat = Path.GetExtension(file.FriendlyFileName).Substring(1);
            // The download name is built from the task id rather than the stored name, so task 42
            // in csv downloads as SizeList-42.csv. FileStreamResult disposes the stream once it
            // has been written.
            return new FileStreamResult(file.FileStream, $"text/{fileFormat}") { FileDownloadName = $"SizeList-{taskId}.{fileFormat}" };
        }

        #region Export media group

        /// <summary>
        /// Export media group to mamed device
        /// </summary>
        /// <param name="deviceId">Device id to export media group</param>
        /// <param name="exportMediaGroupParams">Input params to export media group to device</param>
        /// <returns>Task id</returns>
        [DeviceStatus("deviceId", blockOnBackup: false, blockOnOperation: false, blockOnRestore: false)]
        [HttpPost]
        [Route("media-group/{deviceId}/export-media-group")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> ExportMediaGroup([FromRoute] string deviceId, [FromBody] ExportMediaGroupParams exportMediaGroupParams)
        {
            // Same null-only check and relaxed DeviceStatus blocking as the size-list export.
            if (deviceId == null || exportMediaGroupParams == null)
            {
                return new BadRequestObjectResult("Device id or export data cannot be empty");
            }

            // As with size lists, only the ids and format are copied from the body, and Language
            // always comes from the Accept-Language header.
            var sizeListData = new ExportMediaGroupParams()
            {
                MediaGroupIds = exportMediaGroupParams.MediaGroupIds,
                FileFormat = exportMediaGroupParams.FileFormat,
                Language = GetPrimaryLanguage()
            };

            // The service creates a media group export task as the caller and returns its id for
            // the media group download endpoint.
            var taskId = await _mediaCatalogService.ExportMediaGroup(deviceId, sizeListData, RequestUserService.GetUserLogin(HttpContext.User));
            if (taskId == null)
            {
                return new BadRequestObjectResult("Failed to create task");
            }

            // Returns 200 with the task id, like the size-list export.
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Gets an export media group file.
        /// </summary>
        /// <param name="taskId">Task id which download Exported Media Group</param>
        /// <returns>File</returns>
        [HttpGet]
        [Route("export/media-group/tasks/{taskId}")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> ExportMediaGroupDownloadResult([FromRoute] int taskId)
        {
            // Looks up the media group export file by task id, again without a null check on the
            // result.
            var file = await _mediaCatalogService.ExportMediaGroupFile(taskId);
            // Same extension trimming as the size-list download. A stored name ending in .xml
            // gives content type text/xml.
            var fileFormat = Path.GetExtension(file.FriendlyFileName).Substring(1);
            // The file is named MediaGroup-{taskId} plus the stored extension, whatever the stored
            // file was called.
            return new FileStreamResult(file.FileStream, $"text/{fileFormat}") { FileDownloadName = $"MediaGroup-{taskId}.{fileFormat}"  };
        }

        #endregion

        /// <summary>
        /// Uploads the size list file.
        /// </summary>
        /// <param name="file">Uploaded file</param>
        [HttpPost]
        [Route("import-size-list")]
        [Produces(typeof(string))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> UploadSizeListImportFile(IFormFile file)
        {
            // A missing form file is logged and rejected before the service sees it.
            if (file == null)
            {
                _logger.LogError("File not found");
                return new BadRequestObjectResult("Invalid File");
            }

            // The service stores the upload and returns a path string. A null or empty path means
            // it refused the file, and that is reported to the client as an invalid file.
            var filePath = await _mediaCatalogService.UploadSizeList(file);
            if(string.IsNullOrEmpty(filePath))
            {
                return new BadRequestObjectResult("Invalid File");
            }
            // The path string is the only handle this step returns to the caller.
            return new OkObjectResult(filePath);
        }

        /// <summary>
        /// Submit the import size list.
        /// </summary>
        /// <returns>Task id</returns>
        /// <param name="deviceId">Device to which we want to import</param>
        /// <param name="sizeProfiles">Size profiles which will be importe</param>
        [HttpPost]
        [Route("devices/{deviceId}/size-list-submit")]
        [Produces(typeof(bool))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> SubmitSizeList([FromRoute]string deviceId, [FromBody]ImportSizeProfileParams sizeProfiles)
        {
            // Either a missing body or a missing device id is logged as "File not found" and
            // answered with the same invalid-file message.
            if (sizeProfiles == null || deviceId == null)
            {
                _logger.LogError("File not found");
                return new BadRequestObjectResult("Invalid File");
            }

            // Unlike the load endpoints, any failure here, including a null task id, comes back as
            // 400 with the invalid-file text, not 500.
            try
            {
                // The import task is created for the device with the caller's login, and its id is
                // the success body.
                var taskId = await _mediaCatalogService.SubmitSizeList(deviceId, sizeProfiles, RequestUserService.GetUserLogin(HttpContext.User));
                if (taskId == null)
                {
                    throw new Exception("Failed to create task");
                }

                return new OkObjectResult(taskId);
            }
            catch (Exception)
            {
                return new BadRequestObjectResult("Invalid File");
            }
        }

        /// <summary>
        /// Uploads the device media group archive file (zip).
        /// </summary>
        /// <param name="file">File</param>
        [HttpPost]
        [Route("import-media-group")]
        [Produces(typeof(string))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> StartImportMediaGroupFile(IFormFile file)
        {
            // Same null check as the size-list upload. The file type is not checked here, so any
            // archive checks happen in the service.
            if (file == null)
            {
                _logger.LogError("File not found");
                return new BadRequestObjectResult("Invalid File");
            }

            // A null or empty returned path is treated as a rejected file.
            var filePath = await _mediaCatalogService.UploadMediaGroup(file);
            if(string.IsNullOrEmpty(filePath))
            {
                return new BadRequestObjectResult("Invalid File");
            }
            // Returns the stored path to the caller.
            return new OkObjectResult(filePath);
        }

        /// <summary>
        /// Upload the zip file and then imports selected media items.
        /// </summary>
        /// <returns>Task id</returns>
        /// <param name="deviceId">Device id</param>
        /// <param name="mediaGroups">Media group queue to import</param>
        [HttpPost]
        [Route("devices/{deviceId}/media-group-submit")]
        [Produces(typeof(bool))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> SubmitMediaGroup([FromRoute]string deviceId, [FromBody]ImportMediaGroupParams mediaGroups)
        {
            // A missing body or device id gives the same 400 as a missing file.
            if (mediaGroups == null || deviceId == null)
            {
                _logger.LogError("File not found");
                return new BadRequestObjectResult("Invalid File");
            }

            // Exceptions and a null task id both end as 400 "Invalid File".
            try
            {
                // Submits the media group import for the device as the current user and returns
                // the new task id.
                var taskId = await _mediaCatalogService.SubmitMediaGroup(deviceId, mediaGroups, RequestUserService.GetUserLogin(HttpContext.User));
                if (taskId == null)
                {
                    throw new Exception("Failed to create task");
                }

                return new OkObjectResult(taskId);
            }
            catch (Exception)
            {
                return new BadRequestObjectResult("Invalid File");
            }
        }

        /// <summary>
        /// Exports the media group template file.
        /// </summary>
        /// <returns>The file</returns>
        /// <param name="mediaCatalogInfo">Media catalog info</param>
        [HttpPost]
        [Route("media-group/template/save")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> ExportAutomaticConfigurationMediaGroupFile([FromBody] MediaCatalogInfo mediaCatalogInfo)
        {
            // The method is marked async but awaits nothing, so it runs synchronously.
            if (mediaCatalogInfo == null)
            {
                return new BadRequestObjectResult("No media catalog data provided");
            }

            // The service turns the posted catalog info into an XML stream.
            var result = _mediaCatalogService.ExportMediaGroupXML(mediaCatalogInfo);
            if (result == null)
            {
                // A null stream is replaced with an empty one, so the client gets a 200 with an
                // empty XML body instead of an error.
                result = new MemoryStream();
            }

            return new FileStreamResult(result, "text/xml");
        }

        /// <summary>
        /// Exports the size list template file.
        /// </summary>
        /// <returns>The file</returns>
        /// <param name="mediaCatalogInfo">Media catalog info</param>
        [HttpPost]
        [Route("size-list/template/save")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> ExportAutomaticConfigurationSizeListFile([FromBody] MediaCatalogInfo mediaCatalogInfo)
        {
            // Same empty-body check as the media group template save.
            if (mediaCatalogInfo == null)
            {
                return new BadRequestObjectResult("No media catalog data provided");
            }

            // Builds the size-list XML from the posted info, synchronously despite the async
            // signature.
            var result = _mediaCatalogService.ExportSizeListXML(mediaCatalogInfo);
            if (result == null)
            {
                // As for media groups, a missing stream becomes an empty 200 download.
                result = new MemoryStream();
            }

            return new FileStreamResult(result, "text/xml");
        }

        /// <summary>
        /// Exports binary data 
        /// </summary>
        /// <returns>The zip file</returns>
        /// <param name="info">Media catalog info.</param>
        [HttpPost]
        [Route("icc-profile/template/save")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult SaveBinaryFile([FromBody] MediaCatalogInfo info)
        {
            // The request is rejected when the info is missing or when ExportICC is false.
            // BadRequestResult sends no body, only the status and a warning log.
            if (info == null || info.ExportICC == false)
            {
                _logger.LogWarning("No data provided");
                return new BadRequestResult();
            }

            // Only DeviceId is read from the posted info; the service builds the archive stream
            // from it.
            var result = _mediaCatalogService.ExportBinary(info.DeviceId);
            if (result == null)
            {
                // A null stream from the service becomes an empty zip response with status 200.
                result = new MemoryStream();
            }

            return new FileStreamResult(result, "application/zip");
        }

        /// <summary>
        /// Gets the operations.
        /// </summary>
        /// <returns>The operations.</returns>
        /// <param name="mediaCatalogInfo">Media catalog info.</param>
        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v4.0")]
        public IActionResult GetOperations([FromBody] MediaCatalogInfo mediaCatalogInfo)
        {
            // A null body is rejected before model validation is checked.
            if (mediaCatalogInfo == null)
            {
                return new BadRequestObjectResult("Media catalog cannot be null or empty");
            }

            // The list is created before the validity check, so an invalid model returns it empty
            // as the 400 body.
            var operations = new List<Operation>();

            // ModelState reflects binding and validation of the posted MediaCatalogInfo.
            if (ModelState.IsValid)
            {
                // Exactly one LoadDataForModel operation is added. Its Parameters string is the
                // service's serialized form of the info, the kind of value GetModel reads back.
                operations.Add(new Operation
                {
                    Type = OperationType.LoadDataForModel,
                    Parameters = _mediaCatalogService.GetAutomaticConfigurationMediaCatalogInfo(mediaCatalogInfo)
                });
                return new OkObjectResult(operations);
            }
            return new BadRequestObjectResult(operations);
        }

        // ***** AUTO CONFIGURATION FUNCTIONS *****
        /// <summary>
        /// Uploads the media group template file.
        /// </summary>
        /// <returns>MediaCatalogInfo with success/error messages (if any)</returns>
        /// <param name="file">Uploaded file</param>
        [HttpPost]
        [Route("media-group/template/load")]
        [Produces(typeof(MediaCatalogInfo))]
        [Versions("v4.0")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> AutoConfigLoadMediaGroupTemplateFile([FromForm] IFormFile file)
        {
            // A missing file and a zero-length upload are both rejected before parsing.
            if (file == null || file.Length == 0)
            {
                return new BadRequestObjectResult("No file is uploaded");
            }

            // The service parses the uploaded template into catalog info; a null result is
            // reported as 400.
            MediaCatalogInfo info = _mediaCatalogService.LoadMediaGroupTemplate(file);
            if (info == null)
            {
                return new BadRequestObjectResult("info is null");
            }

            // Return processed info
            return new OkObjectResult(info);
        }
       
        /// <summary>
        /// Uploads the size list template file.
        /// </summary>
        /// <returns>MediaCatalogInfo with success/error messages (if any)</returns>
        /// <param name="file">Uploaded file</param>
        [HttpPost]
        [Route("size-list/template/load")]
        [Produces(typeof(MediaCatalogInfo))]
        [Versions("v4.0")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> AutoConfigLoadSizeListTemplateFile([FromForm] IFormFile file)
        {
            // Same empty-upload rule as the media group template load.
            if (file == null || file.Length == 0)
            {
                return new BadRequestObjectResult("No file is uploaded");
            }

            // The size-list template is parsed synchronously; a null result becomes 400.
            MediaCatalogInfo info = _mediaCatalogService.LoadSizeListTemplate(file);
            if (info == null)
            {
                return new BadRequestObjectResult("info is null");
            }

            // Return processed info
            return new OkObjectResult(info);
        }

        /// <summary>
        /// Checks if the given service or device is supported in service.
        /// </summary>
        /// <returns>List of operations that the device is able to perform.</returns>
        /// <param name="operations">list of operations to be checked.</param>
        [HttpPost]
        [Route("supported")]
        [Produces(typeof(List<Operation>))]
        [Versions("v4.0")]
        public IActionResult GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // A null or empty list skips the loop and returns 200 with a null body.
            if (operations != null && operations.Any())
            {
                MediaCatalogInfo info = null;
                // Only the first operation that is non-null with a non-empty Parameters string is
                // used, and later ones are ignored. For example, with a null entry, then one with
                // empty Parameters, then two filled ones, the third element is used. If none
                // qualify, info stays null and is still returned with 200.
                foreach (var op in operations)
                {
                    if (op != null && !string.IsNullOrEmpty(op.Parameters))
                    {
                        info = _mediaCatalogService.GetAutomaticConfigurationModel(op.Parameters);
                        break;
                    }
                }
                // Returns whatever the service built, or null when no operation qualified.
                return this.Ok(info);
            }

            return this.Ok(null);
        }

        /// <summary>
        /// Builds the export Language value from the raw Accept-Language header: the text before
        /// the first comma, untrimmed and with any quality suffix kept. For example, de-DE,de;q=0.9
        /// gives de-DE, while en;q=0.8,de gives en;q=0.8. A missing header gives an empty string,
        /// not null, because an empty header value converts to an empty string and splitting that
        /// yields one empty entry.
        /// </summary>
        private string GetPrimaryLanguage()
        {
            var acceptableLanguages = Request.Headers["Accept-Language"].ToString().Split(',');
            var primaryLanguage = acceptableLanguages.FirstOrDefault();
            return primaryLanguage;
        }

    }
}
