/*
 * Exposes an HTTP API for managing SCEP device certificates. It covers importing and uploading
 * certificate packages, testing and validating SCEP settings, enrolling, unenrolling and cleaning
 * certificates, reporting counters and enrollment state, exporting device certificates and
 * adjusting the polling schedule. Every action checks its inputs, hands the real work to the
 * injected ISCEPService and turns the outcome into an HTTP result, so the controller keeps no
 * state beyond its injected dependencies. Package import runs as a background task: the import
 * action returns a task id, which the client then passes to the status and cancel actions. The
 * caller's login is read from the authenticated principal and passed to the service wherever an
 * action changes enrollment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net;
using System.Threading.Tasks;

using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Exceptions;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Package;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Service.SCEP.Services;
using VELRITIX.Worker.SCEP.Controllers;
using VELRITIX.Worker.SCEP.Services;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Service.SCEP.Controllers
{
    /// <summary>
    /// Every action requires an authenticated user and carries the Viewer role requirement, and
    /// uncaught exceptions go through the attributed filter for this controller type.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(SCEPServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(SCEPController))]
    [RoleAuthorization(UserRoles.Viewer)]
    public class SCEPController : SCEPWorkerController<SCEPController>
    {
        /// <summary>
        /// Does all SCEP work; each action only validates input, forwards to it and maps the
        /// result.
        /// </summary>
        private readonly ISCEPService scepService;
        private readonly ILogger<SCEPController> logger;
        /// <summary>
        /// Kept here as well as passed to the base class because ValidateSettings writes an audit
        /// event directly.
        /// </summary>
        private readonly IAuditLogManager auditLogManager;
        public SCEPController(
            IRequestContainer requestContainer,
            ILogger<SCEPController> logger,
            IAuditLogManager auditLogManager,
            ISCEPWorkerService workerService,
            ISCEPService scepService)
            : base(requestContainer, workerService, logger, auditLogManager)
        {
            this.logger = logger;
            this.auditLogManager = auditLogManager;
            this.scepService = scepService;
        }

        [HttpPost]
        [Route("certificate/import")]
        [ProducesAttribute(typeof(int))]
        [Versions("v1.2")]
        public async Task<IActionResult> ImportCertificatePackage([FromBody] ImportPackageRequest request)
        {
            // Annotation errors on the request are checked by hand. Each invalid field becomes one
            // "key=msg1,msg2" string; for example, a field with two errors gives
            // "Name=Required,Too long". All the strings are logged as a single warning and
            // returned as the 400 body.
            if (!ModelState.IsValid)
            {
                var errors = ModelState.Select(e => e.Key + "=" + string.Join(",", e.Value.Errors.Select(e => e.ErrorMessage)));
                logger.LogWarning(string.Join(",", errors));
                return BadRequest(errors);
            }
            // The service returns a nullable task id. A value means the import task was created,
            // and the client polls certificate/import/status with it; null means creation failed
            // and leads to the 500 below.
            var result = await scepService.CreateImportPackageTask(request, RequestUserService.GetUserLogin(this.HttpContext.User));
            if (result.HasValue)
            {
                logger.LogDebug($"ImportCertificatePackage(). Finished. Created task id = {result}");
                return Ok(result);
            }

            return new ObjectResult("Import Certificate Package failed")
            {
                StatusCode = ((int)HttpStatusCode.InternalServerError)
            };
        }

        [HttpPost]
        [Route("certificate/package-upload")]
        [ProducesAttribute(typeof(IEnumerable<UploadPackageResult>))]
        [Versions("v1.2")]
        public async Task<IActionResult> UploadCertificatePackage(IFormFile package)
        {
            logger.LogDebug("UploadCertificatePackage() Started.");

            // Model binding leaves the parameter null when the form carries no file under the name
            // package.
            if (package == null)
            {
                logger.LogWarning("UploadCertificatePackage() No package provided");
                return BadRequest();
            }

            // Each known failure maps to its own label key in the 400 body, so the client can tell
            // the causes apart. The specific catches must stay ahead of the general one, which
            // turns any other exception from the upload into the generic failure label.
            try
            {
                var result = await scepService.UploadPackage(package);

                return Ok(result);
            }
            catch (InvalidPackageTypeException)
            {
                return BadRequest("LBL_SCEP_UPLOADPACKAGE_ERROR_PACKAGE_TYPE");
            }
            catch (FileLimitExceededException)
            {
                return BadRequest("LBL_SCEP_UPLOADPACKAGE_ERROR_FILE_AMOUNT");
            }
            catch (InvalidDataException)
            {
                return BadRequest("LBL_SCEP_UPLOADPACKAGE_ERROR_FILETYPE");
            }
            catch (Exception)
            {
                return BadRequest("LBL_SCEP_UPLOADPACKAGE_ERROR_FAIL");
            }
        }

        [HttpPost]
        [Route("settings/validate")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v1.2")]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> ValidateSettings([FromBody] ScepSettings scepSettings)
        {
            // The service returns a pair: an error message and a stream. A null or empty message
            // means the test enrollment succeeded and the stream is sent as a zip; otherwise the
            // message is returned with status 403.
            var result = await scepService.TestEnrollCertificate(scepSettings);
            // The audit event is written before the response is chosen, with its outcome taken
            // from the same error check, so both passing and failing tests are recorded under the
            // caller's login.
            auditLogManager.WriteEvent(RequestUserService.GetUserLogin(this.HttpContext.User), AuditEventType.ScepUnEnrollTestCert,
                string.IsNullOrEmpty(result.Item1) ? AuditOutcome.Success : AuditOutcome.Failure);

            if (!string.IsNullOrEmpty(result.Item1))
                return new ObjectResult(result.Item1)
                {
                    StatusCode = ((int)HttpStatusCode.Forbidden)
                };

            return new FileStreamResult(result.Item2, "application/zip")
            {
                FileDownloadName = "cerificates.zip"
            };
        }

        [HttpPost]
        [Route("settings/validate-certificate")]
        [Produces(typeof(bool))]
        [Versions("v1.2")]
        public async Task<IActionResult> ValidateCertificate([FromBody] ScepSettings scepSettings)
        {
            // Whatever SaveCaCertificate yields becomes the 200 body; no input check is made here.
            var content = await scepService.SaveCaCertificate(scepSettings);

            return Ok(content);
        }

        [HttpGet]
        [Route("unenroll-certificates")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v1.2")]
        public IActionResult UnenrollCertificatesAndDropScepConfiguration()
        {
            logger.LogDebug($"UnenrollCertificatesAndDropScepConfiguration(): Request received");
            // The service call runs synchronously with the caller's login, and its return value
            // becomes the 200 body whatever it holds.
            return new OkObjectResult(
                scepService.UnenrollCertificatesAndDropScepConfiguration(
                    RequestUserService.GetUserLogin(HttpContext.User)));
        }

        [HttpGet]
        [Route("unenroll-all-certificates")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v1.2")]
        public IActionResult UnenrollAllCertificates()
        {
            logger.LogDebug($"UnenrollCertificates(): Request received");
            // Same shape as the previous action, but it calls UnenrollCertificates instead.
            return new OkObjectResult(
                scepService.UnenrollCertificates(
                    RequestUserService.GetUserLogin(HttpContext.User)));
        }

        [HttpGet]
        [Route("certificate/clean")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v1.2")]
        public IActionResult CleanCertificate()
        {
            logger.LogDebug($"UnenrollCertificates(): Request received");
            // CleanCertificates takes no user login; its return value is sent back as the 200
            // body.
            return new OkObjectResult(
                scepService.CleanCertificates());
        }

        [HttpGet]
        [Route("certificate/enroll")]
        [Produces(typeof(HttpStatusCode))]
        [Versions("v1.2")]
        public IActionResult EnrollCertificates()
        {
            logger.LogDebug($"EnrollCertificates(): Request received");
            // EnrollDevices returns nothing the action uses, so the response is a bare 200 once
            // the call returns.
            scepService.EnrollDevices();
            return new OkResult();
        }

        [HttpGet]
        [Route("certificate/counters")]
        [Produces(typeof(SCEPCounters))]
        [Versions("v1.2")]
        public async Task<IActionResult> GetCertificateCounters()
        {
            var result = scepService.GetCertificateCounters();

            // A null result is treated as counters being unavailable and gives 204 rather than an
            // error.
            if (result != null)
            {
                logger.LogDebug("GetSCEPCounters() Finished. Result - {0}", result);
                return new OkObjectResult(result);
            }
            else
            {
                logger.LogDebug("GetCertificateCounters() Failed");
                return new NoContentResult();
            }
        }

        [HttpPost]
        [Route("certificate/counters-for-devices")]
        [Produces(typeof(SCEPCounters))]
        [Versions("v1.7")]
        public IActionResult GetCertificateCountersForDevices([FromBody, Required] string[] deviceIds)
        {
            // ModelState is not consulted in this action, so both null and zero-length arrays are
            // rejected explicitly before any service call.
            if (deviceIds == null || deviceIds.Length < 1)
            {
                logger.LogWarning("GetCertificateCountersForDevices(): Device IDs collection is empty");
                return new BadRequestObjectResult("Loading certificates counters was failed. Invalid request parameters.");
            }
            // Each device id passes through LogProtector.Hash before it is joined into the log
            // line, so the raw ids are not written.
            logger.LogDebug($"GetCertificateCountersForDevices(): Getting certificate counters for devices: " +
                            $@"{string.Join(", ", deviceIds?.Select(LogProtector.Hash))}");

            // As with the other counters actions, a null result gives 204 and a logged warning.
            var result = scepService.GetCertificateCountersForDevices(deviceIds);
            if (result != null)
            {
                logger.LogDebug($"GetCertificateCountersForDevices(): Finished. Result: {result}");
                return new OkObjectResult(result);
            }

            logger.LogWarning($"GetCertificateCountersForDevices(): Unable to obtain certificates counters");
            return new NoContentResult();
        }

        [HttpGet]
        [Route("certificate/counters-for-view")]
        [Produces(typeof(SCEPCounters))]
        [Versions("v1.2")]
        public IActionResult GetCertificateCountersForView([FromQuery, Required] int viewId)
        {
            // View ids must be positive. Zero, which is also what an absent query value leaves in
            // the int, and negative ids give 400.
            if (viewId <= 0)
            {
                logger.LogWarning($"GetCertificateCountersForView(): Invalid view ID: view ID = {viewId}");
                return new BadRequestObjectResult("Loading certificates counters was failed. Invalid request parameters.");
            }
            logger.LogDebug($"GetCertificateCountersForView(): Getting certificate counters for view by view ID = {viewId}");

            var result = scepService.GetCertificateCountersForView(viewId);
            if (result != null)
            {
                logger.LogDebug($"GetCertificateCountersForView(): Finished. Result: {result}");
                return new OkObjectResult(result);
            }

            logger.LogWarning($"GetCertificateCountersForView(): Unable to obtain certificates counters");
            return new NoContentResult();
        }

        [HttpPost]
        [Route("is-any-device-enrolled")]
        [Produces(typeof(bool))]
        [Versions("v1.7")]
        public IActionResult IsAnyDeviceEnrolled([FromBody, Required] string[] deviceIds)
        {
            // Same rule as counters-for-devices: null or empty id arrays are rejected before the
            // service is called.
            if (deviceIds == null || deviceIds.Length < 1)
            {
                logger.LogWarning("IsAnyDeviceEnrolled(): Device IDs collection is empty");
                return new BadRequestObjectResult("Invalid request parameters: device IDs are not specified");
            }
            logger.LogDebug($"IsAnyDeviceEnrolled(): Devices: {string.Join(", ", deviceIds?.Select(LogProtector.Hash))}");

            // The boolean is returned as it is, so false is a normal 200 answer and not an error.
            var isAnyEnrolled = scepService.IsAnyDeviceEnrolled(deviceIds);
            logger.LogDebug($"IsAnyDeviceEnrolled(): Finished. Result: {isAnyEnrolled}");

            return new OkObjectResult(isAnyEnrolled);
        }

        [HttpGet]
        [Route("is-any-device-enrolled-on-view")]
        [Produces(typeof(bool))]
        [Versions("v1.2")]
        public IActionResult IsAnyDeviceEnrolledOnView([FromQuery, Required] int viewId)
        {
            // Same positivity rule as counters-for-view.
            if (viewId <= 0)
            {
                logger.LogWarning($"IsAnyDeviceEnrolledOnView(): Invalid view ID: view ID = {viewId}");
                return new BadRequestObjectResult("Invalid request parameters: view ID is not specified");
            }
            logger.LogDebug($"IsAnyDeviceEnrolledOnView(): View ID = {viewId}");

            var isAnyDeviceEnrolled = scepService.IsAnyDeviceEnrolledOnView(viewId);
            logger.LogDebug($"IsAnyDeviceEnrolledOnView(): Finished. Result: {isAnyDeviceEnrolled}");

            return new OkObjectResult(isAnyDeviceEnrolled);
        }



        [HttpPost]
        [Route("certificate/import/cancel")]
        [Versions("v1.2")]
        public async Task<IActionResult> CancelPackageImport([FromQuery] int taskId)
        {
            // Task ids come from ImportCertificatePackage, so non-positive ids are rejected before
            // the service is called.
            if (taskId <= 0)
            {
                logger.LogWarning("CancelPackageImport(): Invalid taskId");
                return new BadRequestObjectResult("Task Id should be greater than 0");
            }
            // Returns 200 once CancelImport completes; the response carries no information about
            // the task itself.
            await scepService.CancelImport(taskId);
            return new OkResult();
        }



        [HttpGet]
        [Route("certificate/import/status")]
        [Produces(typeof(ImportPackageStatus))]
        [Versions("v1.2")]
        public async Task<IActionResult> GetImportTaskStatus([FromQuery] int taskId)
        {
            // Same positivity rule as cancel; a missing query value binds to 0 and is rejected
            // here.
            if (taskId <= 0)
            {
                logger.LogWarning("GetImportTaskStatus(): Invalid taskId");
                return new BadRequestObjectResult("Task Id should be greater than 0");
            }

            var task = await scepService.GetImportTaskStatus(taskId);
            // A null status from the service gives 204 instead of a body.
            if (task != null)
            {
                logger.LogDebug($"UploadCertificate() Finished for task id = {taskId}");
                return new OkObjectResult(task);
            }

            logger.LogDebug($"UploadCertificate() Failed for task id {taskId}");
            return new NoContentResult();
        }

        [HttpPost]
        [Route("certificate/export")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v1.2")]
        [IgnoreAntiforgeryToken]
        public IActionResult ExportSCEPCertificates([FromBody] ExportSCEPCertificatesRequest scepExportRequest)
        {
            // The export request must carry a non-empty password. A missing body or an empty
            // password gives a bare 400 before any export work starts.
            if (scepExportRequest == null || string.IsNullOrEmpty(scepExportRequest.password))
            {
                return BadRequest();
            }

            // The service builds the whole export and hands back a stream, which is returned
            // without being buffered here.
            var pkcs12certificatesStream = scepService.ExportSCEPDeviceCertificates(scepExportRequest);

            // Sent as a zip download; the framework writes the stream to the response and disposes
            // it afterwards.
            return new FileStreamResult(pkcs12certificatesStream, "application/zip")
            {
                // file name will contain timestamp in format "yyyyMMddHHmmss"
                FileDownloadName = $"SCEPDeviceCertificates_{DateTime.Now:yyyyMMddHHmmss}.zip"
            };
        }

        [HttpPost]
        [Route("adjust-scep-poll")]
        [Versions("v3.1")]
        [Produces(typeof(bool))]
        public IActionResult AdjustScepPollingSchedule([FromBody] VELRITIX.Utility.DomainModel.SCEPCertificates.AdjustScepPollingScheduleRequest request)
        {
            // Only a null body is rejected. Action and Interval go to the service unchecked, and
            // true is returned once the call returns.
            if (request == null)
            {
                return BadRequest("Request cannot be empty.");
            }

            scepService.AdjustScepPollingSchedule(request.Action, request.Interval);
            return new OkObjectResult(true);
        }
    }
}
