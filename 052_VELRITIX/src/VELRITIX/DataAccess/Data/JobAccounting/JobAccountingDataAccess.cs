/*
 * Reads and writes job accounting data: per-device accounting settings and media lists, the
 * managed flag, per-account counters and restrictions, and the folders, views and paged account
 * lists built on them. Each public method creates its own controller through DatabaseFactory and
 * disposes it, while private helpers receive the caller's controller so that related statements
 * share one connection. Query text comes from the database-specific queryProvider, parameters from
 * JobAccountingParameterBuilder and row mapping from JobAccountingConverter. Most device and
 * account methods catch, log and return false, null or an empty value; the view and folder methods
 * let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;

using AccountQueries;

using VELRITIX.DataAccess.Data.JobAccounting.Converters;
using VELRITIX.DataAccess.Data.JobAccounting.Helpers;
using VELRITIX.DataAccess.Data.JobAccounting.Query;
using VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders;
using VELRITIX.DataAccess.Data.Polling.Helpers;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels;
using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;

using Microsoft.Extensions.Logging;

using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Ioc.Abstract;

namespace VELRITIX.DataAccess.Data.JobAccounting
{
    /// <summary>
    /// Database access class for account specific methods/queries.
    /// </summary>
    public class JobAccountingDataAccess : BaseDataAccess, IJobAccountingDataAccess
    {
        /// <summary>
        /// Logger getter use to log information. 
        /// </summary>
        public ILogger<JobAccountingDataAccess> Logger
        {
            get
            {
                // The Lazy resolves the logger from the IoC container on the first read of this
                // property, not when the instance is constructed.
                return logger.Value;
            }
        }

        /// <summary>
        /// Lazy of logger
        /// </summary>
        private readonly Lazy<ILogger<JobAccountingDataAccess>> logger = IoC.Instance().GetLazy<ILogger<JobAccountingDataAccess>>();

        /// <summary>
        /// Object storing database specific query strings.
        /// </summary>
        private readonly VELRITIX.DataAccess.Data.JobAccounting.Query.QueryProvider queryProvider;

        /// <summary>
        /// Dictionary containing poolings counters for multiple priorities
        /// </summary>
        private readonly Dictionary<PollingPriority, int> batchPollingCounter = new Dictionary<PollingPriority, int>
        {
            { PollingPriority.High, 0 },
            { PollingPriority.Default, 1 },
            { PollingPriority.Low, 2 },
            { PollingPriority.Disable, 3 }
        };

        /// <summary>
        /// Bach type query limit
        /// </summary>
        private const int batchTypeQueryLimit = 500;

        /// <summary>
        /// The percentage of every priority devices poll at the time
        /// </summary>
        private const double batchPercentage = 0.25;

        /// <summary>
        /// Constructor. Creates database specific query provider object.
        /// </summary>
        public JobAccountingDataAccess()
        {
            // queryProvider is readonly and assigned only here, so every method in the class reads
            // its SQL text from the provider that DatabaseFactory picked for the configured
            // database among the base, MS SQL and Firebird types.
            this.queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        /// <summary>
        /// Refreshes devices accounts settings in the database accounting settings tables
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="isSfMfp">Is sfmfp.</param>
        /// <param name="deviceValue">Device value.</param>
        /// <returns>Returns true if db is updated successfully.</returns>
        public bool RefreshDeviceAccountSettings(string deviceId, bool isSfMfp, AccountsDeviceValue deviceValue)
        {
            // The settings are replaced, not merged: both media tables are emptied for the device
            // first, and then the device row and the media tables are rewritten from deviceValue.
            // Any exception from any step is logged and turned into false.
            try
            {
                // One controller serves the two deletes and the three helpers. The helpers begin
                // and commit their own transactions on it, while the two deletes run outside those
                // transactions.
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    // delete  account media and accounting devices from db
                    var parameterDeviceId = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                    var queryDelete = this.queryProvider.DeleteAccountMedia;
                    dbController.ExecuteNonQuery(queryDelete, parameterDeviceId);

                    var parameterDeviceIdMedia = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                    queryDelete = this.queryProvider.DeleteAccountMediaList;
                    dbController.ExecuteNonQuery(queryDelete, parameterDeviceIdMedia);

                    // With a null deviceValue the device row is left as it is, but both deletes
                    // above have already run, so the device ends up with no media rows at all.
                    if (deviceValue != null)
                    {
                        this.UpdateAccountingDevice(deviceId, isSfMfp, deviceValue, dbController);
                    }

                    // Media rows pair a size and a type by index, so they are written only when
                    // both lists exist and have the same length. For example, 3 sizes and 2 types
                    // skip the insert, and the table stays empty after the delete.
                    if (deviceValue?.MediaSize != null && deviceValue.MediaType != null && deviceValue.MediaSize.Count == deviceValue.MediaType.Count)
                    {
                        this.InsertAccountMedia(deviceId, deviceValue.MediaSize, deviceValue.MediaType, dbController);
                    }

                    // The two media lists may differ in length here, because
                    // InsertAccountMediaList numbers sizes and types separately instead of pairing
                    // them.
                    if (deviceValue?.MediaSizeList != null && deviceValue.MediaTypeList != null)
                    {
                        this.InsertAccountMediaList(deviceId, deviceValue.MediaSizeList, deviceValue.MediaTypeList, dbController);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"RefreshDeviceAccountSettings(): Failed refreshing device accounting settings. Error: {ex}");
                return false;
            }
        }

        /// <summary>
        /// Gets device account settings form db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Returns account settings dictionary.</returns>
        public Dictionary<int, string> GetDeviceAccountSettings(string deviceId)
        {
            // The device row, its media and its media list are read on one connection and then
            // turned into integer-keyed UI values by AccountUtilities. A failure in any of the
            // reads yields null, never a partial dictionary.
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var accountingDevice = this.GetAccountingDevice(deviceId, dbController);
                    var accountMedia = this.GetAccountMedia(deviceId, dbController);
                    var accountMediaList = this.GetAccountMediaList(deviceId, dbController);

                    return AccountUtilities.GetDeviceAccountSettingsUIValues(accountingDevice, accountMedia, accountMediaList);
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"GetDeviceAccountSettings(): Device Account Settings can not be retrieved from database. Error: {ex}");
                return null;
            }
        }

        /// <summary>
        /// Gets all devices that enable setting manage equals isManage value.
        /// </summary>
        /// <param name="isManage">Manage switch.</param>
        /// <returns>Returns dictionary of device ids and their manage values.</returns>
        public Dictionary<string, bool> GetDevicesManageList(bool isManage)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var devicesManageList = new Dictionary<string, bool>();
                    // Keys are device ids, so a duplicate DeviceID in the result makes
                    // Dictionary.Add throw, and the catch below then returns null for the whole
                    // list.
                    foreach (var device in this.GetAccountingDevices(isManage, dbController))
                    {
                        devicesManageList.Add(device.DeviceID, Convert.ToBoolean(device.Manage));
                    }

                    return devicesManageList;
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"GetDevicesManageList. Could not retrieved {(isManage ? "managed" : "unmanaged")} devices list. Exception: {ex}");
                return null;
            }
        }

        /// <summary>
        /// Updates specific device on accounting table.
        /// </summary>
        /// <param name="deviceId">Device id for update action.</param>
        /// <param name="isManage">Flags the device for management or no.</param>
        /// <returns>Returns true if update was successful.</returns>
        public bool UpdateDeviceManage(string deviceId, bool isManage)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    // The flag is stored as 1 for managed and 0 for unmanaged, the same encoding
                    // that GetDeviceManagementStatus compares against.
                    var parameters = JobAccountingParameterBuilder.BuildDeviceManageParameters(dbController, deviceId, isManage ? 1 : 0);
                    dbController.ExecuteNonQuery(this.queryProvider.UpdateAccountDeviceManage, parameters);
                }

                return true;
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"UpdateDeviceManage(): Could not update device to {(isManage ? "managed" : "unmanaged")}. Exception: {ex}");
                return false;
            }
        }

        /// <summary>
        /// Get Device managed counter.
        /// </summary>
        /// <returns>Returns count of managed devices.</returns>
        public int GetDeviceManagedCount()
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var devices = this.GetAccountingDevices(true, dbController);
                    // A null device list and a failed query both end in the final return of 0, so
                    // a caller cannot tell an error from having no managed devices.
                    if (devices != null)
                    {
                        return devices.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError(ex, "GetDeviceManagedCount(): Could not retrieved managed devices count.");
            }

            return 0;
        }

        /// <summary>
        /// Gets all managed device ids. Devices that are in account specific accounting table.
        /// </summary>
        /// <returns>Returns collection of device ids.</returns>
        public IEnumerable<string> GetManagedDeviceIds(PollingPriority pollingPriority)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    IEnumerable<string> devices;

                    // Only SQL Server gets paging. There all managed devices are counted first, so
                    // that the total can be split into four slices, one for each polling priority.
                    if (dbController is MsSqlDbController)
                    {
                        int offset, limit;

                        var managedDevices = this.GetAccountingDevices(true, dbController);
                        // A null list counts as 0 devices, which leads to the non-batched branch,
                        // where High then reads with a limit of 0.
                        var managedDeviceCount = managedDevices is not null ? managedDevices.Count() : 0;
                        // Batching starts above batchTypeQueryLimit (500 devices). At 500 or
                        // fewer, only the High priority reads anything, and it reads every managed
                        // device in one page.
                        if (managedDeviceCount > batchTypeQueryLimit)
                        {
                            // Each slice is batchPercentage (a quarter) of the total, rounded by
                            // Convert.ToInt32, which rounds halves to even. 1000 devices give 250,
                            // 1002 devices give 250 (from 250.5), and 1006 devices give 252 (from
                            // 251.5).
                            var batchPollingNumber = Convert.ToInt32(managedDeviceCount * batchPercentage);
                            // batchPollingCounter maps High, Default, Low and Disable to slice
                            // indexes 0 to 3, so with 1000 devices the offsets are 0, 250, 500 and
                            // 750. A priority that is not a key throws KeyNotFoundException, and
                            // the catch turns that into null.
                            offset = batchPollingNumber * this.batchPollingCounter[pollingPriority];
                            // Disable takes whatever the first three slices leave, so rounding
                            // loses no devices. With 1006 devices, High, Default and Low read 252
                            // each, and Disable reads 1006 - 756 = 250.
                            limit = PollingPriority.Disable.Equals(pollingPriority)
                            ? managedDeviceCount - batchPollingNumber * 3
                            : batchPollingNumber;
                        }
                        else if (PollingPriority.High == pollingPriority)
                        {
                            // At 500 devices or fewer, High reads the whole list from offset 0.
                            offset = 0;
                            limit = managedDeviceCount;
                        }
                        else
                        {
                            // Default, Low and Disable get null here (the default for a reference
                            // type), which is also what the catch returns on an error.
                            return default;
                        }

                        // The offset and limit are bound as paging parameters of
                        // GetDevicesByBatch, so each call reads one slice of device ids.
                        var parameters = DbParamHelpers.CreatePagingParams(dbController, offset, limit);
                        devices = dbController.Select(
                            queryString: this.queryProvider.GetDevicesByBatch,
                            parameters: parameters,
                            converter: JobAccountingConverter.DeviceIdsConverter);
                    }
                    else if (dbController is FirebirdDbController && PollingPriority.High == pollingPriority)
                    {
                        // Firebird runs GetDevicesByBatch without paging parameters, and only for
                        // High. Every other priority on Firebird gets null from the branch below.
                        devices = dbController.Select(
                            queryString: this.queryProvider.GetDevicesByBatch,
                            converter: JobAccountingConverter.DeviceIdsConverter);
                    }
                    else
                    {
                        return default;
                    }
                    
                    return devices;
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError(ex, "GetManagedDeviceIds(). Could not retrieve managed device ids.");
                return null;
            }
        }

        /// <summary>
        /// Gets value from database which tells if device is managed
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Returns true if device is managed.</returns>
        public bool GetDeviceManagementStatus(string deviceId)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                    var value = dbController.Select(this.queryProvider.GetDeviceManagementStatus, parameters, JobAccountingConverter.ManageDeviceConverter);
                    // Any value other than 1 from ManageDeviceConverter reads as not managed, and
                    // a query error also returns false, so false alone does not prove the device
                    // is unmanaged.
                    if (value == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                this.Logger.LogError(e, $"IsDeviceManaged(). Failed to check managed device.");
                return false;
            }
        }

        /// <summary>
        /// Gets all managed devices with ids containing in a given list of accounts.
        /// </summary>
        /// <param name="accountIds">List with account ids.</param>
        /// <returns>Returns array with device ids.</returns>
        public IEnumerable<string> GetManagedDevicesAccounts(List<string> accountIds)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    // The provider builds the query text from accountIds itself, so no parameters
                    // are passed to Select.
                    string query = this.queryProvider.GetManagedDevicesAccounts(accountIds);
                    // ToArray materialises the ids while the controller is still open, before the
                    // using block disposes it.
                    return dbController.Select(query, JobAccountingConverter.GetManagedDevicesForAccounts).ToArray();
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError(ex, $"GetManagedDevicesAccounts(). Failed to get managed devices.");
                return null;
            }
        }

        /// <summary>
        /// Refreshes device account lists. If accounts are not found in db they are inserted.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="deviceAccountList">List of values.</param>
        /// <param name="isTotal">Is deviceValues is total.</param>
        /// <param name="isMfp">Is deviceValues mfp.</param>
        /// <param name="isSF">Is deviceValues sf.</param>
        /// <param name="caption">If show as caption is enabled.</param>
        /// <param name="warnLvl">Warning level for printed impressions.</param>
        /// <returns>Returns true if refresh account list was successful.</returns>
        public bool RefreshDeviceAccountList(string deviceId, AccountsListValue deviceAccountList, bool isTotal, bool isMfp, bool isSF, bool caption, decimal warnLvl)
        {
            // Brings the stored accounts of one device in line with the reported list. Stored
            // accounts absent from the list are deleted, and reported accounts are updated if a
            // row exists and inserted otherwise.
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    // gets accounts from database
                    var dbAccountList = this.GetAccountsList(deviceId, dbController);

                    // finds accounts from db that do not exists in list callback. These devices are deleted because other devices use them.
                    this.DeleteAccountsNotOnList(deviceId, deviceAccountList, dbAccountList, dbController);

                    // go through all accounts in callback list and update db if it already exists or else insert it
                    foreach (AccountsValue account in deviceAccountList)
                    {
                        // A stored account matches when its device id equals deviceId exactly and
                        // its account id equals the reported one ignoring case. So a stored "ACC1"
                        // is updated from a reported "acc1", not inserted a second time.
                        var lDbAccount = dbAccountList.Find(dbAccount => dbAccount.DeviceID == deviceId && String.Equals(dbAccount.AccountID, account.AccountID, StringComparison.OrdinalIgnoreCase));

                        // if account exist update in database else insert it in database
                        if (lDbAccount != null && lDbAccount.AccountID != null && lDbAccount?.AccountID != string.Empty && lDbAccount?.DeviceID != string.Empty)
                        {
                            this.Logger.LogDebug("RefreshDeviceAccountList(): Account exists. Updating Account in DB.");

                            // gets the updated values of account and updates it in db
                            var updatedAccount = AccountUtilities.GetAccount(deviceId, account, lDbAccount, isTotal, isMfp, isSF, caption, warnLvl);
                            // The merged account from AccountUtilities.GetAccount, built with the
                            // stored row as input, is written to both the counters table and the
                            // restrictions table. Each of the two writes commits its own
                            // transaction.
                            this.UpdateAccountCounters(updatedAccount, dbController);
                            this.UpdateAccountRestrictions(updatedAccount, dbController);

                            this.Logger.LogDebug("RefreshDeviceAccountList(): Account exists. Update complete.");
                        }
                        else
                        {
                            this.Logger.LogDebug("RefreshDeviceAccountList(): Account does not exist. Adding Account to DB.");

                            // inserts account in database
                            var newAccount = AccountUtilities.GetAccount(deviceId, account, null, isTotal, isMfp, isSF, caption, warnLvl);
                            // A new account gets a row in both tables, built by GetAccount with no
                            // stored row to merge. Counters are inserted first and restrictions
                            // second.
                            this.InsertAccountCounter(newAccount, dbController);
                            this.InsertAccountRestrictions(newAccount, dbController);

                            this.Logger.LogDebug("RefreshDeviceAccountList(): Account does not exist. Adding complete.");
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"RefreshDeviceAccountList(): Failed refreshing device account list. Error: {ex}");
                return false;
            }
        }

        /// <summary>
        /// Gets device account list.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Returns device account view objects.</returns>
        public List<DeviceAccount> GetDeviceAccountsList(string deviceId)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                    var views = dbController.Select(this.queryProvider.GetAccountCountersWithRestrictions, parameters, JobAccountingConverter.GetAccountCountersWithRestrictions);
                    var devicesData = new List<DeviceAccount>();

                    // A null or empty result keeps the empty list created above, so callers
                    // receive a list both here and in the catch, never null.
                    if (views != null && views.Any())
                    {
                        devicesData = views?.Select(x => new DeviceAccount(x)).ToList();
                    }

                    return devicesData;
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"GetDeviceAccountsList(): Failed getting device account list from db. Error: {ex}");
                return new List<DeviceAccount>();
            }
        }

        /// <summary>
        /// Gets a list of DeviceAccountBase objects representing accounts from other devices that are not present in the ownAccounts list.
        /// </summary>
        /// <param name="deviceId">The ID of the device associated with account.</param>
        /// <param name="ownAccounts">List of all accounts coming as part of device data.</param>
        /// <returns>Returns a list of DeviceAccountBase objects.</returns>
        public List<DeviceAccountBase> GetAccountsFromOtherDevices(string deviceId, List<string> ownAccounts)
        {
            try
            {
                // A null or empty device id, or a null ownAccounts list, returns an empty list
                // without touching the database.
                if (string.IsNullOrEmpty(deviceId) || ownAccounts == null)
                {
                    return new List<DeviceAccountBase>();
                }

                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                    var accounts = dbController.Select(this.queryProvider.GetAccountsFromOtherDevices, parameters, JobAccountingConverter.GetAccountsFromOtherDevices);
                    var devicesData = new List<DeviceAccountBase>();

                    if (accounts != null && accounts.Any())
                    {
                        // Rows whose AccountId appears in ownAccounts are dropped, using an exact,
                        // case-sensitive comparison, and the first row is kept for each remaining
                        // AccountId. Rows A, B, B with ownAccounts [A] yield only the first B row.
                        devicesData = accounts.Where(x => ownAccounts.FindIndex(account => account == x.AccountId) == -1)
                                                 .GroupBy(x => x.AccountId)
                                                 .Select(x => x.First())
                                                 .ToList();
                    }

                    return devicesData;
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"GetDeviceAccountsList(): Failed getting device account list from db. Error: {ex}");
                return new List<DeviceAccountBase>();
            }
        }

        /// <summary>
        /// Gets IEnumerable of account ids for view
        /// </summary>
        /// <param name="view">Account view.</param>
        /// <returns>Returns IEnumerable of account ids.</returns>
        public IEnumerable<string> GetAccountIdsForView(AccountViewModel view)
        {
            // There is no try/catch here, so database errors and unmapped column ids reach the
            // caller.
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var columns = view.Columns.ToList();

                var dbColumnNames = new List<string>();
                foreach (var column in columns)
                {
                    // The indexer of ColumnIdToDbNameMap throws KeyNotFoundException for a column
                    // id that has no database name.
                    dbColumnNames.Add(AccountUtilities.ColumnIdToDbNameMap[column]);
                }

                // A static view yields a JOIN plus a WHERE on its view id, a dynamic view yields a
                // parenthesised filter, and a predefined view yields an empty string.
                var constraint = this.CreateConstraintQuery(dbController, view, out var parameters);
                // Only dynamic filters need a WHERE prefix, because the static fragment already
                // carries its own. A dynamic "(x)" becomes "WHERE ((x))", while the static text
                // passes through unchanged.
                constraint = constraint.Length > 0 && view.ViewType == AccountViewType.Dynamic ? "WHERE (" + constraint + ")" : constraint ?? "";

                var accountIds = new List<string>();
                // Dynamic and static views use the grouped per-account query. Predefined views use
                // the provider's page query in ascending order with no sort column.
                if (view.ViewType == AccountViewType.Dynamic || view.ViewType == AccountViewType.Static)
                {
                    // Only the first page of 15 rows is read (items per page 15, page number 1).
                    var queryGetAccounts = this.CreateQueryToGetAccounts(dbColumnNames, constraint, string.Empty, string.Empty, 15, 1);
                    accountIds = dbController.Select(queryGetAccounts, parameters.ToArray(), JobAccountingConverter.GetAccounts);
                }
                else
                {
                    // GetAccountsForViewPage takes the page number before the page size, the
                    // reverse of CreateQueryToGetAccounts, which is why 1 comes before 15 here.
                    var queryGetAccounts = this.queryProvider.GetAccountsForViewPage(dbColumnNames, constraint, 1, 15, string.Empty, "ASC");
                    accountIds = dbController.Select(queryGetAccounts, parameters.ToArray(), JobAccountingConverter.GetAccounts);
                }

                return accountIds;
            }
        }

        /// <summary>
        /// Retrieves accounts source info.
        /// </summary>
        /// <returns>Returns Enumerable of account source info.</returns>
        public IEnumerable<AccountSourceInfo> GetAllAccountsSourceInfo()
        {
            var accounts = new List<AccountSourceInfo>();

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // No error handling: the list is filled from a parameterless query, and any
                // failure propagates.
                accounts = dbController.Select(this.queryProvider.GetAllAccountsSourceInfo, JobAccountingConverter.AccountSourceInfoFrom);
            }

            return accounts;
        }

        /// <summary>
        /// Retrieves account source info for given account ids.
        /// </summary>
        /// <param name="accountIds">A collection of given account ids.</param>
        /// <returns>Returns a collection of account source info.</returns>
        public List<AccountSourceInfo> GetAccountSourceInfo(string[] accountIds)
        {
            var accounts = new List<AccountSourceInfo>();

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // IsWithinParameterLimit decides from the database name and the id count whether
                // one parameter per id fits into a normal query. A null accountIds makes Count()
                // throw ArgumentNullException before any query runs.
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), accountIds.Count(), 1))
                {
                    var dbParams = JobAccountingParameterBuilder.BuildAccountIdsListParameters(dbController, accountIds, this.queryProvider.GetAccountSourceInfo);
                    accounts = dbController.Select(dbParams.Query, dbParams.ParametersArray, JobAccountingConverter.AccountSourceInfoFrom);
                }
                else
                {
                    var dataQueryGenerator = new DataAccessUnlimitedHelper(dbController);
                    var queryParameterCollection = accountIds.Select(x => new ItemWrapper<string>(x));
                    // Above the limit, each id is wrapped in an ItemWrapper, and
                    // DataAccessUnlimitedHelper builds a query for the "@accountIds" placeholder
                    // of the same provider query. Select then runs that query without a parameter
                    // array.
                    var query = dataQueryGenerator.GetSelectUnlimitedQuery(queryParameterCollection, this.queryProvider.GetAccountSourceInfo, new[] { "@accountIds" });
                    accounts = dbController.Select(query, JobAccountingConverter.AccountSourceInfoFrom);
                }

                return accounts;
            }
        }

        /// <summary>
        /// Compares the account lists from the db and the callback, and deletes the ones in the db that are not in the callback list.
        /// These devices are deleted due to devices that use them.
        /// </summary>
        /// <param name="deviceId">Device id from which callback we want the deletion.</param>
        /// <param name="deviceAccountList">List of device accounts received from the callback.</param>
        /// <param name="dbAccountList">List of device accounts from the database.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void DeleteAccountsNotOnList(string deviceId, AccountsListValue deviceAccountList, IEnumerable<Account> dbAccountList, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            // Collects the stored account ids that have no case-insensitive match in the reported
            // list. Every stored account is compared against the whole list, so the cost grows
            // with the product of both sizes.
            var deleteList = new List<string>();
            foreach (var item in dbAccountList)
            {
                bool found = false;
                foreach (AccountsValue device in deviceAccountList)
                {
                    if (string.Equals(device.AccountID, item.AccountID, StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    deleteList.Add(item.AccountID);
                }
            }

            // Nothing is deleted when every stored account was reported. Otherwise counters are
            // deleted first and restrictions second, both limited to deviceId and the collected
            // ids.
            if (deleteList.Count > 0)
            {
                this.DeleteAccountCounters(deviceId, deleteList, dbController);
                this.DeleteAccountRestrictions(deviceId, deleteList, dbController);
            }
        }
        #region Account views Methods

        /// <summary>
        /// Retrieves an account view.
        /// </summary>
        /// <param name="viewId">View id.</param>
        /// <returns>Returns account view object.</returns>
        public AccountViewModel GetView(int viewId)
        {
            // GetViewById, GetColumnsIds and GetAccountsFromView each open their own connection,
            // so loading one view uses up to three.
            var view = this.GetViewById(viewId);
            if (view != null)
            {
                view.Columns = this.GetColumnsIds(viewId);
                // The converter must return a static view row as a StaticViewModel, because the
                // result of the as-cast is dereferenced directly before its account ids are
                // attached.
                if (view.ViewType == AccountViewType.Static)
                {
                    (view as StaticViewModel).AccountsIds = this.GetAccountsFromView(viewId);
                    return view as StaticViewModel;
                }
            }

            // An unknown view id yields null. Dynamic and predefined views are returned with their
            // columns only.
            return view;
        }

        /// <summary>
        /// Retrieves a collection of account IDs based on the provided query parameters.
        /// </summary>
        /// <param name="view">Account view.</param>
        /// <param name="dbColumnNames">A collection of column names corresponding to the selected accounts.</param>
        /// <param name="sortColumn">The name of the column by which the results should be sorted.</param>
        /// <param name="request">Request containing all the data for the account request.</param>
        /// <param name="userLanguage">The language this user uses.</param>
        /// <returns>Returns AccountPage object.</returns>
        public AccountPage GetAccountsForFixedView(AccountViewModel view, IEnumerable<string> dbColumnNames, string sortColumn, GetAccountsParamsRequest request, string userLanguage)
        {
            // This local function captures dbColumnNames, so the converter knows which columns to
            // read from each row.
            AccountPage CreateAccountPage(IDataReader reader)
            {
                return JobAccountingConverter.GetAccountsForViewPage(reader, dbColumnNames);
            }

            var descriptiveSearchColumns = SearchColumnTypesExtensions.GetDescriptiveSearchColumns();

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbColumnNameToTableNameMap = this.GetColumnNamesToTableNamesMap(dbColumnNames);

                // The map values become the SUM and MAX aggregates of the fixed-view query, so
                // removing account_id keeps the grouping key out of the aggregate list.
                dbColumnNameToTableNameMap.Remove("account_id");

                // The base constraint is empty here, so the result is either empty or "WHERE
                // (search)" built from the request's search expression, together with its
                // parameters.
                var constraint = this.CreateConstraintQuery(dbController, "", request.SearchExpression, userLanguage, descriptiveSearchColumns, out var parameters, dbColumnNameToTableNameMap, view);
                var parameterArray = parameters.ToArray();

                // CreateQueryToGetFixViewAccounts rewrites that WHERE into AND and the table name
                // into the alias "a". The count query below gets the constraint without those
                // rewrites, but the same parameter array.
                var accountSelectQuery = this.CreateQueryToGetFixViewAccounts(view.Id, dbColumnNameToTableNameMap, request, constraint, sortColumn);
                AccountPage accountPage = dbController.Select(accountSelectQuery, parameterArray, CreateAccountPage);

                var totalNumQuery = this.CreateQueryToGetAccountCount(constraint);
                // The total comes from a separate COUNT(DISTINCT account_id) over the same filter,
                // so TotalNumber counts all matching accounts, not just the rows on this page.
                accountPage.TotalNumber = dbController.Select(totalNumQuery, parameterArray, JobAccountingConverter.GetAccountCount);
                return accountPage;
            }
        }

        /// <summary>
        /// Retrieves folder with account views with given folderId
        /// </summary>
        /// <param name="folderId">The ID of the folder to retrieve.</param>
        /// <returns>Returns the folder with account views.</returns>
        public FolderModel GetFolder(int folderId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = JobAccountingParameterBuilder.BuildFolderIdParameters(dbController, folderId);
                var viewsWithFoldersQuery = this.queryProvider.GetViewFolderWithViews;

                // The converter returns folder nodes. The one whose Id equals folderId is kept, or
                // null if none matches, and SetView then receives it together with this data
                // access instance.
                var folder = dbController.Select(viewsWithFoldersQuery, parameter, JobAccountingConverter.GetAccountViewTree)
                    .FirstOrDefault(x => x.Id == folderId);

                JobAccountingConverter.SetView(this, folder);
                return folder;
            }
        }

        /// <summary>
        /// Returns all account-view folders, mapped by GetViewTreeWithNodes from one parameterless
        /// query.
        /// </summary>
        public IEnumerable<Node> GetFolders()
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                return dbController.Select(this.queryProvider.SelectAllAccountsFolders, JobAccountingConverter.GetViewTreeWithNodes);
            }
        }

        /// <summary>
        /// True when CheckFolderName finds a folder with this name under parentFolderId. A null
        /// parent is handed to the parameter builder as is.
        /// </summary>
        public bool IsFolderExists(int? parentFolderId, string name)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = JobAccountingParameterBuilder.BuildFolderNameParameters(dbController, parentFolderId, name);
                return dbController.Select(this.queryProvider.CheckFolderName, parameter, JobAccountingConverter.NameExist);
            }
        }

        /// <summary>
        /// Takes the same parameters as IsFolderExists but checks view names through CheckViewName,
        /// so folder names and view names are checked separately.
        /// </summary>
        public bool IsViewExists(int? parentFolderId, string name)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = JobAccountingParameterBuilder.BuildFolderNameParameters(dbController, parentFolderId, name);
                return dbController.Select(this.queryProvider.CheckViewName, parameter, JobAccountingConverter.NameExist);
            }
        }

        /// <summary>
        /// An id of 0 from GetId is treated as not found, so a folder stored with id 0 would also
        /// read as absent.
        /// </summary>
        public bool FolderExist(int folderId)
        {
            int id;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = JobAccountingParameterBuilder.BuildIdParameters(dbController, folderId);
                id = dbController.Select(this.queryProvider.GetFolderId, parameter, JobAccountingConverter.GetId);
            }

            return id != 0;
        }

        /// <summary>
        /// Updates the view row first, and only on success replaces its column list: all stored
        /// columns are deleted and the new ones inserted. view.Id must have a value, because
        /// Id.Value throws InvalidOperationException otherwise.
        /// </summary>
        public bool EditDynamicView(AccountViewModel view, int folderId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var result = dbController.ExecuteNonQuery(this.queryProvider.EditAccountDynamicView, JobAccountingParameterBuilder.BuildAccountViewParameters(dbController, view, folderId));
                if (result == 0)
                {
                    return false;
                }

                var parameterDelColumns = JobAccountingParameterBuilder.BuildIdParameters(dbController, view.Id.Value);
                dbController.ExecuteNonQuery(this.queryProvider.DeleteAccountViewColumns, parameterDelColumns);
                this.InsertAccountViewColumns(dbController, view.Columns, view.Id.Value);
                return true;
            }
        }

        /// <summary>
        /// Performs the same row update and column replacement as EditDynamicView. For a static
        /// view, the account list is replaced only when every listed account exists; otherwise the
        /// old accounts stay and the method still returns true.
        /// </summary>
        public bool EditFixedView(AccountViewModel view, int folderId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var result = dbController.ExecuteNonQuery(this.queryProvider.EditAccountFixedView, JobAccountingParameterBuilder.BuildAccountViewParameters(dbController, view, folderId));
                if (result == 0)
                {
                    this.Logger.LogDebug($"EditFixedView(): View {view.Id} - {view.Name} was not updated");
                    return false;
                }

                var parameterDelColumns = JobAccountingParameterBuilder.BuildIdParameters(dbController, view.Id.Value);
                dbController.ExecuteNonQuery(this.queryProvider.DeleteAccountViewColumns, parameterDelColumns);
                this.InsertAccountViewColumns(dbController, view.Columns, view.Id.Value);

                if (view is StaticViewModel staticView)
                {
                    // CheckAccountExistance returns false for an empty list, so an empty
                    // AccountsIds never clears the stored accounts of the view.
                    if (staticView.Id.HasValue && CheckAccountExistance(dbController, staticView.AccountsIds, this.queryProvider.CheckAccountExistance))
                    {
                        var paramDeleteAccounts = JobAccountingParameterBuilder.BuildIdParameters(dbController, staticView.Id.Value);
                        // The old account links are deleted and the new ones inserted on the same
                        // controller, with the insert running in its own transaction.
                        dbController.ExecuteNonQuery(this.queryProvider.DeleteViewAccounts, paramDeleteAccounts);
                        this.InsertAccountViewAccounts(dbController, staticView.AccountsIds, staticView.Id.Value);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// The parent folder id is looked up by view id before the view row is deleted, and
        /// UpdateParentFolder then runs for that folder. Parameters are rebuilt for each statement.
        /// </summary>
        public bool DeleteView(int viewId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                int currParentFolderId;
                var parameter = JobAccountingParameterBuilder.BuildIdParameters(dbController, viewId);
                currParentFolderId = dbController.Select(this.queryProvider.GetParentFolderIdByViewId, parameter, JobAccountingConverter.GetFolderId);

                parameter = JobAccountingParameterBuilder.BuildIdParameters(dbController, viewId);
                var result = dbController.ExecuteNonQuery(this.queryProvider.DeleteView, parameter);
                // Zero deleted rows means no such view existed, and the parent folder update is
                // skipped.
                if (result == 0)
                {
                    this.Logger.LogError("View was not deleted");
                    return false;
                }

                parameter = JobAccountingParameterBuilder.BuildFolderIdParameters(dbController, currParentFolderId);
                dbController.ExecuteNonQuery(this.queryProvider.UpdateParentFolder, parameter);
            }

            return true;
        }

        /// <summary>
        /// The scalar result of the insert is unboxed with (int), so the query must return a boxed
        /// Int32; a null or another numeric type makes the cast throw. AddView parses the result
        /// text instead.
        /// </summary>
        public int AddFolder(string folderName, int? parentFolder)
        {
            int insertedId;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var query = this.queryProvider.InsertAccountViewFolder;
                var parameter = JobAccountingParameterBuilder.BuildCustomFolderParameters(dbController, folderName, parentFolder);

                insertedId = (int)dbController.ExecuteScalar(query, parameter);
            }

            return insertedId;
        }

        /// <summary>
        /// Returns false when no folder row with folderId was updated.
        /// </summary>
        public bool RenameFolder(int folderId, string name)
        {
            int affected = 0;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = JobAccountingParameterBuilder.BuildFolderNameIdParameters(dbController, name, folderId);
                affected = dbController.ExecuteNonQuery(this.queryProvider.UpdateAccountViewFolderName, parameters);
            }

            if (affected == 0)
            {
                this.Logger.LogError("Folder was not renamed");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the same order as DeleteView: read the parent id, delete the folder, then run
        /// UpdateParentFolder for the parent. Nothing after the delete runs when no row was
        /// removed.
        /// </summary>
        public bool DeleteFolder(int folderId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = JobAccountingParameterBuilder.BuildFolderIdParameters(dbController, folderId);
                var parentFolderId = dbController.Select(this.queryProvider.GetParentFolderId, parameters, JobAccountingConverter.GetFolderId);
                parameters = JobAccountingParameterBuilder.BuildFolderIdParameters(dbController, folderId);

                var res = dbController.ExecuteNonQuery(this.queryProvider.DeleteFolder, parameters);
                if (res == 0)
                {
                    this.Logger.LogError("Folder was not deleted");
                    return false;
                }

                parameters = JobAccountingParameterBuilder.BuildFolderIdParameters(dbController, parentFolderId);
                dbController.ExecuteNonQuery(this.queryProvider.UpdateParentFolder, parameters);
            }

            return true;
        }

        /// <summary>
        /// Returns the views stored in folderId, mapped by GetViewParameters.
        /// </summary>
        public IEnumerable<AccountViewModel> GetViews(int folderId)
        {
            IEnumerable<AccountViewModel> views;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = JobAccountingParameterBuilder.BuildIdParameters(dbController, folderId);
                views = dbController.Select(this.queryProvider.SelectViewByFolderIdQuery, parameter, JobAccountingConverter.GetViewParameters);
            }

            return views;
        }

        /// <summary>
        /// Retrieves a collection of account IDs based on the provided query parameters.
        /// </summary>
        /// <param name="view">Account view.</param>
        /// <param name="dbColumnNames">A collection of column names corresponding to the selected accounts.</param>
        /// <param name="sortColumn">The name of the column by which the results should be sorted.</param>
        /// <param name="request">Request containing all the data for the account request.</param>
        /// <param name="userLanguage">The language this user uses.</param>
        /// <returns>Returns AccountPage object.</returns>
        public AccountPage GetAccountsForView(AccountViewModel view, List<string> dbColumnNames, string sortColumn, GetAccountsParamsRequest request, string userLanguage)
        {
            AccountPage CreateAccountPageAccounts(IDataReader reader)
            {
                return JobAccountingConverter.GetAccountsForViewPage(reader, dbColumnNames);
            }

            // Calls the same converter as the function above, with the same captured columns. It
            // serves the branch for view types other than dynamic and static.
            AccountPage CreateAccountPageAccountsStatic(IDataReader reader)
            {
                return JobAccountingConverter.GetAccountsForViewPage(reader, dbColumnNames);
            }

            // Without columns there is nothing to select, so null is returned before any database
            // work.
            if (dbColumnNames == null || !dbColumnNames.Any())
            {
                return null;
            }

            var descriptiveSearchColumns = SearchColumnTypesExtensions.GetDescriptiveSearchColumns();
            var dbColumnNameToTableNameMap = this.GetColumnNamesToTableNamesMap(dbColumnNames);

            // dbColumnNames is reassigned to a copy. The local functions capture the variable, not
            // the value, so they see the copy too, and the caller's list is not shared.
            dbColumnNames = new List<string>(dbColumnNames);

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The view constraint and its parameters come first. The second call layers the
                // search expression on top of that text and returns its own parameter list.
                var constraint = this.CreateConstraintQuery(dbController, view, out var paramConstraint);
                var constraintWithCount = this.CreateConstraintQuery(dbController, constraint, request.SearchExpression, userLanguage, descriptiveSearchColumns, out var paramSearch, dbColumnNameToTableNameMap, view);

                if (paramConstraint != null && paramConstraint.Count > 0)
                {
                    // The view's filter parameters are appended to the search parameters, so one
                    // array serves both the page query and the count query.
                    paramSearch.AddRange(paramConstraint.ToArray());
                }

                AccountPage accountPage;
                var parameterArray = paramSearch.ToArray();

                // Dynamic and static views use the grouped per-account query, which sums positive
                // values. All other types use the provider's page query.
                if (view.ViewType == AccountViewType.Dynamic || view.ViewType == AccountViewType.Static)
                {
                    var queryForAccountsPage = this.CreateQueryToGetAccounts(dbColumnNames, constraintWithCount, sortColumn, request.Order, request.ItemsPerPage, request.PageNumber);
                    accountPage = dbController.Select(queryForAccountsPage, parameterArray, CreateAccountPageAccounts);
                }
                else
                {
                    var queryForAccountsPage = this.queryProvider.GetAccountsForViewPage(dbColumnNames, constraintWithCount, request.PageNumber, request.ItemsPerPage, sortColumn, request.Order);
                    accountPage = dbController.Select(queryForAccountsPage, parameterArray, CreateAccountPageAccountsStatic);
                }

                // A null page means no rows. An empty page with a total of 0 is returned, and the
                // count query is skipped.
                if (accountPage is null)
                {
                    return new AccountPage()
                    {
                        Rows = Array.Empty<AccountRow>(),
                        TotalNumber = 0
                    };
                }

                // Counting reuses the full constraint and parameter array, so TotalNumber matches
                // the filter of the page query.
                var totalNumQuery = this.CreateQueryToGetAccountCount(constraintWithCount);
                accountPage.TotalNumber = dbController.Select(totalNumQuery, parameterArray, JobAccountingConverter.GetAccountCount);

                return accountPage;
            }
        }

        /// <summary>
        /// Inserts the view row and reads the new id through int.TryParse on the text of the
        /// scalar. An absent or non-numeric id returns null.
        /// </summary>
        public int? AddView(AccountViewModel view, int folderId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameters = JobAccountingParameterBuilder.BuildFolderViewParameters(dbController, view, folderId);
                var resultObject = dbController.ExecuteScalar(this.queryProvider.InsertAccountView, parameters);

                if (resultObject == null || !int.TryParse(resultObject.ToString(), out int resultId))
                {
                    return null;
                }

                if (view.ViewType == AccountViewType.Static)
                {
                    var staticView = view as StaticViewModel;
                    // A static view needs at least one account id, and every id must exist;
                    // otherwise null is returned before any accounts or columns are written.
                    if (staticView.AccountsIds is null || !staticView.AccountsIds.Any() ||
                        !CheckAccountExistance(dbController, staticView.AccountsIds, this.queryProvider.CheckAccountExistance))
                    {
                        return null;
                    }

                    // Account links are written before the columns, both under the new id.
                    this.InsertAccountViewAccounts(dbController, staticView.AccountsIds, resultId);
                }

                this.InsertAccountViewColumns(dbController, view.Columns, resultId);
                return resultId;
            }
        }

        /// <summary>
        /// New parent folder, own id and new position are stored in the database.
        /// </summary>
        public bool UpdateParentFolder(int folderId, int? parentFolderId, int position)
        {
            int result = 0;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // BuildFolderPositionParameters takes folderId before parentFolderId, while the
                // view variant below takes parentFolderId first. Each call has to follow its own
                // builder's order.
                var parameters = JobAccountingParameterBuilder.BuildFolderPositionParameters(dbController, folderId, parentFolderId, position);
                result = dbController.ExecuteNonQuery(this.queryProvider.UpdateFolder, parameters);
            }

            // Zero affected rows, for example for an unknown folderId, yields false.
            if (result == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// New parent folder, own id and new position are stored in the database.
        /// </summary>
        public bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position)
        {
            int result = 0;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The argument order here is parent folder, view id, then position.
                var parameters = JobAccountingParameterBuilder.BuildViewPositionParameters(dbController, parentFolderId, viewId, position);
                result = dbController.ExecuteNonQuery(this.queryProvider.MoveView, parameters);
            }

            if (result == 0)
            {
                this.Logger.LogDebug("View was not updated");
                return false;
            }

            return true;
        }

        #endregion

        #region Warehouse specific methods

        /// <summary>
        /// Gets all accounts from database for a given device id.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Returns list of Accounts.</returns>
        public IEnumerable<Account> GetAccountsList(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Wraps the private overload with a connection of its own and has no error
                // handling.
                return this.GetAccountsList(deviceId, dbController);
            }
        }

        /// <summary>
        /// Gets balance pattern from database for a given device id.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Returns the balance pattern of the device.</returns>
        public balancePatterns GetBalancePattern(string deviceId)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                    return dbController.Select<balancePatterns>(this.queryProvider.GetBalancePattern, parameters, JobAccountingConverter.GetBalancePattern);
                }
            }
            catch (Exception ex)
            {
                this.Logger.LogError($"GetBalancePattern(): Failed to get balance pattern. deviceId:{deviceId}. Exception:{ex}");
                // Every failure yields balancePatterns.None, so None is also what callers see on
                // an error.
                return balancePatterns.None;
            }
        }

        /// <summary>
        /// Inserts account device into db if it is not present.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        public void InsertAccountDevice(string deviceId)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                    // A device row is inserted only when the lookup finds no row, or finds a row
                    // whose DeviceID differs from deviceId under ordinal comparison.
                    var deviceExists = dbController.Select<AccountingDevice>(this.queryProvider.GetAccountingDevice, parameters, JobAccountingConverter.GetAccountingDevice);
                    if (deviceExists?.DeviceID != deviceId)
                    {
                        var query = new StringBuilder(this.queryProvider.InsertAccountDevice);
                        // The VALUES clause supplies deviceId and 0 for the columns of the
                        // provider's insert prefix.
                        query.Append(" VALUES (@deviceId, 0)");

                        var parametersBatchExecute = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                        dbController.ExecuteNonQuery(query.ToString(), parametersBatchExecute);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The method returns void, so callers get no signal that
                // the insert failed.
                this.Logger.LogError($"InsertAccountDevice(): Failed to insert account device. deviceId:{deviceId}. Exception:{ex}");
            }
        }

        /// <summary>
        /// Deletes account device from db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Returns true if account device is deleted from db.</returns>
        public bool DeleteAccountDevice(string deviceId)
        {
            try
            {
                int result = this.TryDeleteAccountDevice(deviceId);
                // A result above 0 counts as deleted. TryDeleteAccountDevice returns 0 when
                // nothing was deleted and also when it absorbed SQL Server errors.
                return result > 0;
            }
            catch (Exception ex)
            {
                Logger.LogError($"DeleteAccountDevice(): Failed to delete account device. deviceId:{LogProtector.Hash(deviceId)}. Exception:{ex}");
                return false;
            }
        }

        /// <summary>
        /// Gets database warning level for printed impressions
        /// </summary>
        /// <returns>Returns the warning level</returns>
        public decimal GetWarningLevel()
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                return dbController.Select(this.queryProvider.GetWarningLevel, JobAccountingConverter.GetWarningLevel);
            }
        }

        /// <summary>
        /// Update database warning level for printed impressions. The warning level is for print fullcolor and monocolor
        /// </summary>
        /// <param name="warningLevel"> New value for the warning level</param>
        /// <returns>Returns true if the warning level was updated.</returns>
        public bool UpdateWarningLevel(decimal warningLevel)
        {
            int result = 0;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // decimal.ToString() uses the current culture, so 0.5 is passed as "0,5" under a
                // culture that uses a comma as the decimal separator.
                var parameters = JobAccountingParameterBuilder.BuildWarningLevelParameters(dbController, warningLevel.ToString());
                result = dbController.ExecuteNonQuery(this.queryProvider.UpdateWarningLevel, parameters);
            }

            if (result == 0)
            {
                this.Logger.LogDebug("Warning level was not updated");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts new device data to db, or updates values if device already exists in db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="isSFMFP">Is device is sfmfp.</param>
        /// <param name="deviceValue">Values for insert/update.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void UpdateAccountingDevice(string deviceId, bool isSFMFP, AccountsDeviceValue deviceValue, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var query = new StringBuilder();

            // Insert a row with account device value
            dbController.BeginTransaction();
            query.Append(this.queryProvider.UpdateAccountDevice);
            // AccountUtilities turns deviceValue and the isSFMFP flag into the row written by
            // UpdateAccountDevice. The single statement runs in its own transaction on the
            // caller's controller.
            var device = AccountUtilities.GetAccountingDevice(deviceValue, isSFMFP);
            var parameters = JobAccountingParameterBuilder.BuildAccountingDeviceParameters(dbController, deviceId, device);

            dbController.ExecuteNonQuery(query.ToString(), parameters);

            query.Clear();
            dbController.Commit();
        }

        /// <summary>
        /// Get row of account device data from db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        /// <returns>Returns one row of account device data from db.</returns>
        private AccountingDevice GetAccountingDevice(string deviceId, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var parameter = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
            return dbController.Select<AccountingDevice>(this.queryProvider.GetAccountingDevice, parameter, JobAccountingConverter.GetAccountingDevice);
        }

        /// <summary>
        /// Gets managed status of all devices and places them in list.
        /// </summary>
        /// <param name="isManage">Is managed.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        /// <returns>Returns managed status list.</returns>
        private List<AccountingDevice> GetAccountingDevices(bool isManage, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            // BuildManageParameters filters by the manage flag, so true lists managed devices and
            // false lists unmanaged ones.
            var parameters = JobAccountingParameterBuilder.BuildManageParameters(dbController, isManage);
            return dbController.Select(this.queryProvider.GetAccountingDevicesByManage, parameters, JobAccountingConverter.GetAccountingDevices);
        }

        /// <summary>
        /// Tries to delete account device and retries on deadlock.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Returns integer telling if account was deleted.</returns>
        private int TryDeleteAccountDevice(string deviceId)
        {
            int result = 0;
            // Only SqlException is handled here. Any other exception type goes to the catch in
            // DeleteAccountDevice.
            try
            {
                result = this.DeleteAccountDevice_Internal(deviceId);
            }
            catch (SqlException e)
            {
                // A SqlException with any number other than 1205 is logged only, and the method
                // returns 0.
                Logger.LogError($"DeleteAccountDevice(): Failed to delete account device. deviceId:{LogProtector.Hash(deviceId)}. SQL Exception:{e}");

                // 1205 is SQL Server's deadlock-victim error number, and only that number starts
                // the retry loop.
                if (e.Number == 1205) // deadlock retry logic, not implemented for firebird database
                {
                    // wait a second between retries.
                    Thread.Sleep(1000);

                    bool retry = true;
                    int retryCount = 0;
                    var maxRetryCount = 3; // Retry policy. Number of retries.

                    // Allows up to three retries. After each failed retry the wait grows with the
                    // count (1 s, 2 s, 3 s) on top of the first 1 s wait, so a device that keeps
                    // deadlocking costs about 7 s in total.
                    do
                    {
                        try
                        {
                            retryCount++;
                            Logger.LogDebug($"DeleteAccountDevice(): Retry {retryCount} / {maxRetryCount}. deviceId:{LogProtector.Hash(deviceId)}");

                            result = this.DeleteAccountDevice_Internal(deviceId);

                            Logger.LogDebug($"DeleteAccountDevice(): Retry {retryCount} / {maxRetryCount} Success! RowsAffected: {result}. deviceId:{LogProtector.Hash(deviceId)}");
                            // A retry that succeeds ends the loop even when it deleted 0 rows.
                            retry = false;
                        }
                        catch (SqlException ex)
                        {
                            // A non-deadlock SqlException during a retry is swallowed without a
                            // wait, and the loop tries again until the count runs out.
                            if (ex.Number == 1205)
                            {
                                Logger.LogError($"DeleteAccountDevice(): Retry {retryCount} / {maxRetryCount} failed. deviceId:{LogProtector.Hash(deviceId)}. SQL Exception:{ex}");
                                Thread.Sleep(1000 * retryCount);
                            }
                        }
                    }
                    while (retryCount < maxRetryCount && retry && result == 0);
                }
            }

            return result;
        }

        /// <summary>
        /// Query to delete account device from db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <returns>Returns number of affected rows.</returns>
        private int DeleteAccountDevice_Internal(string deviceId)
        {
            int resultRowsAffected = 0;

            // Each attempt opens a new connection and transaction, so a retry never reuses the
            // controller of the deadlocked attempt.
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Start transaction
                dbController.BeginTransaction();

                // Delete row with account device value
                var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
                var query = this.queryProvider.DeleteAccountDevice;
                resultRowsAffected = dbController.ExecuteNonQuery(query, parameters);

                // End transaction
                dbController.Commit();
            }

            return resultRowsAffected;
        }

        /// <summary>
        /// Inserts account media for device in db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="accountMediaIds">Account media values in int array.</param>
        /// <param name="accountMediaNames">Account media values in string array.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void InsertAccountMedia(string deviceId, List<string> accountMediaIds, List<string> accountMediaNames, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var query = new StringBuilder();

            // Insert a row with account media values
            dbController.BeginTransaction();
            // All media rows go into one transaction. The media id is the 1-based position, so
            // sizes [S1, S2] with types [T1, T2] give rows numbered "1" and "2", each pairing the
            // size and type at that index.
            for (var i = 0; i < accountMediaIds.Count; i++)
            {
                query.Append(this.queryProvider.InsertAccountMedia);
                query.Append(" VALUES (@deviceId, @mediaId, @paperSize, @mediaType)");

                var mediaValues = new AccountMediaItem((i + 1).ToString(), accountMediaIds[i], accountMediaNames[i]);
                var parameters = JobAccountingParameterBuilder.BuildMediaParameters(dbController, deviceId, mediaValues);

                dbController.ExecuteNonQuery(query.ToString(), parameters);

                // The builder holds the provider's prefix plus the VALUES clause and is cleared
                // after each row, so the next row starts from empty text.
                query.Clear();
            }

            dbController.Commit();
        }

        /// <summary>
        /// Get account media values from db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        /// <returns>Returns account media values for given device id.</returns>
        private IEnumerable<AccountMediaItem> GetAccountMedia(string deviceId, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
            return dbController.Select(this.queryProvider.GetAccountMedia, parameters, JobAccountingConverter.GetAccountMedia);
        }

        /// <summary>
        /// Inserts account media list for device in db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="mediaSizeIds">Account sizes.</param>
        /// <param name="mediaTypeIds">Account types.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void InsertAccountMediaList(string deviceId, List<string> mediaSizeIds, List<string> mediaTypeIds, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var query = new StringBuilder();

            // Both loops run in one transaction, committed at the end.
            dbController.BeginTransaction();

            // Insert a row with account media list values
            for (var i = 0; i < mediaSizeIds.Count; i++)
            {
                query.Append(this.queryProvider.InsertAccountMediaList);
                query.Append(" VALUES (@deviceId, @mediaType, @mediaName)");

                // Sizes are numbered from 100 and types from 200, so 2 sizes and 3 types give 100,
                // 101, 200, 201 and 202. The two ranges stay apart while there are at most 100
                // sizes.
                var accountMediaListValues = new AccountMediaListItem(100 + i, mediaSizeIds[i]);
                var parameters = JobAccountingParameterBuilder.BuildMediaListParameters(dbController, deviceId, accountMediaListValues);

                dbController.ExecuteNonQuery(query.ToString(), parameters);

                query.Clear();
            }

            for (var i = 0; i < mediaTypeIds.Count; i++)
            {
                query.Append(this.queryProvider.InsertAccountMediaList);
                query.Append(" VALUES (@deviceId, @mediaType, @mediaName)");

                var accountMediaListValues = new AccountMediaListItem(200 + i, mediaTypeIds[i]);
                var parameters = JobAccountingParameterBuilder.BuildMediaListParameters(dbController, deviceId, accountMediaListValues);

                dbController.ExecuteNonQuery(query.ToString(), parameters);

                query.Clear();
            }

            dbController.Commit();
        }

        /// <summary>
        /// Get account media list values from db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        /// <returns>Returns account media list values for given device id.</returns>
        private IEnumerable<AccountMediaListItem> GetAccountMediaList(string deviceId, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
            return dbController.Select(this.queryProvider.GetAccountMediaList, parameters, JobAccountingConverter.GetAccountMediaList);
        }

        /// <summary>
        /// Inserts account counters in database.
        /// </summary>
        /// <param name="account">Account values.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void InsertAccountCounter(Account account, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var query = new StringBuilder();
            dbController.BeginTransaction();
            query.Append(this.queryProvider.InsertAccountCounters);
            // The VALUES clause has 39 named placeholders in the column order of the
            // InsertAccountCounters prefix. BuildAccountParameters must supply every name, so
            // adding a column means changing both.
            query.Append(" VALUES (@device_id,@account_id,@account_status,@account_status_int,@account_name,@account_subname,@print_total,@print_fullcolor,@print_singlecolor,@print_monocolor,@copy_total,@copy_fullcolor,@copy_singlecolor,@copy_monocolor,@fax_receive,@scan_total,@scan_copy,@scan_fax,@scan_other,@fax_transmission_pages,@fax_transmission_time,@duplex_1_sided,@duplex_2_sided,@combine_none,@combine_2_in_1,@combine_4_in_1,@ps_1,@ps_2,@ps_3,@ps_4,@ps_5,@ps_other,@updated,@copy_fullcolor_level1,@copy_fullcolor_level2,@copy_fullcolor_level3,@print_fullcolor_level1,@print_fullcolor_level2,@print_fullcolor_level3)");
            var parameters = JobAccountingParameterBuilder.BuildAccountParameters(dbController, account);
            dbController.ExecuteNonQuery(query.ToString(), parameters);
            query.Clear();
            dbController.Commit();
        }

        /// <summary>
        /// Get account counter from db.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        /// <returns>Returns account counter for given device id and account id.</returns>
        private List<Account> GetAccountsList(string deviceId, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var parameters = JobAccountingParameterBuilder.BuildDeviceIdParameters(dbController, deviceId);
            return dbController.Select(this.queryProvider.GetAccountCountersList, parameters, JobAccountingConverter.GetAccountCountersList);
        }

        /// <summary>
        /// Updates account counters in database.
        /// </summary>
        /// <param name="newAccount">Account values.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void UpdateAccountCounters(Account newAccount, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var query = new StringBuilder();
            dbController.BeginTransaction();

            // The update text carries its own column list, so only the provider text and
            // BuildAccountParameters are needed, run in a transaction of its own.
            query.Append(this.queryProvider.UpdateAccountCounters);
            var parameters = JobAccountingParameterBuilder.BuildAccountParameters(dbController, newAccount);

            dbController.ExecuteNonQuery(query.ToString(), parameters);
            query.Clear();

            dbController.Commit();
        }

        /// <summary>
        /// Deletes over quota account counters in database.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="over1000Accounts">OverQuota accounts.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void DeleteAccountCounters(string deviceId, List<string> over1000Accounts, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            // BuildAccountIdListParameters expands the id list into the DeleteAccountCounters
            // query and returns the text and the parameters together. deviceId limits the delete
            // to this device.
            var parameters = JobAccountingParameterBuilder.BuildAccountIdListParameters(dbController, this.queryProvider.DeleteAccountCounters, deviceId, over1000Accounts);
            dbController.ExecuteNonQuery(parameters.Query, parameters.ParametersArray);
        }

        /// <summary>
        /// Gets the account name for a given account id.
        /// </summary>
        /// <param name="accountId">Account id.</param>
        /// <returns>Returns the account name or an empty string.</returns>
        public string GetAccountNameById(string accountId)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    var parameters = JobAccountingParameterBuilder.BuildAccountIdParameters(dbController, accountId);

                    // Rows are read in order, and the first name that is not null, empty or
                    // whitespace wins. No usable name, or an error, gives an empty string.
                    foreach (string account in dbController.Select(this.queryProvider.GetAccountNameById, parameters, JobAccountingConverter.GetAccountInfo))
                    {
                        if (!string.IsNullOrWhiteSpace(account))
                        {
                            return account;
                        }
                    }

                    Logger.LogDebug("GetAccountById(): No valid account name was found where id is " + accountId + ".");
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "GetAccountById(): Failed to retrieve account name where id is " + accountId + ".");
                return string.Empty;
            }
        }

        /// <summary>
        /// Inserts account restrictions in database.
        /// </summary>
        /// <param name="account">Account values.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void InsertAccountRestrictions(Account account, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var query = new StringBuilder();
            dbController.BeginTransaction();
            query.Append(this.queryProvider.InsertAccountRestrictions);
            // There are 13 placeholders: the restriction columns ending in "_r" plus the ids and
            // total_counter. CreateQueryToGetAccountCount joins AccountRestrictions when a filter
            // text contains "_r".
            query.Append(" VALUES (@device_id,@account_id,@print_total_r,@print_fullcolor_r,@print_singlecolor_r,@copy_total_r,@copy_fullcolor_r,@copy_singlecolor_r,@scan_total_r,@scan_other_r,@fax_transmission_r,@fax_transmission_port_r,@total_counter)");
            var parameters = JobAccountingParameterBuilder.BuildAccountRecordParameters(dbController, account);
            dbController.ExecuteNonQuery(query.ToString(), parameters);
            query.Clear();
            dbController.Commit();
        }

        /// <summary>
        /// Updates account restrictions in database.
        /// </summary>
        /// <param name="newAccount">Account values.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void UpdateAccountRestrictions(Account newAccount, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            var query = new StringBuilder();
            dbController.BeginTransaction();

            // Follows the same pattern as UpdateAccountCounters, with restriction parameters from
            // BuildAccountRecordParameters.
            query.Append(this.queryProvider.UpdateAccountRestrictions);
            var parameters = JobAccountingParameterBuilder.BuildAccountRecordParameters(dbController, newAccount);

            dbController.ExecuteNonQuery(query.ToString(), parameters);
            query.Clear();

            dbController.Commit();
        }

        /// <summary>
        /// Deletes over quota account restrictions in database.
        /// </summary>
        /// <param name="deviceId">Device id.</param>
        /// <param name="over1000Accounts">OverQuota accounts.</param>
        /// <param name="dbController">Database controller (database type and connection string) for DB operation (Already created in calling function).</param>
        private void DeleteAccountRestrictions(string deviceId, List<string> over1000Accounts, OBROVIK.DataAccess.DbController.Controller.IDbController dbController)
        {
            // Removes the restriction rows for the same ids whose counters DeleteAccountCounters
            // removed.
            var parameters = JobAccountingParameterBuilder.BuildAccountIdListParameters(dbController, this.queryProvider.DeleteAccountRestrictions, deviceId, over1000Accounts);
            dbController.ExecuteNonQuery(parameters.Query, parameters.ParametersArray);
        }

        #endregion
        #region account views queries

        /// <summary>
        /// Returns the first matching view, or null. The converter decides which view model type is
        /// created.
        /// </summary>
        private AccountViewModel GetViewById(int viewId)
        {
            AccountViewModel view;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = JobAccountingParameterBuilder.BuildIdParameters(dbController, viewId);
                view = dbController.Select(this.queryProvider.GetViewByViewIdQuery, param, JobAccountingConverter.GetViewParameters).FirstOrDefault();
            }

            return view;
        }

        #region GetAccountsForView

        /// <summary>
        /// Turns the view's own selection into SQL: empty for predefined views, a join on
        /// AccountViewAccounts for static views, and a parenthesised filter for dynamic views.
        /// parameters is always a new list, filled only for dynamic filters.
        /// </summary>
        private string CreateConstraintQuery( OBROVIK.DataAccess.DbController.Controller.IDbController controller, AccountViewModel view, out List<IDbDataParameter> parameters , IDictionary<string, string> dbMap = default)
        {
            parameters = new List<IDbDataParameter>();

            switch (view.ViewType)
            {
                case AccountViewType.Predefined:
                    {
                        return string.Empty;
                    }
                case AccountViewType.Static:
                    {
                        // view.Id.Value is an int, so interpolating it adds no quoting; view 7
                        // gives "... WHERE "ava"."view_id" = 7". A static view without an Id
                        // throws InvalidOperationException here.
                        return $"LEFT JOIN \"AccountViewAccounts\" AS \"ava\" ON AccountCounters.\"account_id\" = \"ava\".\"account_id\" WHERE \"ava\".\"view_id\" = {view.Id.Value}";
                    }
                case AccountViewType.Dynamic:
                    {
                        var constraintPart = string.Empty;
                        var constraint = ((DynamicViewModel)view).Constraint;

                        if (constraint?.Filters != null && constraint.Filters.Any())
                        {
                            // A throwaway command collects the parameters that the builder creates
                            // for the filter values.
                            using (var command = controller.CreateCommand(null, null))
                            {
                                // Without a supplied map, the names come from the view's columns,
                                // or from the filtered properties when the view has no columns,
                                // each mapped to itself.
                                dbMap ??= this.GetColumnNamesToTableNamesMap(view.Columns is null ? constraint.Filters.Select(x => AccountUtilities.ColumnIdToDbNameMap[x.Property])
                                        : view.Columns.Select(column => AccountUtilities.ColumnIdToDbNameMap[column]));

                                var queryContext = new QueryBuilderContext(command, dbMap, "filter");
                                var constraintPartBuilder = new ConstraintPartQueryBuilder();
                                constraintPart = constraintPartBuilder.Build(queryContext, constraint, AccountViewType.Dynamic);
                                // The parameters are copied out and the collection is cleared,
                                // because an ADO.NET parameter can belong to only one command's
                                // collection at a time. The copies are attached to the real query
                                // later.
                                parameters = command.Parameters.Cast<IDbDataParameter>().ToList();
                                command.Parameters.Clear();
                            }

                            if (!string.IsNullOrEmpty(constraintPart))
                            {
                                // An empty builder result means no usable filter and falls through
                                // to an empty constraint.
                                return "(" + constraintPart + ")";
                            }
                        }

                        return string.Empty;
                    }
                default:
                    {
                        // Unknown view types add no constraint and are logged as a warning.
                        this.Logger.LogWarning($"CreateConstraintQuery(): Unknown view type: {view.ViewType}");
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Combines a view constraint with a search expression. A dynamic "(x)" with search "y"
        /// gives "WHERE ((x) AND y)". A static "JOIN ... WHERE v = 7" with "y" gives "JOIN ...
        /// WHERE v = 7 AND (y)". An empty constraint with "y" gives "WHERE (y)".
        /// </summary>
        private string CreateConstraintQuery(OBROVIK.DataAccess.DbController.Controller.IDbController controller, string constraint, SearchExpression<AccountSearchColumnTypes> searchExpression, string userLanguage, AccountSearchColumnTypes[] descriptiveSearchColumns, out List<IDbDataParameter> parameters, IDictionary<string, string> dbMap, AccountViewModel view)
        {
            // Without a search, the result matches what GetAccountIdsForView builds: only a
            // non-empty dynamic constraint gets a WHERE.
            if (searchExpression is null)
            {
                parameters = new List<IDbDataParameter>();
                return constraint.Length > 0 && view.ViewType == AccountViewType.Dynamic ? "WHERE (" + constraint + ")" : constraint ?? "";
            }

            // The result of ExpandExpression is not kept, so the call acts on searchExpression
            // itself, using the user's language and the descriptive columns, before the expression
            // becomes SQL.
            AccountSearchExtensions.ExpandExpression(searchExpression, userLanguage, descriptiveSearchColumns);

            var searchPart = string.Empty;
            using (var command = controller.CreateCommand(null, null))
            {
                // No name prefix is passed here, unlike the "filter" prefix used for the view
                // constraint.
                var queryContext = new QueryBuilderContext(command, dbMap);
                var constraintPartBuilder = new ConstraintPartQueryBuilder();
                searchPart = constraintPartBuilder.Build(queryContext, searchExpression);
                parameters = command.Parameters.Cast<IDbDataParameter>().ToList();
                command.Parameters.Clear();
            }

            // A search that produces no SQL leaves the view constraint as it is, wrapped in WHERE
            // for dynamic views.
            if (searchPart.Length == 0)
            {
                return view.ViewType == AccountViewType.Dynamic ? "WHERE (" + constraint + ")" : constraint ?? "";
            }

            if (constraint.Length > 0)
            {
                if (view.ViewType != AccountViewType.Dynamic)
                {
                    return constraint + " AND (" + searchPart + ")";
                }

                return $"WHERE ({constraint} AND {searchPart})";
            }

            return "WHERE (" + searchPart + ")";
        }

        private IEnumerable<AccountColumnsTypes> GetColumnsIds(int viewId)
        {
            IEnumerable<AccountColumnsTypes> columns;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var param = JobAccountingParameterBuilder.BuildIdParameters(dbController, viewId);
                columns = dbController.Select(this.queryProvider.GetColumnsByViewId, param, JobAccountingConverter.GetColumns);
            }

            return columns;
        }

        /// <summary>
        /// Stores each column as its enum's integer value in text form. A null or empty list writes
        /// nothing, and the provider query is sized by the column count.
        /// </summary>
        private void InsertAccountViewColumns(OBROVIK.DataAccess.DbController.Controller.IDbController dbController, IEnumerable<AccountColumnsTypes> columns, int viewId)
        {
            if (columns == null)
            {
                return;
            }

            // For example, two columns become two strings holding their enum numbers, in the order
            // given, which is the order the parameter builder receives.
            var columnIds = columns.Select(c => ((int)c).ToString()).ToList();
            if (!columnIds.Any())
            {
                return;
            }

            var query = this.queryProvider.InsertAccountViewColumns(columnIds.Count);
            var parameters = JobAccountingParameterBuilder.BuildViewValueOrderParameters(dbController, columnIds, viewId);

            dbController.ExecuteNonQuery(query, parameters);
        }

        /// <summary>
        /// Returns a map from each distinct name to itself. A null collection or a null name makes
        /// Zip or ToDictionary throw, because null names reach the keys unreplaced.
        /// </summary>
        private IDictionary<string, string> GetColumnNamesToTableNamesMap(IEnumerable<string> columnNames)
        {
            var distinctColumns = columnNames?.Distinct();
            var tableNames = this.ReplaceNullColumns(distinctColumns);

            var result = distinctColumns
                .Zip(tableNames, (name, fullname) => new {name, fullname})
                .ToDictionary(x => x.name, x => x.fullname);

            return result;
        }

        /// <summary>
        /// A lazy iterator that yields each name, with null turned into an empty string.
        /// </summary>
        private IEnumerable<string> ReplaceNullColumns(IEnumerable<string> columns)
        {
            foreach (var column in columns)
            {
                if (column is not null)
                {
                    yield return column;
                }
                else
                {
                    yield return "";
                }
            }
        }

        /// <summary>
        /// account_id and account_status are added when absent, so the select always includes the
        /// status column. Append builds a new sequence, so the caller's list is unchanged.
        /// </summary>
        private string CreateQueryToGetAccounts(IEnumerable<string> dbColumnNames, string constraint, string sortColumn, string order, int itemsPerPage, int pageNumber)
        {
            if (!dbColumnNames.Contains("account_id"))
            {
                dbColumnNames = dbColumnNames.Append("account_id");
            }
            if (!dbColumnNames.Contains("account_status"))
            {
                dbColumnNames = dbColumnNames.Append("account_status");
            }
            var dbColumnNamesGroup = this.CreateDbColumnNamesForGroupBy(dbColumnNames);
            return this.queryProvider.GetAccountsForView(dbColumnNamesGroup, constraint, sortColumn, order, itemsPerPage, pageNumber);
        }

        /// <summary>
        /// Builds the select list for one row per account. Status becomes a CASE on
        /// MAX(account_status_int): 0–1 gives 1, 2–3 gives 2 and anything else 4, so a maximum of 3
        /// yields 2 and 5 yields 4. Other columns sum only positive values, so 5, -1 and 3 sum to
        /// 8.
        /// </summary>
        private string CreateDbColumnNamesForGroupBy(IEnumerable<string> columns)
        {
            var dbColumnNames = new List<string>();

            foreach (var column in columns)
            {
                if (column == "account_status")
                {
                    dbColumnNames.Add("CASE WHEN MAX(\"account_status_int\") BETWEEN 0 AND 1 THEN 1 WHEN MAX(\"account_status_int\") BETWEEN 2 AND 3 THEN 2 ELSE 4 END AS \"account_status\"");
                    continue;
                }
                if (column == "account_id")
                {
                    continue;
                }
                dbColumnNames.Add($"SUM(CASE WHEN \"{column}\" > 0 THEN \"{column}\" ELSE 0 END) AS \"{column}\"");
            }
            // account_id is skipped in the loop and always added last, qualified with the table
            // name.
            dbColumnNames.Add("\"AccountCounters\".\"account_id\"");
            return string.Join(",", this.ReplaceNullColumns(dbColumnNames));
        }

        private static bool CheckAccountExistance(OBROVIK.DataAccess.DbController.Controller.IDbController dbController, IEnumerable<string> accounts, string queryString)
        {
            var accountsList = accounts.ToList();
            if (accountsList.Count != 0)
            {
                var paramString = new StringBuilder(queryString);
                var queryParams = new IDbDataParameter[accountsList.Count];

                for (var i = 0; i < accountsList.Count; i++)
                {
                    paramString.Append($"@value{i},");
                    queryParams[i] = dbController.CreateParameter($"value{i}", accountsList[i]);
                }

                // Drops the trailing comma left by the loop.
                paramString.Length -= 1;
                paramString.Append($" )");
                var result = dbController.ExecuteScalar(paramString.ToString(), queryParams);

                if (result != null)
                {
                    int.TryParse(result.ToString(), out var count);
                    // A null scalar or unparsable text gives false, and so does an empty list,
                    // which skips the query.
                    return count == accountsList.Count;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the view's account links in chunks inside one transaction. A null or empty list
        /// writes nothing.
        /// </summary>
        private void InsertAccountViewAccounts(OBROVIK.DataAccess.DbController.Controller.IDbController dbController, IEnumerable<string> accountIds, int viewId)
        {
            if (accountIds == null)
            {
                return;
            }

            var accIds = accountIds.ToList();
            if (accIds.Count == 0)
            {
                return;
            }

            var paramString = this.queryProvider.InsertAccountViewAccounts(accIds.Count);

            // a maximum of 1000 per statement. database limit.
            var accountChunks = GetChunks(accIds);

            dbController.BeginTransaction();
            foreach (var chunk in accountChunks)
            {
                var parameters = JobAccountingParameterBuilder.BuildViewValueParameters(dbController, chunk, viewId);
                dbController.ExecuteNonQuery(paramString, parameters);
            }
            dbController.Commit();
        }

        /// <summary>
        /// Splits the list into consecutive ranges of at most chunkSize: 2500 ids give ranges of
        /// 1000, 1000 and 500, and an empty list gives no chunks.
        /// </summary>
        private static List<List<string>> GetChunks(List<string> field, int chunkSize = 1000)
        {
            var chunks = new List<List<string>>();
            for (var i = 0; i < field.Count; i += chunkSize)
            {
                chunks.Add(field.GetRange(i, Math.Min(chunkSize, field.Count - i)));
            }

            return chunks;
        }

        /// <summary>
        /// Returns the account ids linked to a static view.
        /// </summary>
        private IEnumerable<string> GetAccountsFromView(int viewId)
        {
            IEnumerable<string> accountIds;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = JobAccountingParameterBuilder.BuildIdParameters(dbController, viewId);
                accountIds = dbController.Select(this.queryProvider.SelectAccountsByViewId, parameter, JobAccountingConverter.GetAccounts);
            }

            return accountIds;
        }

        #endregion

        #region GetAccountsForStaticView

        /// <summary>
        /// Builds the fixed-view page query from aggregates over the alias "a". Status is the MAX
        /// of a per-row CASE. Other columns use SUM(DISTINCT ...) with -1 counted as 0, so 4, 4,
        /// -1, 2 sum the distinct values 4, 0, 2 to 6, unlike the plain sum of positives in the
        /// dynamic query.
        /// </summary>
        private string CreateQueryToGetFixViewAccounts(int? viewId, IDictionary<string, string> dbColumnNameToTableNameMap, GetAccountsParamsRequest request, string constraint, string sortColumn)
        {
            var hs = new HashSet<string>(dbColumnNameToTableNameMap.Values);
            var aggregations = new StringBuilder();

            // The aggregates follow the HashSet's enumeration order, not the order of the
            // requested columns.
            foreach (var item in hs)
            {
                if (item == "account_status")
                {
                    aggregations.Append($", MAX(CASE WHEN \"a\".\"account_status_int\" BETWEEN 0 AND 1 THEN 1 WHEN \"a\".\"account_status_int\" BETWEEN 2 AND 3 THEN 2 ELSE 4 END) AS \"{item}\"");
                    continue;
                }

                aggregations.Append(", SUM(" + "DISTINCT CASE WHEN \"a\".\"" + item + "\" <> -1 THEN \"a\".\"" + item + "\" ELSE 0 END) AS \"" + item + "\"");
            }

            var selectAggregations = aggregations.ToString();

            // The constraint is rewritten for the provider query: the table name becomes the
            // alias, WHERE becomes AND, and the quoted status column is qualified. "WHERE
            // ("account_status" = @s)" turns into "AND ("a"."account_status" = @s)".
            if (constraint.Length > 0 && constraint.Contains("AccountCounters"))
            {
                constraint = constraint.Replace("AccountCounters", "\"a\"");
            }

            if (constraint.Length > 0 && constraint.Contains("WHERE"))
            {
                constraint = constraint.Replace("WHERE", "AND");
            }

            if (constraint.Length > 0 && constraint.Contains("account_status"))
            {
                constraint = constraint.Replace("\"account_status\"", "\"a\".\"account_status\"");
            }

            var result = this.queryProvider.CreateQueryToGetAccountsForFixViewPage(viewId, selectAggregations, request.PageNumber, request.ItemsPerPage, constraint, sortColumn, request.Order);

            return result;
        }

        /// <summary>
        /// Builds the total-count query for a page constraint: status references become
        /// account_status_int, the bare table name is quoted, and COUNT(DISTINCT account_id) counts
        /// each account once.
        /// </summary>
        private string CreateQueryToGetAccountCount(string constraint)
        {
            constraint = constraint.Replace("account_status", "account_status_int");
            constraint = constraint.Replace("AccountCounters", "\"AccountCounters\"");

            var accountCounterSource = "\"AccountCounters\"";

            // Any "_r" substring adds a LEFT JOIN to AccountRestrictions on account and device id,
            // so restriction filters resolve. "fax_receive" also contains "_r" and adds the join,
            // and DISTINCT keeps the count unchanged by any duplicated rows.
            if (constraint.Contains("_r"))
            {
                accountCounterSource = "\"AccountCounters\"\r\n                    LEFT JOIN \"AccountRestrictions\"\r\n                    ON \"AccountCounters\".\"account_id\" = \"AccountRestrictions\".\"account_id\"\r\n                    AND \"AccountCounters\".\"device_id\" = \"AccountRestrictions\".\"device_id\"";
            }

            return "SELECT COUNT(DISTINCT \"AccountCounters\".\"account_id\") AS \"account_count\"\r\n                FROM " + accountCounterSource + "\r\n                " + constraint + "";
        }
        #endregion
        #endregion
    }
}
