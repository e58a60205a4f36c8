using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.DeviceController.MultipartUpload;
using VELRITIX.Service.CertificateManagement.Services.Abstract;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.TaskManager;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Worker.CertificateManagement.Controllers;
using VELRITIX.Worker.CertificateManagement.Services.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Service.CertificateManagement.Controllers
{
    /// <summary>
    /// Provides API to work with device's certificates.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(CertificateManagementDescriptor))]
    [UnhandledExceptionFilter(typeof(CertificateManagementController))]
    [RoleAuthorization(UserRoles.Admin)]
    public class CertificateManagementController : CertificateManagementWorkerController<CertificateManagementController>
    {
        /// <summary>
        /// Gets access to certificates service via IoC with thread-safe implementation.
        /// </summary>
        protected ICertificateManagementService certificateService => this.managementService.Value;

        /// <summary>
        /// Gets access to certificate locations via IoC with thread-safe implementation. 
        /// Can be implementation (example: AWD service provides local certificate repository, manager service uses remote repository).
        /// </summary>
        protected ICertificateLocationService locationService => this.certificateLocationService.Value;

        /// <summary>
        /// Holds thread-safe lazy instance of Certificate Management Service.
        /// </summary>
        private readonly Lazy<ICertificateManagementService> managementService;

        /// <summary>
        /// Holds thread-safe lazy instance of Certificate Location Service.
        /// </summary>
        private readonly Lazy<ICertificateLocationService> certificateLocationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateManagementController"/> class with request container and logger.
        /// </summary>
        public CertificateManagementController(IRequestContainer requestContainer, ILogger<CertificateManagementController> logger) : base(requestContainer, logger)
        {
            // Both services are resolved lazily from the container. Requests that fail validation
            // and return early therefore never construct either service. The Lazy wrappers are
            // created once per controller instance, and the properties above read their Value on
            // first use.
            this.managementService = IoC.Instance().GetLazy<ICertificateManagementService>();
            this.certificateLocationService = IoC.Instance().GetLazy<ICertificateLocationService>();
        }

        /// <summary>
        /// Install certificate for protocols.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="importRequest">Parameters for importing certificate.</param>
        /// <returns>Identify of the task. It should be used for getting results.</returns>
        [HttpPost]
        [Route("certificate/import")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v0.8")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> ImportCertificate([FromQuery]string deviceId, [FromBody]ImportCertificateRequest importRequest)
        {
            if (importRequest == null)
            {
                var error = "InstallCertificate(). Import certificate request params is null or invalid.";
                this.logger.LogWarning(error);
                return new BadRequestObjectResult(error);
            }

            if (!this.ModelState.IsValid)
            {
                // The query produces one string per ModelState entry, joining that entry's error
                // messages with commas. Entries without errors produce an empty string. The query
                // is deferred, so it is enumerated twice: once for the log line and once when the
                // result is serialized.
                var result = this.ModelState.Select(c => string.Join(",", c.Value.Errors.Select(er => er.ErrorMessage)));
                this.logger.LogWarning(string.Join(",", result));
                // The client receives the per-entry strings as a collection, not the single joined
                // string that was logged.
                return new BadRequestObjectResult(result);
            }

            // The caller's login is taken from the authenticated principal and passed with the
            // request, so each task is tied to the user who created it. The returned id is what
            // callers use later to fetch results.
            var taskId = await this.certificateService.CreateImportTask(deviceId, importRequest, RequestUserService.GetUserLogin(this.HttpContext.User));
            return new OkObjectResult(taskId);
        }

        /// <summary>
        /// Deletes certificate in installation area.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="deleteRequest">Certificate identifiers for deleting.</param>
        /// <returns>Identify of the task. It should be used for getting results.</returns>
        [HttpDelete]
        [Route("certificate/delete")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v0.8")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> DeleteCertificates([FromQuery]string deviceId, [FromBody] DeleteCertificateIdentityRequest deleteRequest)
        {
            // A request whose certificate list is null or empty is rejected before any task is
            // created. The same applies when the request itself is null.
            if (deleteRequest == null || deleteRequest.Certificates == null || !deleteRequest.Certificates.Any())
            {
                var error = "DeleteCertificates(). Delete certificates request has invalid parameters.";
                this.logger.LogWarning(error);
                return new BadRequestObjectResult(error);
            }
            var taskId = await this.certificateService.CreateDeleteTask(deviceId, deleteRequest, RequestUserService.GetUserLogin(this.HttpContext.User));
            return new OkObjectResult(taskId);
        }


        /// <summary>
        /// Assigns certificates to device protocols.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="request">Certificate assignment requests for each protocol type.</param>
        /// <returns>Identify of the task. It should be used for getting results.</returns>
        [HttpPost]
        [Route("certificate/assign")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v0.8")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> AssignProtocols([FromQuery] string deviceId, [FromBody] AssignProtocolsRequest request)
        {
            if (request == null)
            {
                var error = "AssignProtocols(). Assign certificates are empty.";
                this.logger.LogWarning(error);
                return new BadRequestObjectResult(error);
            }
            var taskId = await this.certificateService.CreateAssignTask(deviceId, request, RequestUserService.GetUserLogin(this.HttpContext.User));
            return new OkObjectResult(taskId);
        }

        /// <summary>
        /// Starts the task execution to Add Scep Settings.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="request">The SCEP settings.</param>
        /// <returns>Identifier of the task. It should be used for getting results.</returns>
        [HttpPost]
        [Route("certificate/add-scep-settings")]
        [Produces(typeof(int))]
        [Versions("v3.3")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> AddScepSettings([FromQuery] string deviceId, [FromBody] AddScepSettingsRequest request)
        {
            // Both the body and a non-blank device id are required here. deviceId comes from the
            // query string, and model binding can leave it null.
            if (request == null || string.IsNullOrWhiteSpace(deviceId))
            {
                var error = "AddScepSettings(). SCEP Settings are empty.";
                this.logger.LogError(error);
                return new BadRequestObjectResult(error);
            }
            
            // The task id comes back in the OK body. The id is produced by the service call, not
            // here.
            return new OkObjectResult(await this.certificateService.CreateAddScepSettingsTask(deviceId, request, RequestUserService.GetUserLogin(this.HttpContext.User)));
        }

        /// <summary>
        /// Starts the task execution to Edit Scep Settings.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="request">The SCEP settings.</param>
        /// <returns>Identifier of the task. It should be used for getting results.</returns>
        [HttpPost]
        [Route("certificate/edit-scep-settings")]
        [Produces(typeof(int))]
        [Versions("v3.3")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> EditScepSettings([FromQuery] string deviceId, [FromBody] EditScepSettingsRequest request)
        {
            // Only the body is checked. The device id goes to the service without a blank check in
            // this method.
            if (request == null)
            {
                var error = "EditScepSettings(). SCEP Settings are empty.";
                this.logger.LogError(error);
                return new BadRequestObjectResult(error);
            }

            return new OkObjectResult(await this.certificateService.CreateEditScepSettingsTask(deviceId, request, RequestUserService.GetUserLogin(this.HttpContext.User)));
        }

        /// <summary>
        /// Starts the task execution to Get Scep Settings.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="request">The SCEP settings.</param>
        /// <returns>Identifier of the task. It should be used for getting results.</returns>
        [HttpPost]
        [Route("certificate/get-scep-settings")]
        [Produces(typeof(int))]
        [Versions("v3.3")]
        public async Task<IActionResult> GetScepSettings([FromQuery] string deviceId, [FromBody]GetScepSettingsRequest request)
        {
            // A null request is logged here but does not end the method.
            if (request == null)
            {
                var error = "GetScepSettings(). Unknown Installation Area.";
                this.logger.LogError(error);
            }
            return new OkObjectResult(await this.certificateService.CreateGetScepSettingsTask(deviceId, request, RequestUserService.GetUserLogin(this.HttpContext.User)));
        }

        /// <summary>
        /// Start the task execution to get  SCEP settings from the database.
        /// </summary>
        /// <param name="taskId">The Task identifier.</param>
        /// <returns>Instance of the <ScepSettingsResponse/></returns>
        [HttpPost]
        [Route("certificate/{taskId}/get-scep-settings-from-db")]
        [Produces(typeof(string))]
        [Versions("v3.3")]
        public async Task<IActionResult> GetScepSettingsFromDb([FromRoute]int taskId)
        {
            // The service result is returned directly as the response value.
            return new OkObjectResult(this.certificateService.GetScepSettingsFromDb(taskId));
        }

        /// <summary>
        /// Starts the task execution to check revocation status for certificates.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="request">List of the certificate numbers to be checked for revocation.</param>
        /// <returns>Identity of the task. It should be used for getting results.</returns>
        [HttpPost]
        [Route("certificate/check-revocation-status")]
        [Produces(typeof(int))]
        [Versions("v3.3")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> CheckRevocationStatus([FromQuery] string deviceId, [FromBody]CheckRevocationStatusRequest request)
        {
            if (request == null)
            {
                var error = "CheckRevocationStatus(). Unknown Installation Area";
                this.logger.LogError(error);
                return new BadRequestObjectResult(error);

            }
            // On a non-null request, the checks themselves run in the queued task identified by
            // the returned id.
            return new OkObjectResult(await this.certificateService.CreateCheckRevocationStatusTask(deviceId, request, RequestUserService.GetUserLogin(this.HttpContext.User)));
        }

        /// <summary>
        /// Gets the revocation status for the certificates.
        /// </summary>
        /// <param name="taskId">Identity of the task.</param>
        /// <returns>Revocation status of the certificates.</returns>
        [HttpPost]
        [Route("certificate/{taskId}/get-revocation-status")]
        [Produces(typeof(string))]
        [Versions("v3.3")]
        public async Task<IActionResult> GetRevocationStatus([FromRoute]int taskId)
        {
            // Results are looked up by the task id from the route, so this endpoint has no device
            // status precondition.
            return new OkObjectResult(this.certificateService.GetRevocationStatus(taskId));
        }

        /// <summary>
        /// Starts the task execution to clear Scep Settings.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="request">The SCEP settings.</param>
        /// <returns>Identifier of the task. It should be used for getting results.</returns>
        [HttpPost]
        [Route("certificate/clear-scep-settings")]
        [Produces(typeof(int))]
        [Versions("v3.3")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> ClearScepSettings([FromQuery] string deviceId, [FromBody] ClearScepSettingsRequest request)
        {
            // Both the body and the device id must be present before a clear task is queued.
            if (request == null || string.IsNullOrWhiteSpace(deviceId))
            {
                var error = "ClearScepSettings(). Clear SCEP Settings has invalid parameters.";
                this.logger.LogError(error);
                return new BadRequestObjectResult(error);
            }

            return new OkObjectResult(await this.certificateService.CreateClearScepSettingsTask(deviceId, request, RequestUserService.GetUserLogin(this.HttpContext.User)));
        }

        /// <summary>
        /// Starts the task execution to renew SCEP certificate for device.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="request">Renew Device SCEP Certificate request contains the protocol types.</param>
        /// <returns>Returns the task id to track the execution flow of the request.</returns>
        [HttpPost]
        [Route("certificate/renew-scep-certificate")]
        [Produces(typeof(int))]
        [Versions("v3.3")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> RenewDeviceScepCertificate([FromQuery] string deviceId, [FromBody]RenewDeviceScepCertificateRequest request)
        {
            // Both a body and a non-blank device id are required. The request carries the protocol
            // types whose certificates are renewed.
            if (request == null || string.IsNullOrWhiteSpace(deviceId))
            {
                var error = "RenewDeviceScepCertificate(). Invalid Parameters.";
                this.logger.LogError(error);
                return new BadRequestObjectResult(error);
            }

            return new OkObjectResult(await this.certificateService.CreateRenewDeviceScepCertificateTask(deviceId, request, RequestUserService.GetUserLogin(this.HttpContext.User)));
        }

        /// <summary>
        /// Starts the task execution to create view Csr certificate content.
        /// </summary>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <param name="request">Request from UI containing the certificate number to be used to create view Csr Certificate task.</param>
        /// <returns>Identity of the task. It should be used for getting results.</returns>
        [HttpPost]
        [Route("certificate/create-view-csr-certificate")]
        [Produces(typeof(int))]
        [Versions("v3.3")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> CreateViewCsrCertificate([FromQuery] string deviceId, [FromBody] ViewCsrContentRequest request)
        {
            // The logged name differs from the action name, so searches in the logs must use the
            // name in this message.
            if (request == null || string.IsNullOrWhiteSpace(deviceId))
            {
                var error = "CreateGetViewCsrTask(). Create View Csr Certificate has invalid parameters.";
                this.logger.LogError(error);
                return new BadRequestObjectResult(error);
            }

            return new OkObjectResult(await this.certificateService.CreateViewCsrTask(deviceId, request, RequestUserService.GetUserLogin(this.HttpContext.User)));
        }

        /// <summary>
        /// Gets the content for certificate specified by certificate number.
        /// </summary>
        /// <param name="certificateNumber">The certificate number.</param>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <returns>Content of the certificate.</returns>
        [HttpPost]
        [Route("certificate/{certificateNumber}/view")]
        [Produces(typeof(string))]
        [Versions("v0.9", "v0.8")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> ViewCertificate([FromRoute]string certificateNumber, [FromQuery] string deviceId)
        {
            // certificateNumber is a route segment, so whitespace-only input is checked for
            // explicitly.
            if (string.IsNullOrWhiteSpace(certificateNumber))
            {
                var error = "Certificate number for viewing is empty";
                this.logger.LogWarning($"{nameof(this.ViewCertificate)}(): {error}");
                return new BadRequestObjectResult(error);
            }

            // The device id is passed through LogProtector.Hash before logging, while the
            // certificate number is written as-is.
            this.logger.LogDebug($"ViewCertificate(). Device id - {LogProtector.Hash(deviceId)}, certificate number - {certificateNumber}");
            return new OkObjectResult(this.certificateService.GetCertificateContent(deviceId, certificateNumber));
        }

        /// <summary>
        /// Gets the content for Csr certificate content specified by taskId.
        /// </summary>
        /// <param name="taskId">Identity of the task.</param>
        /// <returns>Csr content of the certificate.</returns>
        [HttpPost]
        [Route("certificate/{taskId}/view-csr-certificate")]
        [Produces(typeof(string))]
        [Versions("v3.3")]
        public async Task<IActionResult> ViewCsrCertificate([FromRoute]int taskId)
        {
            // The CSR content is looked up by the id of the task created through
            // create-view-csr-certificate.
            return new OkObjectResult(this.certificateService.GetCSRContent(taskId));
        }

        /// <summary>
        /// Gets the content for certificate specified by certificate number.
        /// </summary>
        /// <param name="certificateNumber">The certificate number.</param>
        /// <param name="deviceId">Identity device serial number.</param>
        /// <returns>Content of the certificate.</returns>
        [HttpPost]
        [Route("certificate/{certificateNumber}/export")]
        [Produces(typeof(string))]
        [Versions("v3.3")]
        [DeviceStatus("deviceId", false, false, false)]
        public async Task<IActionResult> ExportCertificate([FromRoute]string certificateNumber, [FromQuery] string deviceId)
        {
            // Unlike view, export also rejects a blank device id.
            if (string.IsNullOrWhiteSpace(certificateNumber) || string.IsNullOrWhiteSpace(deviceId))
            {
                var error = "Certificate number or device ID for exporting is empty";
                this.logger.LogError($"{nameof(this.ExportCertificate)}(): {error}");
                return new BadRequestObjectResult(error);
            }

            this.logger.LogDebug($"{nameof(this.ExportCertificate)}(). Device id - {LogProtector.Hash(deviceId)}, certificate number - {certificateNumber}");
            // Export calls the same content lookup as view. The two endpoints differ only in their
            // version tags and in the device id check.
            return new OkObjectResult(this.certificateService.GetCertificateContent(deviceId, certificateNumber));
        }

        /// <summary>
        /// Uploads the Trusted Root Certificate or Intermediate CA Certificate to the Certificate Workspace 
        /// (for _S drive [Read/Write] permissions are needed).
        /// </summary>
        /// <param name="certificate">Uploaded DER encoded Certificate with filename attribute.</param>
        /// <returns>Result of the uploaded file.</returns>
        [HttpPost]
        [Route("certificate/upload")]
        [Produces(typeof(IEnumerable<UploadCertificateResult>))]
        [Versions("v0.9", "v0.8")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> UploadCertificate([FromForm(Name = "certificate")]IFormFile certificate)
        {
            // This upload endpoint is hidden from API exploration but stays routable.
            this.logger.LogDebug($"UploadCertificate() Started.");
            // Only a missing file is rejected here. File size and content are left to the location
            // service.
            if (certificate == null)
            {
                var error = "UploadCertificate(). Uploaded certificates are null or empty";
                this.logger.LogWarning(error);
                return new BadRequestObjectResult(error);
            }

            // Where the file is stored depends on which ICertificateLocationService implementation
            // the container supplies.
            var result = await this.locationService.UploadCertificate(certificate);
            this.logger.LogDebug($"UploadCertificate() Finished. Result - {result}");
            return new OkObjectResult(result);
        }

        /// <summary>
        /// Uploads certificate configurations to the Certificate Workspace
        /// (for _S drive [Read/Write] permissions are needed).
        /// </summary>
        /// <param name="request">Request containing the uploaded file.</param> 
        /// <returns>List of results for each uploaded file.</returns>
        [HttpPost]
        [Route("configuration/upload")]
        [Produces(typeof(IEnumerable<UploadCertificateResult>))]
        [Versions("v0.9", "v0.8")]
        public async Task<IActionResult> UploadCertificateImportConfiguration([FromForm]CertificateConfigurationRequest request)
        {
            this.logger.LogDebug($"UploadCertificateImportConfiguration() Started.");
            // Binding errors on the form are treated the same as a missing request.
            if (request == null || !this.ModelState.IsValid)
            {
                var error = "UploadCertificateImportConfiguration(). Uploaded configurations are null or empty";
                this.logger.LogWarning(error);
                return new BadRequestObjectResult(error);
            }
            // Only InvalidDataException is turned into a 400. Other exceptions propagate to
            // UnhandledExceptionFilter.
            try
            {
                var result = await this.locationService.UploadCertificateConfiguration(request);
                this.logger.LogDebug($"UploadCertificateImportConfiguration() Finished.");
                return new OkObjectResult(result);
            }
            catch (InvalidDataException)
            {
                // The body is a label key, not prose, so clients can translate it.
                return new BadRequestObjectResult("LBL_SCEP_UPLOADPACKAGE_ERROR_FILETYPE");
            }
        }

        /// <summary>
        /// Gets operations from model info
        /// </summary>
        /// <param name="certificateConfigurationInfo">Model info</param>
        /// <returns>list of operations</returns>
        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetOperations([FromBody]CertificateConfigurationInfo certificateConfigurationInfo)
        {
            // A missing body is rejected before the reflection check below, which would otherwise
            // dereference null.
            if (certificateConfigurationInfo == null)
            {
                return new BadRequestObjectResult("Model is empty");
            }

            // Only reference-typed properties are inspected, and strings count among them.
            // Value-typed properties are ignored, except ScepUnenrollment, which is checked on its
            // own. The request is rejected only when every class-typed property is null and
            // ScepUnenrollment is None. A body carrying a single non-null list, for example,
            // passes through to CreateOperations.
            if (certificateConfigurationInfo.GetType().GetProperties().Where(x => x.PropertyType.GetTypeInfo().IsClass)
                    .All(x => x.GetValue(certificateConfigurationInfo) == null)
                && certificateConfigurationInfo.ScepUnenrollment == ScepUnenrollmentType.None)
            {
                return new BadRequestObjectResult("All the parameters empty");
            }

            // The operations are built by the service from the configuration info.
            var result = await this.certificateService.CreateOperations(certificateConfigurationInfo);

            this.GetModel(result);

            // The operations list is returned as produced by the service.
            return new OkObjectResult(result);
        }

        /// <summary>
        /// Fills the model AD configuration info
        /// </summary>
        /// <param name="operations">List of operations</param>
        /// <returns>Model of Configuration info</returns>
        [HttpPost]
        [Route("model")]
        [Produces(typeof(HyPASConfigurationInfo))]
        [Versions("v0.8")]
        public async Task<IActionResult> GetModel([FromBody]IEnumerable<Operation> operations)
        {
            // Any() starts enumerating the sequence, and CreateModel enumerates it again. This is
            // harmless for a deserialized body collection.
            if (operations == null || !operations.Any())
            {
                return new BadRequestObjectResult("Model is empty");
            }

            // This is the reverse of GetOperations: an operation list is turned back into a
            // configuration model.
            return new OkObjectResult(this.certificateService.CreateModel(operations));
        }


        /// <summary>
        /// Gets available certificate assignment protocols for specified device or installation area.
        /// </summary>
        /// <param name="deviceId">Device id or Installation area</param>
        /// <returns>List of available protocols</returns>
        [HttpGet]
        [Route("certificate/{deviceId}/available-protocols")]
        [Produces(typeof(IEnumerable<AssignmentProtocolType>))]
        [Versions("v0.9", "v0.8")]
        public async Task<IActionResult> GetAvailableProtocols([FromRoute] string deviceId)
        {
            // The log line is written before the empty check, so blank requests are logged too.
            this.logger.LogDebug($"GetAvailableProtocols() Device id - {LogProtector.Hash(deviceId)}.");
            // IsNullOrEmpty lets a whitespace-only id through to the service. The route parameter
            // may also be an installation area rather than a device serial number.
            if (string.IsNullOrEmpty(deviceId))
            {
                var error = "Device id is empty";
                this.logger.LogWarning(error);
                return new BadRequestObjectResult(error);
            }
            // The returned protocols are those the service reports for this device or installation
            // area.
            return new OkObjectResult(this.certificateService.GetAvailableProtocols(deviceId));
        }


        /// <summary>
        /// Gets minimal and default key lengths for certificates that corresponds to specified device and its protocols.
        /// </summary>
        /// <param name="deviceId">Device serial number</param>
        /// <returns>Instance of <see cref="CertificateConstraints"/></returns>
        [HttpGet]
        [Route("certificate/{deviceId}/certificate-constraints")]
        [Produces(typeof(CertificateConstraints))]
        [Versions("v4.1")]
        public async Task<IActionResult> GetCertificateConstraints([FromRoute] string deviceId)
        {
            // The device id is hashed in the log, as in the other endpoints.
            this.logger.LogDebug($"GetCertificateConstraints() Device id - {LogProtector.Hash(deviceId)}.");
            // As with available-protocols, only null or empty ids are rejected.
            if (string.IsNullOrEmpty(deviceId))
            {
                var error = "Device id is empty";
                this.logger.LogWarning(error);
                return new BadRequestObjectResult(error);
            }
            // The result holds minimal and default key lengths per protocol, as computed by the
            // service.
            return new OkObjectResult(this.certificateService.GetCertificateConstraints(deviceId));
        }
    }
}
