/*
 * Serves the HTTP API for job accounting: device account settings, device account lists, managed
 * devices, account views and their folder tree, counters, the warning level and exports. Each
 * action checks its route, query or body input and answers 400 with a label string when a check
 * fails. Otherwise it hands the work to the injected IJobAccountingService and wraps the result in
 * an action result. Actions that start device work pass the caller's login from the request user
 * and return the id the service produces, and a separate download action later fetches an export
 * file by task id. GetOperations and GetModel convert between a JobAccountingInfo and a list of
 * Operation records with JSON parameters, without calling the service.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using VELRITIX.Manager.JobAccounting.Services;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Worker.JobAccounting.Controllers;
using VELRITIX.Worker.JobAccounting.Services;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Manager.JobAccounting.Controllers
{
    /// <summary>
    /// Every action requires an authenticated user and inherits the class-level CentralAdmin
    /// RoleAuthorization. Actions that also carry RoleAuthorization(UserRoles.Admin) have both
    /// attributes, and that filter decides how they combine. Exceptions that escape an action body
    /// are left to the UnhandledExceptionFilter attribute applied here.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(JobAccountingServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(JobAccountingController))]
    [RoleAuthorization(UserRoles.CentralAdmin)]
    public class JobAccountingController : JobAccountingWorkerController<JobAccountingController>
    {
        /// <summary>
        /// Every action except GetOperations and GetModel delegates its work to this service.
        /// </summary>
        private readonly IJobAccountingService _jobAccountingService;
        /// <summary>
        /// This is the same logger instance that is passed to the base constructor. Some actions
        /// log through this field and others through the inherited logger member.
        /// </summary>
        private readonly ILogger<JobAccountingController> _logger;

        /// <summary>
        /// These texts are written only to the log. HTTP responses carry short label strings
        /// instead, so editing these does not change what clients receive.
        /// </summary>
        private const string InvalidDeviseIdMessage = "Invalid device id!";
        private const string InvalidDeviseIdsMessage = "Invalid device ids!";
        private const string InvalidParametersMessage = "Invalid parameters!";
        private const string InvalidViewMessage = "Invalid view!";
        private const string CouldNotFindViewMessage = "Could not find view!";
        private const string CouldNotRetrieveAccountsMessage = "Could not retrieve accounts!";
        private const string InvalidRequestEmptyMessage = "Invalid request. Request is empty!";
        private const string FailedToCreateTaskMessage = "Invalid request, Failed to create task.";

        /// <summary>
        /// The worker service goes only to the base class, while the job accounting service and the
        /// logger are also kept in fields here.
        /// </summary>
        public JobAccountingController(IRequestContainer requestContainer, ILogger<JobAccountingController> logger,
            IJobAccountingWorkerService workerService, IJobAccountingService jobAccountingService
        ) : base(requestContainer, workerService, logger)
        {
            _jobAccountingService = jobAccountingService;
            _logger = logger;
        }

        /// <summary>
        /// Starts a settings read for one device on behalf of the caller and returns the service's
        /// id as 200. A blank or whitespace device id is refused before any service call.
        /// </summary>
        [HttpGet]
        [Route("device-account-settings/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatusAttribute("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> RefreshDeviceAccountSettings([FromRoute] string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                logger.LogError($"RefreshDeviceAccountSettings(): {InvalidDeviseIdMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidDeviceId");
            }
            // The login comes from the request's ClaimsPrincipal, so the service receives the
            // requesting user's identity along with the device id.
            var taskId = await _jobAccountingService.GetDeviceAccountSettings(deviceId, RequestUserService.GetUserLogin(this.HttpContext.User));
            return new OkObjectResult(taskId);
        }

        /// <summary>
        /// Returns the device's settings as a Dictionary&lt;int, string&gt; from the service.
        /// Unlike the refresh action, it makes no call that takes the user login.
        /// </summary>
        [HttpGet]
        [Route("device-account-settings/{deviceId}")]
        [Produces(typeof(Dictionary<int, string>))]
        [Versions("v4.0")]
        [DeviceStatusAttribute("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetDeviceAccountSettings([FromRoute] string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                logger.LogError($"GetDeviceAccountSettings(): {InvalidDeviseIdMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidDeviceId");
            }

            var result = _jobAccountingService.GetDeviceAccountSettingsResult(deviceId);
            // Both null and an empty dictionary map to 404 with the not-found label, so a client
            // never receives an empty 200 from this action.
            if (result == null || result.Count == 0 || !result.Any())
            {
                var error = "Could not retrieve device account settings UI values!";
                logger.LogError($"GetDeviceAccountSettings(): {error}");
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// Returns settings constraints for one or more devices posted in the body.
        /// </summary>
        [HttpPost]
        [Route("device-account-settings/constraints")]
        [Produces(typeof(DeviceAccountSettingsConstraints))]
        [Versions("v4.0")]
        [DeviceStatus("param", false, false, false)]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetDeviceAccountSettingsConstraints([FromBody] DeviceIDsParamsRequest param)
        {
            // A null body, a null list and an empty list are all rejected with the same device-id
            // label.
            if (param == null || param.DeviceIds == null || !param.DeviceIds.Any())
            {
                logger.LogError($"GetDeviceAccountSettingsConstraints(): {InvalidDeviseIdsMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidDeviceId");
            }

            // IsDeviceProperties is forwarded exactly as posted, and the service result is
            // returned without a null check.
            return new OkObjectResult(_jobAccountingService.GetAccountingSettingsConstraints(param.DeviceIds, param.IsDeviceProperties));
        }

        /// <summary>
        /// The body's own IsValid() decides whether the request is acceptable. Any exception from
        /// the service is logged in full and returned as 404, with "Internal Error: " prefixed to
        /// the exception message.
        /// </summary>
        [HttpPost]
        [Route("device-account-settings/")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> SetDeviceAccountSettings([FromBody] SetDeviceAccountSettingsParams taskParams)
        {
            if (taskParams == null || !taskParams.IsValid())
            {
                _logger.LogError($"SetDeviceAccountSettings(): {InvalidParametersMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            try
            {
                var id = await _jobAccountingService.SetDeviceAccountSettings(taskParams, RequestUserService.GetUserLogin(this.HttpContext.User));
                return new OkObjectResult(id);
            }
            catch (Exception exc)
            {
                _logger.LogError($"SetDeviceAccountSettings(): Failed. Exception: {exc}");
                return new NotFoundObjectResult("Internal Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Multipart form upload: deviceIds is a single comma-separated form field and file is the
        /// uploaded file. The action is hidden from API explorer output.
        /// </summary>
        [HttpPost]
        [Route("device-account-settings/upload")]
        [Produces(typeof(JobAccountingInfo))]
        [Versions("v4.0")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult UploadDeviceAccountingSettings([FromForm(Name = "deviceIds")] string deviceIds, [FromForm]IFormFile file)
        {
            // An empty file (Length 0) or a blank id field is refused before the id list is
            // parsed, and it gets the file label rather than the parameter label.
            if (file == null || file.Length == 0 || string.IsNullOrWhiteSpace(deviceIds))
            {
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            // RemoveEmptyEntries drops only zero-length entries and does not trim. "a,,b" gives
            // [a, b], while "a, ,b" keeps the " " entry, which the next step counts.
            var ids = deviceIds.Split(',', StringSplitOptions.RemoveEmptyEntries);

            // Counts the whitespace-only entries left after the split. Select(x => x) is an
            // identity projection and changes nothing.
            var invalidIds = ids
                .Select(x => x)
                .Where(x => string.IsNullOrWhiteSpace(x))
                .Count();
            
            // Rejects an empty list, any whitespace-only entry, or repeated ids. Example:
            // "d1,d2,d1" splits into 3 entries with 2 distinct, so 3 != 2 gives 400. A lone ","
            // passes the blank check but splits into 0 entries, which also gives 400. "d1, d2" is
            // accepted as "d1" and " d2".
            if (ids.Count() == 0 || invalidIds > 0 || ids.Count() != ids.Distinct().Count())
            {
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            // The validated ids and the raw IFormFile go to the service, and whatever it returns
            // is sent as 200.
            return new OkObjectResult(_jobAccountingService.LoadDeviceAccountingSettings(ids, file));
        }

        /// <summary>
        /// Has no Admin role attribute of its own. Null or empty input gives 400, and a null or
        /// empty array from the service gives 404.
        /// </summary>
        [HttpPost]
        [Route("managed-devices-accounts")]
        [Produces(typeof(string[]))]
        [Versions("v4.0")]
        public IActionResult GetManagedDevicesAccounts([FromBody] string[] accountIds)
        {
            if (accountIds == null || accountIds.Length == 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_account_id");
            }

            var managedDevices = _jobAccountingService.GetManagedDevicesAccounts(accountIds);
            if (managedDevices == null || managedDevices.Length == 0)
            {
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            return new OkObjectResult(managedDevices);
        }

        /// <summary>
        /// Takes no input and runs no checks. The service result goes straight into a 200.
        /// </summary>
        [HttpGet]
        [Route("managed-devices")]
        [Produces(typeof(string[]))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetManagedDevices()
        {
            return new OkObjectResult(_jobAccountingService.GetManagedDevices());
        }

        /// <summary>
        /// Unlike the other device-id routes, this action has no blank-id check and no device
        /// status attribute. The id reaches the service exactly as bound from the route.
        /// </summary>
        [HttpGet]
        [Route("device-management-status/{deviceId}")]
        [Produces(typeof(bool))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetDeviceManagementStatus([FromRoute] string deviceId)
        {
            var status = _jobAccountingService.GetDeviceManagementStatus(deviceId);
            return new OkObjectResult(status);
        }

        /// <summary>
        /// Starts a manage-devices operation for the listed devices. An ArgumentException from the
        /// service is treated as a client error, and its message becomes the 400 body. Any other
        /// exception becomes 404 with an "Internal Error: " prefix. The specific catch has to stay
        /// above the general one, because C# rejects a catch that an earlier catch already covers.
        /// </summary>
        [HttpPost]
        [Route("manage-device")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> ManageDevices([FromBody] ManageDeviceParamsRequest taskParams)
        {
            if (taskParams == null || taskParams.DeviceIds == null || !taskParams.DeviceIds.Any())
            {
                logger.LogError($"ManageDevices(): {InvalidDeviseIdsMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidDeviceId");
            }

            try
            {
                var id = await _jobAccountingService.ManageDevices(taskParams, RequestUserService.GetUserLogin(this.HttpContext.User));
                return new OkObjectResult(id);
            }
            catch (ArgumentException exc)
            {
                _logger.LogError($"ManageDevices(): Failed. ArgumentException: {exc}");
                return new BadRequestObjectResult(exc.Message ?? "");
            }
            catch (Exception exc)
            {
                _logger.LogError($"ManageDevices(): Failed. Exception: {exc}");
                return new NotFoundObjectResult("Internal Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Returns information regarding the view with given id
        /// </summary>
        /// <param name="viewId">The id of the view to be retrieved</param>
        /// <returns>Information about the requested view</returns>
        [HttpGet]
        [Route("views/{viewId}")]
        [Produces(typeof(AccountViewModel))]
        [Versions("v4.0")]
        public IActionResult GetView(int viewId)
        {
            // View ids must be positive. With default model binding, a route segment such as "abc"
            // fails to parse and leaves viewId at 0, which is refused here before any lookup.
            if (viewId <= 0)
            {
                logger.LogError($"GetView(): {InvalidViewMessage}");
                return new BadRequestObjectResult("str_lbl_invalid_view_id");
            }

            var result = _jobAccountingService.GetView(viewId);
            if (result == null)
            {
                logger.LogError($"GetView(): {CouldNotFindViewMessage}");
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// GET methohd to return all accounting job settings views
        /// </summary>
        [HttpGet]
        [Route("views/list")]
        [Versions("v4.0")]
        public IActionResult GetViewList([FromQuery]bool isDefaultViewNeeded = false)
        {
            // isDefaultViewNeeded is false when the query string omits it. JsonResult always
            // writes JSON regardless of the request's Accept header.
            return new JsonResult(_jobAccountingService.GetViewList(isDefaultViewNeeded));
        }

        /// <summary>
        /// Returns folder record by folder id
        /// </summary>
        [HttpGet]
        [Route("folders/{folderId}")]
        [Produces(typeof(FolderModel))]
        [Versions("v4.0")]
        public IActionResult Get(int folderId)
        {
            // Non-positive ids, including a segment that failed to bind and left 0, give 400. A
            // null from the service gives 404.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            var result = _jobAccountingService.GetFolder(folderId);
            if (result == null)
            {
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            return new JsonResult(result);
        }        
        
        /// <summary>
        /// Changes folder name
        /// </summary>
        [HttpPut]
        [Route("folders/{folderId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult Rename(int folderId, [FromBody]string name)
        {
            // Checks run in this order: missing name, non-positive id, name longer than 64
            // characters. A request with both an empty name and id 0 therefore reports the name
            // error.
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("str_lbl_invalid_name");
            }

            if (folderId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            // 64 characters is the name limit also applied by AddFolder, FolderNameExist and
            // ViewNameExist.
            if (name.Length > 64)
            {
                return new BadRequestObjectResult("str_lbl_folder_name_exceeded");
            }
            logger.LogDebug("Remaining folder to {0} (folder id - {1}", name, folderId);

            var resultDb = false;
            // An exception becomes 404 with its message, and a false return also becomes 404 with
            // the not-found label. The client sees the same status code for both cases and can
            // tell them apart only by the body.
            try
            {
                resultDb = _jobAccountingService.RenameFolder(folderId, name);
            }
            catch (Exception exception)
            {
                _logger.LogError($"Rename(): {exception}");
                return new NotFoundObjectResult($"Internal Error: {exception.Message}");
            }

            if (!resultDb)
            {
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            return new OkResult();
        }
        
        /// <summary>
        /// ObjectResult is created without an explicit status, and the framework writes 200 for a
        /// non-null value.
        /// </summary>
        [HttpGet]
        [Route("accounts/all/source-info")]
        [Produces(typeof(IEnumerable<AccountSourceInfo>))]
        [Versions("v4.0")]
        public IActionResult GetAllAccountsSourceInfo()
        {
            return new ObjectResult(_jobAccountingService.GetAllAccountsSourceInfo());
        }
        
        /// <summary>
        /// A null or empty id list gives 400. Otherwise the service result is returned without a
        /// check.
        /// </summary>
        [HttpPost]
        [Route("accounts/info")]
        [Produces(typeof(IEnumerable<AccountSourceInfo>))]
        [Versions("v4.0")]
        public IActionResult GetAccountSourceInfo([FromBody]IEnumerable<string> accountIds)
        {
            if (accountIds == null || !accountIds.Any())
            {
                return new BadRequestObjectResult("str_lbl_invalid_account_id");
            }

            return new ObjectResult(_jobAccountingService.GetAccountSourceInfo(accountIds));
        }        
        
        /// <summary>
        /// A false return from the service gives 404 with the not-found label. Exceptions are not
        /// caught here, unlike in Rename.
        /// </summary>
        [HttpDelete]
        [Route("folders/{folderId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult Delete(int folderId)
        {
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            var resultDb = _jobAccountingService.DeleteFolder(folderId);
            if (!resultDb)
            {
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            return new OkResult();
        }

        [HttpGet]
        [Route("folders")]
        [Produces(typeof(IEnumerable<Node>))]
        [Versions("v4.0")]
        public IActionResult GetFolders()
        {
            // A null from the service is replaced with an empty list, so the client always
            // receives a JSON array.
            var folders = _jobAccountingService.GetFolders() ?? new List<Node>();
            return new JsonResult(folders);
        }

        /// <summary>
        /// Get account IDs of a view by view ID
        /// </summary>
        /// <param name="viewId">View ID</param>
        /// <returns>Account IDs</returns>
        [HttpGet]
        [Route("views/{viewId}/accountIds")]
        [Produces(typeof(IEnumerable<string>))]
        [Versions("v4.0")]
        public IActionResult GetAccountIds(int viewId)
        {
            // Invalid ids are logged only at Debug level, while GetView logs the same case at
            // Error.
            if (viewId <= 0)
            {
                _logger.LogDebug($"GetAccountIds(): Invalid view ID: view ID = {viewId}");
                return new BadRequestObjectResult("str_lbl_invalid_view_id");
            }

            _logger.LogDebug($"GetAccountIds(): Getting account IDs for view by view ID = {viewId}");

            var accountIds = _jobAccountingService.GetViewAccountIds(viewId);
            // Only null gives 404. An empty collection is a valid answer and is returned as [].
            if (accountIds == null)
            {
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            // Count() enumerates the sequence for this log line, and JsonResult enumerates it
            // again when writing the response. A deferred query from the service would therefore
            // run twice.
            _logger.LogDebug($"GetAccountIds(): {accountIds.Count()} account IDs found for view with ID = {viewId}");
            return new JsonResult(accountIds);
        }

        /// <summary>
        /// used to create a folder
        /// </summary>
        [HttpPost]
        [Route("folders")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult AddFolder([FromBody]string name, [FromQuery]int? parentFolder = null)
        {
            // result starts at 0, which is treated as "no folder created" after the service call.
            var result = 0;
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("str_lbl_invalid_name");
            }

            if (name.Length > 64)
            {
                return new BadRequestObjectResult("str_lbl_folder_name_exceeded");
            }

            // parentFolder is optional. With null, the lifted comparison null <= 0 is false, so a
            // missing parent passes and reaches the service as null. Only an explicit 0 or
            // negative value is refused.
            if (parentFolder <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_parent_folder_id");
            }

            try
            {
                result = _jobAccountingService.AddFolder(name, parentFolder);
            }
            catch (Exception exception)
            {
                _logger.LogError($"AddFolder(): {exception}");
                return new NotFoundObjectResult($"Internal Error: {exception.Message}");
            }

            // A return value of 0 from AddFolder is reported with the invalid-folder label.
            if (result == 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            // Replies 201 Created. The Location header is generated for action "Get" on controller
            // "Views" with folderId set to the new id, and the body is that id.
            return CreatedAtAction("Get", "Views", new { folderId = result }, result);
        }

        /// <summary>
        /// used to validate folder name
        /// </summary>
        [HttpPost]
        [Route("folders/exist/parent-folder/{parentFolderId}")]
        [Produces(typeof(bool))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult FolderNameExist([FromRoute]int? parentFolderId, [FromBody]string name)
        {
            // The route segment is required, but a value that does not parse as int binds as null.
            // Null passes the <= 0 check just as it does in AddFolder.
            var result = false;
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("str_lbl_invalid_name");
            }

            if (name.Length > 64)
            {
                return new BadRequestObjectResult("str_lbl_folder_name_exceeded");
            }

            if (parentFolderId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_parent_folder_id");
            }

            try
            {
                result = _jobAccountingService.IsFolderExist(name, parentFolderId);
            }
            catch (Exception exception)
            {
                _logger.LogError($"Error while check folder name {exception}");
                // Failures here return 500 with the raw exception message. Rename and AddFolder
                // instead use 404 with an "Internal Error: " prefix.
                return StatusCode(500, exception.Message);
            }

            // The body is the boolean answer from the service.
            return Ok(result);
        }
        
        /// <summary>
        /// used to validate view name
        /// </summary>
        [HttpPost]
        [Route("view/exist/parent-folder/{parentFolderId}")]
        [Produces(typeof(bool))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult ViewNameExist([FromRoute]int? parentFolderId, [FromBody]string name)
        {
            // Runs the same validation as FolderNameExist, including the 64-character limit and
            // the folder-name label, and then asks the service about a view name instead.
            var result = false;
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("str_lbl_invalid_name");
            }

            if (name.Length > 64)
            {
                return new BadRequestObjectResult("str_lbl_folder_name_exceeded");
            }

            if (parentFolderId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_parent_folder_id");
            }

            try
            {
                result = _jobAccountingService.IsViewExist(name, parentFolderId);
            }
            catch (Exception exception)
            {
                _logger.LogError($"Error while check view name {exception}");
                return StatusCode(500, exception.Message);
            }

            return Ok(result);
        }

        /// <summary>
        /// GET method to return views in a folder by the ID of the folder
        /// </summary>
        /// <param name="folderId">ID of the folder</param>
        /// <returns>List of views</returns>
        [HttpGet]
        [Route("folders/{folderId}/views")]
        [Produces(typeof(IEnumerable<AccountViewModel>))]
        [Versions("v4.0")]
        public IActionResult GetViews(int folderId)
        {
            // A null from the service becomes an empty list, so the body is always a JSON array.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            return new JsonResult(_jobAccountingService.GetViews(folderId) ?? new List<AccountViewModel>());
        }

        [HttpPost]
        [Route("folders/{folderId:int}/views/dynamic")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult AddDynamic(int folderId, [FromBody] DynamicViewModel model)
        {
            // The model's IsValidData() decides validity, and that check comes before the folder
            // id check.
            if (model == null || !model.IsValidData())
            {
                return new BadRequestObjectResult("str_lbl_invalid_model");
            }

            // Folder id 0 is accepted here and only negative values fail. The {folderId:int} route
            // constraint already keeps non-numeric segments off this route, so they never reach
            // this check.
            if (folderId < 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            // viewId stays null unless AddView returns a value.
            int? viewId = null;
            try
            {
                // AddFixed makes the same AddView call with a StaticViewModel.
                viewId = _jobAccountingService.AddView(model, folderId);
            }
            catch (Exception exception)
            {
                _logger.LogError($"Error while check folder name {exception}");
                return StatusCode(500, exception.Message);
            }

            if (viewId == null)
            {
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            // Replies 201 with a Location header for GetView on controller "Views", using the new
            // id as both the route value and the body.
            return CreatedAtAction("GetView", "Views", new { viewId = viewId }, viewId);
        }

        [HttpPut]
        [Route("folders/{folderId:int}/views/dynamic")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult EditDynamic(int folderId, [FromBody] DynamicViewModel model)
        {
            if (model == null || !model.IsValidData())
            {
                return new BadRequestObjectResult("str_lbl_invalid_model");
            }

            // Editing needs the target view's id inside the model. A missing Id, or one that is 0
            // or negative, gives 400. The route's folderId is passed alongside the model, and 0 is
            // allowed as in AddDynamic.
            if (!model.Id.HasValue || model.Id.Value <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_model_id");
            }

            if (folderId < 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            var result = false;
            try
            {
                result = _jobAccountingService.EditDynamicView(model, folderId);
            }
            catch (Exception exception)
            {
                _logger.LogError($"EditDynamic(): Failed. Exception: {exception}");
                return new NotFoundObjectResult("Internal Error: " + exception.Message);
            }

            // A false return from EditDynamicView maps to 400 with the not-edited label, not 404.
            if (!result)
            {
                return new BadRequestObjectResult("str_lbl_view_not_edited");
            }

            return new OkResult();
        }        
        
        [HttpDelete]
        [Route("views/{viewId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult DeleteView(int viewId)
        {
            // An invalid id here reports the model-id label, while GetView reports the view-id
            // label for the same case.
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_model_id");
            }

            var resultDb = _jobAccountingService.DeleteView(viewId);
            if (!resultDb)
            {
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            return new OkResult();
        }        
        
        [HttpPost]
        [Route("folders/{folderId:int}/views/fixed")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult AddFixed(int folderId, [FromBody] StaticViewModel model)
        {
            if (model == null || !model.IsValidData())
            {
                return new BadRequestObjectResult("str_lbl_invalid_model");
            }

            if (folderId < 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            // viewId is definitely assigned on every path that reaches the null check, because the
            // try block assigns it and the catch block returns.
            int? viewId;
            try
            {
                viewId = _jobAccountingService.AddView(model, folderId);
            }
            catch (Exception exception)
            {
                _logger.LogError($"Error while check folder name {exception}");
                return StatusCode(500, exception.Message);
            }

            if (viewId == null)
            {
                return new NotFoundObjectResult("str_lbl_id_not_found");
            }

            return CreatedAtAction("GetView", "Views", new { viewId = viewId }, viewId);
        }

        [HttpPut]
        [Route("folders/{folderId:int}/views/fixed")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult EditFixed(int folderId, [FromBody] StaticViewModel model)
        {
            if (model == null || !model.IsValidData())
            {
                return new BadRequestObjectResult("str_lbl_invalid_model");
            }

            if (!model.Id.HasValue || model.Id.Value <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_model_id");
            }

            if (folderId < 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            var result = false;

            // Only FbException and SqlException are caught, one for each database client this file
            // references. Each maps one specific error code to 409 Conflict. Any other code of
            // those two types leaves result false, which falls through to 400 with the not-found
            // label. Exceptions of other types leave the action.
            try
            {
                result = _jobAccountingService.EditFixedView(model, folderId);
            }
            catch (FbException ex)
            {
                if (ex.ErrorCode == 335544349) return StatusCode(StatusCodes.Status409Conflict);
            }
            catch (SqlException ex)
            {
                if (ex.Number == 2601) return StatusCode(StatusCodes.Status409Conflict);
            }

            if (!result) 
            {
                return new BadRequestObjectResult("str_lbl_id_not_found");
            }

            return new OkResult();
        }

        [HttpPut]
        [Route("folders/{folderId}/parent/{parentFolderId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult NewParentFolder(int folderId, int? parentFolderId, [FromBody]int position)
        {
            // Moves a folder under a new parent at a position. parentFolderId is nullable, and
            // unlike the view variant this action does not reject a non-positive parent id, so 0
            // reaches the service.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_folder_id");
            }

            // position is bound from the body as a bare JSON number and must be at least 1.
            if (position <= 0)
            {
                return new BadRequestObjectResult($"str_lbl_invalid_position");
            }

            var result = false;
            try
            {
                result = _jobAccountingService.UpdateParentFolder(folderId, parentFolderId, position);
            }
            catch (Exception exception)
            {
                _logger.LogError($"Error while update parent folder {exception}");
                return StatusCode(500, exception.Message);
            }

            if (!result)
            {
                return new BadRequestObjectResult("str_lbl_view_not_edited");
            }

            return new OkResult();
        }
        

        [HttpPut]
        [Route("views/{viewId}/parent/{parentFolderId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult NewParentFolderViewForView(int viewId, int? parentFolderId, [FromBody]int position)
        {
            // Moves a view into a folder at a position, checking the view id, the position and
            // then the parent id, in that order.
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("str_lbl_invalid_view_id");
            }

            if (position <= 0)
            {
                return new BadRequestObjectResult($"str_lbl_invalid_position");
            }

            // A parent id of 0 or less is refused here. A null parent, from a segment that does
            // not parse as int, still passes because null <= 0 is false.
            if (parentFolderId <= 0) 
            {
                return new BadRequestObjectResult($"str_lbl_invalid_parent_folder_id");
            }

            var result = false;
            try
            {
                result = _jobAccountingService.UpdateParentFolderForView(viewId, parentFolderId, position);
            }
            catch (Exception exception)
            {
                _logger.LogError($"Error while update parent folder for view {exception}");
                return StatusCode(500, exception.Message);
            }

            if (!result)
            {
                return new BadRequestObjectResult("str_lbl_view_not_edited");
            }

            return new OkResult();
        }

        [HttpPost]
        [Route("accounts/{viewId}")]
        [Produces(typeof(AccountPage))]
        [Versions("v4.0")]
        public IActionResult GetAccounts(int viewId, [FromBody]GetAccountsParamsRequest request)
        {
            // The view id must be positive and the body must pass its own IsValid(). All three
            // failures share one label.
            if (viewId <= 0 ||
                request == null ||
                !request.IsValid())
            {
                _logger.LogError($"GetAccounts(): {InvalidParametersMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            // The locale is the first entry of the Accept-Language header. For example,
            // "fr-FR,fr;q=0.9" gives "fr-FR".
            var locale = this.GetLanguage();

            // The service is called synchronously here, while the fixed-view variant awaits its
            // service method.
            var taskResult = _jobAccountingService.GetAccounts(viewId, request, locale);
            return new OkObjectResult(taskResult);
        }

        /// <summary>
        /// Runs the same checks as GetAccounts but reports the invalid-request label. The reply is
        /// a plain ObjectResult, which the framework writes as 200 for a non-null value.
        /// </summary>
        [HttpPost]
        [Produces(typeof(AccountPage))]
        [Route("accounts/fixview/{viewId}")]
        [Versions("v4.0")]
        public async Task<IActionResult> GetAccountsForFixedView(int viewId, [FromBody]GetAccountsParamsRequest request)
        {
            if (viewId <= 0 ||
                request == null ||
                !request.IsValid())
            {
                _logger.LogError($"GetAccountsForFixedView(): Unable to load accounts for view with ID = {viewId}: invalid request parameters");
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            var locale = this.GetLanguage();

            var taskResult = await _jobAccountingService.GetAccountsForFixedView(viewId, request, locale);

            return new ObjectResult(taskResult);
        }

        /// <summary>
        /// Uses the same form parsing and id validation as UploadDeviceAccountingSettings. The only
        /// difference is that the file goes to LoadDeviceAccountingProperties.
        /// </summary>
        [HttpPost]
        [Route("device-accounts-list/upload")]
        [Produces(typeof(JobAccountingInfo))]
        [Versions("v4.0")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult UploadDeviceAccountList([FromForm(Name = "deviceIds")] string deviceIds, [FromForm]IFormFile file)
        {
            if (file == null || file.Length == 0 || string.IsNullOrWhiteSpace(deviceIds))
            {
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            var ids = deviceIds.Split(',', StringSplitOptions.RemoveEmptyEntries);

            var invalidIds = ids
                .Select(x => x)
                .Where(x => string.IsNullOrWhiteSpace(x))
                .Count();

            if (ids.Count() == 0 || invalidIds > 0 || ids.Count() != ids.Distinct().Count())
            {
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            return new OkObjectResult(_jobAccountingService.LoadDeviceAccountingProperties(ids, file));
        }

        /// <summary>
        /// Unlike the settings refresh, this is a POST, and the service returns a nullable id. No
        /// value is answered with a bare 500 with no body.
        /// </summary>
        [HttpPost]
        [Route("device-accounts/{deviceId}/refresh")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatusAttribute("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> RefreshDeviceAccountsList([FromRoute] string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                logger.LogError($"RefreshDeviceAccountsList(): {InvalidDeviseIdMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidDeviceId");
            }
            var result = await _jobAccountingService.GetDeviceAccountsList(deviceId, RequestUserService.GetUserLogin(this.HttpContext.User));

            if (!result.HasValue)
            {
                // The device id is passed through LogProtector.Hash before it is logged, rather
                // than being written in plain form.
                _logger.LogError($"RefreshDeviceAccountsList(). Failed to create task for device: {LogProtector.Hash(deviceId)}");
                return new StatusCodeResult(StatusCodes.Status500InternalServerError);
            }
            return new OkObjectResult(result);
        }

        /// <summary>
        /// Checks management status first, so an unmanaged device gets 400 with its own label
        /// before the account list is requested. The action has no Admin role attribute.
        /// </summary>
        [HttpGet]
        [Route("device-accounts/{deviceId}")]
        [Produces(typeof(List<DeviceAccount>))]
        [Versions("v4.0")]
        [DeviceStatusAttribute("deviceId", true, false, false)]
        public IActionResult GetDeviceAccountsList([FromRoute] string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                logger.LogError($"GetDeviceAccountsList(): {InvalidDeviseIdMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidDeviceId");
            }

            if (!_jobAccountingService.GetDeviceManagementStatus(deviceId))
            {
                return new BadRequestObjectResult("LBL_TASK-PROGRESS-STEP_TASK-DETAILED-ERROR-STATUS_JOBACCOUNTING_FAILEDDUETODEVICEISNOTMANAGED");
            }

            var result = _jobAccountingService.GetDeviceAccountsListResult(deviceId);
            // Only a non-empty list gives 200. Null and empty both give 400 with the no-account
            // label, not 404.
            if (result != null && result.Any())
            {
                return new OkObjectResult(result);
            }

            logger.LogError($"GetDeviceAccountsList(): {CouldNotRetrieveAccountsMessage}");
            return new BadRequestObjectResult("LBL_TASK-PROGRESS-STEP_TASK-DETAILED-ERROR-STATUS_JOBACCOUNTING_NOACCOUNTINDEVICEERROR");
        }

        /// <summary>
        /// Works like GetDeviceAccountSettingsConstraints but also passes the request locale to the
        /// service, and has no Admin role attribute.
        /// </summary>
        [HttpPost]
        [Route("device-accounts/constraints")]
        [Produces(typeof(DeviceAccountPropertiesConstraints))]
        [Versions("v4.0")]
        [DeviceStatus("param", false, false, false)]
        public IActionResult GetDeviceAccountPropertiesConstraints([FromBody] AccPropConstraintParamsRequest param)
        {
            if (param == null || param.DeviceIds == null || !param.DeviceIds.Any())
            {
                logger.LogError($"GetDeviceAccountPropertiesConstraints(): {InvalidDeviseIdsMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidDeviceId");
            }

            var locale = this.GetLanguage();

            return new OkObjectResult(_jobAccountingService.GetAccountPropertiesConstraints(param.DeviceIds, param.IsDeviceProperties, locale));
        }

        /// <summary>
        /// Add, Set and Remove share one validation step, one service method and one error mapping.
        /// Only the HTTP verb and the OperationType passed to CreateDeviceAccountsTask differ.
        /// </summary>
        [HttpPost]
        [Route("device-accounts")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> AddDeviceAccounts([FromBody] DeviceAccountsParams taskParams)
        {
            if (taskParams == null || !taskParams.IsValid())
            {
                _logger.LogError($"AddDeviceAccounts(): {InvalidParametersMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            try
            {
                var result = await _jobAccountingService.CreateDeviceAccountsTask(taskParams, OperationType.JobAccountingAddDeviceAccounts, RequestUserService.GetUserLogin(this.HttpContext.User));
                return new OkObjectResult(result);
            }
            catch (Exception exc)
            {
                _logger.LogError($"AddDeviceAccounts(): Failed. Exception: {exc}");
                return new NotFoundObjectResult("Internal Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Same flow as AddDeviceAccounts over PUT, with
        /// OperationType.JobAccountingSetDeviceAccounts.
        /// </summary>
        [HttpPut]
        [Route("device-accounts")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> SetDeviceAccounts([FromBody] DeviceAccountsParams taskParams)
        {
            if (taskParams == null || !taskParams.IsValid())
            {
                _logger.LogError($"SetDeviceAccounts(): {InvalidParametersMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            try
            {
                var result = await _jobAccountingService.CreateDeviceAccountsTask(taskParams, OperationType.JobAccountingSetDeviceAccounts, RequestUserService.GetUserLogin(this.HttpContext.User));
                return new OkObjectResult(result);
            }
            catch (Exception exc)
            {
                _logger.LogError($"SetDeviceAccounts(): Failed. Exception: {exc}");
                return new NotFoundObjectResult("Internal Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Same flow over DELETE, reading the parameters from a JSON body. If no body arrives,
        /// taskParams is null and the request gets 400.
        /// </summary>
        [HttpDelete]
        [Route("device-accounts")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> RemoveDeviceAccounts([FromBody] DeviceAccountsParams taskParams)
        {
            if (taskParams == null || !taskParams.IsValid())
            {
                _logger.LogError($"RemoveDeviceAccounts(): {InvalidParametersMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }
            
            try
            {
                var result = await _jobAccountingService.CreateDeviceAccountsTask(taskParams, OperationType.JobAccountingRemoveDeviceAccounts, RequestUserService.GetUserLogin(this.HttpContext.User));
                return new OkObjectResult(result);
            }
            catch (Exception exc)
            {
                _logger.LogError($"RemoveDeviceAccounts(): Failed. Exception: {exc}");
                return new NotFoundObjectResult("Internal Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Only a blank DeviceId is checked, and OwnAccounts is passed through as sent. Any
        /// non-null list, even an empty one, returns 200, and only null gives 404.
        /// </summary>
        [HttpPost]
        [Route("device-accounts/other")]
        [Produces(typeof(List<DeviceAccountBase>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetOtherAccountsList([FromBody] GetOtherAccountsParamsRequest param)
        {
            if (param == null || string.IsNullOrWhiteSpace(param.DeviceId))
            {
                logger.LogError($"GetOtherAccountsList(): {InvalidParametersMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            var result = _jobAccountingService.GetOtherAccountsListResult(param.DeviceId, param.OwnAccounts);
            if (result != null)
            {
                return new OkObjectResult(result);
            }

            logger.LogError($"GetOtherAccountsList(): {CouldNotRetrieveAccountsMessage}");
            return new NotFoundObjectResult("str_lbl_id_not_found");
        }

        /// <summary>
        /// Requires at least one device id. The id from the service is returned as 200, and
        /// exceptions map to 404 with their message.
        /// </summary>
        [HttpPost]
        [Route("reset-counters")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> ResetCounters([FromBody] ResetCountersParamsRequest taskParams)
        {
            if (taskParams == null || taskParams.DeviceIds == null || !taskParams.DeviceIds.Any())
            {
                logger.LogError($"ResetCounters(): {InvalidDeviseIdsMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidDeviceId");
            }

            try
            {
                var id = await _jobAccountingService.ResetCounters(taskParams, RequestUserService.GetUserLogin(this.HttpContext.User));
                return new OkObjectResult(id);
            }
            catch (Exception exc)
            {
                _logger.LogError($"ResetCounters(): Failed. Exception: {exc}");
                return new NotFoundObjectResult("Internal Error: " + exc.Message);
            }
        }
        
        /// <summary>
        /// Produces declares decimal, and the service value is returned without a check.
        /// </summary>
        [HttpGet]
        [Route("warning-level")]
        [Produces(typeof(decimal))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetWarningLevel()
        {
            return new OkObjectResult(_jobAccountingService.GetWarningLevel());
        }

        [HttpPut]
        [Route("warning-level")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult UpdateWarningLevel([FromBody] WarningLevel? warningLevel)
        {
            // The body binds to a nullable WarningLevel. Nullable<T> has no IsValid member, so
            // IsValid here is an extension method. A missing value or one that fails it is
            // refused.
            if (!warningLevel.HasValue || !warningLevel.IsValid())
            {
                _logger.LogError("SetWarningLevel(): Invalid request. Request is empty!");
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            bool result;
            try
            {
                result = _jobAccountingService.UpdateWarningLevel(warningLevel);
            }
            catch (Exception exception)
            {
                _logger.LogError($"Error while update warning level {exception}");
                return StatusCode(500, exception.Message);
            }

            // A false from the service maps to 400, while exceptions were already mapped to 500
            // with their message above.
            if (!result) 
            {
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            return new OkResult();
        }

        /// <summary>
        /// exportType picks the service call. 0 calls ExportAccountIDTask, 1
        /// ExportAccountCountersTask, 2 ExportAccountInformationTask and 3
        /// ExportAccountPropertiesTask, and any other number gives 400. Cases 0 and 3 do not take
        /// the locale, and case 0 also ignores fileType.
        /// </summary>
        [HttpPost]
        [Route("device-accounts/account/export/{exportType}/{fileType}")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> ExportDeviceAccount([FromBody] DeviceAccountsParams exportInfo, [FromRoute]int? exportType, [FromRoute]string fileType)
        {
            // exportType is a nullable route value, so a segment that does not parse as int
            // arrives as null and is refused. fileType must be present, but it is not compared
            // against any list here.
            if (exportInfo == null || !exportType.HasValue || fileType == null)
            {
                _logger.LogError($"ExportDeviceAccountProperties(): {InvalidRequestEmptyMessage}");
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }
            // The locale is read before the switch, even for export types that do not use it.
            var locale = this.GetLanguage();

            int? result = null;

            switch (exportType)
            {
                case 0:
                    result = await _jobAccountingService.ExportAccountIDTask(exportInfo, RequestUserService.GetUserLogin(this.HttpContext.User));
                    break;
                case 1:
                    result = await _jobAccountingService.ExportAccountCountersTask(exportInfo, fileType, locale, RequestUserService.GetUserLogin(this.HttpContext.User));
                    break;
                case 2:
                    result = await _jobAccountingService.ExportAccountInformationTask(exportInfo, fileType, locale, RequestUserService.GetUserLogin(this.HttpContext.User));
                    break;
                case 3:
                    result = await _jobAccountingService.ExportAccountPropertiesTask(exportInfo, fileType, RequestUserService.GetUserLogin(this.HttpContext.User));
                    break;
                default:
                    return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            // If the chosen case's call returns no value, it is treated as a failed task creation
            // and answered with 400.
            if (!result.HasValue)
            {
                _logger.LogError($"ExportDeviceAccountProperties(): {FailedToCreateTaskMessage}");
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            // The new task's id is returned in an ObjectResult, which the framework writes as 200.
            return new ObjectResult(result);
        }

        /// <summary>
        /// Builds a template file from the posted settings and streams it back as text/xml. No
        /// service call is awaited, and the stream comes back synchronously.
        /// </summary>
        [HttpPost]
        [Route("device-account-settings/export")]
        [Produces(typeof(FileStream))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> ExportDeviceAccountSettings([FromBody] SetDeviceAccountSettingsParams exportInfo)
        {
            if (exportInfo == null)
            {
                _logger.LogError($"ExportDeviceAccountSettings(): Invalid request. Request is empty!");
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            Stream result = _jobAccountingService.ExportSettingsTemplate(exportInfo);
            if (result == null)
            {
                _logger.LogError($"ExportDeviceAccountSettings(): File creation failed.");
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            // FileStreamResult disposes the stream after writing the response, so the stream must
            // stay open until then and must not be disposed here.
            return new FileStreamResult(result, "text/xml");
        }

        /// <summary>
        /// Same as ExportDeviceAccountSettings, but the template comes from ExportAccountsTemplate
        /// using the posted accounts parameters.
        /// </summary>
        [HttpPost]
        [Route("device-accounts/export")]
        [Produces(typeof(FileStream))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> ExportDeviceAccounts([FromBody] DeviceAccountsParams exportInfo)
        {
            if (exportInfo == null)
            {
                _logger.LogError($"ExportDeviceAccounts(): Invalid request. Request is empty!");
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            Stream result = _jobAccountingService.ExportAccountsTemplate(exportInfo);
            if (result == null)
            {
                _logger.LogError($"ExportDeviceAccounts(): File creation failed.");
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            return new FileStreamResult(result, "text/xml");
        }

        /// <summary>
        /// Downloads the file produced by an export task. taskId comes from the query string, and a
        /// missing value binds as 0. Route values match case-insensitively, so {fileType} binds to
        /// filetype. Antiforgery validation is turned off for this action.
        /// </summary>
        [HttpGet]
        [Route("device-accounts/download/{fileType}")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> ExportDownloadResult([FromQuery] int taskId, [FromRoute] string filetype)
        {
            var stream = await _jobAccountingService.DownloadFile(taskId);
            if (stream == null)
            {
                _logger.LogError($"ExportDownloadResult(): Download failed for task id \"{taskId}\".");
                return new BadRequestObjectResult("str_lbl_download_failed");
            }

            // The content type and file name are built from the route's file type. For example,
            // taskId 42 with "csv" gives "application/CSV" and "ExportJobAccounting-42.csv".
            return new FileStreamResult(stream, $"application/{filetype.ToUpper()}")
            {
                FileDownloadName = $"ExportJobAccounting-{taskId}.{filetype}"
            };
        }

        /// <summary>
        /// Converts a JobAccountingInfo into at most one Operation. When Settings.Values is
        /// non-null, only the settings operation is built, even if Accounts is also set. With
        /// neither set, the reply is an empty list with 200.
        /// </summary>
        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v4.0")]
        public IActionResult GetOperations([FromBody] JobAccountingInfo info)
        {
            if (info == null)
            {
                _logger.LogError($"GetOperations(): {InvalidParametersMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            var result = new List<Operation>();

            // When model validation fails, the reply is 400 whose body is the still-empty list
            // rather than an error text.
            if (!ModelState.IsValid)
            {
                return new BadRequestObjectResult(result);
            }

            if (info.Settings != null && info.Settings.Values != null)
            {
                // Parameters holds only the Values dictionary as JSON, which GetModel reads back
                // as Dictionary<int, string>.
                result.Add(new Operation
                {
                    Type = OperationType.JobAccountingSetSettings,
                    Parameters = JsonHelpers.Serialize(info.Settings.Values)
                });
            }
            else if (info.Accounts != null)
            {
                // Accounts and MergePreference are copied into MultisetAccountsListParams before
                // serialization. GetModel later deserializes this operation type's parameters as a
                // JobAccountingInfo, so the property names must match.
                var @params = new MultisetAccountsListParams()
                {
                    Accounts = info.Accounts,
                    MergePreference = info.MergePreference
                };
                result.Add(new Operation
                {
                    Type = OperationType.JobAccountingMultisetList,
                    Parameters = JsonHelpers.Serialize(@params)
                });
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// Does the reverse of GetOperations. Operations are read in order, and each recognised one
        /// replaces result, so the last match wins. Unrecognised types are skipped, and if none is
        /// recognised the response carries a null model.
        /// </summary>
        [HttpPost]
        [Route("model")]
        [Produces(typeof(JobAccountingInfo))]
        [Versions("v4.0")]
        public IActionResult GetModel([FromBody] IEnumerable<Operation> operations)
        {
            JobAccountingInfo result = null;
            foreach (var operation in operations)
            {
                if (operation.Type == OperationType.JobAccountingSetSettings)
                {
                    // Integer keys arrive as JSON property names and are converted back to int.
                    // For example, {"3":"on"} becomes key 3 with value "on".
                    var valuesDictionary = JsonConvert.DeserializeObject<Dictionary<int, string>>(operation.Parameters);
                    var @params = new SetDeviceAccountSettingsParams()
                    {
                        Values = valuesDictionary
                    };
                    result = new JobAccountingInfo()
                    {
                        Settings = @params
                    };
                }
                else if (operation.Type == OperationType.JobAccountingMultisetList
                    || operation.Type == OperationType.JobAccountingSetDeviceAccounts
                    || operation.Type == OperationType.JobAccountingAddDeviceAccounts)
                {
                    // Multiset-list, set-accounts and add-accounts operations all deserialize
                    // straight into JobAccountingInfo.
                    result = JsonConvert.DeserializeObject<JobAccountingInfo>(operation.Parameters);
                }
            }
            return Ok(result);
        }

        /// <summary>
        /// The body is a single JSON string holding the account id. A null or empty name from the
        /// service gives 400 with the not-found label and only a Debug log entry.
        /// </summary>
        [HttpPost]
        [Route("get-account-info")]
        [Produces(typeof(string))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public IActionResult GetAccountNameById([FromBody] string accountId)
        {
            if (string.IsNullOrEmpty(accountId))
            {
                return new BadRequestObjectResult("str_lbl_invalid_request");
            }

            var result = _jobAccountingService.GetAccountNameById(accountId);
            if (string.IsNullOrEmpty(result))
            {
                _logger.LogDebug("GetAccountNameById(): Could not retrieve accounts!");
                return new BadRequestObjectResult("LBL_MSG_ERROR_ACCOUNT_NOT_FOUND");
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// A null id from the service gives 404 with the task-null label. Exceptions also give 404
        /// with their message, so both failures share one status code.
        /// </summary>
        [HttpPost]
        [Route("set-account-devices")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.Admin)]
        public async Task<IActionResult> SetAccountDevices([FromBody] SetAccountsDeviceParamsRequest taskParams)
        {
            if (taskParams == null || !taskParams.IsValid())
            {
                _logger.LogError($"SetAccountDevices(): {InvalidParametersMessage}");
                return new BadRequestObjectResult("str_lbl_InvalidParameter");
            }

            try
            {
                var id = await _jobAccountingService.CreateManageAccountDevicesTask(taskParams, RequestUserService.GetUserLogin(this.HttpContext.User));
                if (!id.HasValue)
                {
                    return new NotFoundObjectResult("LBL_MSG_ERROR_TASKNULL");
                }
                return new OkObjectResult(id);
            }
            catch (Exception exc)
            {
                _logger.LogError($"SetAccountDevices(): Failed. Exception: {exc}");
                return new NotFoundObjectResult("Internal Error: " + exc.Message);
            }
        }

        /// <summary>
        /// Returns the first comma-separated entry of Accept-Language as sent, without trimming it
        /// or removing a quality value. "en-US,en;q=0.9" gives "en-US", while "en;q=0.8, de" gives
        /// "en;q=0.8".
        /// </summary>
        private string GetLanguage()
        {
            return Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
        }
    }
}
