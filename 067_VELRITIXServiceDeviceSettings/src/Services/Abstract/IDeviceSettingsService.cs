/*
 * Declares the device settings operations offered to callers. These cover scheduling tasks that
 * read or write device settings, reading stored current and advanced values, and converting values
 * to and from an MSTE source file. They also cover building constraint sets per UI section,
 * validating proposed values, and masking passwords. Task-creating methods are asynchronous and
 * return task ids, while reading and conversion methods are synchronous.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.TaskManager;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Service.DeviceSettings.Services.Abstract
{
    public interface IDeviceSettingsService
    {
        bool IsDevicePropertiesPage { get; set; }

        /// <summary>
        /// The returned id is nullable, so a call can finish without a task id and callers must
        /// check for null.
        /// </summary>
        Task<int?> CreateSetDeviceSettingsTask(ScheduleTaskRequest taskParams);

        /// <summary>
        /// Unlike the create methods, this returns a non-nullable id for the edited or resubmitted
        /// task.
        /// </summary>
        Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams);

        Task<int?> CreateGetDeviceSettingsTask(string deviceId, DeviceSettingsUICategory[] categories, string createdByUserLogin);

        Task<int?> CreateGetAdvancedSettings(string deviceId, string createdByUserLogin);

        DeviceSettingsValues GetCurrentDeviceSettings(string deviceId);

        DeviceSettingsValues GetAdvancedDeviceSettings(string deviceId);

        MsteFileResult CreateSourceFile(DeviceSettingsValues values, string deviceId);

        DeviceSettingsSectionsValues DeserializelizeSourceFile(string[] deviceIds, IFormFile file);

        Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetMergedConstraints(string[] deviceIds);

        IDictionary<string, IEnumerable<DeviceSettingValidationInfo>> ValidateDeviceSettings(string[] deviceIds,
                                               DeviceSettingsValues settings);

        /// <summary>
        /// Categories defaults to null, so callers may omit the argument entirely.
        /// </summary>
        Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetAllConstraints(string[] deviceIds, DeviceSettingsUICategory[] categories = null);

        Task<TaskDetailsResult> HideDeviceSettingsPasswords(int taskId);

        /// <summary>
        /// This overload returns nothing, so callers keep working with the values object they
        /// passed in.
        /// </summary>
        void HideDeviceSettingsPasswords(DeviceSettingsValues values);

        SecretKeyResponse VerifySecretKey(string secretKey, string clientLocale);

        bool IsRestartOperationRequired(IEnumerable<string> deviceIds, IEnumerable<int> propertyIds);
    }
}
