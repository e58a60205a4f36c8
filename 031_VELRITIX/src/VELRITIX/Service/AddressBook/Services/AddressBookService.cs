using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookController.Helpers;
using VELRITIX.AccessDevice.AddressBookController.ModelHandling;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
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
using OperationType = OBROVIK.Utility.DomainModel.Service.OperationType;

namespace VELRITIX.Service.AddressBook.Services
{
    /// <summary>
    /// The address book service: schedules the reads, submits and exports of device address
    /// books as tasks for the address book worker, gives the stored results, reads import files
    /// (stored in the file storage between upload and import) and the automatic configuration
    /// templates of the address book.
    /// </summary>
    public class AddressBookService : IAddressBookService
    {
        private const string TemplateRoot = "AddressBook";

        private readonly ILogger<AddressBookService> _logger;
        private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();

        public AddressBookService(ILogger<AddressBookService> logger)
        {
            _logger = logger;
        }

        private IAddressBookDataAccess DataAccess => IoC.Instance().Get<IAddressBookDataAccess>();

        private ITaskManagerClient TaskManagerClient => IoC.Instance().Get<ITaskManagerClient>();

        private IFileStorage FileStorage => _fileStorage.Value;

        #region Tasks

        /// <summary>
        /// Lets a task run again (the retry of a failed address book task).
        /// </summary>
        public bool EnableTask(int taskId)
        {
            if (taskId <= 0)
            {
                throw new ArgumentException("Task id cannot be less or equal zero");
            }
            return IoC.Instance().Get<ITaskDataAccess>().EnableTasks(new[] { taskId }, true);
        }

        public async Task<int?> GetAddressBook(string deviceId, string createdBy)
        {
            return await ScheduleDeviceTask(deviceId, OperationType.AddressBookGet, null, null, false, createdBy).ConfigureAwait(false);
        }

        public Utility.DomainModel.AddressBook.AddressBook GetAddressBookResult(string deviceId)
        {
            return DataAccess.GetAddressBook(deviceId);
        }

        public IEnumerable<int> GetFaxEncryptionKeys(string deviceId)
        {
            return DataAccess.GetFaxEncryptionKeys(deviceId);
        }

        public async Task<int?> SubmitAddressBook(string deviceId, SubmitTaskInfo taskInfo, string createdBy)
        {
            return await ScheduleDeviceTask(deviceId, OperationType.AddressBookSubmit, JsonHelpers.Serialize(taskInfo.SubmittingData), taskInfo.TaskName, true, createdBy).ConfigureAwait(false);
        }

        public async Task<int?> ExportAddressBook(string deviceId, OperationType operationType, List<int> selectedIds, string createdBy, string userLanguage)
        {
            var parameters = new ExportAddressBookParameters { SelectedIds = selectedIds, UserLanguage = userLanguage };
            return await ScheduleDeviceTask(deviceId, operationType, JsonHelpers.Serialize(parameters), null, false, createdBy).ConfigureAwait(false);
        }

        /// <summary>
        /// The file of a finished export task: the result names its id in the file storage.
        /// </summary>
        public async Task<Stream> ExportAddressBook(int taskId)
        {
            var results = await TaskManagerClient.GetTempOpDetails(taskId).ConfigureAwait(false);
            var jsonResult = results?.FirstOrDefault()?.jsonResult;
            if (jsonResult == null)
            {
                return null;
            }

            var fileId = TaskManagerClient.GetResultFromJsonResult(jsonResult, SubOperationType.ExportDevicesAddressBookCSV)
                         ?? TaskManagerClient.GetResultFromJsonResult(jsonResult, SubOperationType.AddressBookExport);
            if (string.IsNullOrEmpty(fileId))
            {
                return null;
            }

            var file = await FileStorage.RetrieveFile(fileId).ConfigureAwait(false);
            return file?.FileStream;
        }

