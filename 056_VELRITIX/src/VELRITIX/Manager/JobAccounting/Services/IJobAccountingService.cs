/*
 * Declares the operations the job accounting manager exposes over devices, accounts, views,
 * folders and exports, and the activator binds it to one shared JobAccountingService instance.
 * Long-running work follows a start-then-fetch pattern: methods taking createdBy return
 * Task<int?>, and separate synchronous methods such as GetDeviceAccountSettingsResult or
 * GetDeviceAccountsListResult read the outcome by device id. Files come in as IFormFile uploads
 * and go out as Streams, either returned directly or fetched through DownloadFile with an int task
 * id. HandleTempTaskFinished is the entry point the event controller blocks on when an application
 * task finishes.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.Common.Filters;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels;
using VELRITIX.Utility.DomainModel.JobAccounting.Entities.Datasets;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Service.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.Utility.DomainModel.Service.Tasks;
using VELRITIX.Utility.DomainModel.NameValue;
using VELRITIX.Utility.DomainModel.JobAccounting.Entities;
using OBROVIK.Utility.DomainModel.Event;

namespace VELRITIX.Manager.JobAccounting.Services
{
    public interface IJobAccountingService
    {
        #region Device Account Settings

        /// <summary>
        /// Starts reading a device's settings and returns a nullable int, not the settings; the
        /// values come later from GetDeviceAccountSettingsResult with the same device id.
        /// </summary>
        Task<int?> GetDeviceAccountSettings(string deviceId, string createdBy);
        Dictionary<int, string> GetDeviceAccountSettingsResult(string deviceId);
        DeviceAccountSettingsConstraints GetAccountingSettingsConstraints(string[] deviceIds, bool isDeviceProperties);
        Task<int?> SetDeviceAccountSettings(SetDeviceAccountSettingsParams taskParams, string createdBy);
        /// <summary>
        /// Parses the uploaded file against the given devices within the call itself, with no task
        /// id involved.
        /// </summary>
        JobAccountingInfo LoadDeviceAccountingSettings(string[] deviceIds, IFormFile file);
        Stream ExportSettingsTemplate(SetDeviceAccountSettingsParams exportInfo);
        #endregion

        #region Managed Devices

        string[] GetManagedDevices();
        Task<int?> ManageDevices(ManageDeviceParamsRequest taskParams, string createdBy);
        bool GetDeviceManagementStatus(string deviceId);

        #endregion

        #region Accounts & Views

        string[] GetManagedDevicesAccounts(string[] accountIds);       
        AccountViewModel GetView(int viewId);
        IEnumerable<AccountViewListModel> GetViewList(bool isDefaultViewNeeded = false);        
        /// <summary>
        /// Asynchronous counterpart of GetAccounts; both take the user's language and return an
        /// AccountPage.
        /// </summary>
        Task<AccountPage> GetAccountsForFixedView(int viewId, GetAccountsParamsRequest request, string userLanguage);
        FolderModel GetFolder(int folderId);
        IEnumerable<Node> GetFolders();
        bool IsFolderExist(string name, int? parentFolderId);
        bool IsViewExist(string name, int? parentFolderId);
        int AddFolder(string name, int? parentFolder);
        bool RenameFolder(int folderId, string name);
        bool DeleteFolder(int folderId);
        IEnumerable<AccountViewModel> GetViews(int folderId);
        /// <summary>
        /// Unlike AddFolder, which returns a plain int, this returns int? so a view can come back
        /// without an id.
        /// </summary>
        int? AddView(AccountViewModel model, int folderId);
        bool EditDynamicView(AccountViewModel model, int folderId);
        bool EditFixedView(AccountViewModel model, int folderId);
        bool DeleteView(int viewId);
        bool UpdateParentFolder(int folderId, int? parentFolderId, int position);
        bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position);
        IEnumerable<string> GetViewAccountIds(int viewId);
        AccountPage GetAccounts(int viewId, GetAccountsParamsRequest request, string userLanguage);
        JobAccountingInfo LoadDeviceAccountingProperties(string[] deviceIds, IFormFile file);
        Stream ExportAccountsTemplate(DeviceAccountsParams exportInfo);
        IEnumerable<AccountSourceInfo> GetAllAccountsSourceInfo();
        IEnumerable<AccountSourceInfo> GetAccountSourceInfo(IEnumerable<string> accountIds);
        #endregion

        #region Account Operations

        Task<int?> GetDeviceAccountsList(string deviceId, string createdBy);
        List<DeviceAccount> GetDeviceAccountsListResult(string deviceId);
        DeviceAccountPropertiesConstraints GetAccountPropertiesConstraints(string[] deviceIds, bool isDeviceProperties, string language);
        /// <summary>
        /// One entry point serves several account operations, and the OperationType value picks
        /// which one the task performs.
        /// </summary>
        Task<int?> CreateDeviceAccountsTask(DeviceAccountsParams taskParams, OperationType type, string createdBy);
        List<DeviceAccountBase> GetOtherAccountsListResult(string deviceId, List<string> ownAccounts);
        Task<int?> ExportAccountPropertiesTask(DeviceAccountsParams exportInfo, string fileType, string createdBy);
        Task<int?> ExportAccountIDTask(DeviceAccountsParams exportInfo, string createdBy);
        Task<int?> ExportAccountCountersTask(DeviceAccountsParams exportInfo, string fileType, string language, string createdBy);
        Task<int?> ExportAccountInformationTask(DeviceAccountsParams exportInfo, string fileType, string language, string createdBy);
        /// <summary>
        /// Takes the int id of a task, the same type the export methods return as int?, and yields
        /// the file asynchronously.
        /// </summary>
        Task<Stream> DownloadFile(int taskId);

        Task<int?> ResetCounters(ResetCountersParamsRequest taskParams, string createdBy);
        string GetAccountNameById(string accountId);
        Task<int?> CreateManageAccountDevicesTask(SetAccountsDeviceParamsRequest requestInfo, string createdBy);
        decimal GetWarningLevel();
        bool UpdateWarningLevel(WarningLevel? warningLevel);

        /// <summary>
        /// The controller waits on this synchronously and discards the bool, so to that caller only
        /// an exception signals failure.
        /// </summary>
        Task<bool> HandleTempTaskFinished(ApplicationEvent applicationEvent);
        #endregion
    }
}
