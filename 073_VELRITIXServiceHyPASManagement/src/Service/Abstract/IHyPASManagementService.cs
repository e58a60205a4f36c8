/*
 * Declares the HyPAS application management contract. It covers reading applications and
 * activation info for given devices, and creating refresh, install, activate, deactivate and
 * upgrade tasks that each return an int. It also covers uploading a package file, reading device
 * model capabilities, and finding an operation from install or upgrade parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using VELRITIX.Utility.DomainModel.HyPASApplications;

using Microsoft.AspNetCore.Http;

using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Service.HyPASManagement.Service.Abstract
{
    public interface IHyPASManagementService
    {
        /// <summary>
        /// When joinApplications is omitted, callers get the default of false.
        /// </summary>
        IEnumerable<HyPASApplication> GetHyPASApplications(IEnumerable<string> deviceIds, bool joinApplications = false);

		/// <summary>
		/// Every task-creation method takes the login of the creating user alongside its task data.
		/// </summary>
		Task<int> CreateRefreshTaskAsync(IEnumerable<string> deviceIds, string createdByUserLogin);

        Task<int> CreateInstallTaskAsync(HypasInstallData request, string createdByUserLogin);
        Task<int> CreateActivateTaskAsync(string taskName, IEnumerable<ActivateApplicationInfo> activateApplicationRecord, string createdByUserLogin);

        /// <summary>
        /// Deactivation takes the device list and the applications separately, plus a flag for
        /// uninstalling.
        /// </summary>
        Task<int> CreateDeactivateTaskAsync(string taskName, IEnumerable<string> deviceIds, IEnumerable<DeactivateHypasApplication> deactivateApplications, 
                                            bool uninstallOption, string createdByUserLogin);

        Task<int> CreateUpgradeTaskAsync(string taskName, IEnumerable<string> deviceIds, IEnumerable<string> packageIds, string createdByUserLogin);
        /// <summary>
        /// Takes the uploaded form file straight from the request and reports the outcome as a
        /// PackageUploadResult.
        /// </summary>
        Task<PackageUploadResult> UploadFileAsync(IFormFile package);

		IEnumerable<ActivateApplicationInfo> GetHyPASActivationInfo(IEnumerable<string> deviceIds, IEnumerable<string> applicationIds);
        /// <summary>
        /// Unlike the synchronous activation-info lookup above, capabilities are fetched
        /// asynchronously.
        /// </summary>
        Task<IEnumerable<HyPASDeviceModelCapabilities>> GetDeviceModelsCapabilities(IEnumerable<string> deviceIds);

        Task<Operation> GetOperationByInstallParameters(InstallParameters installParameters);
        Task<Operation> GetOperationByUpgradeParameters(UpgradeParameters upgradeParameters);
	}
}
