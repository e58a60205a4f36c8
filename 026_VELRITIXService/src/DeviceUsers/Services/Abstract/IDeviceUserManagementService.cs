/*
 * Declares the device user management contract. Most methods either schedule background work and
 * return a task id, or read data for a device or model. Several pairs go together: a method that
 * returns an int task id and a method that takes an int taskId. Examples are ExportDeviceUser's
 * two overloads and ImportDeviceUsersParseFile with ImportDeviceUsersParseFileResult. Import and
 * Export work directly on streams and models without returning a task id.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Service.DeviceUsers.Services.Abstract
{
    public interface IDeviceUserManagementService
    {
        /// <summary>
        /// The task id is nullable, so callers must handle a null result. The same holds for the
        /// submit and refresh-settings task methods.
        /// </summary>
        Task<int?> CreateRefreshUserListTask(IEnumerable<string> deviceIds, string createdByUserLogin);

        Task<IEnumerable<EditDeviceUser>> GetUserList(string deviceId);

        Task<DeviceUserProperties> GetUser(string deviceId, string login, int taskId, string modelName);

        Task<int?> CreateSubmitTask(IEnumerable<string> deviceIds, SubmitModel submitModel, string createdByUserLogin);

        Task<int?> CreateRefreshSettingsTask(string deviceId, OperationType operationType, string createdByUserLogin);

        PasswordPolicySettings GetPasswordPolicySettings(string deviceId);

        AccountLockoutSettings GetLockoutSettings(string deviceId);

        /// <summary>
        /// Unlike the other refresh methods, this one returns a non-nullable task id.
        /// </summary>
        Task<int> ScheduleRefreshNetworkGroupsTask(IEnumerable<string> deviceIds, string createdByUserLogin);

        Task<int> ExportDeviceUser(string deviceId, ExportUsersParams exportParams, string createdByUserLogin);

        Task<Stream> ExportDeviceUser(int taskId);

        /// <summary>
        /// If no merge preference is given, MergePreference.TemplateOnly is used.
        /// </summary>
        List<Operation> CreateSubmitOperationsList(SubmitModel model, MergePreference mergePreference = MergePreference.TemplateOnly);

        /// <summary>
        /// The upload result is typed by DeviceUserCsvColumnType, so the returned data describes
        /// columns from that enumeration.
        /// </summary>
        Task<UploadFileResponse<DeviceUserCsvColumnType>> ImportDeviceUserMapFile(IFormFile file, string language);

        Task<int> ImportDeviceUsersParseFile(string deviceId,
            ImportRequest<int> request, string language, string createdByUserLogin);

        Task<List<EditDeviceUser>> ImportDeviceUsersParseFileResult(int taskId);

        DeviceUsersConfigurationInfo Import(Stream stream);

        ExportFileProperties Export(string[] deviceIds, SubmitModel model);

        Task<DefaultDeviceUserConstrains> GetDeviceUserConstrainsByModelName(string modelName, string deviceId);

        /// <summary>
        /// Returns a dictionary with string keys, built from a collection of model names, in one
        /// synchronous call rather than once per model.
        /// </summary>
        Dictionary<string, DeviceSipleLoginKeyConstraints> GetDeviceSimpleLoginKeysConstrainsByModelNames(
            IEnumerable<string> modelNames);

        /// <summary>
        /// The nullable bool gives three outcomes (true, false or null), and callers must handle
        /// all three.
        /// </summary>
        Task<bool?> IsTaskEnableForRetryOrEdit(int taskId);
    }
}
