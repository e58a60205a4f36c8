using VELRITIX.AccessDevice.AddressBookIndividualController.Helpers;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using IndvAddressBookController = VELRITIX.AccessDevice.AddressBookIndividualController.AddressBookIndividualController;
using OperationType = OBROVIK.Utility.DomainModel.Service.OperationType;

namespace VELRITIX.Service.AddressBookIndividual.Services
{
    /// <summary>
    /// The departmental (individual) address book service: schedules the reads, submits and
    /// exports of device departmental address books as tasks for the departmental address book
    /// worker, gives the stored results and local users, reads import files (stored in the file
    /// storage between upload and import) and the automatic configuration templates of the
    /// departmental address book. It follows the address book service of part 031.
    /// </summary>
    public class AddressBookIndividualService : IAddressBookIndividualService
    {
        private const string TemplateRoot = "AddressBookIndividual";

        private readonly ILogger<AddressBookIndividualService> _logger;
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();

        public AddressBookIndividualService(ILogger<AddressBookIndividualService> logger)
        {
            _logger = logger;
        }

        private IAddressBookIndividualDataAccess DataAccess => IoC.Instance().Get<IAddressBookIndividualDataAccess>();

        private ITaskManagerClient TaskManagerClient => IoC.Instance().Get<ITaskManagerClient>();

        private IFileStorage FileStorage => _fileStorage.Value;

        #region Tasks

        /// <summary>
        /// Lets a task run again (the retry of a failed departmental address book task).
        /// </summary>
        public bool EnableTask(int taskId)
        {
            if (taskId <= 0)
            {
                throw new ArgumentException("Task id cannot be less or equal zero");
            }
            return IoC.Instance().Get<ITaskDataAccess>().EnableTasks(new[] { taskId }, true);
        }

        public async Task<int?> GetAddressBookIndividual(string deviceId, string createdBy)
        {
            return await ScheduleDeviceTask(deviceId, OperationType.GET_ADDRESS_BOOK_INDIVIDUAL, null, null, false, createdBy).ConfigureAwait(false);
        }

        public VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual GetAddressBookIndividualResult(string deviceId)
        {
            return DataAccess.GetAddressBookIndividual(deviceId);
        }

        public IEnumerable<int> GetFaxEncryptionKeys(string deviceId)
        {
            return DataAccess.GetFaxEncryptionKeys(deviceId);
        }

        public async Task<int?> SubmitAddressBookIndividual(string deviceId, SubmitTaskInfo taskInfo, string createdBy)
        {
            return await ScheduleDeviceTask(deviceId, OperationType.SET_ADDRESS_BOOK_INDIVIDUAL, JsonHelpers.Serialize(taskInfo.SubmittingData), taskInfo.TaskName, true, createdBy).ConfigureAwait(false);
        }

        /// <summary>
        /// The device's users as the last read of its departmental address book stored them.
        /// </summary>
        public UsersListValue GetAddressBookIndividualUsers(string deviceId)
        {
            return DataAccess.GetIndividualAddressBookLocalUsers(deviceId);
        }

        public async Task<int?> ExportAddressBookIndividual(string deviceId, OperationType operationType, Dictionary<int, List<int>> selectedIds, string createdBy, string userLanguage)
        {
            var parameters = new ExportAddressBookIndividualParameters { SelectedIds = selectedIds, UserLanguage = userLanguage };
            return await ScheduleDeviceTask(deviceId, operationType, JsonHelpers.Serialize(parameters), null, false, createdBy).ConfigureAwait(false);
        }

        /// <summary>
        /// The file of a finished export task: the worker's result names its id in the file storage.
        /// </summary>
        public async Task<Stream> ExportAddressBookIndividual(int taskId)
        {
            var results = await TaskManagerClient.GetTempOpDetails(taskId).ConfigureAwait(false);
            var jsonResult = results?.FirstOrDefault()?.jsonResult;
            if (jsonResult == null)
            {
                return null;
            }

            var fileId = TaskManagerClient.GetResultFromJsonResult(jsonResult, SubOperationType.EXPORT_ADDRESS_BOOK_INDIVIDUAL);
            if (string.IsNullOrEmpty(fileId))
            {
                return null;
            }

            var file = await FileStorage.RetrieveFile(fileId).ConfigureAwait(false);
            return file?.FileStream;
        }

