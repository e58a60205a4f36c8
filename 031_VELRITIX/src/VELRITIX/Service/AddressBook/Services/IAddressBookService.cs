using VELRITIX.AccessDevice.AddressBookController.ModelHandling;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace VELRITIX.Service.AddressBook.Services
{
    public interface IAddressBookService
    {
        bool EnableTask(int taskId);

        /// <summary>
        /// Starts a device read as a task and returns its identifier, or null when no task was
        /// created.
        /// </summary>
        Task<int?> GetAddressBook(string deviceId, string createdBy);

        /// <summary>
        /// Reads the stored result for the device after the task from GetAddressBook has finished.
        /// </summary>
        Utility.DomainModel.AddressBook.AddressBook GetAddressBookResult(string deviceId);

        IEnumerable<int> GetFaxEncryptionKeys(string deviceId);

        /// <summary>
        /// Like GetAddressBook, the returned identifier is null when no submit task was created.
        /// </summary>
        Task<int?> SubmitAddressBook(string deviceId, SubmitTaskInfo taskInfo, string createdBy);

        /// <summary>
        /// The second character of this name is not a Latin letter, so callers must use the name
        /// exactly as declared.
        /// </summary>
        AddressBookModel GetСonstraints(IEnumerable<string> deviceIds, bool isDeviceProperties);

        /// <summary>
        /// Only starts the export task; the file is fetched later by the overload that takes the
        /// task identifier.
        /// </summary>
        Task<int?> ExportAddressBook(string deviceId, OperationType operationType, List<int> selectedIds, string createdBy, string userLanguage);

        Task<Stream> ExportAddressBook(int taskId);

        #region Import Address Book
        /// <summary>
        /// Загружает файл с группами адресов и сохраняет его во временной директории.
        /// </summary>
        /// <returns>Построен ли шаблон на основе загружаемого файла</returns>
        Task<UploadFileModel> UploadGroups(IFormFile file);

        /// <summary>
        /// Загружает файл с общими номерами и сохраняет его во временной директории.
        /// </summary>
        /// <returns>Построен ли шаблон на основе загружаемого файла</returns>
        Task<UploadFileModel> UploadKeys(IFormFile file);

        /// <summary>
        /// Загружает файл со списком контактов и сохраняет его во временной директории.
        /// </summary>
        /// <returns>Построен ли шаблон на основе загружаемого файла</returns>
        Task<UploadFileModel> UploadContacts(IFormFile file);

        /// <summary>
        /// Takes the column mapping for a file already stored by the matching upload method.
        /// </summary>
        IEnumerable<PersonalAddressValue> ImportContacts(ImportMappingInfo<PersonalAddressProperties> importInfo);

        IEnumerable<GroupAddressValue> ImportGroups(ImportMappingInfo<GroupAddressProperties> importInfo);

        IEnumerable<OneTouchKeyValue> ImportKeys(ImportMappingInfo<OneTouchKeyProperties> importInfo);
        #endregion

        #region Automatic Configuration

        AddressBookConfigurationInfo LoadAddressBookTemplate(IFormFile file);

        Stream SaveAddressBookTemplate(AddressBookConfigurationInfo model);

        string GetAutomaticConfigurationAddressBookInfo(AddressBookConfigurationInfo addressBookInfo);

        /// <summary>
        /// Both methods parse the operation parameters string; the second one builds the model in
        /// the form used for submit.
        /// </summary>
        AddressBookConfigurationInfo GetAutomaticConfigurationModel(string operationParams);
        AddressBookConfigurationInfo GetAutomaticConfigurationModelForSubmit(string operationParams);
        #endregion

        /// <summary>
        /// Called when an application event reports that a task has finished.
        /// </summary>
        void HandleTaskFinish(ApplicationEvent applicationEvent);
    }
}
