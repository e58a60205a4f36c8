/*
 * Exposes HTTP endpoints over one device's individual address book: reading it, submitting
 * changes, listing constraints, exporting and importing CSV data in four sections (properties,
 * contacts, groups, keys), and converting automatic-configuration templates and operations. Every
 * action does a small amount of input checking, turns bad or missing input into a 400 or 404
 * result, and otherwise hands the work to the injected address book service, returning its result
 * unchanged. Beyond the two injected references the controller keeps no state, so actions do not
 * depend on each other's call order. Exporting takes two calls: the export-* actions return a task
 * id, and the export/tasks/{taskId} action takes a task id and streams a CSV file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.Service.AddressBookIndividual.Services;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Worker.AddressBookIndividual.Controllers;
using VELRITIX.Worker.AddressBookIndividual.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Microsoft.Net.Http.Headers;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Validation;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Service.AddressBookIndividual.Controllers
{
    /// <summary>
    /// Every action below also carries its own AdvancedUser role attribute on top of this
    /// class-level User one. Exceptions an action does not catch itself leave the action and reach
    /// the exception filter declared here.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(AddressBookIndividualServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(AddressBookIndividualController))]
    [RoleAuthorization(UserRoles.User)]
    public class AddressBookIndividualController : AddressBookIndividualWorkerController<AddressBookIndividualController>
    {
        /// <summary>
        /// Service that does all the address book work. Each action below delegates to it after its
        /// own argument checks.
        /// </summary>
        private readonly IAddressBookIndividualService addressBookIndividualService_;
        /// <summary>
        /// Kept locally as well as passed to the base class, so this class can log its own
        /// validation failures and timings.
        /// </summary>
        private readonly ILogger<AddressBookIndividualController> logger_;

        #region Constructor

        /// <summary>
        /// The request container, worker service and logger go to the worker controller base. Only
        /// the address book service and the logger are also stored here.
        /// </summary>
        public AddressBookIndividualController(IRequestContainer requestContainer, ILogger<AddressBookIndividualController> logger, IAddressBookIndividualWorkerService workerService, IAddressBookIndividualService addressBookIndividualService)
            : base(requestContainer, workerService, logger)
        {
            addressBookIndividualService_ = addressBookIndividualService;
            logger_ = logger;
        }

        #endregion

        /// <summary>
        /// <para>Получение адресной книжки с устройства</para>
        /// </summary>        
        /// /// <param name="deviceId">device Id</param>        
        /// <remarks>
        /// код ответа: 200 ОК;400 BadRequest;
        /// </remarks>        
        [HttpGet]
        [Route("devices/{deviceId}/address-book-individual")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatus("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> GetAddressBook(string deviceId)
        {
            // Measures only the service call, so that its duration can be written to the debug log
            // after it finishes.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // The device id is passed through LogProtector.Hash instead of being logged as is. The
            // start time is formatted down to milliseconds so it can be matched against the
            // elapsed time logged afterwards.
            logger_.LogDebug("GetAddressBook. DeviceId - {0}, Start time - {1}", LogProtector.Hash(deviceId), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // The caller's login comes from the authenticated principal on the current HttpContext
            // and is passed to the service together with the device id.
            var result = await addressBookIndividualService_.GetAddressBookIndividual(deviceId, RequestUserService.GetUserLogin(HttpContext.User));
            stopWatch.Stop();
            logger_.LogDebug($"GetAddressBook time={stopWatch.Elapsed.TotalSeconds}");
            
            // Whatever the service returned is wrapped in a 200 result without any null check.
            return new OkObjectResult(result);
        
        }

        /// <summary>
        /// <para>Получение адресной книжки с устройства, созданный в результате обработки задачи</para>
        /// </summary>
        [HttpGet]
        [Route("address-book-individual/devices/{deviceId}")]
        [Produces(typeof(VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetAddressBookResult(string deviceId)
        {
            // A null, empty or whitespace-only device id is rejected before the service is called.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("A task id cannot be less or equal 0");
            }

            // Synchronous lookup of a result the service has already produced for this device. A
            // null return is the only signal that nothing is available.
            var addressBook = addressBookIndividualService_.GetAddressBookIndividualResult(deviceId);

            if (addressBook == null)
            {
                // No result for the device becomes a 404 with a fixed message instead of an empty
                // 200.
                return new NotFoundObjectResult("An Address book cannot be received");
            }

            return new OkObjectResult(addressBook);
        }

        /// <summary>
        /// <para>Получение адресной книжки пользователей из контроллера</para>
        /// </summary>
        [HttpGet]
        [Route("address-book-individual/devices/{deviceId}/users")]
        [Produces(typeof(VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetIndividualAddressBookUsers(string deviceId)
        {
            // Same blank-id guard as the previous action.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("A task id cannot be less or equal 0");
            }

            // A null list from the service means the users could not be obtained and becomes a
            // 404. An empty, non-null list is still returned with 200.
            var list = addressBookIndividualService_.GetAddressBookIndividualUsers(deviceId);

            if (list == null)
            {
                return new NotFoundObjectResult("An Address book cannot be received");
            }

            return new OkObjectResult(list);
        }

        /// <summary>
        /// Has no argument check of its own. The device id goes straight to the service, and
        /// whatever it returns, null included, is sent back with 200.
        /// </summary>
        [HttpGet]
        [Route("devices/{deviceId}/fax-encryption-keys")]
        [Produces(typeof(IEnumerable<int>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        [DeviceStatus("deviceId", false, false, false)]
        public IActionResult GetFaxEncryptionKeys(string deviceId)
        {
            return Ok(addressBookIndividualService_.GetFaxEncryptionKeys(deviceId));
        }

        /// <summary>
        /// <para>Применение новой адресной книжки на устройствах</para>
        /// </summary>
        /// <param name="deviceId">device Id</param>
        /// <param name="taskInfo">submit task info</param>
        /// <remarks>
        /// код ответа: 200 ОК;400 BadRequest;
        /// </remarks>        
        [HttpPost]
        [Route("devices/{deviceId}/submit")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        [DeviceStatus("deviceId", true, false, false)]
        public async Task<IActionResult> Submit(string deviceId, [FromBody] SubmitTaskInfo taskInfo)
        {
            // The null-body check runs first because with no body there is no SubmittingData to
            // validate or write the locale into.
            if (taskInfo == null)
            {
                logger_.LogError("Address book submitting data cannot be null or empty");
                return new BadRequestObjectResult("Address book submitting data cannot be null or empty");
            }

            // Validation errors from model binding are turned into one message, which is both
            // logged and returned as the 400 body.
            if (!ModelState.IsValid)
            {
                var error = ModelStateValidationHelper.GenerateErrorMessage(ModelState);
                logger_.LogError(error);
                return new BadRequestObjectResult(error);
            }

            // Starts as an empty string so that the catch block below always has a value to log,
            // even if the header read fails.
            string clientLocale = string.Empty;
            try
            {
                var lang = Request.Headers["Accept-Language"];
                // Keeps only the first comma-separated entry of Accept-Language. For example
                // "ru-RU,ru;q=0.9,en;q=0.8" gives "ru-RU", while "en;q=0.8,ru" gives "en;q=0.8"
                // with its weight still attached. A missing header gives an empty string.
                clientLocale = lang.ToString().Split(',').FirstOrDefault();
                // If SubmittingData is null this throws. The exception is caught and logged below,
                // and the submission then goes ahead without a locale instead of failing.
                taskInfo.SubmittingData.ClientLocale = clientLocale;
            }
            catch (Exception e)
            {
                logger_.LogError($"Submit(). Exception during getting clientLocale={clientLocale} ; Exception:{e}");
            }

            // The service result is returned with 200 as is. The caller's login is passed along
            // with the device id and the task info.
            return new OkObjectResult(await addressBookIndividualService_.SubmitAddressBookIndividual(deviceId, taskInfo, RequestUserService.GetUserLogin(HttpContext.User)));
        }

        /// <summary>
        /// <para>Разрешение задачи на повторное выполнение</para>
        /// </summary>        
        /// <param name="taskId">Id задачи</param>        
        /// <remarks>
        /// код ответа: 200 OK;400 BadRequest;
        /// </remarks>        
        [HttpGet]
        [Route("task/{taskId}/enable")]
        [Produces(typeof(bool))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> AllowRetry(int taskId)
        {
            // Zero and negative ids are rejected here without calling the service.
            if (taskId <= 0)
            {
                logger_.LogError("Task id cannot be les or equal zero");
                return new BadRequestObjectResult("Task id cannot be les or equal zero");
            }

            try
            {
                // EnableTask runs synchronously. Only an ArgumentException from it is mapped to a
                // 400 carrying its message; any other exception leaves the action.
                var result = addressBookIndividualService_.EnableTask(taskId);
                return new OkObjectResult(result);
            }
            catch (ArgumentException ex)
            {
                return new BadRequestObjectResult(ex.Message);
            }
        }

        /// <summary>
        /// <para>Передача ограничений на редактируемые параметры</para>
        /// </summary>
        /// <param name="deviceIds">device ids</param>        
        /// <remarks>
        /// код ответа: 200 ОК;400 BadRequest;
        /// </remarks>        
        [HttpPost]
        [Route("constraints")]
        [Produces(typeof(AddressBookIndividualModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetRestriction([FromBody] IEnumerable<string> deviceIds, [FromQuery] bool isDeviceProperties = false)
        {
            // The null test comes first so that Any() is never called on a null sequence. An empty
            // array in the body is rejected just like a missing one.
            if (deviceIds == null || !deviceIds.Any())
            {
                return new BadRequestObjectResult("deviceIds can not be null or empty");
            }

            // isDeviceProperties comes from the query string and is false when absent, so the
            // service receives that default unless the client sets it.
            return new OkObjectResult(addressBookIndividualService_.GetСonstraints(deviceIds, isDeviceProperties));
        }

        /// <summary>
        /// <para>Получение адресной книжки с устройства</para>
        /// </summary>        
        /// /// <param name="deviceId">device Id</param>        
        /// <remarks>
        /// код ответа: 200 ОК;400 BadRequest;
        /// </remarks>        
        [HttpPost]
        [Route("devices/{deviceId}/export-properties")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatus("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> ExportAddressBookProperties(string deviceId, [FromBody] ExportAddressBookIndividualRequest request)
        {
            // The same two checks and the same service call appear in all four export-* actions.
            // They differ only in the OperationType passed, which selects properties, contacts,
            // groups or keys.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device id can not be null or empty");
            }

            if (request == null)
            {
                return new BadRequestObjectResult("Request can not be null");
            }

            // The caller's language is taken through RequestHelper here, not by parsing
            // Accept-Language as Submit does. The selected ids from the body are passed through
            // without any check.
            var taskId = await addressBookIndividualService_.ExportAddressBookIndividual(deviceId, OperationType.ExportAddressBookIndividualProperties, request.SelectedIds, RequestUserService.GetUserLogin(HttpContext.User), RequestHelper.GetLanguage(Request));
            // The id returned here is the one the client later passes to export/tasks/{taskId} to
            // download the file.
            logger_.LogDebug("Exporting address book. (taskId - {0})", taskId);
            return Ok(taskId);
        }

        /// <summary>
        /// <para>Получение адресной книжки с устройства</para>
        /// </summary>        
        /// /// <param name="deviceId">device Id</param>        
        /// <remarks>
        /// код ответа: 200 ОК;400 BadRequest;
        /// </remarks>        
        [HttpPost]
        [Route("devices/{deviceId}/export-contacts")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatus("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> ExportAddressBookContacts(string deviceId, [FromBody] ExportAddressBookIndividualRequest request)
        {
            // Contacts variant of the export request, with the same guards as the properties
            // export.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device id can not be null or empty");
            }

            if (request == null)
            {
                return new BadRequestObjectResult("Request can not be null");
            }

            // Passes OperationType.ExportAddressBookIndividualContacts. Apart from that, the call
            // is identical to the other export actions.
            var taskId = await addressBookIndividualService_.ExportAddressBookIndividual(deviceId, OperationType.ExportAddressBookIndividualContacts, request.SelectedIds, RequestUserService.GetUserLogin(HttpContext.User), RequestHelper.GetLanguage(Request));
            logger_.LogDebug("Exporting address book. (taskId - {0})", taskId);
            return Ok(taskId);
        }

        /// <summary>
        /// <para>Получение адресной книжки с устройства</para>
        /// </summary>        
        /// /// <param name="deviceId">device Id</param>        
        /// <remarks>
        /// код ответа: 200 ОК;400 BadRequest;
        /// </remarks>        
        [HttpPost]
        [Route("devices/{deviceId}/export-groups")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        [DeviceStatus("deviceId", true, false, false)]
        public async Task<IActionResult> ExportAddressBookGroups(string deviceId, [FromBody] ExportAddressBookIndividualRequest request)
        {
            // Groups variant of the export request, with the same guards.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device id can not be null or empty");
            }

            if (request == null)
            {
                return new BadRequestObjectResult("Request can not be null");
            }

            // Passes OperationType.ExportAddressBookIndividualGroups.
            var taskId = await addressBookIndividualService_.ExportAddressBookIndividual(deviceId, OperationType.ExportAddressBookIndividualGroups, request.SelectedIds, RequestUserService.GetUserLogin(HttpContext.User), RequestHelper.GetLanguage(Request));
            logger_.LogDebug("Exporting address book. (taskId - {0})", taskId);
            return Ok(taskId);
        }

        /// <summary>
        /// <para>Получение адресной книжки с устройства</para>
        /// </summary>        
        /// /// <param name="deviceId">device Id</param>        
        /// <remarks>
        /// код ответа: 200 ОК;400 BadRequest;
        /// </remarks>        
        [HttpPost]
        [Route("devices/{deviceId}/export-keys")]
        [Produces(typeof(int))]
        [Versions("v4.0")]
        [DeviceStatus("deviceId", true, false, false)]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> ExportAddressBookKeys(string deviceId, [FromBody] ExportAddressBookIndividualRequest request)
        {
            // Keys variant of the export request, with the same guards.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return new BadRequestObjectResult("Device id can not be null or empty");
            }

            if (request == null)
            {
                return new BadRequestObjectResult("Request can not be null");
            }

            // Passes OperationType.ExportAddressBookIndividualKeys.
            var taskId = await addressBookIndividualService_.ExportAddressBookIndividual(deviceId, OperationType.ExportAddressBookIndividualKeys, request.SelectedIds, RequestUserService.GetUserLogin(HttpContext.User), RequestHelper.GetLanguage(Request));
            logger_.LogDebug("Exporting address book. (taskId - {0})", taskId);
            return Ok(taskId);
        }

        /// <summary>
        /// <para>Экспорт адресной книжки</para>
        /// </summary>
        /// <param name="taskId">Идентификатор задачи</param>
        /// <remarks>код ответа 200 OK;400 BadRequest</remarks>
        [HttpGet]
        [Route("export/tasks/{taskId}")]
        [Produces(typeof(FileResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        [IgnoreAntiforgeryToken]
        public async Task<IActionResult> ExportAddressBook(int taskId)
        {
            // A task id of zero or less is rejected before any lookup.
            if (taskId <= 0)
            {
                return new BadRequestObjectResult("A task id cannot be less or equal 0");
            }

            logger_.LogDebug($"Exporting Address book (task id - {taskId})");
            // The service returns a stream for the task's export. Null means there is nothing to
            // send.
            var file = await addressBookIndividualService_.ExportAddressBookIndividual(taskId);

            if (file == null)
            {
                // A missing export becomes a 404 instead of an empty file.
                return new NotFoundObjectResult("An Address book cannot be exported");
            }

            // FileStreamResult writes the stream to the response and then disposes of it. The
            // content type and the download name are the same whichever section was exported.
            return new FileStreamResult(file, MediaTypeHeaderValue.Parse("text/csv"))
            {                
                FileDownloadName = "AddressBookIndividualExport.csv"
            };
        }

        #region Import

        /// <summary>
        /// <para>Загрузка файла</para>
        /// </summary>
        /// <remarks>
        /// код ответа: 200 ОК;404 Not Found;403 Forbidden;400 Bad Request
        /// </remarks>
        [HttpPost]
        [Route("upload-properties")]
        [Produces(typeof(UploadFileModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> UploadImportFileProperties(IFormFile file)
        {
            // A missing form file and a file the service cannot handle both produce the same label
            // string. Clients cannot tell the two cases apart from the 400 body.
            if (file == null)
            {
                logger_.LogError("A file cannot be null");
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            logger_.LogDebug("Uploading Address book file");
            // Only the upload handling in this action is specific to the properties section; the
            // service does the parsing.
            var result = await addressBookIndividualService_.UploadProperties(file);

            if (result == null)
            {
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// <para>Загрузка файла</para>
        /// </summary>
        /// <remarks>
        /// код ответа: 200 ОК;404 Not Found;403 Forbidden;400 Bad Request
        /// </remarks>
        [HttpPost]
        [Route("upload-contacts")]
        [Produces(typeof(UploadFileModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> UploadImportFileContacts(IFormFile file)
        {
            // Contacts variant of the upload, with the same null handling as the properties
            // upload.
            if (file == null)
            {
                logger_.LogError("A file cannot be null");
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            logger_.LogDebug("Uploading Address book file");
            // A null result from UploadContacts is treated as an invalid file.
            var result = await addressBookIndividualService_.UploadContacts(file);

            if (result == null)
            {
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// <para>Загрузка файла</para>
        /// </summary>
        /// <remarks>
        /// код ответа: 200 ОК;404 Not Found;403 Forbidden;400 Bad Request
        /// </remarks>
        [HttpPost]
        [Route("upload-groups")]
        [Produces(typeof(UploadFileModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> UploadImportFileGroups(IFormFile file)
        {
            // Groups variant of the upload, with the same null handling.
            if (file == null)
            {
                logger_.LogError("A file cannot be null");
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            logger_.LogDebug("Uploading Address book file");
            // A null result from UploadGroups is treated as an invalid file.
            var result = await addressBookIndividualService_.UploadGroups(file);

            if (result == null)
            {
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// <para>Загрузка файла</para>
        /// </summary>
        /// <remarks>
        /// код ответа: 200 ОК;404 Not Found;403 Forbidden;400 Bad Request
        /// </remarks>
        [HttpPost]
        [Route("upload-keys")]
        [Produces(typeof(UploadFileModel))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> UploadImportFileKeys(IFormFile file)
        {
            // Keys variant of the upload, with the same null handling.
            if (file == null)
            {
                logger_.LogError("A file cannot be null");
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            logger_.LogDebug("Uploading Address book file");
            // A null result from UploadKeys is treated as an invalid file.
            var result = await addressBookIndividualService_.UploadKeys(file);

            if (result == null)
            {
                return new BadRequestObjectResult("LBL-DEVICE_USER-INVALID_FILE");
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// <para>Импорт адресов</para>
        /// </summary>
        /// <remarks>
        /// код ответа: 200 Ок;400 Bad Request
        /// </remarks>
        [HttpPost]
        [Route("import-properties")]
        [Produces(typeof(IEnumerable<IndvAddressValue>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult ImportProperties([FromBody] ImportMappingInfo<PropertyAddressProperties> importInfo)
        {
            // A body that did not bind gives the same CSV-format label as a failed import.
            if (importInfo == null)
            {
                logger_.LogError("Failed Import Contacts. importInfo == null");
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }

            try
            {
                // Import runs synchronously. An ArgumentException from the service is the only
                // exception mapped to a 400; others leave the action.
                var result = addressBookIndividualService_.ImportProperties(importInfo);
                return new OkObjectResult(result);
            }
            catch (ArgumentException ex)
            {
                logger_.LogError($"ImportProperties failed: {ex}");
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }
        }

        /// <summary>
        /// <para>Импорт адресов</para>
        /// </summary>
        /// <remarks>
        /// код ответа: 200 Ок;400 Bad Request
        /// </remarks>
        [HttpPost]
        [Route("import-contacts")]
        [Produces(typeof(IEnumerable<IndvPersonalAddressValue>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult ImportContacts([FromBody] ImportMappingInfo<PersonalAddressProperties> importInfo)
        {
            // Null body for the contacts import gets the same label as a failed import.
            if (importInfo == null)
            {
                logger_.LogError("Failed Import Contacts. importInfo == null");
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }

            try
            {
                // An ArgumentException raised while importing contacts is logged in full and
                // replaced with the label below.
                var result = addressBookIndividualService_.ImportContacts(importInfo);
                return new OkObjectResult(result);
            }
            catch (ArgumentException ex)
            {
                logger_.LogError($"ImportContacts failed: {ex}");
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }
        }

        /// <summary>
        /// <para>Импорт открытых и закрытых групповых адресов</para>
        /// </summary>
        /// <remarks>
        /// код ответа: 200 Ок;400 Bad Request
        /// </remarks>
        [HttpPost]
        [Route("import-groups")]
        [Produces(typeof(IEnumerable<IndvGroupAddressValue>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult ImportGroups([FromBody] ImportMappingInfo<GroupAddressProperties> importInfo)
        {
            // Unlike the properties and contacts imports, the groups and keys imports return on a
            // null body without logging it.
            if (importInfo == null)
            {
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }

            try
            {
                // Only the groups import also catches FormatException. Both that and
                // ArgumentException are logged and mapped to the same 400 label.
                var result = addressBookIndividualService_.ImportGroups(importInfo);
                return new OkObjectResult(result);
            }
            catch (FormatException ex)
            {
                logger_.LogError($"ImportGroups failed: {ex}");
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }
            catch (ArgumentException ex)
            {
                logger_.LogError($"ImportGroups failed: {ex}");
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }
        }

        /// <summary>
        /// <para>Импорт ключей</para>
        /// </summary>
        /// <remarks>
        /// код ответа: 200 Ок;400 Bad Request
        /// </remarks>
        [HttpPost]
        [Route("import-keys")]
        [Produces(typeof(IEnumerable<IndvOneTouchKeyValue>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult ImportKeys([FromBody] ImportMappingInfo<OneTouchKeyProperties> importInfo)
        {
            // Null body for the keys import returns the label without being logged.
            if (importInfo == null)
            {
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }

            try
            {
                // Only an ArgumentException from the keys import is mapped to a 400.
                var result = addressBookIndividualService_.ImportKeys(importInfo);
                return new OkObjectResult(result);
            }
            catch (ArgumentException ex)
            {
                logger_.LogError($"ImportKeys failed: {ex}");
                return new BadRequestObjectResult("LBL_ADRESS-BOOK_INCORRECT-CSV-FROMAT");
            }
        }

        #endregion

        #region Automatic Configuration

        /// <summary>
        /// <para>Load a Address Book Individual from Application Configuration file</para>
        /// </summary>
        [HttpPost]
        [Route("template/load")]
        [Produces(typeof(AddressBookIndividualConfigurationInfo))]
        [Versions("v4.0")]
        [ApiExplorerSettings(IgnoreApi = true)]        
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> LoadAddressBookIndividualTemplate([FromForm] IFormFile file)
        {
            // A zero-length upload is rejected the same way as a missing one, with a bare 400 that
            // has no body.
            if (file == null || file.Length == 0)
            {
                logger_.LogWarning("No file is uploaded");
                return new BadRequestResult();
            }

            // Runs synchronously. A null result means the template could not be read into
            // configuration info.
            var addressBookIndividualInfo = addressBookIndividualService_.LoadAddressBookIndividualTemplate(file);

            if (addressBookIndividualInfo == null)
            {
                return new BadRequestObjectResult("Could not load Address Book configuration info");
            }

            return new OkObjectResult(addressBookIndividualInfo);
        }

        /// <summary>
        /// <para>Save a Address Book Individual to Application Configuration template</para>
        /// </summary>
        [HttpPost]
        [Route("template/save")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public async Task<IActionResult> SaveAddressBookTemplate([FromBody] AddressBookIndividualConfigurationInfo addressBookIndividualInfo)
        {
            // The null-conditional check covers both a missing body and a body whose
            // AddressBookIndividual is null.
            if (addressBookIndividualInfo?.AddressBookIndividual == null)
            {
                logger_.LogWarning("No address book provided");
                return new BadRequestResult();
            }

            // Streams the service's template as text/xml. No download name is set, so no
            // attachment file name is suggested to the client.
            return new FileStreamResult(addressBookIndividualService_.SaveAddressBookIndividualTemplate(addressBookIndividualInfo), "text/xml");
        }

        /// <summary>
        /// <para>Gets Operations corresponding to AddressBookIndividualConfigurationInfo. This is Non-DAT compatible API</para>        
        /// </summary>
        [HttpPost]
        [Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetOperations([FromBody] AddressBookIndividualConfigurationInfo addressBookIndividualInfo)
        {
            // Checks for a missing body or address book before checking model validation.
            if (addressBookIndividualInfo?.AddressBookIndividual == null)
            {
                return new BadRequestObjectResult("Address book cannot be null or empty");
            }

            // The list is created before the validation check, so an invalid model returns an
            // empty list in the 400 body instead of an error message.
            List<Operation> operations = new List<Operation>();
            if (!ModelState.IsValid)
            {
                return new BadRequestObjectResult(operations);
            }

            // The response always holds exactly one operation, of type GetNestedOperations, whose
            // parameters are built by the service from the configuration info.
            operations.Add(new Operation
            {
                Type = OperationType.GetNestedOperations,
                Parameters = addressBookIndividualService_.GetAutomaticConfigurationAddressBookIndividualInfo(addressBookIndividualInfo)
            });

            return new OkObjectResult(operations);
        }


        /// <summary>
        /// <para>Gets Address Book Individual Configuration Info corresponding to the Nested operations. This is Non-DAT compatible API</para>        
        /// </summary>
        [HttpPost]
        [Route("model")]
        [Produces(typeof(AddressBookIndividualConfigurationInfo))]
        [Versions("v4.0")]
        [RoleAuthorization(UserRoles.AdvancedUser)]
        public IActionResult GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // Stays null if no operation has a recognised type. In that case the action returns
            // 200 with a null body.
            AddressBookIndividualConfigurationInfo response = null;
            // There is no null check on the operation list. Every matching operation overwrites
            // the response, so the last match wins. For example, [GetNestedOperations A,
            // AutomaticConfigurationImport B] gives the model built from B.
            foreach (var operation in operations)
            {
                // GetNestedOperations parameters are turned back into a configuration model; this
                // is the reverse of what GetOperations produces.
                if (operation.Type == OperationType.GetNestedOperations)
                {
                    response = addressBookIndividualService_.GetAutomaticConfigurationModel(operation.Parameters);
                }
                else if (operation.Type == OperationType.AutomaticConfigurationImport)
                {
                    // AutomaticConfigurationImport parameters use the service's separate ForSubmit
                    // conversion. Operations of any other type are skipped.
                    response = addressBookIndividualService_.GetAutomaticConfigurationModelForSubmit(operation.Parameters);
                }
            }

            return new OkObjectResult(response);

        }

        #endregion
    }
}