        /// <summary>
        /// The device's own departmental address book model, or for several devices the model of
        /// the device that holds the fewest departments (then the fewest contacts), so what fits it
        /// fits the others' counts as far as the models tell.
        /// </summary>
        public AddressBookIndividualModel GetСonstraints(IEnumerable<string> deviceIds, bool isDeviceProperties)
        {
            var deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
            var models = new List<AddressBookIndividualModel>();
            foreach (var deviceId in deviceIds ?? Enumerable.Empty<string>())
            {
                var adaptorParams = deviceDataAccess.GetDeviceAdaptorParams(deviceId);
                var modelName = adaptorParams?.BaseModelName ?? adaptorParams?.ModelName;
                var model = string.IsNullOrEmpty(modelName) ? null : IndvAddressBookController.GetAddresBookModel(modelName);
                if (model != null)
                {
                    models.Add(model);
                    if (isDeviceProperties)
                    {
                        break;
                    }
                }
            }

            return models.OrderBy(m => m.MaxIndivAddress).ThenBy(m => m.MaxPersons).FirstOrDefault();
        }

        /// <summary>
        /// Departmental address book tasks keep their results with the task manager and the worker
        /// keeps the device's book in the database, so a finished task needs nothing more here; it
        /// is logged.
        /// </summary>
        public void HandleTaskFinish(ApplicationEvent applicationEvent)
        {
            var finished = JsonHelpers.CreateFromJsonString<PersisTaskFinishedEventModel>(applicationEvent?.EventArgs?.Value);
            _logger.LogDebug("HandleTaskFinish(): task {0} finished ({1})", finished?.TaskId, string.Join(", ", finished?.OperationTypes ?? Enumerable.Empty<OperationType>()));
        }

        private async Task<int?> ScheduleDeviceTask(string deviceId, OperationType operationType, string parameters, string taskName, bool persistent, string createdBy)
        {
            var request = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(new[] { deviceId }, createdBy, new[] { operationType }, parameters, persistent);
            request.TaskType = TaskType.Configuration;
            request.TaskName = taskName;

            var taskId = await TaskManagerClient.ScheduleTask(request).ConfigureAwait(false);
            return taskId > 0 ? taskId : (int?)null;
        }

        #endregion

        #region Import

        public Task<UploadFileModel> UploadProperties(IFormFile file)
        {
            return Upload(file, nameof(PropertyAddressProperties.DepartmentID));
        }

        public Task<UploadFileModel> UploadGroups(IFormFile file)
        {
            return Upload(file, nameof(GroupAddressProperties.Id));
        }

        public Task<UploadFileModel> UploadKeys(IFormFile file)
        {
            return Upload(file, nameof(OneTouchKeyProperties.Id));
        }

        public Task<UploadFileModel> UploadContacts(IFormFile file)
        {
            return Upload(file, nameof(PersonalAddressProperties.Id));
        }

        public IEnumerable<IndvAddressValue> ImportProperties(ImportMappingInfo<PropertyAddressProperties> importInfo)
        {
            return new PropertiesParser().Import(ReadStoredLines(importInfo.TableName), importInfo.Mapper).ToList();
        }

        public IEnumerable<IndvPersonalAddressValue> ImportContacts(ImportMappingInfo<PersonalAddressProperties> importInfo)
        {
            return new ContactsParser().Import(ReadStoredLines(importInfo.TableName), importInfo.Mapper).ToList();
        }

        public IEnumerable<IndvGroupAddressValue> ImportGroups(ImportMappingInfo<GroupAddressProperties> importInfo)
        {
            return new GroupsParser().Import(ReadStoredLines(importInfo.TableName), importInfo.Mapper).ToList();
        }

