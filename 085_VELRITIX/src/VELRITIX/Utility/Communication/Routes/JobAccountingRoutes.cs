/*
 * Route constants for the job-accounting service. They are grouped into device account settings,
 * export and download, account management, views and folders, accounts, per-device account lists,
 * counters and model queries. GetMainUrl builds the service root, and ViewRouteHelper joins any of
 * these routes to an address, substituting one id into every placeholder.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class JobAccountingRoutes
    {
        #region Main

        public const string MainServiceRoute = "job-accounting-service";
        #endregion Main

        #region Settings
        public const string RefreshDeviceAccountSettings = "device-account-settings/{deviceId}/refresh";
        public const string GetDeviceAccountSettings = "device-account-settings/{deviceId}";
        public const string GetDeviceAccountSettingsConstraints = "device-account-settings/constraints";
        /// <summary>
        /// Combine keeps the trailing slash: "&lt;address&gt;/device-account-settings/".
        /// </summary>
        public const string SetDeviceAccountSettings = "device-account-settings/";
        public const string UploadDeviceAccountSettings = "device-account-settings/upload";
        #endregion Settings

        #region DeviceAccountsList
        /// <summary>
        /// This route has two placeholders. ViewRouteHelper writes one value into both, while
        /// UrlBuilder.CombineWithParameters replaces "{exportType}" and "{fileType}" each by its
        /// own key.
        /// </summary>
        public const string ExportToFile = "device-accounts/account/export/{exportType}/{fileType}";
        public const string DownloadFile = "device-accounts/download/{fileType}";
        public const string ExportAccountsToFile = "device-accounts/export";
        public const string ExportSettingsToFile = "device-account-settings/export";
        #endregion DeviceAccountsList

        #region AccountsManagement
        public const string ManageDevices = "manage-device";
        public const string GetManagedDevices = "managed-devices";
        public const string GetManagedDevicesAccounts = "managed-devices-accounts";
        public const string GetDeviceManagementStatus = "device-management-status/{deviceId}";

        public const string SetAccountDevices = "set-account-devices";
        public const string GetAccountNameById = "get-account-info";
        #endregion AccountsManagement

        #region Views

        public const string ViewId = "views/{viewId}";
    
        public const string ViewColumns = "views/{viewId}/columns";
        
        public const string FolderResource = "folders";

        /// <summary>
        /// Both exist checks take a parent folder id; the folder check sits under "folders" and the
        /// view check under "view".
        /// </summary>
        public const string FolderNameExist = "folders/exist/parent-folder/{parentFolderId}";
    
        public const string ViewNameExist = "view/exist/parent-folder/{parentFolderId}";

        public const string AllViewsFromFolder = "folders/{folderId}/views";

        /// <summary>
        /// CombineWithValue's lazy pattern matches the whole "{folderId:int}", so "3" gives
        /// "folders/3/views/dynamic". CombineWithParameters with the key "folderId" would not
        /// match, because its pattern needs "}" right after the key.
        /// </summary>
        public const string Dynamic = "folders/{folderId:int}/views/dynamic";

        public const string FolderId = "folders/{folderId}";

        public const string Fixed = "folders/{folderId:int}/views/fixed";

        /// <summary>
        /// Both a folder id and a parent folder id appear here; a single helper id fills both.
        /// </summary>
        public const string ParentFolderForFolder = "folders/{folderId}/parent/{parentFolderId}";

        public const string NewParentFolderView = "views/{viewId}/parent/{parentFolderId}";

        public const string ViewAll = "views/list";

        public const string ViewAccountIds = "views/{viewId}/accountIds";

        public const string GetAccountsByViewId = "accounts/{viewId}";
        
        /// <summary>
        /// The fixed-view accounts route is also keyed by view id.
        /// </summary>
        public const string GetAccountsByFixedViewId = "accounts/fixview/{viewId}";
        #endregion Views

        #region Accounts
        public const string GetAllAccountsSourceInfo = "accounts/all/source-info";

        public const string GetAccountSourceInfo = "accounts/info";

        #endregion Accounts

        #region DevicesAccounts
        /// <summary>
        /// The per-device list routes take a device id; the constraints, other-accounts and bare
        /// collection routes take none.
        /// </summary>
        public const string RefreshDeviceAccountsList = "device-accounts/{deviceId}/refresh";
        public const string GetDeviceAccountsList = "device-accounts/{deviceId}";

        public const string GetDeviceAccountPropertiesConstraints = "device-accounts/constraints";

        public const string DeviceAccounts = "device-accounts";

        public const string GetOtherAccounts = "device-accounts/other";

        public const string UploadDeviceAccountList = "device-accounts-list/upload";
        #endregion DevicesAccounts
        
        #region Counter
        public const string ResetCounters = "reset-counters";
        public const string WarningLevel = "warning-level";
        #endregion Counter
        
        #region Model
        public const string GetOperations = "operations";
        public const string GetModel = "model";
        #endregion
        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, MainServiceRoute);
        }

        public static String ViewRouteHelper(string baseAddress, String resourceRoute, String resourceId = null)
        {
            // A null id leaves every placeholder as literal text.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }
}
