/*
 * Serves the reports HTTP API on top of an injected reports service. It covers report templates,
 * scheduled reports, enabling templates, generating reports and downloading their archives, paging
 * and managing produced reports, and custom templates. Most actions first reject malformed input
 * with 400, then make one call into the service and turn the result into 200, or turn known
 * exceptions and null or false results into 404, 400 or 500. Actions that depend on locale read
 * the language through GetLanguage, and actions that record an author pass the login taken from
 * the current user's claims. The controller keeps no state beyond its injected dependencies, so
 * calls can come in any order.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Net.Http.Headers;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Consts;
using OBROVIK.Utility.DomainModel.Exceptions;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.Service.Reports.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using System.IO;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;
using VELRITIX.Worker.Export.Controllers;
using VELRITIX.Worker.Export.Helpers.Converters;
using VELRITIX.Worker.Export.Services;
using VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;

namespace VELRITIX.Service.Reports.Controllers
{
    /// <summary>
    /// Every action inherits the authorization and User role attributes declared here. Most actions
    /// add their own Observer role attribute, but the report listing, report details and file
    /// download actions carry only these class-level ones. Exceptions that an action does not catch
    /// reach the unhandled exception filter named here.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(ReportsServiceDescriptor))]
    [RoleAuthorization(UserRoles.User)]
    [UnhandledExceptionFilter(typeof(ReportsController))]
    public class ReportsController : ExportController<ReportsController>
    {
        /// <summary>
        /// Every action delegates to this service and makes exactly one call on it.
        /// </summary>
        private readonly IReportsService _reportsService;
        /// <summary>
        /// Kept alongside the copy handed to the base controller, so actions here can log the
        /// not-found and conflict cases they turn into responses.
        /// </summary>
        private readonly ILogger<ReportsController> _logger;

        /// <summary>
        /// The request container, export worker service and logger go to the base export
        /// controller; only the reports service and the logger are stored here.
        /// </summary>
        public ReportsController(
            IRequestContainer requestContainer,
            ILogger<ReportsController> logger,
            IExportService workerService,
            IReportsService reportsService) : base(requestContainer, workerService, logger)
        {
            _reportsService = reportsService;
            _logger = logger;
        }

        [HttpGet]
        [Route("templates")]
        [Produces(typeof(ReportTemplatePage))]
        [Versions(ApiVersions.Version09)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult GetTemplates([FromQuery] GetReportTemplatesRequest request)
        {
            // The request model's own IsValid check gates the call, so a failing model returns 400
            // without reaching the service.
            if (request.IsValid() == false)
            {
                return new BadRequestObjectResult("Invalid request model");
            }

            // The first Accept-Language entry is passed with the request; see GetLanguage for how
            // it is extracted.
            var languageCode = GetLanguage();
            var templatePage = _reportsService.GetTemplatesPage(request, languageCode);

            return Ok(templatePage);
        }

        /// <summary>
        /// Get report template data
        /// </summary>
        /// <param name="id">report template id</param>
        [HttpGet]
        [Route("templates/{id}")]
        [Produces(typeof(ReportTemplate))]
        [Versions(ApiVersions.Version09)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult GetTemplate(int id)
        {
            // Template ids must be positive, so templates/0 returns 400 rather than 404.
            if (id <= 0)
            {
                return new BadRequestObjectResult("Invalid request model");
            }

            try
            {
                var template = _reportsService.GetTemplate(id);
                return Ok(template);
            }
            catch (ReportTemplateNotFoundException)
            {
                // Only a missing template is mapped to 404; any other exception from the service
                // propagates out of the action.
                _logger.LogError($"Report template was not found: id = {id}");
                return new NotFoundObjectResult("Report template was not found");
            }
        }

        /// <summary>
        /// Get report template details
        /// </summary>
        /// <param name="id">report template id</param>
        [HttpGet]
        [Route("templates/details/{id}")]
        [Produces(typeof(ReportTemplateDetails))]
        [Versions(ApiVersions.Version10)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult GetTemplateDetails(int id)
        {
            // Same positive-id rule and not-found mapping as GetTemplate, applied to the details
            // view served from version 10.
            if (id <= 0)
            {
                return new BadRequestObjectResult("Invalid request model");
            }

            try
            {
                var templateDetails = _reportsService.GetTemplateDetails(id);
                return Ok(templateDetails);
            }
            catch (ReportTemplateNotFoundException)
            {
                _logger.LogError($"Report template details were not found: id = {id}");
                return new NotFoundObjectResult("Report template details were not found");
            }
        }

        [HttpPost]
        [Route("schedule-report")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version09, ApiVersions.Version10)]
        [AddAndEditReportTemplateAccess]
        [RoleAuthorization(UserRoles.Observer)]
        public async Task<IActionResult> AddScheduleReport([FromBody] ReportTemplate reportTemplate)
        {
            // ModelState reflects binding and the validation attributes of ReportTemplate; when it
            // is invalid, neither the conversion nor the service call happens.
            if (ModelState.IsValid == false)
            {
                return new BadRequestObjectResult("Invalid request model");
            }

            // The template is converted to its storage model and sent with the caller's login,
            // read from the request's claims principal, and with the request language. The id the
            // service returns is sent back as the body. There is no not-found case because nothing
            // existing is looked up.
            var scheduleId = await _reportsService.AddScheduleReport(
                reportTemplate.ToDbModel(),
                RequestUserService.GetUserLogin(HttpContext.User),
                GetLanguage());

            return Ok(scheduleId);
        }

        [HttpPut]
        [Route("schedule-report/{id}")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version09, ApiVersions.Version10)]
        [AddAndEditReportTemplateAccess]
        [RoleAuthorization(UserRoles.Observer)]
        public async Task<IActionResult> EditScheduleReport(int id, [FromBody] ReportTemplate reportTemplate)
        {
            // The route id and the body must both pass, so PUT schedule-report/-1 with a valid
            // body still returns 400.
            if (id <= 0 || ModelState.IsValid == false)
            {
                return new BadRequestObjectResult("Invalid request model");
            }

            try
            {
                // The route id, not anything inside the body, selects the schedule to replace, and
                // the id the service returns is echoed back.
                var scheduleId = await _reportsService.EditScheduleReport(
                    id,
                    reportTemplate.ToDbModel(),
                    RequestUserService.GetUserLogin(HttpContext.User),
                    GetLanguage());

                return Ok(scheduleId);
            }
            catch (ReportTemplateNotFoundException)
            {
                // An unknown route id comes back from the service as the template-not-found
                // exception and becomes 404.
                _logger.LogError($"Report template was not found: id = {id}");
                return new NotFoundObjectResult("Report template was not found");
            }
        }

        [HttpPost]
        [Route("templates")]
        [Versions(ApiVersions.Version10)]
        [RoleAuthorization(UserRoles.Observer)]
        public async Task<IActionResult> EnableTemplatesPostAsync([FromBody] IEnumerable<int> ids, [FromQuery] bool isEnable = true)
        {
            // A null body, an empty list or any zero or negative id is rejected. For example, [3,
            // 0] gives 400 even though 3 is valid, so the service only sees lists where every id
            // is positive.
            if (ids == null || ids.Any() == false || ids.Any(x => x <= 0))
            {
                return new BadRequestObjectResult("Invalid template ids");
            }

            try
            {
                // isEnable defaults to true, so posting ids without the query flag enables them
                // and isEnable=false disables them. If the service throws template-not-found, the
                // whole request answers 404.
                await _reportsService.EnableTemplates(ids, isEnable);
                return Ok();
            }
            catch (ReportTemplateNotFoundException)
            {
                // The full id list is logged in angle brackets, e.g. <4, 7>.
                _logger.LogError($"Report template was not found: ids = <{string.Join(", ", ids)}>");
                return new NotFoundObjectResult("Report template was not found");
            }
        }

        /// <summary>
        /// PATCH variant for version 09, marked obsolete. Its body matches EnableTemplatesPostAsync
        /// line for line and calls the same service method, so a change to one should be mirrored
        /// in the other.
        /// </summary>
        [HttpPatch]
        [Route("templates")]
        [Versions(ApiVersions.Version09)]
        [RoleAuthorization(UserRoles.Observer)]
        [Obsolete]
        public async Task<IActionResult> EnableTemplates([FromBody] IEnumerable<int> ids, [FromQuery] bool isEnable = true)
        {
            if (ids == null || ids.Any() == false || ids.Any(x => x <= 0))
            {
                return new BadRequestObjectResult("Invalid template ids");
            }

            try
            {
                await _reportsService.EnableTemplates(ids, isEnable);
                return Ok();
            }
            catch (ReportTemplateNotFoundException)
            {
                _logger.LogError($"Report template was not found: ids = <{string.Join(", ", ids)}>");
                return new NotFoundObjectResult("Report template was not found");
            }
        }

        [HttpDelete]
        [Route("schedule-report")]
        [Versions(ApiVersions.Version17, ApiVersions.Version10)]
        [RoleAuthorization(UserRoles.Observer)]
        public async Task<IActionResult> DeleteScheduleReports([FromBody] int[] scheduleIds)
        {
            // Same all-positive rule as the template endpoints. No exception is caught in this
            // action, so a failure inside the service goes to the class-level filter.
            if (scheduleIds == null || !scheduleIds.Any() || scheduleIds.Any(id => id <= 0))
            {
                return new BadRequestObjectResult("Invalid schedule report ids");
            }

            await _reportsService.DeleteScheduleReports(scheduleIds);

            return Ok();
        }

        /// <summary>
        /// Generate report, return file Id
        /// </summary>
        /// <param name="ids">report template id</param>
        [HttpPost]
        [Route("templates/generate")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version09)]
        [RoleAuthorization(UserRoles.Observer)]
        public async Task<IActionResult> GenerateReport([FromBody] IEnumerable<int> ids)
        {
            if (ids == null || !ids.Any() || ids.Any(id => id <= 0))
            {
                return new BadRequestObjectResult("Invalid template ids");
            }

            try
            {
                // The generation result is returned as the body; the Produces attribute declares
                // it an int.
                var result = await _reportsService.GenerateReports(ids, RequestUserService.GetUserLogin(HttpContext.User), GetLanguage());
                return Ok(result);
            }
            catch (ReportTemplateNotFoundException)
            {
                // The two service exceptions are split by cause: missing templates give 404 and
                // disabled templates give 400. Both are logged as warnings, with the full id list.
                _logger.LogWarning($"Scheduled reports were not found: ids = <{string.Join(", ", ids)}>");
                return new NotFoundObjectResult("Scheduled reports were not found");
            }
            catch (DisabledException)
            {
                _logger.LogWarning($"Report templates are disabled: ids = <{string.Join(", ", ids)}>");
                return new BadRequestObjectResult("Report templates are disabled");
            }
        }

        /// <summary>
        /// Get Report zip
        /// </summary>
        /// <param name="taskId">Task by file result Id</param>
        [HttpGet]
        [Route("tasks/{taskId}")]
        [Produces(typeof(FileResult))]
        [Versions(ApiVersions.Version09)]
        [RoleAuthorization(UserRoles.Observer)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> GenerateReportResults(int taskId)
        {
            // Task ids must be positive; a null stream from the service means the task is unknown
            // and becomes 404.
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("Invalid taskId");
            }

            var file = await _reportsService.GetReportGenerationResult(taskId);
            if (file == null)
            {
                return new NotFoundObjectResult("Task was not found");
            }

            // The name uses the server's local date as an eight-digit year-month-day, e.g.
            // Reports-yyyyMMdd.zip, so two downloads on the same day get the same name.
            var fileName = $"Reports-{DateTime.Now:yyyyMMdd}.zip";
            // ASP.NET Core disposes the stream after writing the response body, so it must not be
            // used again after this point.
            return new FileStreamResult(file, "application/zip") { FileDownloadName = fileName };
        }

        /// <summary>
        /// Get report list
        /// </summary>
        /// <param name="pageNumber">is Page number param</param>
        /// <param name="itemsPerPage">is Item per page param</param>
        /// <param name="searchByColumn">data descriptor by column</param>
        /// <param name="searchString">Search data by string</param>
        /// <param name="sortByColumn">by column number param</param>
        /// <param name="sortOrder">sorting parameters</param>
        [HttpGet]
        [Route("reports")]
        [Produces(typeof(ReportPage))]
        [Versions(ApiVersions.Version10)]
        public async Task<IActionResult> GetReports(
            [FromQuery] int? pageNumber, 
            [FromQuery] int? itemsPerPage,
            [FromQuery] ReportGridColumn? searchByColumn,
            [FromQuery] string searchString,
            [FromQuery] ReportGridColumn? sortByColumn,
            [FromQuery] SortingOrder? sortOrder)
        {
            // This GET variant supports one search column. searchString is used only when
            // searchByColumn is given, and then becomes the single value paired with it. Without a
            // column both arrays stay null, the search string is dropped, and Conditions is never
            // set.
            ReportGridColumn[] searchColumns = null;
            string[] searchValues = null;
            if (searchByColumn.HasValue)
            {
                searchColumns = new[] { searchByColumn.Value };
                searchValues = new[] { searchString };
            }

            // Building GetReportRequest here lets both GetReports overloads share the same service
            // call.
            var request = new GetReportRequest
            {
                PageNumber = pageNumber,
                ItemsPerPage = itemsPerPage,
                SearchColumns = searchColumns,
                SearchValues = searchValues,
                SortByColumn = sortByColumn,
                SortOrder = sortOrder
            };

            var result = await _reportsService.GetReports(request, GetLanguage());

            return Ok(result);
        }

        [HttpPost]
        [Route("reports")]
        [Produces(typeof(ReportPage))]
        [Versions(ApiVersions.Version10)]
        public async Task<IActionResult> GetReports([FromQuery] GetReportRequest request)
        {
            // The request is bound from the query string even though the verb is POST; a null
            // model returns 400.
            if (request == null)
            {
                return BadRequest("Invalid request.");
            }

            // Columns, conditions and values are matched by position, so their three counts must
            // agree. Two columns and two conditions with only one value is rejected with 400.
            var equalityValue = BasicHelper.Count(request.SearchColumns);
            var conditionsCount = BasicHelper.Count(request.Conditions);

            if (equalityValue != conditionsCount || conditionsCount != BasicHelper.Count(request.SearchValues))
            {
                return BadRequest("Invalid request. Search columns, conditions and search values should have the same item count.");
            }

            var result = await _reportsService.GetReports(request, GetLanguage());

            return Ok(result);
        }

        [HttpGet]
        [Route("reports/{id}")]
        [Produces(typeof(ReportDetails))]
        [Versions(ApiVersions.Version10)]
        public async Task<IActionResult> GetReportDetails(int id)
        {
            // Report ids must be positive.
            if (id <= 0)
            {
                return BadRequest("Invalid report id");
            }

            var result = await _reportsService.GetReportDetails(id);

            // A null result is the only not-found signal here; it becomes 404 with the id in the
            // message.
            if (result == null)
            {
                return NotFound($"Report not found by {id} id.");
            }

            return Ok(result);
        }

        /// <summary>
        /// Change report priority
        /// </summary>
        /// <param name="reportIds">List report ids</param>
        /// <param name="priorityFlag">New priority value</param>
        [HttpPut]
        [Route("reports/importance")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version17)]
        [RoleAuthorization(UserRoles.Observer)]
        public async Task<IActionResult> ChangeReportPriority(
            [FromBody] IEnumerable<int> reportIds,
            [FromQuery] ReportPriorityFlag priorityFlag)
        {
            // BasicHelper.IsNullOrEmpty screens the body itself, and any id that is zero or
            // negative also gives 400.
            if (BasicHelper.IsNullOrEmpty(reportIds) || reportIds.Any(x => x <= 0))
            {
                return BadRequest("Invalid report ids");
            }

            // The service answers with a success flag: true is sent back as the body, and false
            // becomes 500 with a fixed message that names no ids.
            var result = await _reportsService.ChangeReportPriority(reportIds, priorityFlag);

            if (result)
            {
                return Ok(result);
            }

            return new ObjectResult("Can not change report priority.")
            {
                StatusCode = (int)HttpStatusCode.InternalServerError
            };
        }

        /// <summary>
        /// Delete reports
        /// </summary>
        /// <param name="reportIds">Report ids</param>
        [HttpDelete]
        [Route("reports")]
        [Produces(typeof(HttpStatusCode))]
        [Versions(ApiVersions.Version17)]
        [RoleAuthorization(UserRoles.Observer)]
        public async Task<IActionResult> DeleteReports([FromBody] IEnumerable<int> reportIds)
        {
            // Same validation as ChangeReportPriority: the list must be present and non-empty,
            // with every id positive.
            if (BasicHelper.IsNullOrEmpty(reportIds) || reportIds.Any(x => x <= 0))
            {
                return BadRequest("Invalid report ids");
            }

            // Same flag handling as ChangeReportPriority: true gives 200 with the flag, and false
            // gives 500.
            var result = await _reportsService.DeleteReports(reportIds);

            if (result)
            {
                return Ok(result);
            }

            return new ObjectResult("Can not delete reports.")
            {
                StatusCode = (int)HttpStatusCode.InternalServerError
            };
        }

        /// <summary>
        /// Download report
        /// </summary>
        /// <param name="uniqueFileIdentifier">identifier of a report file in file storage</param>
        [HttpGet]
        [Route("reports/{uniqueFileIdentifier}/files")]
        [Produces(typeof(FileStreamResult))]
        [Versions(ApiVersions.Version10)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> DownloadReport(string uniqueFileIdentifier)
        {
            // Null, empty and whitespace-only identifiers are all rejected with 400.
            if (string.IsNullOrWhiteSpace(uniqueFileIdentifier))
            {
                return BadRequest("Invalid unique file identifier");
            }

            try
            {
                // The service returns a stream with a friendly file name, and that name's
                // extension picks the content type. For example, "summary.PDF" gives ".PDF", which
                // becomes "pdf" after the dot is removed and the text is lowercased; that is the
                // key looked up in the converter. The friendly name is also used as the download
                // name.
                var stream = await _reportsService.DownloadReport(uniqueFileIdentifier);
                var extension = Path.GetExtension(stream.FriendlyFileName);
                var contentType = ContentTypeToFileExtensionConverter.Instance.GetValue(extension.Replace(".", string.Empty).ToLower());

                return new FileStreamResult(stream.FileStream, MediaTypeHeaderValue.Parse(contentType))
                {
                    FileDownloadName = stream.FriendlyFileName
                };
            }
            catch (FileNotFoundException ex)
            {
                // A missing file is logged with its full exception details, then control falls
                // through to the 404 after the try block. Other exception types are not caught
                // here.
                _logger.LogError($"Exception occured during downloading report: uniqueFileIdentifier = <{uniqueFileIdentifier}>. Exception details: {ex}");
            }

            return NotFound("Report file not found");
        }

        /// <summary>
        /// Download reports
        /// </summary>
        /// <param name="fileIds">Report file ids</param>
        [HttpPost]
        [Route("reports/files")]
        [Produces(typeof(FileStreamResult))]
        [Versions(ApiVersions.Version10)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> DownloadReports([FromBody] IEnumerable<string> fileIds)
        {
            // Only a null or empty list is rejected; the identifier strings themselves are not
            // checked, unlike in DownloadReport.
            if (fileIds == null || !fileIds.Any())
            {
                return BadRequest("Invalid fileIds");
            }

            Stream stream;

            try
            {
                // The identifiers are copied to an array once and passed to the service in that
                // form.
                stream = await _reportsService.DownloadReports(fileIds.ToArray());
            }
            catch (FileNotFoundException ex)
            {
                _logger.LogError($"Exception occured during downloading report: fileIds = <{string.Join(", ", fileIds)}>. Exception details: {ex}");
                return NotFound("Report file not found");
            }

            // The service can report missing files in two ways, by throwing FileNotFoundException
            // or by returning null. Both map to 404, with slightly different messages.
            if (stream == null)
            {
                return NotFound("Report files not found");
            }

            // Uses the same archive naming as GenerateReportResults, so both zip downloads reach
            // clients under matching names.
            var fileName = $"Reports-{DateTime.Now:yyyyMMdd}.zip";
            return new FileStreamResult(stream, "application/zip") { FileDownloadName = fileName };
        }

        private string GetLanguage()
        {
            // The header is split on commas and the first piece is taken as written.
            // "en-US,en;q=0.9" gives "en-US", but "de;q=0.8,fr" gives "de;q=0.8" with its quality
            // suffix kept, because weights are neither parsed nor sorted. Split returns at least
            // one element, so an absent header yields an empty string rather than null.
            var languageKeys = Request.Headers["Accept-Language"]
                .ToString()
                .Split(',');

            return languageKeys.FirstOrDefault();
        }

        #region For Custom Templates

        [HttpGet]
        [Route("custom-templates")]
        [Produces(typeof(IEnumerable<CustomReportTemplate>))]
        [Versions(ApiVersions.Version16)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult GetCustomTemplates()
        {
            // Returns the whole collection; the action takes no paging or filter arguments.
            var templates = _reportsService.GetCustomTemplates();

            return Ok(templates);
        }

        [HttpGet]
        [Route("custom-template/{id}")]
        [Produces(typeof(CustomReportTemplate))]
        [Versions(ApiVersions.Version16)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult GetCustomTemplate(int id)
        {
            if (id <= 0)
            {
                // Custom template ids must be positive, the same rule the regular template
                // endpoints use.
                return new BadRequestObjectResult("Invalid custom template identifier");
            }

            try
            {
                var template = _reportsService.GetCustomTemplate(id);
                return Ok(template);
            }
            catch (NotFoundException)
            {
                // Custom-template lookups signal absence with the general NotFoundException, not
                // the report-template one, so that is the type caught here.
                _logger.LogError($"GetCustomTemplate(): A custom template with id = {id} is not found");
                return new NotFoundObjectResult("A custom report template was not found");
            }
        }

        [HttpGet]
        [Route("templates-based-on-custom-template/{id}")]
        [Produces(typeof(IEnumerable<int>))]
        [Versions(ApiVersions.Version16)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult GetTemplatesBasedOnCustomTemplate(int id)
        {
            if (id <= 0)
            {
                return new BadRequestObjectResult("Invalid custom template identifier");
            }

            // No not-found handling here: whatever id collection the service returns is sent back
            // as is.
            var templateIds = _reportsService.GetTemplatesBasedOnCustomTemplate(id);

            return Ok(templateIds);
        }

        [HttpPost]
        [Route("custom-template")]
        [Produces(typeof(int))]
        [Versions(ApiVersions.Version16)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult AddCustomTemplate([FromBody] CustomReportTemplate customTemplate)
        {
            if (ModelState.IsValid == false)
            {
                return new BadRequestObjectResult("Invalid request model");
            }

            try
            {
                // The new template's id is returned. The service can refuse in two ways, a name
                // clash or the cap on custom templates, and both become 400 with different
                // messages.
                var templateId = _reportsService.AddCustomTemplate(customTemplate);
                return Ok(templateId);
            }
            catch (AlreadyExistException)
            {
                _logger.LogError($"AddCustomTemplate(): Unable to add a custom template '{customTemplate.Name}': a custom template is already exists");
                return BadRequest($"A custom template '{customTemplate.Name}' is already exists");
            }
            catch (MaximimNumberReachedException)
            {
                _logger.LogError($"AddCustomTemplate(): Unable to add a custom template '{customTemplate.Name}': maximum number of custom templates has been reached");
                return BadRequest($"Maximum number of custom templates has been reached");
            }
        }

        [HttpPut]
        [Route("custom-template")]
        [Versions(ApiVersions.Version16)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult EditCustomTemplate([FromBody] CustomReportTemplate customTemplate)
        {
            // The id comes in the body rather than the route, so it is checked here together with
            // the model state.
            if (ModelState.IsValid == false || customTemplate.Id <= 0)
            {
                return new BadRequestObjectResult("Invalid request model");
            }

            try
            {
                // Three outcomes: 200 on success, 404 when the id is unknown, and 400 when another
                // custom template already uses the name.
                _reportsService.EditCustomTemplate(customTemplate);
                return Ok();
            }
            catch (NotFoundException)
            {
                _logger.LogError($"EditCustomTemplate():  Unable to edit a custom template [{customTemplate.Id}, '{customTemplate.Name}']: a custom report template with spqcified ID can't be found");
                return new NotFoundObjectResult($"A custom report template with ID = {customTemplate.Id} is not found");
            }
            catch (AlreadyExistException)
            {
                _logger.LogError($"EditCustomTemplate(): Unable to edit a custom template [{customTemplate.Id}, '{customTemplate.Name}']: a custom template with the same name already exists");
                return BadRequest($"A custom template '{customTemplate.Name}' is already exists");
            }
        }

        [HttpDelete]
        [Route("custom-templates")]
        [Versions(ApiVersions.Version17)]
        [RoleAuthorization(UserRoles.Observer)]
        public IActionResult DeleteCustomTemplate([FromBody] IEnumerable<int> customTemplateIds)
        {
            // The number of ids must be between 1 and 10 inclusive, so 11 ids give 400 before the
            // service is called. Each Count() call enumerates the collection again.
            if (customTemplateIds == null || customTemplateIds.Count() < 1)
            {
                return new BadRequestObjectResult("Custom templates identifiers collection is empty");
            }
            if (customTemplateIds.Count() > 10)
            {
                return new BadRequestObjectResult("Custom templates identifiers collection is invalid: maximum number of elements is 10");
            }

            try
            {
                // If the service throws NotFoundException, the whole request answers 404 with a
                // message that names no ids.
                _reportsService.DeleteCustomTemplates(customTemplateIds);
                return Ok();
            }
            catch (NotFoundException)
            {
                _logger.LogError($"DeleteustomTemplate(): Specified custom report templates can't be found");
                return new NotFoundObjectResult($"Specified custom report templates can't be found");
            }
        }

        #endregion
    }
}