        public IEnumerable<IndvOneTouchKeyValue> ImportKeys(ImportMappingInfo<OneTouchKeyProperties> importInfo)
        {
            return new KeysParser().Import(ReadStoredLines(importInfo.TableName), importInfo.Mapper).ToList();
        }

        /// <summary>
        /// Stores the CSV file for the import that follows: its id is the table name the import
        /// names, its first line (the column names) the example the columns are mapped by. A file
        /// without lines gives null.
        /// </summary>
        private async Task<UploadFileModel> Upload(IFormFile file, string idColumn)
        {
            var stored = await CsvImportFiles.Store(FileStorage, file).ConfigureAwait(false);
            if (stored == null)
            {
                _logger.LogWarning("Upload(): the file {0} holds no lines", file.FileName);
                return null;
            }

            var header = stored.Value.Header;
            return new UploadFileModel
            {
                Example = header,
                TableName = stored.Value.FileId,
                IdExist = header.Any(column => string.Equals(column?.Trim(), idColumn, StringComparison.OrdinalIgnoreCase))
            };
        }

        /// <summary>
        /// The data lines of an uploaded file (its first line names the columns).
        /// </summary>
        private IEnumerable<IList<string>> ReadStoredLines(string fileId)
        {
            return CsvImportFiles.ReadDataLines(FileStorage, fileId);
        }

        #endregion

        #region Automatic Configuration

        /// <summary>
        /// A template is the configuration's JSON under an AddressBookIndividual root, with the
        /// checksum the other templates carry; a file that fails either check is refused.
        /// </summary>
        public AddressBookIndividualConfigurationInfo LoadAddressBookIndividualTemplate(IFormFile file)
        {
            return XmlChecksumUtility.ReadTemplate(file.OpenReadStream(), TemplateRoot, "Invalid AddressBookIndividual xml").CreateFromJsonString<AddressBookIndividualConfigurationInfo>();
        }

        public Stream SaveAddressBookIndividualTemplate(AddressBookIndividualConfigurationInfo model)
        {
            return XmlChecksumUtility.ToTemplateStream(TemplateRoot, model.Serialize());
        }

        public string GetAutomaticConfigurationAddressBookIndividualInfo(AddressBookIndividualConfigurationInfo addressBookInfo)
        {
            return JsonHelpers.Serialize(addressBookInfo);
        }

        public AddressBookIndividualConfigurationInfo GetAutomaticConfigurationModel(string operationParams)
        {
            return JsonHelpers.CreateFromJsonString<AddressBookIndividualConfigurationInfo>(operationParams);
        }

        /// <summary>
        /// For a submit, contacts whose passwords were not changed carry the passwords the
        /// database keeps for the device, so the device is sent them unchanged.
        /// </summary>
        public AddressBookIndividualConfigurationInfo GetAutomaticConfigurationModelForSubmit(string operationParams)
        {
            var info = GetAutomaticConfigurationModel(operationParams);
            var contacts = info?.AddressBookIndividual?.Contacts?.ToList();
            if (contacts == null || contacts.Count == 0 || string.IsNullOrEmpty(info.DeviceId))
            {
                return info;
            }

            foreach (var contact in contacts)
            {
                var stored = DataAccess.GetPasswords(info.DeviceId, contact);
                if (stored == null)
                {
                    continue;
                }
                if (!contact.SmbPasswordChanged)
                {
                    contact.SmbLoginPasswd = stored.SmbLoginPasswd;
                }
                if (!contact.FtpLoginPasswdChanged)
                {
                    contact.FtpLoginPasswd = stored.FtpLoginPasswd;
                }
                if (!contact.FaxPasswordChanged)
                {
                    contact.FaxPassword = stored.FaxPassword;
                }
            }
            info.AddressBookIndividual.Contacts = contacts;
            return info;
        }

        #endregion
    }
}
