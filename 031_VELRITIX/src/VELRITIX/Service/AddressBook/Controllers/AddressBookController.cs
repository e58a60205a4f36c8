/*
 * Exposes the address book operations as HTTP routes and turns the service's answers into results.
 * Each action checks its input, calls IAddressBookService, maps a null or rejected answer to 400
 * or 404, and returns anything else with 200. Reading, writing and exporting a device's book start
 * tasks and answer a task id, and the export file is then fetched by that id. Import takes two
 * steps: an upload of the file, then an import with the column mapping. The automatic
 * configuration routes turn a configuration into operations and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.AddressBookController.ModelHandling;
using VELRITIX.Service.AddressBook.Services;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Worker.AddressBook.Controllers;
using VELRITIX.Worker.AddressBook.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Net.Http.Headers;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Service.AddressBook.Controllers
{
    /// <summary>
    /// The address book service's routes (those of AddressBookRoutes, as the individual address
    /// book's controller answers them without its properties and user routes); its base, 087's
    /// worker controller, runs the operations the descriptor lists.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(AddressBookServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(AddressBookController))]
    [RoleAuthorization(UserRoles.User)]
    public class AddressBookController : AddressBookWorkerController<AddressBookController>
    {
        /// <summary>
        /// The three texts below are sent as written as the bodies of 400 answers.
        /// </summary>
        private const string SubmitDataMissing = "Address book submitting data cannot be null or empty";
        private const string InvalidFile = "LBL-DEVICE_USER-INVALID_FILE";
        private const string InvalidCsv = "LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT";

        private readonly IAddressBookService addressBookService_;
        private readonly ILogger<AddressBookController> logger_;

        /// <summary>
        /// The same logger is given to the base controller and also kept here for this class's own
        /// messages.
        /// </summary>
        public AddressBookController(IRequestContainer requestContainer, ILogger<AddressBookController> logger, IAddressBookWorkerService workerService, IAddressBookService addressBookService)
            : base(requestContainer, workerService, logger)
        {
            addressBookService_ = addressBookService;
            logger_ = logger;
        }

        /// <summary>Starts reading the device's address book; answers the task id.</summary>
        [HttpGet]
        [Route("devices/{deviceId}/address-book")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatus("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> GetAddressBook(string deviceId)
        {
            // The device id goes to the service unchecked, together with the caller's login from
            // the authenticated user.
            return new OkObjectResult(await addressBookService_.GetAddressBook(deviceId, RequestUserService.GetUserLogin(HttpContext.User)));
        }

        /// <summary>The address book the last read stored for the device.</summary>
        [HttpGet]
        [Route("address-book/devices/{deviceId}")]
        [Produces(typeof(Utility.DomainModel.AddressBook.AddressBook))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetAddressBookResult(string deviceId)
        {
            // A blank or whitespace id gets 400 without asking the service, and a null book from
            // the service gets 404.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device id can not be null or empty");
            }

            var addressBook = addressBookService_.GetAddressBookResult(deviceId);
            if (addressBook == null)
            {
                return new NotFoundObjectResult("An Address book cannot be received");
            }

            return new OkObjectResult(addressBook);
        }

        [HttpGet]
        [Route("devices/{deviceId}/fax-encryption-keys")]
        [Produces(typeof(IEnumerable<int>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        [DeviceStatus("deviceId", false, false, false)]
        public IActionResult GetFaxEncryptionKeys(string deviceId)
        {
            // The service's answer goes back with 200 as it is; the id is not checked here.
            return Ok(addressBookService_.GetFaxEncryptionKeys(deviceId));
        }

        /// <summary>Writes the address book to the device; answers the task id.</summary>
        [HttpPost]
        [Route("devices/{deviceId}/submit")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        [DeviceStatus("deviceId", true, false, false)]
        public async Task<IActionResult> Submit(string deviceId, [FromBody] SubmitTaskInfo taskInfo)
        {
            // A missing body or missing SubmittingData is checked first and answered with its own
            // message, ahead of any model state errors.
            if (taskInfo?.SubmittingData == null)
            {
                logger_.LogError(SubmitDataMissing);
                return new BadRequestObjectResult(SubmitDataMissing);
            }

            // Model state errors are joined into one message by ModelStateValidationHelper,
            // logged, and returned as the 400 body.
            if (!ModelState.IsValid)
            {
                var error = ModelStateValidationHelper.GenerateErrorMessage(ModelState);
                logger_.LogError(error);
                return new BadRequestObjectResult(error);
            }

            // Only the first language of Accept-Language is kept, with any quality part:
            // de-DE,de;q=0.9 gives de-DE, and de;q=0.9,en gives de;q=0.9. Without the header, the
            // locale becomes an empty string, not null.
            taskInfo.SubmittingData.ClientLocale = Request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
            return new OkObjectResult(await addressBookService_.SubmitAddressBook(deviceId, taskInfo, RequestUserService.GetUserLogin(HttpContext.User)));
        }

        [HttpGet]
        [Route("task/{taskId}/enable")]
        [Produces(typeof(bool))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult AllowRetry(int taskId)
        {
            try
            {
                // Only an ArgumentException from the service becomes 400 with its message; other
                // exceptions are not caught in this action.
                return new OkObjectResult(addressBookService_.EnableTask(taskId));
            }
            catch (ArgumentException ex)
            {
                return new BadRequestObjectResult(ex.Message);
            }
        }

        [HttpPost]
        [Route("constraints")]
        [Produces(typeof(AddressBookModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetRestriction([FromBody] IEnumerable<string> deviceIds, [FromQuery] bool isDeviceProperties = false)
        {
            // Once the list is known to hold at least one id, the ids and the flag (false when
            // absent from the query) go to the service unchanged.
            if (deviceIds == null || !deviceIds.Any())
            {
                return new BadRequestObjectResult("deviceIds can not be null or empty");
            }

            return new OkObjectResult(addressBookService_.GetСonstraints(deviceIds, isDeviceProperties));
        }

        #region Export

        /// <summary>
        /// The three export routes differ only in the operation type they hand to Export: personal
        /// contacts, groups or one-touch keys.
        /// </summary>
        [HttpPost]
        [Route("devices/{deviceId}/export-contacts")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatus("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public Task<IActionResult> ExportAddressBookContacts(string deviceId, [FromBody] ExportAddressBookRequest request)
            => Export(deviceId, request, OperationType.AddressBookExportPersonal);

        [HttpPost]
        [Route("devices/{deviceId}/export-groups")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatus("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public Task<IActionResult> ExportAddressBookGroups(string deviceId, [FromBody] ExportAddressBookRequest request)
            => Export(deviceId, request, OperationType.AddressBookExportGroup);

        [HttpPost]
        [Route("devices/{deviceId}/export-keys")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatus("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public Task<IActionResult> ExportAddressBookKeys(string deviceId, [FromBody] ExportAddressBookRequest request)
            => Export(deviceId, request, OperationType.AddressBookExportOneTouchKey);

        /// <summary>The CSV file an export task made.</summary>
        [HttpGet]
        [Route("export/tasks/{taskId}")]
        [Produces(typeof(FileResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> ExportAddressBook(int taskId)
        {
            // Ids of 0 or below are refused before the service is asked.
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("A task id cannot be less or equal 0");
            }

            var file = await addressBookService_.ExportAddressBook(taskId);
            if (file == null)
            {
                return new NotFoundObjectResult("An Address book cannot be exported");
            }

            // The service's stream is handed to FileStreamResult, which writes it as text/csv
            // under a fixed download name and disposes it afterwards.
            return new FileStreamResult(file, MediaTypeHeaderValue.Parse("text/csv"))
            {
                FileDownloadName = "AddressBookExport.csv"
            };
        }

        /// <summary>
        /// Shared by the three export routes. A blank id and then a missing body are each refused
        /// with their own message, in that order.
        /// </summary>
        private async Task<IActionResult> Export(string deviceId, ExportAddressBookRequest request, OperationType operationType)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device id can not be null or empty");
            }

            if (request == null)
            {
                return new BadRequestObjectResult("Request can not be null");
            }

            // The selected ids go through without checks, along with the caller's login and the
            // language taken from the request.
            return Ok(await addressBookService_.ExportAddressBook(deviceId, operationType, request.SelectedIds, RequestUserService.GetUserLogin(HttpContext.User), RequestHelper.GetLanguage(Request)));
        }

        #endregion

        #region Import

        [HttpPost]
        [Route("upload-contacts")]
        [Produces(typeof(UploadFileModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public Task<IActionResult> UploadImportFileContacts(IFormFile file) => Upload(file, addressBookService_.UploadContacts);

        [HttpPost]
        [Route("upload-groups")]
        [Produces(typeof(UploadFileModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public Task<IActionResult> UploadImportFileGroups(IFormFile file) => Upload(file, addressBookService_.UploadGroups);

        [HttpPost]
        [Route("upload-keys")]
        [Produces(typeof(UploadFileModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public Task<IActionResult> UploadImportFileKeys(IFormFile file) => Upload(file, addressBookService_.UploadKeys);

        [HttpPost]
        [Route("import-contacts")]
        [Produces(typeof(IEnumerable<PersonalAddressValue>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult ImportContacts([FromBody] ImportMappingInfo<PersonalAddressProperties> importInfo)
            => Import(importInfo, addressBookService_.ImportContacts);

        [HttpPost]
        [Route("import-groups")]
        [Produces(typeof(IEnumerable<GroupAddressValue>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult ImportGroups([FromBody] ImportMappingInfo<GroupAddressProperties> importInfo)
            => Import(importInfo, addressBookService_.ImportGroups);

        [HttpPost]
        [Route("import-keys")]
        [Produces(typeof(IEnumerable<OneTouchKeyValue>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult ImportKeys([FromBody] ImportMappingInfo<OneTouchKeyProperties> importInfo)
            => Import(importInfo, addressBookService_.ImportKeys);

        private async Task<IActionResult> Upload(IFormFile file, Func<IFormFile, Task<UploadFileModel>> upload)
        {
            // The service is not called for a missing file. A missing file and a null result both
            // give 400 with InvalidFile, and exceptions from the upload are not caught.
            var result = file == null ? null : await upload(file);
            return result == null ? new BadRequestObjectResult(InvalidFile) : new OkObjectResult(result);
        }

        private IActionResult Import<TProperties, TValue>(ImportMappingInfo<TProperties> importInfo, Func<ImportMappingInfo<TProperties>, IEnumerable<TValue>> import)
        {
            if (importInfo == null)
            {
                // A missing body gets the same CSV message as a failed import.
                return new BadRequestObjectResult(InvalidCsv);
            }

            try
            {
                // An ArgumentException (ArgumentNullException included) or a FormatException from
                // the service is logged with the full exception and answered with the CSV message;
                // any other exception propagates.
                return new OkObjectResult(import(importInfo));
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException)
            {
                logger_.LogError($"Import failed: {ex}");
                return new BadRequestObjectResult(InvalidCsv);
            }
        }

        #endregion

        #region Automatic Configuration

        /// <summary>
        /// Hidden from the API description by ApiExplorerSettings, and bound from form data rather
        /// than the body.
        /// </summary>
        [HttpPost]
        [Route("template/load")]
        [Produces(typeof(AddressBookConfigurationInfo))]
        [Versions("v4.0")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult LoadAddressBookTemplate([FromForm] IFormFile file)
        {
            // A missing or empty upload gives 400 with no body, and a null result from the service
            // gives 400 with a message.
            if (file == null || file.Length == 0)
            {
                return new BadRequestResult();
            }

            var info = addressBookService_.LoadAddressBookTemplate(file);
            return info == null ? new BadRequestObjectResult("Could not load Address Book configuration info") : new OkObjectResult(info);
        }

        [HttpPost]
        [Route("template/save")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult SaveAddressBookTemplate([FromBody] AddressBookConfigurationInfo addressBookInfo)
        {
            // A configuration without an address book gives 400 with no body.
            if (addressBookInfo?.AddressBook == null)
            {
                return new BadRequestResult();
            }

            // The service's stream is returned as an XML file without a download name.
            return new FileStreamResult(addressBookService_.SaveAddressBookTemplate(addressBookInfo), "text/xml");
        }

        /// <summary>The operation that applies the configuration to a device (087 runs it as AddressBookAdd).</summary>
        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetOperations([FromBody] AddressBookConfigurationInfo addressBookInfo)
        {
            // Unlike SaveAddressBookTemplate's empty 400, this refusal carries a message.
            if (addressBookInfo?.AddressBook == null)
            {
                return new BadRequestObjectResult("Address book cannot be null or empty");
            }

            // The list always holds exactly one operation, whose parameters the service builds
            // from the configuration; GetModel reads such parameters back.
            return new OkObjectResult(new List<Operation>
            {
                new Operation
                {
                    Type = OperationType.AddressBookImport,
                    Parameters = addressBookService_.GetAutomaticConfigurationAddressBookInfo(addressBookInfo)
                }
            });
        }

        /// <summary>The configuration that the operations of GetOperations (or an import) carry.</summary>
        [HttpPost]
        [Route("model")]
        [Produces(typeof(AddressBookConfigurationInfo))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetModel([FromBody] IEnumerable<Operation> operations)
        {
            AddressBookConfigurationInfo response = null;
            // The operations are visited in order, and the last AddressBookImport or
            // AutomaticConfigurationImport decides the model, each read by its own service method;
            // other types are ignored. For AddressBookImport A followed by
            // AutomaticConfigurationImport B, the model comes from B.
            foreach (var operation in operations ?? Enumerable.Empty<Operation>())
            {
                if (operation.Type == OperationType.AddressBookImport)
                {
                    response = addressBookService_.GetAutomaticConfigurationModel(operation.Parameters);
                }
                else if (operation.Type == OperationType.AutomaticConfigurationImport)
                {
                    response = addressBookService_.GetAutomaticConfigurationModelForSubmit(operation.Parameters);
                }
            }

            // A missing or empty list, or one without either type, gives 200 with a null body.
            return new OkObjectResult(response);
        }

        #endregion
    }
}
