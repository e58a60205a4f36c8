/*
 * Declares the contract for per-device address book operations. Get, submit and export work is
 * started asynchronously and yields a nullable task id. Results, users and fax keys are read by
 * device id. Uploaded files are turned into mapped address values, templates and automatic
 * configuration models are converted, and task-finish events are handled.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.AddressBookIndividual.Services
{
    public interface IAddressBookIndividualService
    {
        bool EnableTask(int taskId);
        /// <summary>
        /// The nullable task id lets an implementation return no id, so callers have to check for
        /// null before using the value as an int, for example with EnableTask.
        /// </summary>
        Task<int?> GetAddressBookIndividual(string deviceId, string createdBy);
        VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual GetAddressBookIndividualResult(string deviceId);
        IEnumerable<int> GetFaxEncryptionKeys(string deviceId);
        Task<int?> SubmitAddressBookIndividual(string deviceId, SubmitTaskInfo taskInfo, string createdBy);
        UsersListValue GetAddressBookIndividualUsers(string deviceId);
        AddressBookIndividualModel GetСonstraints(IEnumerable<string> deviceIds, bool isDeviceProperties);
        Task<int?> ExportAddressBookIndividual(string deviceId, OperationType operationType, Dictionary<int, List<int>> selectedIds, string createdBy, string userLanguage);
        /// <summary>
        /// This overload takes a task id, such as one returned by the export overload above, and
        /// returns the exported content as a stream.
        /// </summary>
        Task<Stream> ExportAddressBookIndividual(int taskId);
        Task<UploadFileModel> UploadProperties(IFormFile file);
        Task<UploadFileModel> UploadGroups(IFormFile file);
        Task<UploadFileModel> UploadKeys(IFormFile file);
        Task<UploadFileModel> UploadContacts(IFormFile file);
        /// <summary>
        /// In each import method, the generic argument of ImportMappingInfo matches the value type
        /// returned: properties, contacts, groups or one-touch keys.
        /// </summary>
        IEnumerable<IndvAddressValue> ImportProperties(ImportMappingInfo<PropertyAddressProperties> importInfo);
        IEnumerable<IndvPersonalAddressValue> ImportContacts(ImportMappingInfo<PersonalAddressProperties> importInfo);
        IEnumerable<IndvGroupAddressValue> ImportGroups(ImportMappingInfo<GroupAddressProperties> importInfo);
        IEnumerable<IndvOneTouchKeyValue> ImportKeys(ImportMappingInfo<OneTouchKeyProperties> importInfo);
        AddressBookIndividualConfigurationInfo LoadAddressBookIndividualTemplate(IFormFile file);
        /// <summary>
        /// This is the counterpart of LoadAddressBookIndividualTemplate: that method reads a
        /// configuration from an uploaded file, and this one writes a configuration out as a
        /// stream.
        /// </summary>
        Stream SaveAddressBookIndividualTemplate(AddressBookIndividualConfigurationInfo model);
        string GetAutomaticConfigurationAddressBookIndividualInfo(AddressBookIndividualConfigurationInfo addressBookInfo);
        AddressBookIndividualConfigurationInfo GetAutomaticConfigurationModel(string operationParams);
        AddressBookIndividualConfigurationInfo GetAutomaticConfigurationModelForSubmit(string operationParams);
        void HandleTaskFinish(ApplicationEvent applicationEvent);
    }
}
