/*
 * Declares the firmware-upgrade service contract. It covers uploading, listing and validating
 * firmware packages, creating and editing or resubmitting upgrade tasks, building operation
 * definitions from a configuration, and handling task-finish events. Most targeting operations
 * come in two forms: one takes an explicit collection of device ids, the other a view id. The task
 * variants for a view also take an upgradeConflictedDevices flag.
 */
using Microsoft.AspNetCore.Http;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.FirmwareUpgrade.Services
{
    public interface IFirmwareUpgradeService
    {
        Task<PackageValidationResult> UploadPackageForDevices(IFormFile package, IReadOnlyCollection<string> deviceIds);

        Task<PackageValidationResult> UploadPackageForView(IFormFile package, int viewId);

        Task<IEnumerable<FirmwarePackageFile>> GetFirmwarePackageList();

        Task<PackageValidationResult> ValidateSelectedPackage(FirmwarePackageValidationModel selectedPackageValidationModel);

        Task<PackageValidationResult> ValidateSelectedViewPackage(FirmwarePackageValidationModel selectedPackageValidationModel);

        Task<int> CreateFirmwareUpgradeTaskAsync(IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy);

        Task<int> CreateFirmwareUpgradeTaskAsync(int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy);

        /// <summary>
        /// These take the same arguments as the creation overloads, plus the id of an existing
        /// task.
        /// </summary>
        Task<int> EditOrResubmitFirmwareUpgradeTaskAsync(int taskId, IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy);

        Task<int> EditOrResubmitFirmwareUpgradeTaskAsync(int taskId, int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy);

        Task<PackageValidationResult> ValidateUploadedPackage(FirmwarePackageValidationModel uploadedPackageValidationModel);

        Task<IEnumerable<Operation>> GetFirmwareUpgradeOperationDefinition(FirmwareUpgradeConfigurationInfo firmwareUpgradeConfigurationInfo);

        void HandleTaskFinish(ApplicationEvent applicationEvent);
    }
}