        /// <summary>
        /// The device's own address book model, or for several devices the limits all of them
        /// keep: the smallest counts, and a capability only where every device has it.
        /// </summary>
        public AddressBookModel GetСonstraints(IEnumerable<string> deviceIds, bool isDeviceProperties)
        {
            var deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();
            var models = new List<AddressBookModel>();
            foreach (var deviceId in deviceIds ?? Enumerable.Empty<string>())
            {
                var adaptorParams = deviceDataAccess.GetDeviceAdaptorParams(deviceId);
                var modelName = adaptorParams?.BaseModelName ?? adaptorParams?.ModelName;
                var model = string.IsNullOrEmpty(modelName) ? null : DeviceAddressBookController.GetAddresBookModel(modelName);
                if (model != null)
                {
                    models.Add(model);
                    if (isDeviceProperties)
                    {
                        break;
                    }
                }
            }

            if (models.Count <= 1)
            {
                return models.FirstOrDefault();
            }

            var result = models.OrderBy(m => m.MaxPersons).First();
            return new AddressBookModel
            {
                MaxPersons = models.Min(m => m.MaxPersons),
                MaxGroups = models.Min(m => m.MaxGroups),
                MaxPersonsInGroup = models.Min(m => m.MaxPersonsInGroup),
                MaxOneTouchKeys = models.Min(m => m.MaxOneTouchKeys),
                SupportSubname = models.All(m => m.SupportSubname),
                BasedModelName = result.BasedModelName,
                DeviceGeneration = result.DeviceGeneration,
                PersonalModel = result.PersonalModel,
                GroupModel = result.GroupModel,
                BravaliaModel = result.BravaliaModel,
                IsFaxSupported = models.All(m => m.IsFaxSupported),
                IsFaxEncryptionKeySupported = models.All(m => m.IsFaxEncryptionKeySupported),
                IsKeisyouSupported = models.All(m => m.IsKeisyouSupported)
            };
        }

        /// <summary>
        /// Address book tasks keep their results with the task manager and the worker keeps the
        /// device's address book in the database, so a finished task needs nothing more here; it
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

        #region Import Address Book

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

        public IEnumerable<PersonalAddressValue> ImportContacts(ImportMappingInfo<PersonalAddressProperties> importInfo)
        {
            return new ContactsParser().Import(ReadStoredLines(importInfo.TableName), importInfo.Mapper, importInfo.IsDisplayNameSupported);
        }

        public IEnumerable<GroupAddressValue> ImportGroups(ImportMappingInfo<GroupAddressProperties> importInfo)
        {
            return new GroupsParser().Import(ReadStoredLines(importInfo.TableName), importInfo.Mapper, importInfo.IsDisplayNameSupported);
        }

        public IEnumerable<OneTouchKeyValue> ImportKeys(ImportMappingInfo<OneTouchKeyProperties> importInfo)
        {
            return new KeysParser().Import(ReadStoredLines(importInfo.TableName), importInfo.Mapper, importInfo.IsDisplayNameSupported);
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
        /// A template is the configuration's JSON under an AddressBook root, with the checksum the
        /// other templates carry; a file that fails either check is refused.
        /// </summary>
        public AddressBookConfigurationInfo LoadAddressBookTemplate(IFormFile file)
        {
            return XmlChecksumUtility.ReadTemplate(file.OpenReadStream(), TemplateRoot, "Invalid AddressBook xml").CreateFromJsonString<AddressBookConfigurationInfo>();
        }

        public Stream SaveAddressBookTemplate(AddressBookConfigurationInfo model)
        {
            return XmlChecksumUtility.ToTemplateStream(TemplateRoot, model.Serialize());
        }

        public string GetAutomaticConfigurationAddressBookInfo(AddressBookConfigurationInfo addressBookInfo)
        {
            return JsonHelpers.Serialize(addressBookInfo);
        }

        public AddressBookConfigurationInfo GetAutomaticConfigurationModel(string operationParams)
        {
            return JsonHelpers.CreateFromJsonString<AddressBookConfigurationInfo>(operationParams);
        }

        /// <summary>
        /// For a submit, contacts whose passwords were not changed carry the passwords the
        /// database keeps for the device, so the device is sent them unchanged.
        /// </summary>
        public AddressBookConfigurationInfo GetAutomaticConfigurationModelForSubmit(string operationParams)
        {
            var info = GetAutomaticConfigurationModel(operationParams);
            var contacts = info?.AddressBook?.Contacts?.ToList();
            if (contacts == null || contacts.Count == 0 || string.IsNullOrEmpty(info.DeviceId))
            {
                return info;
            }

            var passwords = DataAccess.GetPasswords(info.DeviceId, contacts.Select(c => c.Id));
            foreach (var contact in contacts)
            {
                if (passwords == null || !passwords.TryGetValue(contact.Id, out var stored) || stored == null)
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
            info.AddressBook.Contacts = contacts;
            return info;
        }

        #endregion
    }
}
