/*
 * Connects API callers, the accounting database, device model data and the task manager for job
 * accounting. Any request that has to reach a device, such as reading or writing account settings,
 * account lists, counters, management state or exports, becomes an immediate task through the
 * private CreateImmediateTask overloads. Those overloads all end in one that builds a
 * ScheduleTaskRequest and returns the task id, or null if scheduling fails. Task results come back
 * in two ways: through the database, which the *Result and view methods read, or through
 * HandleTempTaskFinished, which forwards account counter changes to the rule manager. Uploaded XML
 * files are parsed into value dictionaries keyed by numeric property ids, and the export helpers
 * read those same ids back when they turn accounts into Account objects. Folder and view calls
 * pass straight through to the accounting data access layer.
 */
namespace VELRITIX.Manager.JobAccounting.Services
{
    using VELRITIX.AccessDevice.AccountController.ModelHandling;
    using VELRITIX.DataAccess.Data.Abstract;
    using VELRITIX.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.Device.Filtter;
    using VELRITIX.Utility.DomainModel.JobAccounting;
    using VELRITIX.Utility.DomainModel.JobAccounting.Constants;
    using VELRITIX.Utility.DomainModel.JobAccounting.Data;
    using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
    using VELRITIX.Utility.DomainModel.JobAccounting.Params;
    using VELRITIX.Utility.DomainModel.JobAccounting.Properties;
    using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
    using VELRITIX.Utility.DomainModel.JobAccounting.Values;
    using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels;
    using VELRITIX.Utility.DomainModel.JobAccounting.ViewModels.Node;
    using VELRITIX.Worker.JobAccounting.Helper;
    using VELRITIX.Worker.JobAccounting.Helpers;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Common.Security;
    using OBROVIK.Utility.Communication.Clients.Abstract;
    using OBROVIK.Utility.Communication.Helpers;
    using OBROVIK.Utility.DomainModel.Event;
    using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
    using OBROVIK.Utility.DomainModel.Polling;
    using VELRITIX.Utility.DomainModel.RuleManager;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.FileStorage;
    using OBROVIK.Utility.Ioc;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml;
    using Operation = OBROVIK.Utility.DomainModel.TaskManager.Operation;

    public class JobAccountingService : IJobAccountingService
    {
        private readonly ILogger<JobAccountingService> logger;

        /// <summary>
        /// The root element an uploaded settings file must have. For any other root,
        /// LoadDeviceAccountingSettings raises no error and leaves the settings values unassigned,
        /// returning only the constraints.
        /// </summary>
        private const string SettingsRootName = "AccountingDeviceValue_v5.2";

        /// <summary>
        /// The root element LoadDeviceAccountingProperties requires. A file with any other root
        /// yields an empty account list and no logged error.
        /// </summary>
        private const string AccountsListRootName = "DeviceAccountsList_v5_2";

        /// <summary>
        /// Serves both as the container element name and as the name of each item inside it, so a
        /// media type list is MediaType elements nested under a MediaType element.
        /// </summary>
        private const string MediaTypeElement = "MediaType";

        /// <summary>
        /// Uses the same nesting rule as MediaTypeElement: item elements named MediaSize inside a
        /// MediaSize container.
        /// </summary>
        private const string MediaSizeElement = "MediaSize";

        /// <summary>
        /// The lazy fields are resolved from the IoC container on the first .Value access, not at
        /// construction. The taskClient field only reads temp operation results; scheduling
        /// resolves its own client instance in CreateImmediateTask.
        /// </summary>
        private readonly Lazy<IFileStorage> fileStorage = IoC.Instance().GetLazy<IFileStorage>();

        private readonly Lazy<IMsteConverter> converterManager = IoC.Instance().GetLazy<IMsteConverter>();

        private readonly Lazy<ITaskManagerClient> taskClient = IoC.Instance().GetLazy<ITaskManagerClient>();

        private readonly Lazy<IJobAccountingDataAccess> jobAccountDb = IoC.Instance().GetLazy<IJobAccountingDataAccess>();

        private readonly Lazy<IDeviceDataAccess> deviceDb = IoC.Instance().GetLazy<IDeviceDataAccess>();

        /// <summary>
        /// Set once by the constructor. Only HandleTempTaskFinished uses it, to report counter
        /// property changes for each device.
        /// </summary>
        private IRuleManagerClient ruleManagerClient;

        #region Attributes

        /// <summary>
        /// The order matters because ParsefaxPort uses the parsed port value as an index: 0, 1 and
        /// 2 map to Full, GrantedTo and RefusedTo. Reordering the array changes what an imported
        /// file means.
        /// </summary>
        private readonly string[] privilegeType = { faxPortRestrictions.Full.ToString(), faxPortRestrictions.GrantedTo.ToString(), faxPortRestrictions.RefusedTo.ToString() };

        #endregion Attributes

        #region Constructors

        public JobAccountingService(ILogger<JobAccountingService> logger, IRuleManagerClient ruleManagerClient)
        {
            this.logger = logger;
            this.ruleManagerClient = ruleManagerClient;
        }

        #endregion Constructors

