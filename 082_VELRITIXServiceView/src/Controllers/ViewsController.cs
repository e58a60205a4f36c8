/*
 * Serves an HTTP API for a tree of folders and the device views stored in them: it creates,
 * renames, moves and deletes folders and views, reads their contents and columns, and starts and
 * downloads export tasks. Callers must be authenticated. Actions that take ids or names check
 * those values first and answer 400 before they log or call the injected view service. The
 * service's null, false or zero results become 404 or 400. The folder and view create, rename,
 * edit and move actions turn a Firebird error with one specific code, or SQL Server error 2601,
 * into 409. An export takes two calls: one starts a task and returns its id, and a later call
 * streams the finished file for that id.
 */
using VELRITIX.Service.View.Services;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Worker.Export.Controllers;
using VELRITIX.Worker.Export.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Net.Http.Headers;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.View.Controllers
{
    /// <summary>
    /// Controller for views
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(ViewServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(ViewsController))]
    [RoleAuthorization(UserRoles.Administrator)]
    public class ViewsController : ExportController<ViewsController>
    {
        /// <summary>
        /// Resolved once through the service locator when the type is initialized, not once per
        /// request. Every request then filters columns against this same feature set. If the lookup
        /// throws, the type initializer fails and the controller cannot be used.
        /// </summary>
        private static readonly FeatureSet FeatureSet = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet;
        /// <summary>
        /// The only source of data for every action. The controller keeps no folder or view state
        /// of its own, and the logger it uses comes from the export base class.
        /// </summary>
        private readonly IViewService viewService;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="viewService"></param>
        /// <param name="workerService"></param>
        /// <param name="requestContainer"></param>
        /// <param name="_logger"></param>
        public ViewsController(
            IViewService viewService,
            IExportService workerService,
            OBROVIK.Worker.Base.RequestProcessing.Abstract.IRequestContainer requestContainer,
            ILogger<ViewsController> _logger
        ) : base(requestContainer, workerService, _logger)
        {
            // The other three dependencies go to the export base class constructor. Only the view
            // service is kept here.
            this.viewService = viewService;
        }

        /// <summary>
        /// Add new folder
        /// </summary>
        /// <param name="name">Folder name</param>
        /// <returns>New folder id</returns>
        [HttpPost]
        [Route("folders")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult Add([FromBody] string name, [FromQuery] int? parentFolder = null)
        {
            // Starts at zero so that a database error caught below with a code other than the
            // handled one leaves the value unchanged. The zero check after the try block then
            // answers 400.
            var newId = 0;
            // The name is checked first. A null or empty body is rejected before its length is
            // read, so the Length access below never sees null.
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("A name cannot be null or empty");
            }

            // The limit is inclusive: a 64-character name passes and a 65-character name gets 400.
            if (name.Length > 64)
            {
                return new BadRequestObjectResult("A name cannot be greater than 64");
            }

            // parentFolder is nullable. With null the lifted comparison is false, so a missing
            // query value passes, and null reaches the service as a folder with no parent. Only
            // explicit values of 0 or below are rejected.
            if (parentFolder <= 0)
            {
                return new BadRequestObjectResult("A parent folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Adding folder ", name);

            try
            {
                // The service returns the new folder's id. A zero return is handled below as "not
                // created".
                newId = this.viewService.AddFolder(name, parentFolder);
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException e)
            {
                // Only this one Firebird error code becomes 409 Conflict. Any other FbException is
                // caught and dropped, so control falls through to the zero-id check.
                if (e.ErrorCode == 335544349)
                {
                    return this.StatusCode(409);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                // SQL Server error 2601 becomes 409. Any other SqlException number is dropped in
                // the same way and ends in the 400 below.
                if (sqlException.Number == 2601) // Cannot insert duplicate key row in object
                {
                    return this.StatusCode(409);
                }
            }
            catch (ArgumentException)
            {
                // An ArgumentException from the service is reported as a missing parent folder.
                // The exception itself is not inspected.
                return new NotFoundObjectResult("Specified parent folder was not found");
            }

            // Reached with zero either when the service returned 0 or when a caught database error
            // had an unhandled code.
            if (newId == 0)
            {
                return new BadRequestObjectResult("Folder was not created");
            }

            // Returns 201 with a Location header built from the Get action of this controller and
            // the route value folderId. The response body is the bare id, for example 17.
            return new CreatedAtActionResult(
                "Get",
                "Views",
                new { folderId = newId },
                newId);
        }

        /// <summary>
        /// Rename folder
        /// </summary>
        /// <param name="folderId">Folder identificator</param>
        /// <param name="name">Folder name</param>
        /// <returns>Http status code</returns>
        [HttpPut]
        [Route("folders/{folderId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_08)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult Rename(int folderId, [FromBody] string name)
        {
            // Checks run in this order: empty name, then folder id, then name length. A request
            // with an empty name and folderId 0 therefore reports the name.
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("A name cannot be null or empty");
            }
            // folderId comes from the route as a non-nullable int, so no null case exists here.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            if (name.Length > 64)
            {
                return new BadRequestObjectResult("A name cannot be greater than 64");
            }

            this.logger.LogDebug("Renaming folder to {0} (folder id - {1})", name, folderId);
            // Starts false, so a database error with an unhandled code, which is caught without a
            // return, ends in the 404 below.
            var result = false;
            try
            {
                // false from the service means no folder was renamed. The code gives this the same
                // 404 as a missing folder.
                result = this.viewService.RenameFolder(folderId, name);
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException e)
            {
                // Uses the same error-to-409 mapping as folder creation. Codes other than this one
                // and 2601 fall through with result still false.
                if (e.ErrorCode == 335544349)
                {
                    return this.StatusCode(409);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                if (sqlException.Number == 2601) // Cannot insert duplicate key row in object
                {
                    return this.StatusCode(409);
                }
            }
            // This 404 covers both "folder not found" and a swallowed database error. The response
            // does not tell them apart.
            if (!result)
            {
                return new NotFoundObjectResult("A folder was not renamed");
            }

            return new OkResult();
        }

        /// <summary>
        /// Delete the fodler
        /// </summary>
        /// <param name="folderId">Folder identificator</param>
        /// <returns>Http status code</returns>
        [HttpDelete]
        [Route("folders/{folderId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_08)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult Delete(int folderId)
        {
            // Delete has no try/catch. Any exception from the service leaves the action unhandled
            // and goes to the class-level exception filter.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Deleting folder (folder id - {0})", folderId);

            // A boolean result. false is reported as 404 whatever the reason.
            var result = this.viewService.DeleteFolder(folderId);
            if (!result)
            {
                return new NotFoundObjectResult("A folder was not deleted");
            }

            return new OkResult();
        }

        /// <summary>
        /// Return folder information
        /// </summary>
        /// <param name="folderId">Folder identificator</param>
        /// <returns><see cref="FolderModel"/></returns>
        [HttpGet]
        [Route("folders/{folderId}")]
        [Produces(typeof(FolderModel))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult Get(int folderId)
        {
            // The same positive-id rule used by every folder route that takes an id.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Getting folder by id (folder id - {0})", folderId);

            // null means the folder does not exist. Any other value is serialized as-is.
            var result = this.viewService.GetFolder(folderId);
            if (result == null)
            {
                return new NotFoundObjectResult("Folder was not found");
            }

            // Serialized as JSON through the framework's configured serializer.
            return new JsonResult(result);
        }

        /// <summary>
        /// Return folders list
        /// </summary>
        /// <returns>Folders list</returns>
        [HttpGet]
        [Route("folders")]
        [Produces(typeof(IEnumerable<VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node.Node>))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult GetFolders()
        {
            // A null from the service becomes an empty list, so clients always get a JSON array
            // and never a JSON null.
            return new JsonResult(this.viewService.GetFolders() ?? new List<VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node.Node>());
        }

        /// <summary>
        /// Return folders list and folders for access
        /// </summary>
        /// <returns>Folders list</returns>
        [HttpGet]
        [Route("folders-for-dashboard")]
        [Produces(typeof(IEnumerable<VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node.Node>))]
        [Versions(ApiVersions.Version_09)]
        public IActionResult GetFoldersForDashboard()
        {
            // Same null-to-empty-array substitution as the plain folder list. The dashboard
            // variant differs only in which service method fills the list.
            return new JsonResult(this.viewService.GetFoldersForDashboard() ?? new List<VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node.Node>());
        }

        /// <summary>
        /// Return the views list
        /// </summary>
        /// <param name="folderId">Folder identificator</param>
        /// <returns>Views list</returns>
        [HttpGet]
        [Route("folders/{folderId}/views")]
        [Produces(typeof(IEnumerable<ViewModel>))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult GetViews(int folderId)
        {
            // An invalid id gets 400, but a valid id for a folder that does not exist is not a
            // 404. If the service returns null, the caller gets an empty array.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Getting views in the folder by folder id (folder id - {0})", folderId);

            // The null fallback keeps the response shape an array for empty or unknown folders
            // alike.
            return new JsonResult(this.viewService.GetViews(folderId) ?? new List<ViewModel>());
        }

        /// <summary>
        /// Add new dynamic view
        /// </summary>
        /// <param name="folderId">Folder identificator</param>
        /// <param name="model">View properties</param>
        /// <returns>New view identificator</returns>
        [HttpPost]
        [Route("folders/{folderId:int}/views/dynamic")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version_17)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult AddDynamic(int folderId, [FromBody] DynamicViewModel model)
        {
            // Both view-adding routes share one private helper. The two model types differ only in
            // how the service and the model's own validation treat them.
            return this.AddView(model, folderId);
        }

        /// <summary>
        /// Add new fixed view
        /// </summary>
        /// <param name="folderId">Folder identificator</param>
        /// <param name="model">View properties</param>
        /// <returns>New view identificator</returns>
        [HttpPost]
        [Route("folders/{folderId:int}/views/fixed")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version_08)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult AddFixed(int folderId, [FromBody] StaticViewModel model)
        {
            // Passes the fixed-view model through the same validation and error mapping as dynamic
            // views.
            return this.AddView(model, folderId);
        }

        /// <summary>
        /// Import fixed groups, if some groups exists then they updated/renamed
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Http status</returns>
        [HttpPost]
        [Route("folders/views/import-fixed")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_17)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult ImportFixedGroups([FromBody] ImportFixedGroupsModel model)
        {
            // A missing or unparsable body binds to null and is rejected before validation runs.
            if (model == null)
            {
                this.logger.LogWarning("ImportFixedGroups(): Information about imported groups is not provided");
                return new BadRequestObjectResult("Information about imported groups is not provided");
            }

            var validationMessage = string.Empty;
            // The model validates itself and reports why through the out parameter. That message
            // is logged and also returned as the 400 body.
            if (!model.IsValid(out validationMessage))
            {
                this.logger.LogWarning("ImportFixedGroups(): Provided model is not valid: " + validationMessage);
                return new BadRequestObjectResult(validationMessage);
            }

            // The service's outcome is not examined. Any exception propagates out of the action,
            // and a normal return always gives 200.
            this.viewService.ImportGroups(model);

            return new OkResult();
        }

        /// <summary>
        /// Shared by both add-view routes. It validates the model, calls the service and maps
        /// database conflicts to 409. A null new id becomes 404 and a successful one becomes 201
        /// with a link to GetView.
        /// </summary>
        private IActionResult AddView(ViewModel model, int folderId)
        {
            // The null check must come first. IsValidData is an instance call and would throw on a
            // null model.
            if (model == null || !model.IsValidData())
            {
                return new BadRequestObjectResult("A view model is invalid");
            }

            if (folderId < 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Creating new view ", model.Name);

            // Nullable so that "no id produced" can be told apart from any numeric id. A caught
            // database error with an unhandled code leaves it null.
            int? newId;
            newId = null;
            try
            {
                // The service receives the view model unchanged together with the folder id taken
                // from the route.
                newId = this.viewService.AddView(model, folderId);
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException e)
            {
                if (e.ErrorCode == 335544349)
                {
                    return this.StatusCode(409);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                if (sqlException.Number == 2601) // Cannot insert duplicate key row in object
                {
                    return this.StatusCode(409);
                }
            }

            // null here means either the service returned no id or a caught database error was not
            // one of the conflict codes. Both cases answer 404.
            if (newId == null)
            {
                return new NotFoundObjectResult("View was not added");
            }

            // The Location header points at GetView with the route value viewId. The body is the
            // new view id.
            return new CreatedAtActionResult(
                "GetView",
                "Views",
                new { viewId = newId },
                newId);
        }

        /// <summary>
        /// Edit the dynamic view - name, filters and columns
        /// </summary>
        /// <param name="model">View properties</param>
        /// <param name="folderId">Folder identificator</param>
        /// <returns>Http status code</returns>
        [HttpPut]
        [Route("folders/{folderId:int}/views/dynamic")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_08)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult EditDynamic(int folderId, [FromBody] DynamicViewModel model)
        {
            // Model validation comes before the id check, so a null model never reaches model.Id.
            if (model == null || !model.IsValidData())
            {
                return new BadRequestObjectResult("A view model is invalid");
            }

            // An edit needs the view's own id inside the body. A missing id or any value of 0 or
            // below gives 400 before the service is called.
            if (!model.Id.HasValue || model.Id.Value <= 0)
            {
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            if (folderId < 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Editing view {0} (view id - {1})", model.Name, model.Id);
            // Starts false, so a swallowed database error with an unhandled code ends in the 400
            // below.
            var result = false;
            try
            {
                // Dynamic views go through a separate service method from fixed views. The
                // controller checks both the same way.
                result = this.viewService.EditDynamicView(model, folderId);
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException e)
            {
                if (e.ErrorCode == 335544349)
                {
                    return this.StatusCode(409);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                if (sqlException.Number == 2601) // Cannot insert duplicate key row in object
                {
                    return this.StatusCode(409);
                }
            }

            // An edit that changes nothing answers 400, not 404, unlike the folder rename.
            if (!result)
            {
                return new BadRequestObjectResult("A view was not edited");
            }

            return new OkResult();
        }

        /// <summary>
        /// Edit the fixed view - name
        /// </summary>
        /// <param name="model">View properties</param>
        /// <param name="folderId">Folder identificator</param>
        /// <returns>Http status code</returns>
        [HttpPut]
        [Route("folders/{folderId:int}/views/fixed")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_08)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult EditFixed(int folderId, [FromBody] StaticViewModel model)
        {
            // Same checks in the same order as the dynamic-view edit: model validity, then body
            // id, then folder id.
            if (model == null || !model.IsValidData())
            {
                return new BadRequestObjectResult("A view model is invalid");
            }

            if (!model.Id.HasValue || model.Id.Value <= 0)
            {
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            if (folderId < 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Editing view {0} (view id - {1})", model.Name, model.Id);

            var result = false;
            try
            {
                // Fixed views use the general EditView service method. The same 409 mapping
                // follows.
                result = this.viewService.EditView(model, folderId);
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException e)
            {
                if (e.ErrorCode == 335544349)
                {
                    return this.StatusCode(409);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                if (sqlException.Number == 2601) // Cannot insert duplicate key row in object
                {
                    return this.StatusCode(409);
                }
            }

            if (!result)
            {
                return new BadRequestObjectResult("A view was not edited");
            }

            return new OkResult();
        }

        /// <summary>
        /// Clone the view
        /// </summary>
        /// <param name="viewId">View identificator</param>
        /// <returns>New view identificator</returns>
        [HttpGet]
        [Route("views/{viewId}/clone")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version_08)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult Clone(int viewId)
        {
            // The clone route is a GET. Its only input is the positive source view id.
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            this.logger.LogDebug("Cloning view (view id - {0})", viewId);

            // Takes only the first comma-separated entry of Accept-Language. For "de-DE,de;q=0.9"
            // the locale is "de-DE". For "en;q=0.8,fr" it keeps the whole first entry, quality
            // parameter included.
            var locale = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
            // The locale is passed to the service together with the source view id. A null result
            // means nothing was cloned and answers 404.
            var newId = this.viewService.CloneView(viewId, locale);
            if (newId == null)
            {
                return new NotFoundObjectResult("View was not cloned");
            }

            // Same 201 shape as adding a view, with Location pointing at GetView for the copy.
            return new CreatedAtActionResult(
                "GetView",
                "Views",
                new { viewId = newId },
                newId);
        }

        /// <summary>
        /// Delete the view
        /// </summary>
        /// <param name="viewId">View identificator</param>
        /// <returns>Http status code</returns>
        [HttpDelete]
        [Route("views/{viewId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_08)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult DeleteView(int viewId)
        {
            // Like folder deletion, there is no try/catch here, so service exceptions reach the
            // class-level filter.
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            this.logger.LogDebug("Deleting view (view id - {0})", viewId);

            // false from the service is reported as 404.
            var result = this.viewService.DeleteView(viewId);
            if (!result)
            {
                return new NotFoundObjectResult("View was not deleted");
            }

            return new OkResult();
        }

        /// <summary>
        /// Export view asynchronously: all devices and columns amount from view's settings
        /// </summary>
        /// <param name="viewId">View identificator</param>
        /// <param name="exportFormat">Export format (CSV (0) or XLS (1))</param>
        /// <param name="columns">Column identificators list</param>
        /// <returns>200 if export info was added, 400 otherwise</returns>
        [HttpGet]
        [Route("views/{viewId}/export")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version_08, ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> Export(int viewId, [FromQuery] ExportFormat exportFormat, [FromQuery] IEnumerable<ColumnsTypes> columns)
        {
            // Holds the response chosen by whichever branch runs. The finally block logs it and
            // the method returns it afterwards.
            ActionResult outcome = null;
            // Stays null when task creation throws, so the final log line shows an empty task id
            // for failed requests.
            int? taskIdInternal = null;
            try
            {
                this.logger.LogDebug("Exporting view (view id - {0})", viewId);
                // The locale is parsed the same way as for cloning: the first comma-separated
                // Accept-Language entry.
                var locale = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
                // Only creates the task and does not wait for the export to finish. The caller
                // later fetches the file with the returned id through the task download routes.
                var taskId = await this.viewService.CreateExportTaskAsync(viewId, exportFormat, columns, locale);

                taskIdInternal = taskId;
                this.logger.LogDebug($"Exporting view. taskId - {taskIdInternal}");
                // 200 with the numeric task id as the body.
                outcome = this.Ok(taskIdInternal);
            }
            catch (ArgumentException ex)
            {
                // Argument errors from the service become 400 with the exception message as the
                // body.
                outcome = this.BadRequest(ex.Message);
            }
            catch (VELRITIX.Utility.DomainModel.DeviceList.Exceptions.ViewNotFoundException ex)
            {
                // A missing view becomes 404 carrying the exception message.
                outcome = this.NotFound(ex.Message);
            }
            catch (Exception ex)
            {
                // Any other failure becomes 500 and exposes the exception message in the response
                // body.
                outcome = this.StatusCode(500, ex.Message);
            }
            finally
            {
                // Runs on every path, including the 500 one, so each export request leaves exactly
                // one summary log line.
                this.logger.LogDebug($"Export({viewId}, {exportFormat}, columns) returned {outcome}. Task id: {taskIdInternal}");
            }

            return outcome;
        }

        /// <summary>
        /// Export view asynchronously: all devices and columns amount from view's settings
        /// </summary>
        /// <remarks>
        /// Exporting devices from the deleted devices
        /// </remarks>
        /// <param name="exportFormat">Export format (CSV (0) or XLS (1))</param>
        /// <returns>200 if export info was added, 400 otherwise</returns>
        [HttpGet]
        [Route("views/deleted/export")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version_08, ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> Export([FromQuery] ExportFormat exportFormat)
        {
            // Same outcome and task-id bookkeeping as the view export. Only the service overload
            // differs.
            ActionResult outcome = null;
            int? taskIdInternal = null;
            try
            {
                this.logger.LogDebug("Exporting deleted devices");
                var locale = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
                // This overload takes no view id or column list. The service picks the
                // deleted-devices export from the arguments alone.
                var taskId = await this.viewService.CreateExportTaskAsync(exportFormat, locale);

                taskIdInternal = taskId;
                this.logger.LogDebug($"Exporting deleted devices. taskId - {taskIdInternal}");
                outcome = this.Ok(taskIdInternal);
            }
            catch (ArgumentException ex)
            {
                outcome = this.BadRequest(ex.Message);
            }
            catch (VELRITIX.Utility.DomainModel.DeviceList.Exceptions.ViewNotFoundException ex)
            {
                outcome = this.NotFound(ex.Message);
            }
            catch (Exception ex)
            {
                outcome = this.StatusCode(500, ex.Message);
            }
            finally
            {
                this.logger.LogDebug($"Export deleted devices ({exportFormat}, columns) returned {outcome}. Task id: {taskIdInternal}");
            }

            return outcome;
        }

        /// <summary>
        /// Export devices asynchronously
        /// </summary>
        /// <param name="exportFormat">Export format (CSV (0) or XLS (1)</param>
        /// <param name="columns">Column identificators list</param>
        /// <param name="devices">ID of devices that needed to be exported</param>
        /// <returns>200 if export info was added, 400 otherwise</returns>
        [HttpPost]
        [Route("views/export-devices")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version_10, ApiVersions.Version_10)]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> ExportDevices([FromQuery] ExportFormat exportFormat, [FromQuery] IEnumerable<ColumnsTypes> columns, [FromBody] IEnumerable<string> devices)
        {
            ActionResult outcome = null;
            int? taskIdInternal = null;
            try
            {
                // The device list is enumerated here for the log before the service is called. A
                // null body therefore fails on this line and is handled by one of the catches
                // below.
                this.logger.LogDebug($@"Exporting devices: {string.Join(',', devices)}");
                var locale = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
                // The explicit device ids replace a view as the source of rows. The columns and
                // locale are handled as in the view export.
                var taskId = await this.viewService.CreateExportDevicesTaskAsync(devices, exportFormat, columns, locale);

                taskIdInternal = taskId;
                this.logger.LogDebug($@"Exporting devices. taskId - {taskIdInternal}");
                outcome = this.Ok(taskIdInternal);
            }
            catch (ArgumentException ex)
            {
                // This action has no view-not-found case. Argument errors give 400 and everything
                // else gives 500.
                outcome = this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                outcome = this.StatusCode(500, ex.Message);
            }
            finally
            {
                this.logger.LogDebug($@"Export devices with columns, {exportFormat}, returned {outcome}. Task id: {taskIdInternal}");
            }

            return outcome;
        }

        /// <summary>
        /// Return the generated report CSV/XLS file
        /// </summary>
        /// <param name="viewId">View identificator</param>
        /// <param name="taskId">Task identificator</param>
        /// <returns>Export CSV/XLS file</returns>
        [HttpGet]
        [Route("views/{viewId}/export/tasks/{taskId}")]
        [Produces(typeof(FileResult))]
        [Versions(ApiVersions.Version_08)]
        [RoleAuthorization(UserRoles.Operator)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> GetExportTaskResult(int taskId, int viewId)
        {
            // Both ids must be positive. The view id is checked first, so a request where both are
            // bad reports the view.
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            // taskId arrives from the route before viewId in the signature, but it is validated
            // second.
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("A task id cannot be less or equal 0");
            }

            this.logger.LogDebug("Exporting view (task id - {0})", taskId);

            // The service returns a stream or null. null answers 404.
            var result = await this.viewService.GetExportResultAsync(taskId, viewId);
            if (result == null)
            {
                return new NotFoundObjectResult("A view cannot be exported");
            }

            // The stream is labelled text/csv with the fixed download name ExportView.csv.
            // FileStreamResult disposes the stream after writing it to the response.
            return new FileStreamResult(result, MediaTypeHeaderValue.Parse("text/csv")) { FileDownloadName = "ExportView.csv" };
        }

        /// <summary>
        /// Return a single view
        /// </summary>
        /// <param name="viewId">View identificator</param>
        /// <returns><see cref="ViewModel"/></returns>
        [HttpGet]
        [Route("views/{viewId}")]
        [Produces(typeof(ViewModel))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult GetView(int viewId)
        {
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            this.logger.LogDebug("Getting view by id (view id - {0})", viewId);

            // null means no such view. Otherwise the model is serialized as returned.
            var view = this.viewService.GetView(viewId);
            if (view == null)
            {
                return new NotFoundObjectResult("View was not found");
            }

            return new JsonResult(view);
        }

        /// <exclude />
        [HttpGet]
        [Route("views/list")]
        [Versions(ApiVersions.Version_10)]
        public IActionResult GetViewList([FromQuery]bool isDefaultViewNeeded = false)
        {
            // The query flag defaults to false when absent and is passed straight to the service.
            // There is no null fallback, unlike the other list routes.
            return new JsonResult(this.viewService.GetViewList(isDefaultViewNeeded));
        }

        /// <summary>
        /// Return the view columns list
        /// </summary>
        /// <param name="viewId">View identificator</param>
        /// <returns>Columns list</returns>
        [HttpGet]
        [Route("views/{viewId}/columns")]
        [Produces(typeof(IEnumerable<ColumnsTypes>))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult GetColumns(int viewId)
        {
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            this.logger.LogDebug("Getting view columns by view id (view id - {0})", viewId);

            // A null column list becomes an empty array, so an unknown view and a view with no
            // columns look the same to the caller.
            return new JsonResult(this.viewService.GetColumns(viewId) ?? new List<ColumnsTypes>());
        }

        /// <summary>
        /// Return the available columns list
        /// </summary>
        /// <returns>Available columns list</returns>
        [HttpGet]
        [Route("views/columns")]
        [Produces(typeof(IEnumerable<ColumnsTypes>))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult GetAllColumns()
        {
            this.logger.LogDebug("Getting list of available columns");
            // Enum.GetValues lists every named member. Two names sharing one numeric value would
            // appear twice, so Distinct leaves one entry per value.
            var columns = Enum.GetValues(typeof(ColumnsTypes)).Cast<ColumnsTypes>().Distinct().ToList();
            // Removes in place the columns that the startup feature set does not support. The list
            // cannot shrink or grow between requests unless the feature set object itself changes.
            columns.RemoveUnsupported(FeatureSet);
            return new JsonResult(columns);
        }
        
        /// <summary>
        /// Return the view base information
        /// </summary>
        /// <param name="viewId">View identificator</param>
        /// <returns><see cref="DeviceViewInfo"/></returns>
        [HttpGet]
        [Route("views/{viewId}/baseinfo")]
        [Produces(typeof(DeviceViewInfo))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult GetBaseInfo(int viewId)
        {
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            this.logger.LogDebug("Getting base view info by view id (view id - {0})", viewId);

            // null from the service means no such view and answers 404.
            var result = this.viewService.GetViewBaseInfo(viewId);
            if (result == null)
            {
                return new NotFoundObjectResult("View was not found");
            }

            return new JsonResult(result);
        }

        /// <exclude />
        [HttpGet]
        [Route("views/{viewId}/deviceIds")]
        [Produces(typeof(IEnumerable<string>))]
        [Versions(ApiVersions.Version_08)]
        public IActionResult GetDeviceIds(int viewId)
        {
            if (viewId <= 0)
            {
                this.logger.LogDebug($"GetDeviceIds(): Invalid view ID: view ID = {viewId}");
                return new BadRequestObjectResult("A view id cannot be less or equal 0");
            }

            this.logger.LogDebug($"GetDeviceIds(): Getting device IDs for view by view ID = {viewId}");

            // A null result means no such view. An empty sequence is a valid view with no devices.
            var result = this.viewService.GetViewDeviceIds(viewId);
            if (result == null)
            {
                return new NotFoundObjectResult("View was not found");
            }
            // Count() walks the sequence for this log line, and serializing the JsonResult walks
            // it again.
            this.logger.LogDebug($"GetDeviceIds(): {result.Count()} device IDs found for view with ID = {viewId}");

            return new JsonResult(result);
        }

        /// <summary>
        /// Move the view to another parent folder
        /// </summary>
        /// <param name="viewId">View identificator</param>
        /// <param name="parentFolderId">Parent folder identificator</param>
        /// <param name="position">Position in the parent folder</param>
        /// <returns>Http status code</returns>
        [HttpPut]
        [Route("views/{viewId}/parent/{parentFolderId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult NewParentFolderForView(int viewId, int? parentFolderId, [FromBody]int position)
        {
            // Checks run in this order: view id, then position, then parent folder.
            if (viewId <= 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            // Positions must be 1 or greater.
            if (position <= 0)
            {
                return new BadRequestObjectResult("A position cannot be less or equal 0");
            }

            // A nullable parent id compared with 0 is false when null, so null passes and reaches
            // the service as a move to the root.
            if (parentFolderId <= 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            this.logger.LogDebug($@"Update parent folder for view {viewId}");
            var result = false;
            try
            {
                // The position is passed unchanged. Any reordering of siblings happens inside the
                // service.
                result = this.viewService.UpdateParentFolderForView(viewId, parentFolderId, position);
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException e)
            {
                if (e.ErrorCode == 335544349)
                {
                    return this.StatusCode(409);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                if (sqlException.Number == 2601) // Cannot insert duplicate key row in object
                {
                    return this.StatusCode(409);
                }
            }

            // Both false from the service and a swallowed database error with an unhandled code
            // end here as 400.
            if (!result)
            {
                return new BadRequestObjectResult("View was not updated");
            }

            return new OkResult();
        }

        /// <summary>
        /// Move the folder to another parent folder
        /// </summary>
        /// <param name="folderId">Folder identificator</param>
        /// <param name="parentFolderId">Parent folder identificator</param>
        /// <param name="position">Position in the parent folder</param>
        /// <returns>Http status code</returns>
        [HttpPut]
        [Route("folders/{folderId}/parent/{parentFolderId}")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult NewParentFolder(int folderId, int? parentFolderId, [FromBody]int position)
        {
            // Same id and position checks as moving a view, but the parent folder id gets no range
            // check of its own in this overload.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            // Positions start at 1. A body of 0 or a negative number gives 400.
            if (position <= 0)
            {
                return new BadRequestObjectResult("A position cannot be less or equal 0");
            }

            this.logger.LogDebug($@"Update parent folder for folder {folderId}");
            var result = false;
            try
            {
                // The three-argument service overload places the folder at the given position
                // under the new parent.
                result = this.viewService.UpdateParentFolder(folderId, parentFolderId, position);
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException e)
            {
                if (e.ErrorCode == 335544349)
                {
                    return this.StatusCode(409);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                if (sqlException.Number == 2601) // Cannot insert duplicate key row in object
                {
                    return this.StatusCode(409);
                }
            }

            if (!result)
            {
                return new BadRequestObjectResult("Folder was not updated");
            }

            return new OkResult();
        }

        /// <summary>
        /// Move the folder to another parent folder
        /// </summary>
        /// <param name="folderId">Folder identificator</param>
        /// <param name="parentFolderId">Parent folder identificator</param>
        /// <returns>Http status code</returns>
        [HttpPut]
        [Route("folders/{folderId}/parent")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult NewParentFolder(int folderId, [FromBody]int? parentFolderId)
        {
            // Only the folder id is checked. The parent comes from the body and may be null.
            if (folderId <= 0)
            {
                return new BadRequestObjectResult("A folder id cannot be less or equal 0");
            }

            this.logger.LogDebug($@"Update parent folder for folder {folderId}");
            var result = false;
            try
            {
                // The two-argument service overload moves the folder without a position.
                result = this.viewService.UpdateParentFolder(folderId, parentFolderId);
            }
            catch (FirebirdSql.Data.FirebirdClient.FbException e)
            {
                if (e.ErrorCode == 335544349)
                {
                    return this.StatusCode(409);
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                if (sqlException.Number == 2601) // Cannot insert duplicate key row in object
                {
                    return this.StatusCode(409);
                }
            }

            if (!result)
            {
                return new BadRequestObjectResult("Folder was not updated");
            }

            return new OkResult();
        }

        /// <summary>
        /// Temp for deleted
        /// </summary>
        [HttpGet]
        [Route("views/export/tasks/{taskId}/details")]
        [Produces(typeof(string))]
        [Versions(ApiVersions.Version_08, ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        public async Task<IActionResult> GetTempOperationDetails(int taskId)
        {
            // Non-positive ids are rejected. Every other id goes to the service, and whatever it
            // returns, even null, is sent back with 200.
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("Invalid taskId");
            }

            // Awaited, then wrapped in Ok without any null or not-found mapping.
            var result = await this.viewService.GetTempOperationDetails(taskId);

            return this.Ok(result);
        }

        /// <summary>
        /// Получение результата выполнения экспортной задачи
        /// </summary>
        /// <param name="taskId">Идентификатор задачи</param>
        /// <returns>Zip файл</returns>
        [HttpGet]
        [Route("views/export/tasks/{taskId}")]
        [Produces(typeof(string))]
        [Versions(ApiVersions.Version_08, ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> DownloadResult([Required]int taskId, [FromQuery] string date, [FromQuery] int viewId = 0)
        {
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("Invalid taskId");
            }

            // Builds the archive stream for a download-group task. null means the task is unknown
            // and answers 404.
            var result = await this.viewService.GenerateResult(taskId, SubOperationType.DownloadGroup);

            if (result == null)
            {
                return new NotFoundObjectResult("Task was not found");
            }

            // Without a positive viewId the name is fixed from the task id, for example
            // DownloadGroup-42.zip. With one, the service builds the name from the operation type,
            // view, task and the date text.
            var downloadTitle = viewId <= 0
            ? $@"DownloadGroup-{taskId}.zip"
            : this.viewService.GenerateExportFileName(SubOperationType.DownloadGroup, viewId, taskId, date);

            // Streamed as application/zip. The framework disposes the stream once the response is
            // written.
            return new FileStreamResult(result, "application/zip") { FileDownloadName = downloadTitle };
        }

        /// <exclude />
        [HttpGet]
        [Route("views/export/deleted/tasks/{taskId}")]
        [Produces(typeof(string))]
        [Versions(ApiVersions.Version_11)]
        [RoleAuthorization(UserRoles.Operator)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> DownloadResult([Required]int taskId, [FromQuery]string date)
        {
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("Invalid taskId");
            }

            // The date is required on this route because it is the only varying part of the
            // download file name.
            if (string.IsNullOrWhiteSpace(date))
            {
                return new BadRequestObjectResult("Invalid date");
            }

            var result = await this.viewService.GenerateResult(taskId, SubOperationType.DownloadGroup);

            if (result == null)
            {
                return new NotFoundObjectResult("Task was not found");
            }
            // The date text passes through the service's Sanitize with an empty second argument
            // before it becomes part of the DeletedDevices_ file name.
            var downloadTitle = $@"DeletedDevices_{this.viewService.Sanitize(date, string.Empty)}.zip";

            return new FileStreamResult(result, "application/zip") { FileDownloadName = downloadTitle };
        }

        /// <summary>
        /// Получение результата выполнения экспортной задачи
        /// </summary>
        /// <param name="taskId">Идентификатор задачи</param>
        /// <returns>Zip файл</returns>
        [HttpGet]
        [Route("views/export/devices/tasks/{taskId}")]
        [Produces(typeof(string))]
        [Versions(ApiVersions.Version_10, ApiVersions.Version_10)]
        [RoleAuthorization(UserRoles.Operator)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> DownloadTaskResult([Required]int taskId, [FromQuery] string date, [FromQuery] int viewId = 0)
        {
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("Invalid taskId");
            }

            // Uses the per-device export operation type, not the download-group type used by the
            // view export routes.
            var result = await this.viewService.GenerateResult(taskId, SubOperationType.DeviceWithColumnSeparete);

            if (result == null)
            {
                return new NotFoundObjectResult("Task was not found");
            }

            // Same naming rule as DownloadResult: a fixed ExportDeviceWithColumns-<taskId>.zip
            // name without a positive view id, otherwise a name built by the service.
            var downloadTitle = viewId <= 0
            ? $@"ExportDeviceWithColumns-{taskId}.zip"
            : this.viewService.GenerateExportFileName(SubOperationType.DeviceWithColumnSeparete, viewId, taskId, date);

            return new FileStreamResult(result, "application/zip") { FileDownloadName = downloadTitle };
        }

        /// <summary>
        /// Check parent folder for existing folder with the same name
        /// </summary>
        /// <remarks>
        /// Parent folder - indispensable parameter, but value could be null for root folder
        /// </remarks>
        /// <param name="name">Folder name</param>
        /// <param name="parentFolderId">Parent folder identificator</param>
        /// <returns>Answer that the specified folder exists already (in parentFolderId) or not. Http status code</returns>
        [HttpPost]
        [Route("folder/exist/parent-folder/{parentFolderId}")]
        [Produces(typeof(bool))]
        [Versions(ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult FolderNameExist([FromRoute]int? parentFolderId, [FromBody]string name)
        {
            // The name validation matches folder creation, so a name that passes here also passes
            // the create action's checks.
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("A name cannot be null or empty");
            }
            if (name.Length > 64)
            {
                return new BadRequestObjectResult("A name cannot be greater than 64");
            }

            // A null route value passes this check and asks about the root folder.
            if (parentFolderId <= 0)
            {
                return new BadRequestObjectResult("A parent folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Check folder name", name, parentFolderId);
            var result = false;
            try
            {
                // Unlike the write actions, any exception here is logged and returned as 500 with
                // its message. No database code is mapped to 409.
                result = this.viewService.IsFolderExist(name, parentFolderId);
            }
            catch (Exception e)
            {
                this.logger.LogError("Error while check folder name", e);
                return this.StatusCode(500, e.Message);
            }

            return this.Ok(result);
        }

        /// <summary>
        /// Check parent folder for existing view with the same name
        /// </summary>
        /// <remarks>
        /// Parent folder - indispensable parameter, but value could be null for root folder
        /// </remarks>
        /// <param name="name">View name</param>
        /// <param name="parentFolderId">Parent folder identificator</param>
        /// <returns>Answer that the specified view exists already (in parentFolderId) or not. Http status code</returns>
        [HttpPost]
        [Route("view/exist/parent-folder/{parentFolderId}")]
        [Produces(typeof(bool))]
        [Versions(ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult ViewNameExist([FromRoute]int? parentFolderId, [FromBody]string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("A name cannot be null or empty");
            }
            if (name.Length > 64)
            {
                return new BadRequestObjectResult("A name cannot be greater than 64");
            }

            if (parentFolderId <= 0)
            {
                return new BadRequestObjectResult("A parent folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Check view name", name, parentFolderId);
            var result = false;
            try
            {
                // Same contract as the folder check, applied to view names under the given parent.
                result = this.viewService.IsViewExist(name, parentFolderId);
            }
            catch (Exception e)
            {
                this.logger.LogError("Error while check view name", e);
                return this.StatusCode(500, e.Message);
            }

            return this.Ok(result);
        }

        /// <summary>
        /// Get views ids contains device thats id is specified in param 'deviceId'
        /// </summary>
        /// <param name="deviceId">Id of device for which views ids should be found</param>
        /// <returns>Array of int. Collection of views</returns>
        [HttpGet]
        [Route("views/containing-device/{deviceId}")]
        [Produces(typeof(IEnumerable<int>))]
        [Versions(ApiVersions.Version_10)]
        [RoleAuthorization(UserRoles.Operator)]
        public IActionResult GetViewsIds([FromRoute]string deviceId)
        {
            // Whitespace-only ids are rejected along with empty ones. The id is a string and is
            // not parsed as a number.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return this.BadRequest("deviceId is not provided");
            }
            // Whatever the service returns, including null, is sent back with 200.
            return this.Ok(this.viewService.GetViewsIds(deviceId));
        }

        /// <summary>
        /// Check parent folder for existing folder with the same name
        /// </summary>
        /// <remarks>
        /// Parent folder - indispensable parameter, but value could be null for root folder
        /// </remarks>
        /// <param name="name">Folder name</param>
        /// <param name="parentFolderId">Parent folder identificator</param>
        /// <returns>Answer that the specified folder exists already (in parentFolderId) or not. Http status code</returns>
        [HttpPost]
        [Route("folder/exist/parent-folder/{parentFolderId}/name/{name}")]
        [Produces(typeof(bool))]
        [Versions(ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        [Obsolete]
        public async Task<IActionResult> FolderNameExist([FromRoute]string name, [FromRoute]int? parentFolderId)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("A name cannot be null or empty");
            }
            if (name.Length > 64)
            {
                return new BadRequestObjectResult("A name cannot be greater than 64");
            }

            if (parentFolderId <= 0)
            {
                return new BadRequestObjectResult("A parent folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Check folder name", name, parentFolderId);
            var result = false;
            try
            {
                // Same behaviour as the body-based overload. Here the name comes from the route,
                // so names with path-reserved characters cannot reach it unencoded.
                result = this.viewService.IsFolderExist(name, parentFolderId);
            }
            catch (Exception e)
            {
                this.logger.LogError("Error while check folder name", e);
                return this.StatusCode(500, e.Message);
            }

            return this.Ok(result);
        }

        /// <summary>
        /// Check parent folder for existing view with the same name
        /// </summary>
        /// <remarks>
        /// Parent folder - indispensable parameter, but value could be null for root folder
        /// </remarks>
        /// <param name="name">View name</param>
        /// <param name="parentFolderId">Parent folder identificator</param>
        /// <returns>Answer that the specified view exists already (in parentFolderId) or not. Http status code</returns>
        [HttpPost]
        [Route("view/exist/parent-folder/{parentFolderId}/name/{name}")]
        [Produces(typeof(bool))]
        [Versions(ApiVersions.Version_09)]
        [RoleAuthorization(UserRoles.Operator)]
        [Obsolete]
        public async Task<IActionResult> ViewNameExist([FromRoute]string name, [FromRoute]int? parentFolderId)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new BadRequestObjectResult("A name cannot be null or empty");
            }
            if (name.Length > 64)
            {
                return new BadRequestObjectResult("A name cannot be greater than 64");
            }

            if (parentFolderId <= 0)
            {
                return new BadRequestObjectResult("A parent folder id cannot be less or equal 0");
            }

            this.logger.LogDebug("Check view name", name, parentFolderId);
            var result = false;
            try
            {
                // Same behaviour as the body-based view name check, with the name read from the
                // route.
                result = this.viewService.IsViewExist(name, parentFolderId);
            }
            catch (Exception e)
            {
                this.logger.LogError("Error while check view name", e);
                return this.StatusCode(500, e.Message);
            }

            return this.Ok(result);
        }
    }
}
