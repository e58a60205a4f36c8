using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Common.Request;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Str;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using VELRITIX.Utility.DomainModel.Tab;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Common interface to work with job accounting data from DB
    /// </summary>
    public interface IJobAccountingDataAccess
    {
        /// <summary>
        /// Refreshes device account settings
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <param name="isSfMfp">True if it is Source Fetch MFP</param>
        /// <param name="deviceValue">Current device account settings</param>
        /// <returns>True if accounts list was refreshed else false</returns>
        bool RefreshDeviceAccountSettings(string deviceId, bool isSfMfp, AccountsDeviceValue deviceValue);

        /// <summary>
        /// Receives devices account settings
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Account settings</returns>
        Dictionary<int, string> GetDeviceAccountSettings(string deviceId);

        /// <summary>
        /// Gets devices manage state list
        /// </summary>
        /// <param name="isManage">Is device managed</param>
        /// <returns>Array with deviceIds and manage state</returns>
        Dictionary<string, bool> GetDevicesManageList(bool isManage);

        /// <summary>
        /// Updates device manage state
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <param name="isManage">Is device managed</param>
        /// <returns>True if operation has succeeded otherwise false</returns>
        bool UpdateDeviceManage(string deviceId, bool isManage);

        /// <summary>
        /// Gets managed device count
        /// </summary>
        /// <returns>Managed device count</returns>
        int GetDeviceManagedCount();

        /// <summary>
        /// Refreshes device account list
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <param name="deviceAccountList">Current device account list</param>
        /// <param name="isTotal">is total account</param>
        /// <param name="isMfp">Current device is MFP</param>
        /// <param name="isSF">Device has SF license</param>
        /// <param name="caption">Caption flag for total account</param>
        /// <param name="warnLvl">Balance warning level for accounts</param>
        /// <returns>True if account settings were refreshed successfully otherwise false</returns>
        bool RefreshDeviceAccountList(string deviceId, AccountsListValue deviceAccountList, bool isTotal, bool isMfp, bool isSF, bool caption, decimal warnLvl);

        /// <summary>
        /// Inserts new device ids
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        void InsertAccountDevice(string deviceId);

        /// <summary>
        /// Deletes existing device ids
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>True if device ID was deleted otherwise false</returns>
        bool DeleteAccountDevice(string deviceId);

        /// <summary>
        /// Gets view by it's id from database
        /// </summary>
        /// <param name="viewId">Identifier of view</param>
        /// <returns>Account view model</returns>
        AccountViewModel GetView(int viewId);

        /// <summary>
        /// Gets accounts for current (dynamic view) from database 
        /// </summary>
        /// <param name="view">View as AccountViewModel type object</param>
        /// <param name="dbColumnNames">Attributes list</param>
        /// <param name="sortColumn">Column to sort</param>
        /// <param name="request">Parameters to filtration</param>
        /// <param name="userLanguage">Language code for localization string</param>
        /// <returns>List of accounts model</returns>
        AccountPage GetAccountsForFixedView(AccountViewModel view, IEnumerable<string> dbColumnNames, string sortColumn, GetAccountsParamsRequest request, string userLanguage);

        /// <summary>
        /// Gets folder info form db
        /// </summary>
        /// <param name="folderId">Folder identifier</param>
        /// <returns>Folder info</returns>
        FolderModel GetFolder(int folderId);

        /// <summary>
        /// Gets Folders model from db
        /// </summary>
        /// <returns>Folders model for navigation sidebar list building</returns>
        IEnumerable<Node> GetFolders();

        /// <summary>
        /// Executed insert new view to db
        /// </summary>
        /// <param name="view">View for inserting to db</param>
        /// <param name="folderId">folder for creating view</param>
        /// <returns>Last id</returns>
        int? AddView(AccountViewModel view, int folderId);

        /// <summary>
        /// Validate is folder with same name exists
        /// </summary>
        /// <param name="parentFolderId">Parent folder id</param>
        /// <param name="name">Folder name</param>
        /// <returns>Exist or not folder with same name</returns>
        bool IsFolderExists(int? parentFolderId, string name);

        /// <summary>
        /// Validate is view with same name exists
        /// </summary>
        /// <param name="parentFolderId">Parent folder id</param>
        /// <param name="name">Folder name</param>
        /// <returns>Exist or not folder with same name</returns>
        bool IsViewExists(int? parentFolderId, string name);

        /// <summary>
        /// Validate is folder exists
        /// </summary>
        /// <param name="folderId">Folder identifier</param>
        /// <returns>Exist or not folder</returns>
        bool FolderExist(int folderId);

        /// <summary>
        /// Changes view records in db
        /// </summary>
        /// <param name="view">View to edit</param>
        /// <param name="folderId">Folder to add</param>
        /// <returns>Edit operation complete</returns>
        bool EditDynamicView(AccountViewModel view, int folderId);

        /// <summary>
        /// Changes fixed view records
        /// </summary>
        /// <param name="view">Fixed view model</param>
        /// <param name="folderId">Folder to add</param>
        /// <returns>Edit operation complete</returns>
        bool EditFixedView(AccountViewModel view, int folderId);

        /// <summary>
        /// Deletes view form db
        /// </summary>
        /// <param name="viewId">View idenfitifer</param>
        /// <returns>Operation result</returns>
        bool DeleteView(int viewId);

        /// <summary>
        /// Add new folder to db
        /// </summary>
        /// <param name="name">Folder name</param>
        /// <param name="parentFolder">Parent folder unique identifier</param>
        int AddFolder(string name, int? parentFolder);

        /// <summary>
        /// Renames folder in db
        /// </summary>
        /// <param name="folderId">Folder unique identifier</param>
        /// <param name="name">New folder name</param>
        bool RenameFolder(int folderId, string name);

        /// <summary>
        /// Deletes folder from db with views
        /// </summary>
        /// <param name="folderId">Folder unique identifier</param>
        /// <returns>Operation result</returns>
        bool DeleteFolder(int folderId);

        /// <summary>
        /// Gets views from db
        /// </summary>
        /// <param name="folderId">Folder unique identifier</param>
        /// <returns>View model with all settings</returns>
        IEnumerable<AccountViewModel> GetViews(int folderId);

        /// <summary>
        /// Gets accounts from db by view id
        /// </summary>
        /// <param name="view">View settings</param>
        /// <param name="dbColumnNames">Column names</param>
        /// <param name="sortColumn">SQL sorting</param>
        /// <param name="request">Sorting model</param>
        /// <param name="userLanguage">Language code for localization string</param>
        /// <returns>List of accounts model</returns>
        AccountPage GetAccountsForView(AccountViewModel view, List<string> dbColumnNames, string sortColumn, GetAccountsParamsRequest request, string userLanguage);

        /// <summary>
        /// Gets list of device accounts from device
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>List of device accounts</returns>
        List<DeviceAccount> GetDeviceAccountsList(string deviceId);
        /// <summary>
        /// Gets the balance pattern kept for the given device. The type name is used as declared
        /// here, lowercase included, so callers must refer to it by that exact name.
        /// </summary>
        balancePatterns GetBalancePattern(string deviceId);

        /// <summary>
        /// Gets like job accounting account from other devices by name
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <param name="ownAccounts">List with strings, get accounts with this values, not from this device.</param>
        /// <returns>List of job accounts</returns>
        List<DeviceAccountBase> GetAccountsFromOtherDevices(string deviceId, List<string> ownAccounts);

        /// <summary>
        /// Gets managed device ids by priority
        /// </summary>
        /// <param name="pollingPriority">Polling priority</param>
        /// <returns>List of device id</returns>
        IEnumerable<string> GetManagedDeviceIds(PollingPriority pollingPriority);

        /// <summary>
        /// Gets managed status of device
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Returns true if device is managed otherwise false</returns>
        bool GetDeviceManagementStatus(string deviceId);

        /// <summary>
        /// Gets accountIds which are managed by devices
        /// </summary>
        /// <param name="accountIds">Account unique identifier</param>
        /// <returns>Managed devices ids by accounts</returns>
        IEnumerable<string> GetManagedDevicesAccounts(List<string> accountIds);

        /// <summary>
        /// Updates folder parent folder
        /// </summary>
        /// <param name="folderId">Parent folder with changes</param>
        /// <param name="parentFolderId">Parent folder becomes</param>
        /// <param name="position">Folder position</param>
        /// <returns>Operation complete</returns>
        bool UpdateParentFolder(int folderId, int? parentFolderId, int position);

        /// <summary>
        /// Updates view parent folder
        /// </summary>
        /// <param name="viewId">View with changed parent folder</param>
        /// <param name="parentFolderId">Updated parent folder</param>
        /// <param name="position">View position</param>
        /// <returns>Operation complete</returns>
        bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position);

        /// <summary>
        /// Gets Account Ids with search filter
        /// </summary>
        /// <param name="view">View for query accounts</param>
        /// <returns>Account Ids</returns>
        IEnumerable<string> GetAccountIdsForView(AccountViewModel view);

        /// <summary>
        /// Gets source Infos for all accounts
        /// </summary>
        /// <returns>All the accounts Source them.</returns>
        IEnumerable<AccountSourceInfo> GetAllAccountsSourceInfo();

        /// <summary>
        /// Gets source Infos of accounts
        /// </summary>
        /// <param name="accountIds">Account unique identifier</param>
        /// <returns>Source Infos of accounts</returns>
        List<AccountSourceInfo> GetAccountSourceInfo(string[] accountIds);

        /// <summary>
        /// Gets account's name
        /// </summary>
        /// <param name="accountId">Account unique identifier</param>
        /// <returns>Account Name</returns>
        string GetAccountNameById(string accountId);

        /// <summary>
        /// Gets all accounts from the device
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>List of Accounts</returns>
        IEnumerable<Account> GetAccountsList(string deviceId);

        /// <summary>
        /// Load balance warning level
        /// </summary>
        /// <returns>Current balance warning level</returns>
        decimal GetWarningLevel();

        /// <summary>
        /// Update balance warning level
        /// </summary>
        /// <param name="warningLevel">Alert values to update</param>
        /// <returns>current warning level</returns>
        bool UpdateWarningLevel(decimal warningLevel);
    }
}