        /// <summary>
        /// Returns true only when the event lists GetAccountList and the loop over its operations
        /// finishes. An event that deserializes to null, or one that lacks GetAccountList, returns
        /// false before anything is reported. Each operation with a non-blank target is reported to
        /// the rule manager once, with the counter data parsed from its JSON result, or with empty
        /// lists when no counter parameters are present.
        /// </summary>
        public async Task<bool> HandleTempTaskFinished(ApplicationEvent applicationEvent)
        {
            var deserializedTaskFinishedEvent = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(applicationEvent.EventArgs.Value);
            if (deserializedTaskFinishedEvent == null)
                return false;
            else if (deserializedTaskFinishedEvent.OperationTypes.Contains(OperationType.GetAccountList))
            {
                // Fetches the per-device operation details of the finished temp task. Each entry's
                // target is used as the device id for its report.
                var opResults = await taskClient.Value.GetTempOpDetails(deserializedTaskFinishedEvent.TaskId);
                foreach (var operation in opResults)
                {
                    if (operation == null || string.IsNullOrWhiteSpace(operation.target))
                        continue;

                    var deviceId = operation.target;

                    // These default to empty lists, so a device whose result carries no counter
                    // parameters is still reported, just with empty data.
                    List<PropertyChangedInfo>? propertyChangedInfoList = new List<PropertyChangedInfo>();
                    List<string>? accountIds = new List<string>();
                    List<string>? accountNames = new List<string>();
                    List<List<string>>? counterNames = new List<List<string>>();
                    List<List<string>>? counterValues = new List<List<string>>();
                    List<List<string>>? counterLimits = new List<List<string>>();
                    List<List<string>>? counterEnables = new List<List<string>>();
                    if (!string.IsNullOrWhiteSpace(operation.jsonResult))
                    {
                        try
                        {
                            var deserializedJsonResult = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(operation.jsonResult);
                            // A JSON result that deserializes to null returns false right away.
                            // Devices later in opResults are then not reported, while those
                            // already handled have been.
                            if (deserializedJsonResult == null)
                                return false;
                            else if (deserializedJsonResult.AdditionalParams != null
                                && deserializedJsonResult.AdditionalParams.TryGetValue(
                                    nameof(SubOperationType.AccountCountersAdditionalParams), out string? addparamJson))
                            {
                                // The counter data is a JSON object of strings stored under the
                                // AccountCountersAdditionalParams key. Each of its values is
                                // itself JSON and is deserialized again below.
                                var addParams = JsonConvert.DeserializeObject<Dictionary<string, string>>(addparamJson);
                                // Only accountId and accountName are checked. The other keys are
                                // read with the indexer, so a missing one throws
                                // KeyNotFoundException into the catch below, and the lists
                                // assigned before it keep their new values.
                                if (addParams != null && addParams.ContainsKey("accountId")
                                    && addParams.ContainsKey("accountName"))
                                {
                                    // A value holding the JSON literal null sets that list to
                                    // null. A null propertyChangedInfo list makes the device be
                                    // skipped below, while null in any other list is passed into
                                    // the event as is.
                                    propertyChangedInfoList = JsonConvert.DeserializeObject<List<PropertyChangedInfo>>(addParams["propertyChangedInfo"]);
                                    accountIds = JsonConvert.DeserializeObject<List<string>>(addParams["accountId"]);
                                    accountNames = JsonConvert.DeserializeObject<List<string>>(addParams["accountName"]);
                                    counterNames = JsonConvert.DeserializeObject<List<List<string>>>(addParams["accountCounterNames"]);
                                    counterValues = JsonConvert.DeserializeObject<List<List<string>>>(addParams["accountCounterValues"]);
                                    counterLimits = JsonConvert.DeserializeObject<List<List<string>>>(addParams["accountCounterLimits"]);
                                    counterEnables = JsonConvert.DeserializeObject<List<List<string>>>(addParams["accountCounterStatus"]);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A parse failure is only logged. The device is still reported, with
                            // the default lists or with whichever lists were filled before the
                            // exception.
                            logger.LogError(ex, $"HandleTempTaskFinished(). Exception caught while deserialization of the : {operation.jsonResult}");
                        }
                    }
                    // This is null only when propertyChangedInfo held JSON null, and such a device
                    // gets no event at all.
                    if (propertyChangedInfoList == null)
                        continue;
                    var propChangedEvent = new AccountCounterPropertyEvent
                    {
                        EventArgs = propertyChangedInfoList,
                        AccountId = accountIds,
                        AccountName = accountNames,
                        AccountCounterNames = counterNames,
                        AccountCounterValues = counterValues,
                        AccountCounterLimits = counterLimits,
                        AccountCounterStatus = counterEnables
                    };
                    // Each device is awaited in turn, so reports go out one at a time in opResults
                    // order. An exception from the client propagates out of the method, and later
                    // devices are not reported.
                    await ruleManagerClient.ReportAccountCounterPropertyChanged(deviceId, propChangedEvent);
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Gets a device-specific list of accounts in XML format, to be read and saved into this service via method StoreDeviceAccountSettings
        /// </summary>
        /// <param name="deviceId"> Id of the device </param>
        /// <param name="createdBy"> User that created the task </param>
        /// <returns> Id of the immediate task </returns>
        public async Task<int?> GetDeviceAccountSettings(string deviceId, string? createdBy)
        {
            // This is a read request, so the task is not persistent. A null return means
            // scheduling failed.
            return await CreateImmediateTask(deviceId, OperationType.GetAccounting, null, false, taskName: null, createdBy);
        }

        /// <summary>
        /// Gets a dictionary containing info of the dedicated device
        /// </summary>
        /// <param name="deviceId"> Id of the device </param>
        /// <returns> Dictionary<int, string> containing device info </returns>
        public Dictionary<int, string> GetDeviceAccountSettingsResult(string deviceId)
        {
            // The empty dictionary is the fallback when the database call throws. A null from the
            // data layer is returned unchanged.
            var deviceInfo = new Dictionary<int, string>();
            try
            {
                deviceInfo = jobAccountDb.Value.GetDeviceAccountSettings(deviceId);
            }
            catch (Exception ex)
            {
                logger.LogError($"GetDeviceAccountSettingsResult(): Exception while retrieving accountingDevice from database: {ex}");
            }
            return deviceInfo;
        }

        /// <summary>
        /// Gets overall list of all applicable settings, in order to create and send properly formatted confirm to UI
        /// </summary>
        /// <param name="deviceIds"> Id of the devices </param>
        /// <param name="isDeviceProperties"> If isDeviceProperties is false get settings common to all mfps. </param>
        /// <returns> DeviceAccountSettingsConstraints object to be sent to UI </returns>
        public DeviceAccountSettingsConstraints GetAccountingSettingsConstraints(string[] deviceIds, bool isDeviceProperties)
        {
            DeviceAccountSettingsConstraints deviceAccountSettingsConstraints = new DeviceAccountSettingsConstraints();
            Dictionary<DeviceAccountSettingsUISection, DeviceAccountSettingsSectionValues> deviceAccountSettingsProps = new Dictionary<DeviceAccountSettingsUISection, DeviceAccountSettingsSectionValues>();
            // Returns one filter-info entry per device found. A null result gives back a default
            // constraints object with no sections.
            var fullDeviceInfo = deviceDb.Value.GetFullDeviceFilterInfo(deviceIds.ToArray());
            if (fullDeviceInfo == null)
                return deviceAccountSettingsConstraints;
            AccountModel? accountModel = null;

            bool isFaxSupported = fullDeviceInfo?.Any(_ => _?.CapabilityParams?.IsSupportFax ?? false) ?? false; // this is for the Confirm dialog, where it can act on multiple devices
            bool isScannerSupported = fullDeviceInfo?.Any(_ => _?.CapabilityParams?.IsSupportScanner ?? false) ?? false; // this is for the Confirm dialog, where it can act on multiple devices
            // Only distinct model names are resolved. accountModel is overwritten on each
            // successful lookup and left alone when a lookup throws, so it ends as the result of
            // the last name whose lookup did not throw. With mixed models, every section below
            // comes from that one model.
            foreach (string modelName in fullDeviceInfo?.Select(_ => _.FilterInfo.GetResultModelName()).Distinct())
            {
                try
                {
                    accountModel = ModelHandler.GetModelHandler().GetAccountModelGroupHandler().GetAcconutModel(modelName);
                }
                catch (Exception ex)
                {
                    logger.LogError($"GetAccountingSettingsConstraints(): Device`s model name '{modelName}' wasn`t found. Exception:{ex}");
                    continue;
                }
            }
            // If no model resolved, the caller gets default constraints, and IsFaxSupported is
            // never set.
            if (accountModel == null)
                return deviceAccountSettingsConstraints;

            // The generator gets the flags as computed across all devices, so a single fax-capable
            // device among several is enough for isFaxSupported to be true.
            DeviceAccountSettingsProperties deviceAccountSettingsPropertyGenerator = new DeviceAccountSettingsProperties(accountModel, isFaxSupported, isScannerSupported, isDeviceProperties);

            try
            {
                // If generation throws, the empty dictionary created earlier is kept and the
                // constraints are still returned with the fax flag set.
                deviceAccountSettingsProps = deviceAccountSettingsPropertyGenerator.GetDeviceAccountSettingsProperties();
            }
            catch (Exception ex)
            {
                logger.LogError($"GetAccountingSettingsConstraints(): Error in getting device account settings properties. Exception:{ex}");
            }

            deviceAccountSettingsConstraints.IsFaxSupported = isFaxSupported;
            deviceAccountSettingsConstraints.SupportedSections = deviceAccountSettingsProps;

            return deviceAccountSettingsConstraints;
        }

        /// <summary>
        /// Sends confirm for saving a dedicated device account setting.
        /// All device settings are passed via parameter string[] taskParams, and are sent to the device from worker.
        /// </summary>
        /// <param name="taskParams"> The device ID and its new account settings, that are sent to device. </param>
        /// <returns> Id of the confirm task </returns>
        public async Task<int?> SetDeviceAccountSettings(SetDeviceAccountSettingsParams taskParams, string createdBy)
        {
            // Create settings task
            string taskParamsString = JsonHelpers.Serialize(taskParams.Values);
            // Logs LogProtector.Hash of the serialized values instead of the raw text, plus the
            // local start time to the millisecond.
            logger.LogDebug("SetDeviceAccountSettings(): taskParams - {0}, Start time - {1}", LogProtector.Hash(taskParamsString), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // Unlike the read requests, this task is persistent. The caller's task name is used
            // when it is non-empty; otherwise CreateImmediateTask names the task after the
            // operation type.
            var scheduledTaskId = await CreateImmediateTask(taskParams.DeviceId, OperationType.SetAccountingGenericProp, taskParamsString, persistent: true, taskParams.TaskName, createdBy);
            return scheduledTaskId;
        }

        /// <summary>
        /// Gets a list of file xmlAccountSettings as a parameter, and converts it to an object of type AccountsDeviceValue (read only once in endpoint ImportSettingsBtnClickAsync)
        /// </summary>
        /// <param name="deviceIds"> List of device ids </param>
        /// <param name="file"> File to be read </param>
        /// <returns> JobAccountingInfo object </returns>
        public JobAccountingInfo LoadDeviceAccountingSettings(string[] deviceIds, IFormFile file)
        {
            JobAccountingInfo result = new JobAccountingInfo();
            result.Settings = new SetDeviceAccountSettingsParams();

            // The constraints are computed before the file is touched and always with
            // isDeviceProperties false, so they are returned even when the file cannot be parsed.
            result.SettingsConstraints = this.GetAccountingSettingsConstraints(deviceIds, false);

            try
            {
                // Any XML or parse error inside this block jumps to the catch, which leaves
                // Settings.Values unassigned.
                Stream stream = file.OpenReadStream();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(stream);

                XmlElement? xmlRoot = xmlDocument.DocumentElement;
                // A different or missing root is not treated as an error. The method just returns
                // the constraints and empty settings.
                if (xmlRoot?.Name == SettingsRootName)
                {
                    AccountsDeviceValue accountsDeviceValue = new AccountsDeviceValue();
                    // Only element children are handled. Unknown names fall through the switch and
                    // are ignored, and a repeated element overwrites the earlier value.
                    foreach (XmlNode element in xmlRoot.ChildNodes)
                    {
                        XmlElement? child = element as XmlElement;
                        if (child != null)
                        {
                            switch (child.Name)
                            {
                                case "AccountModeMain":
                                    // Each scalar setting is a 'value' attribute that holds the
                                    // enum's integer. int.Parse throws FormatException on
                                    // non-numeric text, which abandons the whole file. An integer
                                    // with no matching enum member is still cast without error.
                                    accountsDeviceValue.AccountModeMain = (accountModesMain)int.Parse(GetAttributeValue(child));
                                    break;
                                case "ManagementType":
                                    accountsDeviceValue.ManagementType = (ManagementTypes)int.Parse(GetAttributeValue(child));
                                    break;
                                case "AccountMode":
                                    accountsDeviceValue.AccountMode = (accountModes)int.Parse(GetAttributeValue(child));
                                    break;
                                case "ErrorReport":
                                    accountsDeviceValue.ErrorReport = (errorReports)int.Parse(GetAttributeValue(child));
                                    break;
                                case "ErrorCancel":
                                    accountsDeviceValue.ErrorCancel = (errorCancels)int.Parse(GetAttributeValue(child));
                                    break;
                                case "PrintPermittion":
                                    accountsDeviceValue.PrintPermission = (printPermissions)int.Parse(GetAttributeValue(child));
                                    break;
                                case "BalancePattern":
                                    accountsDeviceValue.BalancePattern = (balancePatterns)int.Parse(GetAttributeValue(child));
                                    break;
                                case MediaTypeElement:
                                    // Collects the value attribute of each inner MediaType element
                                    // in document order and skips other inner nodes. An empty
                                    // container gives an empty list rather than null.
                                    List<string> mediatype = new List<string>();
                                    foreach (XmlNode childChild in child.ChildNodes)
                                    {
                                        if (childChild is XmlElement mediatypechild && mediatypechild.Name == MediaTypeElement)
                                        {
                                            mediatype.Add(GetAttributeValue(mediatypechild));
                                        }
                                    }

                                    accountsDeviceValue.MediaType = mediatype;
                                    break;
                                case MediaSizeElement:
                                    // Follows the same nesting rule as the media type list, with
                                    // inner MediaSize elements.
                                    List<string> mediasize = new List<string>();
                                    foreach (XmlNode childChild in child.ChildNodes)
                                    {
                                        if (childChild is XmlElement mediasizechild && mediasizechild.Name == MediaSizeElement)
                                        {
                                            mediasize.Add(GetAttributeValue(mediasizechild));
                                        }
                                    }

                                    accountsDeviceValue.MediaSize = mediasize;
                                    break;
                            }
                        }
                    }

                    // The conversion to UI values happens only after the whole file has been read,
                    // so a failure partway leaves Values unassigned rather than half filled.
                    result.Settings.Values = AccountUtilities.GetDeviceAccountSettingsUIValues(accountsDeviceValue);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "LoadDeviceAccountingSettings(). Failed to load file!");
            }

            return result;
        }

        /// <summary>
        /// Gets the ids of all managed devices from the database.
        /// </summary>
        /// <returns> Array of device IDs </returns>
        public string[] GetManagedDevices()
        {
            // Passes true, the same flag ManageDevices uses to fetch the managed list. The keys of
            // the returned dictionary are the device ids.
            var managedDevices = jobAccountDb.Value.GetDevicesManageList(true);
            // A null list is treated as an error and thrown, not returned as an empty array.
            if (managedDevices == null)
                throw new ArgumentNullException("GetManagedDevices(): Could not get list of managed devices.");

            return managedDevices.Keys.ToArray();
        }

        /// <summary>
        /// This methode gets list of devices which needs to be managed/unmanaged.
        /// </summary>
        /// <param name="taskParams">List of device ids and manage type. </param>
        /// <returns>Task Id</returns>
        public async Task<int?> ManageDevices(ManageDeviceParamsRequest taskParams, string createdBy)
        {
            // Collects only the requested devices that are not already in the target state, so the
            // task skips devices that would not change.
            List<string>? toSet = new List<string>();
            string actionList;
            // Example: a manage request for devices A and B, with A already managed, produces a
            // manage task for B alone.
            if (taskParams.ManageDeviceType == ManageDeviceType.Manage)
            {
                actionList = "manage";
                var managedAccounts = jobAccountDb.Value.GetDevicesManageList(true);
                foreach (var device in taskParams.DeviceIds)
                {
                    // A null list from the database counts as "not present", so in that case every
                    // requested device is added.
                    if (managedAccounts?.ContainsKey(device) is not true)
                        toSet.Add(device);
                }
                // If every requested device is already managed, no task is created and the caller
                // gets an ArgumentException whose message is a label key.
                if (toSet.Count < 1)
                    throw new ArgumentException("LBL_MSG_ERROR-ALREADY-MANAGE");
            }
            else
            {
                // Any type other than Manage takes this branch and checks against the list fetched
                // with false, passing the plain string dont_manage as the task parameter.
                actionList = "dont_manage";
                var unmanagedAccounts = jobAccountDb.Value.GetDevicesManageList(false);
                foreach (var device in taskParams.DeviceIds)
                {
                    if (unmanagedAccounts?.ContainsKey(device) is not true)
                        toSet.Add(device);
                }
                if (toSet.Count < 1)
                    throw new ArgumentException("LBL_MSG_ERROR-ALREADY-UNMANAGE");
            }

            OperationType operationtype = OperationType.AccountingMgmtType;

            // All filtered devices share one persistent task. actionList is the operation's raw
            // parameter string, not JSON.
            return await CreateImmediateTask(toSet, operationtype, actionList, true, taskParams.TaskName, createdBy);
        }

        /// <summary>
        /// This method reads the database, no immediate task is created.
        /// </summary>
        /// <param name="deviceId">Id of the device</param>
        /// <returns>true - if device is managed, false - if not</returns>
        public bool GetDeviceManagementStatus(string deviceId)
        {
            return jobAccountDb.Value.GetDeviceManagementStatus(deviceId);
        }

        /// <summary>
        /// Core method for getting managed devices accounts, that are inside the Core DB
        /// </summary>
        /// <param name="accountIds"> accounts IDs</param>
        /// <returns> Array of device IDs, as strings </returns>
        public string[]? GetManagedDevicesAccounts(string[] accountIds)
        {
            // Both empty input and no matches produce null, never an empty array, so callers must
            // check for null.
            if (accountIds == null || accountIds.Length == 0)
                return null;

            List<string> listAccountIds = new List<string>(accountIds);
            var managedDevices = jobAccountDb.Value.GetManagedDevicesAccounts(listAccountIds);

            if (managedDevices == null || !managedDevices.Any())
                return null;

            return managedDevices.ToArray();
        }

        public AccountViewModel GetView(int viewId)
        {
            return jobAccountDb.Value.GetView(viewId);
        }

        public IEnumerable<AccountViewListModel> GetViewList(bool isDefaultViewNeeded = false)
        {
            // Fetches the folder tree once and walks it recursively. The walk starts with folder
            // id 0, so the filter in GetViewListHelper never applies to views at root level.
            IEnumerable<Node> nodes = GetFolders();

            List<AccountViewListModel> viewList = new();
            GetViewListHelper(nodes, 0, isDefaultViewNeeded, viewList);
            return viewList;
        }

        public async Task<AccountPage> GetAccountsForFixedView(int viewId, GetAccountsParamsRequest request, string userLanguage)
        {
            AccountViewModel view = jobAccountDb.Value.GetView(viewId);
            // Every column of the view must have an entry in ColumnIdToDbNameMap, because
            // ConvertColumnsToDbNames uses the indexer and throws on an unknown column.
            List<string> columns = ConvertColumnsToDbNames(view.Columns.ToList());
            string sortColumn;
            // An unmapped sort column is not an error: an empty sort column name is passed on to
            // the data layer.
            if (!AccountUtilities.ColumnIdToDbNameMap.TryGetValue(request.SortColumn, out sortColumn))
            {
                sortColumn = String.Empty;
            }
            AccountPage accounts = jobAccountDb.Value.GetAccountsForFixedView(view, columns, sortColumn, request, userLanguage);
            return accounts;
        }

        public FolderModel GetFolder(int folderId)
        {
            return jobAccountDb.Value.GetFolder(folderId);
        }

        public IEnumerable<Node> GetFolders()
        {
            return jobAccountDb.Value.GetFolders();
        }

        /// <summary>
        /// The data layer takes the parent id first and the name second, the reverse of this
        /// method's order. The same holds for IsViewExist.
        /// </summary>
        public bool IsFolderExist(string name, int? parentFolderId)
        {
            return jobAccountDb.Value.IsFolderExists(parentFolderId, name);
        }

        public bool IsViewExist(string name, int? parentFolderId)
        {
            return jobAccountDb.Value.IsViewExists(parentFolderId, name);
        }

        public IEnumerable<string> GetViewAccountIds(int viewId)
        {
            AccountViewModel view = GetView(viewId);

            // A missing view gives null here rather than an empty sequence.
            if (view is null)
            {
                return null;
            }

            logger.LogDebug($"GetViewDeviceIds(): View with ID = '{viewId}' is {view.ViewType}");
            return jobAccountDb.Value.GetAccountIdsForView(view);
        }

        public IEnumerable<AccountSourceInfo> GetAllAccountsSourceInfo()
        {
            return jobAccountDb.Value.GetAllAccountsSourceInfo();
        }

        public IEnumerable<AccountSourceInfo> GetAccountSourceInfo(IEnumerable<string> accountIds)
        {
            return jobAccountDb.Value.GetAccountSourceInfo(accountIds.ToArray());
        }

        public int AddFolder(string name, int? parentFolder)
        {
            // A null parent skips the check and is passed on as is. A given parent id must exist,
            // or ArgumentException is thrown before anything is written.
            if (parentFolder != null)
            {
                if (!jobAccountDb.Value.FolderExist(parentFolder.Value))
                {
                    logger.LogDebug($"AddFolder(). Parentfolder id was not found");
                    throw new ArgumentException("Folder id was not found");
                }
            }

            return jobAccountDb.Value.AddFolder(name, parentFolder);
        }

        public bool RenameFolder(int folderId, string name)
        {
            return jobAccountDb.Value.RenameFolder(folderId, name);
        }

        public bool DeleteFolder(int folderId)
        {
            return jobAccountDb.Value.DeleteFolder(folderId);
        }

        public IEnumerable<AccountViewModel> GetViews(int folderId)
        {
            return jobAccountDb.Value.GetViews(folderId);
        }

        public int? AddView(AccountViewModel model, int folderId)
        {
            return jobAccountDb.Value.AddView(model, folderId);
        }

        public bool EditDynamicView(AccountViewModel model, int folderId)
        {
            return jobAccountDb.Value.EditDynamicView(model, folderId);
        }

        public bool EditFixedView(AccountViewModel model, int folderId)
        {
            return jobAccountDb.Value.EditFixedView(model, folderId);
        }

        public bool DeleteView(int viewId)
        {
            return jobAccountDb.Value.DeleteView(viewId);
        }

        public bool UpdateParentFolder(int folderId, int? parentFolderId, int position)
        {
            return jobAccountDb.Value.UpdateParentFolder(folderId, parentFolderId, position);
        }

        public bool UpdateParentFolderForView(int viewId, int? parentFolderId, int position)
        {
            return jobAccountDb.Value.UpdateParentFolderForView(viewId, parentFolderId, position);
        }

        public AccountPage GetAccounts(int viewId, GetAccountsParamsRequest request, string userLanguage)
        {
            var view = jobAccountDb.Value.GetView(viewId);
            // column priority: 1. the data from request; 2. view columns
            if (view?.Columns is null)
            {
                logger.LogWarning($"GetAccounts(): View with ID = '{viewId}' is not found.");
                return new AccountPage() { Rows = new List<AccountRow>(), TotalNumber = 0 };
            }
            // The request's columns win only when that list is non-empty; an empty list falls back
            // to the view's stored columns.
            List<AccountColumnsTypes> columns = !(request is null) && request.Columns.Any()
                ? request.Columns
                : view.Columns.ToList();

            List<string> dbColumns = ConvertColumnsToDbNames(columns);

            string sortColumn;
            if (!AccountUtilities.ColumnIdToDbNameMap.TryGetValue(request.SortColumn, out sortColumn))
            {
                sortColumn = String.Empty;
            }
            return jobAccountDb.Value.GetAccountsForView(view, dbColumns, sortColumn, request, userLanguage);
        }

        /// <summary>
        /// Gets a list of file xmlAccountProps as a parameter, and converts it to a list of objects of type AccountsProps (read only once in endpoint ImportAccountsPropAsync)
        /// </summary>
        /// <param name="deviceIds"> List of device ids </param>
        /// <param name="file"> File to be read </param>
        /// <returns> JobAccountingInfo object </returns>
        public JobAccountingInfo LoadDeviceAccountingProperties(string[] deviceIds, IFormFile file)
        {
            // The result carries only the parsed accounts. Because the list is assigned after the
            // catch, accounts completed before an error are kept.
            JobAccountingInfo result = new JobAccountingInfo();
            List<UiAccountProp> accountProps = new List<UiAccountProp>();

            try
            {
                Stream stream = file.OpenReadStream();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(stream);

                XmlElement? xmlRoot = xmlDocument.DocumentElement;
                if (xmlRoot?.Name == AccountsListRootName)
                {
                    // Each child of the root is one account. The inner foreach casts every child
                    // node of an account to XmlElement, so a comment or text node inside an
                    // account raises InvalidCastException and ends the import.
                    foreach (XmlNode account in xmlRoot.ChildNodes)
                    {
                        UiAccountProp accountProp = new UiAccountProp();
                        // Values are keyed by numeric property ids. Dictionary.Add throws on a
                        // repeated key, so an account with two elements of the same name ends the
                        // import at that point, and that account is dropped.
                        Dictionary<int, string> propertyValues = new Dictionary<int, string>();
                        foreach (XmlElement element in account)
                        {
                            (string value, string limit) parseData;
                            parseData.value = string.Empty;
                            parseData.limit = string.Empty;
                            switch (element.Name)
                            {
                                // The id is stored both on the object and under key 4353.
                                // AccountIdToList and AccountPropertiesToList later read that key
                                // back as the account id.
                                case "AccountID":
                                    accountProp.Id = GetAttributeValue(element);
                                    propertyValues.Add(4353, GetAttributeValue(element));
                                    break;
                                case "AccountName":
                                    propertyValues.Add(4354, GetAttributeValue(element));
                                    break;
                                case "PrintTotalR":
                                    // Counter elements hold text of the form value(limit). The
                                    // part before '(' becomes a balance limit name under one key,
                                    // and the part inside the parentheses becomes the limit under
                                    // the neighbouring key. Example: "5(300)" gives value "5",
                                    // which GetBalanceLimitEnum converts, and limit "300".
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    propertyValues.Add(5378, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5377, parseData.limit);
                                    break;
                                case "PrintFullColorR":
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    propertyValues.Add(5380, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5379, parseData.limit);
                                    break;
                                case "PrintSingleColorR":
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    propertyValues.Add(5382, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5381, parseData.limit);
                                    break;
                                case "CopyTotalR":
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    propertyValues.Add(5384, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5383, parseData.limit);
                                    break;
                                case "CopyFullColorR":
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    // Unlike the print entries, these two keys are not adjacent:
                                    // the enum goes to 5392 and the limit to 5385.
                                    propertyValues.Add(5392, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5385, parseData.limit);
                                    break;
                                case "CopySinglecolorR":
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    propertyValues.Add(5394, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5393, parseData.limit);
                                    break;
                                case "ScanTotalR":
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    propertyValues.Add(5396, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5395, parseData.limit);
                                    break;
                                case "ScanOtherR":
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    propertyValues.Add(5398, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5397, parseData.limit);
                                    break;
                                case "FAXTransmissionR":
                                    ParseDataString(GetAttributeValue(element), ref parseData);
                                    propertyValues.Add(5400, GetBalanceLimitEnum(parseData.value));
                                    propertyValues.Add(5399, parseData.limit);
                                    break;
                                case "FAXTransmissionPortR":
                                    // The fax port entry is a bare integer, not value(limit) text,
                                    // and is translated through privilegeType.
                                    propertyValues.Add(5408, ParsefaxPort(GetAttributeValue(element)));
                                    break;
                                default:
                                    break;
                            }
                        }

                        accountProp.Values = propertyValues;

                        accountProps.Add(accountProp);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "LoadDeviceAccountingProperties(). Failed to load file!");
            }

            result.Accounts = accountProps;

            return result;
        }

        /// <summary>
        /// Gets a device-specific list of accounts in XML format, to be read and saved into this service via method StoreDeviceAccountsList
        /// </summary>
        /// <param name="deviceId"> Id of the device </param>
        /// <param name="createdBy"> User that created the scheduled task </param>
        /// <returns> Id of the immediate task </returns>
        public async Task<int?> GetDeviceAccountsList(string deviceId, string? createdBy)
        {
            // This is a read request, so the task is not persistent. The list ends up in the
            // database, and GetDeviceAccountsListResult reads it from there.
            var scheduledTaskId = await CreateImmediateTask(deviceId, OperationType.GetAccountList, null, persistent: false, taskName: null, createdBy);
            return scheduledTaskId;
        }

        /// <summary>
        /// Gets the list of accounts of the dedicated device
        /// </summary>
        /// <param name="deviceId"> Id of the device </param>
        /// <returns> List of device accounts </returns>
        public List<DeviceAccount> GetDeviceAccountsListResult(string deviceId)
        {
            // Falls back to an empty list when the database throws. A null from the data layer
            // passes through unchanged.
            var deviceInfo = new List<DeviceAccount>();
            try
            {
                deviceInfo = jobAccountDb.Value.GetDeviceAccountsList(deviceId);
            }
            catch (Exception ex)
            {
                logger.LogError($"GetDeviceAccountsListResult(): Exception while retrieving device accounts from database: {ex}");
            }
            return deviceInfo;
        }

        /// <summary>
        /// Gets overall list of all applicable account properties, in order to create and send properly formatted confirm to UI
        /// </summary>
        /// <param name="deviceIds"> Id of the device </param>
        /// <returns> DeviceAccountPropertiesConstraints object to be sent to UI </returns>
        public DeviceAccountPropertiesConstraints GetAccountPropertiesConstraints(string[] deviceIds, bool isDeviceProperties, string language)
        {
            DeviceAccountPropertiesConstraints deviceAccountPropertiesConstraints = new DeviceAccountPropertiesConstraints();
            Dictionary<DeviceAccountPropertiesUISection, DeviceAccountPropertySectionValues> deviceAccountPropProps = new Dictionary<DeviceAccountPropertiesUISection, DeviceAccountPropertySectionValues>();
            // deviceIds must be non-empty, because the balance pattern below is read from
            // deviceIds[0]. If no devices are found, default constraints are returned.
            var fullDeviceInfo = deviceDb.Value.GetFullDeviceFilterInfo(deviceIds.ToArray());
            if (fullDeviceInfo == null)
                return deviceAccountPropertiesConstraints;

            // Based on BalancePattern we can have 3 types of accounts
            balancePatterns balancePattern = jobAccountDb.Value.GetBalancePattern(deviceIds[0]); // we can only assume that balance pattern from first device is the same for all devices in different models (it means that only one type of applicable properties exists for this data).

            AccountModel accountModel = null;

            bool isFaxSupported = fullDeviceInfo?.Any(_device => _device?.CapabilityParams?.IsSupportFax ?? false) ?? false;
            bool isScannerSupported = fullDeviceInfo?.Any(_device => _device?.CapabilityParams?.IsSupportScanner ?? false) ?? false;

            // Only the static pattern sets this flag; every other balance pattern passes false to
            // the generator.
            bool isStaticBalanceType = balancePattern.Equals(balancePatterns.BalancePattern_Static);

            // Follows the same rule as GetAccountingSettingsConstraints: the last model whose
            // lookup did not throw drives every section, even when several distinct models were
            // selected.
            foreach (string modelName in fullDeviceInfo?.Select(_ => _.FilterInfo.GetResultModelName()).Distinct())
            {
                try
                {
                    accountModel = ModelHandler.GetModelHandler().GetAccountModelGroupHandler().GetAcconutModel(modelName);
                }
                catch (Exception ex)
                {
                    logger.LogError($"GetAccountPropertiesConstraints(): Device`s model name '{modelName}' wasn`t found. Exception:{ex}");
                    continue;
                }
            }
            if (accountModel == null)
                return deviceAccountPropertiesConstraints;

            // Unlike the settings generator, this one also receives the balance type and the
            // user's language.
            DeviceAccountProperties deviceAccountPropertyGenerator = new DeviceAccountProperties(accountModel, isDeviceProperties, isStaticBalanceType, isFaxSupported, isScannerSupported, language);

            try
            {
                // If generation throws, the empty section dictionary is kept and the constraints
                // are still returned with the fax flag set.
                deviceAccountPropProps = deviceAccountPropertyGenerator.GetDeviceAccountProperties();
            }
            catch (Exception ex)
            {
                logger.LogError($"GetAccountPropertiesConstraints(): Error in getting device account settings properties. Exception:{ex}");
            }

            deviceAccountPropertiesConstraints.IsFaxSupported = isFaxSupported;
            deviceAccountPropertiesConstraints.SupportedSections = deviceAccountPropProps;

            return deviceAccountPropertiesConstraints;
        }

        /// <summary>
        /// Creates an immediate task for creating/editing/removing accounts.
        /// Based on request info param. Method suppose to be used from API layer since it also creates the directory.
        /// </summary>
        /// <param name="taskParams"> Task params (ID of device to Add/Edit/Remove). </param>
        /// <param name="type"> Operation type. </param>
        /// <returns> Id of the finished task. </returns>
        public async Task<int?> CreateDeviceAccountsTask(DeviceAccountsParams taskParams, OperationType type, string createdBy)
        {
            // The whole params object, device id and task name included, is serialized as the
            // operation parameters. The type argument alone selects which operation runs.
            string accountparams = JsonHelpers.Serialize(taskParams);

            return await CreateImmediateTask(taskParams.DeviceId, type, accountparams, true, taskParams.TaskName, createdBy);
        }

        public List<DeviceAccountBase> GetOtherAccountsListResult(string deviceId, List<string> ownAccounts)
        {
            return jobAccountDb.Value.GetAccountsFromOtherDevices(deviceId, ownAccounts);
        }

        /// <summary>
        /// Creates an immediate task that resets the counters of the given accounts on the given devices.
        /// </summary>
        /// <param name="taskParams"> The device IDs and the accounts whose counters are reset. </param>
        /// <returns> Id of the immediate task </returns>
        public async Task<int?> ResetCounters(ResetCountersParamsRequest taskParams, string createdBy)
        {
            OperationType opertaion = OperationType.ResetCounter;
            List<AccountModel> accountModel = null;

            // A null lookup result throws. Devices simply missing from a non-null result
            // contribute no model.
            var fullDeviceInfo = deviceDb.Value.GetFullDeviceFilterInfo(taskParams.DeviceIds);
            if (fullDeviceInfo == null)
                throw new ArgumentNullException("ResetCounters(): Could not find deviceInfo.");

            accountModel = new List<AccountModel>();
            // Every distinct model name that resolves is added; failed lookups are logged and
            // skipped, so the list can end up empty.
            foreach (string modelName in fullDeviceInfo?.Select(_ => _.FilterInfo.GetResultModelName()).Distinct())
            {
                try
                {
                    accountModel.Add(ModelHandler.GetModelHandler().GetAccountModelGroupHandler().GetAcconutModel(modelName));
                }
                catch (Exception ex)
                {
                    logger.LogError($"ResetCounters(): Device's model name '{modelName}' wasn't found. Exception:{ex}");
                    continue;
                }
            }
            if (accountModel == null)
                throw new ArgumentNullException("ResetCounters(). Could not find accountModel.");

            // Produces one flag per requested device, in DeviceIds order, set when that device's
            // balance pattern is static. Example: devices A (static) and B (any other pattern)
            // give [true, false].
            var isStaticBalanceType = taskParams.DeviceIds.Select(device => jobAccountDb.Value.GetBalancePattern(device)).ToList().Select(_ => _.Equals(balancePatterns.BalancePattern_Static)).ToList();

            List<DeviceAccountProperties> deviceAccountPropertiesList = null;
            // Each pass replaces the list, so what remains is built from the last model in
            // accountModel, with one DeviceAccountProperties per device flag. If no model
            // resolved, the list stays null and the exception below is thrown.
            foreach (var model in accountModel)
            {
                deviceAccountPropertiesList = isStaticBalanceType.Select(_ => new DeviceAccountProperties(model, taskParams.IsDeviceProperties, _)).ToList();
            }
            if (deviceAccountPropertiesList == null)
                throw new ArgumentNullException("ResetCounters(). Could not find deviceAccountProperties.");

            List<AccountsValue> accountsValues = new List<AccountsValue>();
            foreach (var account in taskParams.Accounts)
            {
                // The Other account is sent once as a bare AccountsValue carrying only its id,
                // whatever the device count.
                if (account.Id == "Other")
                {
                    accountsValues.Add(new AccountsValue { AccountID = account.Id });
                }
                else
                {
                    // Every other account gets one translated value per properties entry. Example:
                    // two devices and accounts [A, Other] give three values, two for A and one for
                    // Other.
                    foreach (var deviceAccountProperty in deviceAccountPropertiesList)
                    {
                        accountsValues.Add(deviceAccountProperty.GetAccountsValue(account));
                    }
                }
            }

            // The confirm payload carries the UI accounts exactly as sent, next to the translated
            // device values.
            string confirmJson = JsonHelpers.Serialize(new DeviceAccountValues { UiValues = taskParams.Accounts, DeviceValues = accountsValues });

            // One persistent task targets all requested devices.
            return await CreateImmediateTask(taskParams.DeviceIds, opertaion, confirmJson, true, taskParams.TaskName, createdBy);
        }

        public decimal GetWarningLevel()
        {
            return jobAccountDb.Value.GetWarningLevel();
        }

        /// <summary>
        /// Only WarningLevel80 (0.8) and WarningLevel60 (0.6) are accepted; null or any other level returns false
        /// and stores nothing.
        /// </summary>
        public bool UpdateWarningLevel(WarningLevel? warningLevel)
        {
            decimal warningLevelRatio;

            switch (warningLevel)
            {
                case WarningLevel.WarningLevel80:
                    {
                        warningLevelRatio = 0.8m;
                        break;
                    }
                case WarningLevel.WarningLevel60:
                    {
                        warningLevelRatio = 0.6m;
                        break;
                    }
                default:
                    {
                        return false;
                    }
            }
            // The ratio is what gets stored, so the database holds 0.8 or 0.6, not the enum value.
            return jobAccountDb.Value.UpdateWarningLevel(warningLevelRatio);
        }

        #region Export/Import

        public async Task<int?> ExportAccountPropertiesTask(DeviceAccountsParams exportInfo, string fileType, string? createdBy)
        {
            // Returns null without creating a task when the info is null or produces no accounts.
            if (exportInfo == null)
                return null;

            // The accounts are built from the export device's model and balance pattern, with the
            // Other account left out.
            var accounts = AccountPropertiesToList(exportInfo);
            if (accounts == null || accounts.Count == 0)
                return null;

            ExportAccountsPropertiesParams exportProperties = new ExportAccountsPropertiesParams
            {
                Accounts = accounts,
                FileType = fileType
            };

            // This and the other exports go through the Operation overload of CreateImmediateTask,
            // so the task is not persistent.
            Operation operation = new Operation
            {
                Type = OperationType.AccountCountersGenericPropExport,
                Parameters = JsonConvert.SerializeObject(exportProperties)
            };
            return await CreateImmediateTask(exportInfo.DeviceId, operation, exportInfo.TaskName, createdBy);
        }

        public async Task<int?> ExportAccountIDTask(DeviceAccountsParams exportInfo, string? createdBy)
        {
            if (exportInfo == null)
                return null;

            // Only ids and names are exported; accounts missing either key, and the Other account,
            // are dropped.
            var accounts = AccountIdToList(exportInfo);
            if (accounts == null || accounts.Count == 0)
                return null;

            Operation operation = new Operation
            {
                Type = OperationType.AccountIDExport,
                Parameters = JsonConvert.SerializeObject(accounts)
            };
            return await CreateImmediateTask(exportInfo.DeviceId, operation, exportInfo.TaskName, createdBy);
        }

        public async Task<int?> ExportAccountCountersTask(DeviceAccountsParams exportInfo, string fileType, string language, string? createdBy)
        {
            if (exportInfo == null)
                return null;

            // The counter data is built by AccountPropertiesToAccount, whose full field set
            // includes the level, PS, duplex and combine counters.
            var accounts = AccountDataToList(exportInfo, OperationType.AccountCountersGetExport);
            // An unknown device or an empty model name makes AccountDataToList return null, which
            // ends here with null and no task.
            if (accounts == null || accounts.AccountsCounters == null || accounts.AccountsCounters.Count == 0)
                return null;

            ExportAccountsParams exportData = new ExportAccountsParams
            {
                Data = accounts,
                FileType = fileType,
                Language = language
            };

            Operation operation = new Operation
            {
                Type = OperationType.AccountCountersGetExport,
                Parameters = JsonConvert.SerializeObject(exportData)
            };
            return await CreateImmediateTask(exportInfo.DeviceId, operation, exportInfo.TaskName, createdBy);
        }

        public async Task<int?> ExportAccountInformationTask(DeviceAccountsParams exportInfo, string fileType, string language, string? createdBy)
        {
            if (exportInfo == null)
                return null;

            // Uses the reduced field set from PropertiesToAccount_new.
            var accounts = AccountDataToList(exportInfo, OperationType.AccountInformationExport);
            if (accounts == null || accounts.AccountsCounters == null || accounts.AccountsCounters.Count == 0)
                return null;

            ExportAccountsParams exportData = new ExportAccountsParams
            {
                Data = accounts,
                FileType = fileType,
                Language = language
            };

            Operation operation = new Operation
            {
                Type = OperationType.AccountInformationExport,
                Parameters = JsonConvert.SerializeObject(exportData)
            };
            return await CreateImmediateTask(exportInfo.DeviceId, operation, exportInfo.TaskName, createdBy);
        }

        public async Task<Stream?> DownloadFile(int taskId)
        {
            // The result file id is read from the ResultFileId sub-result of the temp operation.
            // An empty value means the task produced no file.
            string fileId = await taskClient.Value.GetResultForTempOperation(taskId, SubOperationType.ResultFileId);
            if (string.IsNullOrEmpty(fileId))
            {
                logger.LogError($"DownloadFile(): Operation failed to succeed for task id: {taskId}.");
                return null;
            }

            // A missing file in storage is logged and returned as null, just like a missing id.
            var file = await fileStorage.Value.RetrieveFile(fileId);
            if (file == null)
            {
                logger.LogError($"DownloadFile(): Failed to retrieve file. File id is: {fileId}.");
                return null;
            }

            // Only the stream is returned; the rest of the retrieved file object is dropped.
            return file.FileStream;
        }

        /// <summary>
        /// Exports empty template of the XML file format containing accounts to import (based on the type of operation for device which are selected from UI)
        /// </summary>
        /// <param name="exportInfo"> Contains IDs of devices and account properties that will be put into the template </param>
        /// <returns> Stream of template file, to be shown in the Export dialog </returns>
        public Stream ExportAccountsTemplate(DeviceAccountsParams exportInfo)
        {
            if (exportInfo == null)
            {
                logger.LogError($"ExportAccountsTemplate(): Export info param is null.");
                return null;
            }

            // Uses the same account building as the properties export, so the template is built
            // from exportInfo's accounts and values, without the Other account.
            List<Account> accounts = AccountPropertiesToList(exportInfo);

            if (accounts == null || accounts.Count == 0)
            {
                logger.LogError($"ExportAccountsTemplate(): List does not contain accounts to parse.");
                return null;
            }

            // The conversion runs here, synchronously, rather than through a task as the other
            // exports do.
            var stream = converterManager.Value.ExportPropertiesAsXml(accounts);

            if (stream == null)
            {
                logger.LogError($"ExportAccountsTemplate(): Converter failed to parse account properties.");
                return null;
            }

            return stream;
        }

        /// <summary>
        /// Exports empty template of the XML file format containing accounts settings to import (based on the type of operation for device which are selected from UI)
        /// </summary>
        /// <param name="exportInfo"> Contains IDs of devices and account properties that will be put into the template </param>
        /// <returns> Stream of template file, to be shown in the Export dialog </returns>
        public Stream ExportSettingsTemplate(SetDeviceAccountSettingsParams exportInfo)
        {
            if (exportInfo == null
                || exportInfo.Values == null
                || exportInfo.Values.Count == 0)
            {
                logger.LogError($"ExportSettingsTemplate(): List does not contain settings to parse.");
                return null;
            }

            // The device id is passed to the converter along with the setting values.
            var stream = converterManager.Value.ExportSettings(exportInfo.Values, exportInfo.DeviceId);

            if (stream == null)
            {
                logger.LogError($"ExportSettingsTemplate(): Converter failed to parse account settings.");
                return null;
            }

            return stream;
        }

        public string GetAccountNameById(string accountId)
        {
            return jobAccountDb.Value.GetAccountNameById(accountId);
        }

        #endregion Export/Import

        public async Task<int?> CreateManageAccountDevicesTask(SetAccountsDeviceParamsRequest requestInfo, string createdBy)
        {
            if (requestInfo == null)
            {
                logger.LogError($"CreateManageAccountDevicesTask(): Failed creating immediate task, requestInfo is null.");
                return null;
            }

            // Added and removed devices are merged into one target list, added ones first.
            // Duplicates are not removed, and both lists must be non-null because Count is read
            // directly.
            List<string> devices = new List<string>();

            if (requestInfo.AddDevices.Count > 0)
            {
                foreach (var device in requestInfo.AddDevices)
                {
                    devices.Add(device.Id);
                }
            }

            if (requestInfo.RemoveDevices.Count > 0)
            {
                foreach (var device in requestInfo.RemoveDevices)
                {
                    devices.Add(device.Id);
                }
            }

            // The add/remove split is carried only in this serialized request; the task targets
            // are one undifferentiated list.
            string setAccountDevicesParams = JsonHelpers.Serialize(requestInfo);
            return await this.CreateImmediateTask(devices, OperationType.SetManageAccountDevices, setAccountDevicesParams, true, requestInfo.TaskName, createdBy);
        }

        #region Methods

        /// <summary>
        /// Walks the folder tree depth first and appends views in the order it meets them. Views
        /// directly inside folder 1 are skipped, except view 1 when isDefaultViewNeeded is true;
        /// views in every other folder, and at root level, are listed. Example: folder 1 holding
        /// views 1 and 2 lists only view 1, and only when the flag is set.
        /// </summary>
        private void GetViewListHelper(IEnumerable<Node> nodes, int currentFolderId, bool isDefaultViewNeeded, List<AccountViewListModel> viewList)
        {
            foreach (var node in nodes)
            {
                if (node is ViewNode)
                {
                    if (currentFolderId == 1 && (node.Id != 1 || isDefaultViewNeeded == false))
                    {
                        continue;
                    }

                    // Each listed view costs one view lookup plus one account id query. The count
                    // is of distinct ids.
                    AccountViewModel view = GetView(node.Id);
                    viewList.Add(new AccountViewListModel
                    {
                        ViewId = view.Id.ToString(),
                        Name = view.Name,
                        AccountCount = GetViewAccountIds((int)view.Id).Distinct().Count()
                    });
                }
                else if (node is FolderNode)
                {
                    GetViewListHelper(((FolderNode)node).Nodes, node.Id, isDefaultViewNeeded, viewList);
                }
            }
        }

        /// <summary>
        /// Wraps the single device id in a list and delegates with the same arguments.
        /// </summary>
        private async Task<int?> CreateImmediateTask(string deviceId, OperationType type, string? contextParam = null, bool persistent = true, string? taskName = null, string? createdBy = null)
        {
            List<string> deviceIds = new List<string>
        {
            deviceId
        };

            var scheduledTaskId = await CreateImmediateTask(deviceIds, type, contextParam, persistent, taskName, createdBy);
            return scheduledTaskId;
        }

        /// <summary>
        /// Builds one immediate task with a single operation aimed at every given device and
        /// returns the task manager's id. Any exception from scheduling is logged and turned into
        /// null, so a null from the public methods above can mean the request was never scheduled.
        /// </summary>
        private async Task<int?> CreateImmediateTask(IEnumerable<string> deviceIds, OperationType type, string? contextParam = null, bool persistent = true, string? taskName = null, string? createdBy = null)
        {
            ScheduleTaskRequest? scheduleTaskRequest = null;
            // Evaluation is deferred until ToList below. Each id becomes a device-type target,
            // with no de-duplication.
            IEnumerable<OperationTarget> targets = deviceIds.Select(_ => new OperationTarget { Target = _, TargetType = TargetType.Device });
            OperationType opertaion = type;
            Operation operation = new Operation()
            {
                Type = opertaion,
                Parameters = contextParam
            };

            scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = string.IsNullOrEmpty(taskName) ? opertaion.ToString() : taskName,
                CreatedBy = createdBy,
                Persistent = persistent,
                TaskType = TaskType.Immediate,
                Schedule = TaskTrigger.ScheduleFixedDate,
                Retries = 0,
                Operations = new List<Operation> { operation },
                Targets = targets.ToList()
            };

            // Resolved from the container on every call, separately from the lazy taskClient
            // field.
            ITaskManagerClient taskClient = IoC.Instance().Get<ITaskManagerClient>();

            try
            {
                int scheduledTaskId = await taskClient.ScheduleTask(scheduleTaskRequest);
                return scheduledTaskId;
            }
            catch (Exception ex)
            {
                logger.LogError($"CreateImmediateTask(): Failed creating immediate task, ex: {ex}");
                return null;
            }
        }

        private async Task<int?> CreateImmediateTask(string deviceId, Operation operation, string? taskName, string? createdBy)
        {
            // Always passes persistent false, whatever the operation type.
            return await CreateImmediateTask(deviceId, operation.Type, operation.Parameters, false, taskName, createdBy);
        }

        #endregion Methods

        #region Helpers

        private static string GetAttributeValue(XmlElement element)
        {
            // Reads the 'value' attribute. On an element without it, the indexer returns null and
            // the .Value access throws, which the loading methods' catch blocks handle.
            return element.Attributes["value"].Value;
        }

        private static string GetBalanceLimitEnum(string value)
        {
            // Enum.TryParse accepts member names and numeric strings. Both NotSupported and
            // unparsable text become an empty string, and that empty string is what the value
            // dictionary then stores.
            if (!Enum.TryParse(value, out balanceLimits limit) || limit == balanceLimits.NotSupported)
            {
                return string.Empty;
            }

            return limit.ToString();
        }

        private string ParsefaxPort(string value)
        {
            // Returns an empty string for -1 and for non-numeric text; 0 to 2 index privilegeType.
            // Example: "1" gives GrantedTo.
            if (!int.TryParse(value, out int valueFax) || valueFax == -1)
            {
                return string.Empty;
            }

            return privilegeType[valueFax];
        }

        /// <summary>
        /// Splits value(limit) text at the first '('. The limit length drops the '(' and one
        /// trailing character, which expects the text to end with ')'. Example: "ABC(12)" has '('
        /// at index 3, giving value "ABC" and limit Substring(4, 2) = "12". Text without '(' leaves
        /// both fields as they were.
        /// </summary>
        private static void ParseDataString(string data, ref (string value, string limit) parseData)
        {
            var index = data.IndexOf('(');
            if (index != -1)
            {
                parseData.value = data.Substring(0, index);
                parseData.limit = data.Substring(index + 1, data.Length - index - 2);
            }
        }

        /// <summary>
        /// Returns null both when the property id is missing and when its text is not a whole
        /// number. Example: "1200" gives 1200, while "1,200" or "" gives null.
        /// </summary>
        private static long? GetAccountDataValue(int counterId, ref UiAccountHolder accountData)
        {
            long? result = default;

            string valueTemp;
            if (accountData.UiAccount.Values.TryGetValue(counterId, out valueTemp))
            {
                result = long.TryParse(valueTemp, out long valueTemplLong)
                    ? valueTemplLong
                    : null;
            }

            return result;
        }

        /// <summary>
        /// Same logic as the first overload; the separate holder type is what makes the compiler
        /// pick this one.
        /// </summary>
        private static long? GetAccountDataValue(int counterId, ref BasicUiAccountHolder accountData)
        {
            long? result = default;

            string valueTemp;
            if (accountData.UiAccount.Values.TryGetValue(counterId, out valueTemp))
            {
                result = long.TryParse(valueTemp, out long valueTemplLong)
                    ? valueTemplLong
                    : null;
            }

            return result;
        }

        /// <summary>
        /// Maps each column in order. An unmapped column throws KeyNotFoundException from the
        /// dictionary indexer.
        /// </summary>
        private static List<String> ConvertColumnsToDbNames(IEnumerable<AccountColumnsTypes> enumColumns)
        {
            List<string> dbColumns = new();

            foreach (var item in enumColumns)
            {
                dbColumns.Add(AccountUtilities.ColumnIdToDbNameMap[item]);
            }
            return dbColumns;
        }

        /// <summary>
        /// Builds export-ready Account objects for one device. It resolves the device's account
        /// model and balance pattern, then turns each UI account into an AccountsValue and then an
        /// Account. It returns null for missing input, an unknown device or an unresolved model.
        /// </summary>
        private List<Account> AccountPropertiesToList(DeviceAccountsParams exportInfo)
        {
            if (exportInfo == null)
            {
                logger.LogError($"AccountPropertiesToList(): Export info data is null.");
                return null;
            }

            if (exportInfo.DeviceId == null)
            {
                logger.LogError($"AccountPropertiesToList(): Device Id is null.");
                return null;
            }

            var fullDeviceInfo = deviceDb.Value.GetFullDeviceFilterInfo(new string[] { exportInfo.DeviceId });
            if (fullDeviceInfo == null)
            {
                logger.LogError($"AccountPropertiesToList(): Could not find deviceInfo for device id: {exportInfo.DeviceId}");
                return null;
            }

            AccountModel accountModel = null;

            // We only have one device id here, because export is only allowed for one selected device
            foreach (string modelName in fullDeviceInfo?.Select(_ => _.FilterInfo.GetResultModelName()).Distinct())
            {
                try
                {
                    accountModel = ModelHandler.GetModelHandler().GetAccountModelGroupHandler().GetAcconutModel(modelName);
                }
                catch (Exception ex)
                {
                    logger.LogError($"AccountPropertiesToList(): Device`s model name '{modelName}' wasn`t found. Exception:{ex}");
                    continue;
                }
            }
            if (accountModel == null)
            {
                logger.LogError($"AccountPropertiesToList(). Could not find accountModel for device id: {LogProtector.Hash(exportInfo.DeviceId)}");
                return null;
            }

            // Based on BalancePattern we can have 3 types of accounts
            balancePatterns balancePattern = jobAccountDb.Value.GetBalancePattern(exportInfo.DeviceId); // we can only assume that balance pattern from first device is the same for all devices in different models (it means that only one type of applicable properties exists for this data).

            // The flags for AccountUtilities.GetAccount come from the resolved model, and the
            // warning level is the stored global ratio.
            var isMfp = accountModel?.IsMFP ?? false;
            var isNxGenerationDevice = accountModel?.DeviceGeneration == AccountModel.DeviceGenerations.Nx_Generation;
            var caption = accountModel?.Caption ?? false;
            var isStaticBalanceType = balancePattern.Equals(balancePatterns.BalancePattern_Static);
            var warningLevel = jobAccountDb.Value.GetWarningLevel();

            DeviceAccountProperties deviceAccountProperties = new DeviceAccountProperties(accountModel, exportInfo.IsDeviceProperties, isStaticBalanceType);

            List<Account> accounts = new List<Account>();

            foreach (var accountProp in exportInfo.Accounts)
            {
                // Key 4353 is where the import stores the account id. An account without that key
                // gets a null id and is not skipped.
                accountProp.Values.TryGetValue(4353, out string accountId);

                if (accountId == "Other") // Accounts Others, skip it.
                    continue;

                // First we make a translation from accountProps to accountValues
                AccountsValue accountValues = deviceAccountProperties.GetAccountsValue(accountProp);

                // Then we convert them to account
                Account account = AccountUtilities.GetAccount(exportInfo.DeviceId, accountValues, null, isStaticBalanceType, isMfp, isNxGenerationDevice, caption, warningLevel);

                accounts.Add(account);
            }

            return accounts;
        }

        private List<Account> AccountIdToList(DeviceAccountsParams exportInfo)
        {
            // Keeps only accounts that have both key 4353 and key 4354 and whose id is not Other.
            // exportInfo and its Accounts must be non-null.
            List<Account> result = new List<Account>();
            foreach (var accountProp in exportInfo.Accounts)
            {
                Account account = new Account();
                if (accountProp.Values.TryGetValue(4353, out string accountId)
                    && accountProp.Values.TryGetValue(4354, out string accountName)
                    && accountId != "Other") // Accounts Others, skip it.
                {
                    account.AccountID = accountId;
                    account.AccountName = accountName;
                    result.Add(account);
                }
            }
            return result;
        }

        private AccountingDevice AccountDataToList(DeviceAccountsParams exportInfo, OperationType type)
        {
            // Looks up the device's adaptor parameters rather than its filter info; the model name
            // derived from them must be non-empty.
            var deviceInfo = deviceDb.Value.GetDeviceAdaptorParams(exportInfo.DeviceId);
            if (deviceInfo == null)
            {
                logger.LogError($"AccountingDataToList(): Operation for \"{type}\" could not find deviceInfo for device id: \"{exportInfo.DeviceId}.\"");
                return null;
            }

            string modelName = deviceInfo.GetModelName();

            if (string.IsNullOrEmpty(modelName))
            {
                logger.LogError($"AccountingDataToList(): Operation for \"{type}\" has invalid model name: \"{modelName}\" for device id: \"{exportInfo.DeviceId}.\"");
                return null;
            }

            AccountingDevice accountingData = new AccountingDevice();
            // Copies the device identity fields onto the export header before the accounts are
            // added.
            accountingData.ModelName = deviceInfo.ModelName;
            accountingData.IPAddress = deviceInfo.IpAddress;
            accountingData.HostName = deviceInfo.HostName;

            switch (type)
            {
                case OperationType.AccountCountersGetExport:
                    {
                        // Accounts are appended in request order. Unlike the properties export,
                        // this path does not skip the Other account.
                        foreach (var accountProp in exportInfo.Accounts)
                        {
                            var account = AccountPropertiesToAccount(accountProp);
                            accountingData.AccountsCounters.Add(account);
                        }
                        break;
                    }
                case OperationType.AccountInformationExport:
                    {
                        foreach (var accountProp in exportInfo.Accounts)
                        {
                            var account = PropertiesToAccount_new(accountProp);
                            accountingData.AccountsCounters.Add(account);
                        }
                        break;
                    }
                default:
                    {
                        // Any other type gets an empty counters list, which the export callers
                        // treat as nothing to export.
                        accountingData.AccountsCounters = new List<Account>();
                        break;
                    }
            }

            return accountingData;
        }

        /// <summary>
        /// Reads each counter by its numeric property id; absent or non-numeric counters become
        /// null. The fax transmission time stays text and defaults to "000h00m00s" when absent.
        /// Updated is the local time of the conversion.
        /// </summary>
        private Account AccountPropertiesToAccount(UiAccountProp props)
        {
            UiAccountHolder accountData;
            accountData.UiAccount = props;

            string accountId, accountName, accountJobFilterDate;

            return new Account
            {
                AccountID = accountData.UiAccount.Values.TryGetValue(4353, out accountId) ? accountId : null,
                AccountName = accountData.UiAccount.Values.TryGetValue(4354, out accountName) ? accountName : null,
                PrintTotal = GetAccountDataValue(4609, ref accountData),
                CopyTotal = GetAccountDataValue(4613, ref accountData),
                ScanTotal = GetAccountDataValue(4624, ref accountData),
                PrintFullColor = GetAccountDataValue(4610, ref accountData),
                PrintFullColorLevel1 = GetAccountDataValue(4630, ref accountData),
                PrintFullColorLevel2 = GetAccountDataValue(4631, ref accountData),
                PrintFullColorLevel3 = GetAccountDataValue(4632, ref accountData),
                PrintSingleColor = GetAccountDataValue(4611, ref accountData),
                PrintMonoColor = GetAccountDataValue(4612, ref accountData),
                CopyFullColor = GetAccountDataValue(4614, ref accountData),
                CopyFullColorLevel1 = GetAccountDataValue(4633, ref accountData),
                CopyFullColorLevel2 = GetAccountDataValue(4640, ref accountData),
                CopyFullColorLevel3 = GetAccountDataValue(4641, ref accountData),
                CopySingleColor = GetAccountDataValue(4615, ref accountData),
                CopyMonoColor = GetAccountDataValue(4616, ref accountData),
                FAXReceive = GetAccountDataValue(4617, ref accountData),
                ScanCopy = GetAccountDataValue(4625, ref accountData),
                ScanFAX = GetAccountDataValue(4626, ref accountData),
                ScanOther = GetAccountDataValue(4627, ref accountData),
                FAXTransmissionPages = GetAccountDataValue(4628, ref accountData),
                FAXTransmissionR = accountData.UiAccount.Values.TryGetValue(4629, out accountJobFilterDate) ? accountJobFilterDate : "000h00m00s",
                PS1 = GetAccountDataValue(5121, ref accountData),
                PS2 = GetAccountDataValue(5122, ref accountData),
                PS3 = GetAccountDataValue(5123, ref accountData),
                PS4 = GetAccountDataValue(5124, ref accountData),
                PS5 = GetAccountDataValue(5125, ref accountData),
                PSOTHER = GetAccountDataValue(5126, ref accountData),
                Duplex1Sided = GetAccountDataValue(4865, ref accountData),
                Duplex2Sided = GetAccountDataValue(4866, ref accountData),
                Combine2In1 = GetAccountDataValue(4868, ref accountData),
                Combine4In1 = GetAccountDataValue(4869, ref accountData),
                CombineNone = GetAccountDataValue(4867, ref accountData),
                Updated = DateTime.Now
            };
        }

        /// <summary>
        /// Same mapping as AccountPropertiesToAccount with a reduced field set: the level, PS,
        /// duplex and combine fields are left unset.
        /// </summary>
        private Account PropertiesToAccount_new(UiAccountProp props)
        {
            BasicUiAccountHolder accountData;
            accountData.UiAccount = props;

            string accountId, accountName, accountJobFilterDate;

            return new Account
            {
                AccountID = accountData.UiAccount.Values.TryGetValue(4353, out accountId) ? accountId : null,
                AccountName = accountData.UiAccount.Values.TryGetValue(4354, out accountName) ? accountName : null,
                PrintTotal = GetAccountDataValue(4609, ref accountData),
                CopyTotal = GetAccountDataValue(4613, ref accountData),
                ScanTotal = GetAccountDataValue(4624, ref accountData),
                PrintFullColor = GetAccountDataValue(4610, ref accountData),
                PrintSingleColor = GetAccountDataValue(4611, ref accountData),
                PrintMonoColor = GetAccountDataValue(4612, ref accountData),
                CopyFullColor = GetAccountDataValue(4614, ref accountData),
                CopySingleColor = GetAccountDataValue(4615, ref accountData),
                CopyMonoColor = GetAccountDataValue(4616, ref accountData),
                FAXReceive = GetAccountDataValue(4617, ref accountData),
                ScanCopy = GetAccountDataValue(4625, ref accountData),
                ScanFAX = GetAccountDataValue(4626, ref accountData),
                ScanOther = GetAccountDataValue(4627, ref accountData),
                FAXTransmissionPages = GetAccountDataValue(4628, ref accountData),
                FAXTransmissionR = accountData.UiAccount.Values.TryGetValue(4629, out accountJobFilterDate) ? accountJobFilterDate : "000h00m00s",
                Updated = DateTime.Now
            };
        }

        #endregion Helpers

        /// <summary>
        /// A thin wrapper passed by ref so GetAccountDataValue can reach the account's values. It
        /// pairs with the first overload.
        /// </summary>
        private struct UiAccountHolder
        {
            public UiAccountProp UiAccount;
        }

        /// <summary>
        /// Same shape as UiAccountHolder, but a distinct type, so PropertiesToAccount_new binds to
        /// the second overload.
        /// </summary>
        private struct BasicUiAccountHolder
        {
            public UiAccountProp UiAccount;
        }
    }
}
