/*
 * Bridges a device's account controller, the job accounting database and file storage.
 * Device-facing methods unlock the controller's security, read or write accounts or settings,
 * sometimes on tasks that are started and then awaited at once, then relock and mirror the results
 * into the database. Failures are logged and reported through the ref statusInfo instead of being
 * thrown. Export methods turn accounts, counters or information into XML or CSV streams through
 * the converter, store them, and return a file-download result that carries the stored file's
 * identifier. The result builders turn operation parameters and one shared status reason into
 * localized sub-results, one per property.
 */
namespace VELRITIX.Worker.JobAccounting.Services;

using System.Globalization;

using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Email.Abstract;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Worker.Base.Models;

using System.IO;

using VELRITIX.Service.Device.Filters.ExtenstionService;

using OBROVIK.Utility.Ioc;

using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using OBROVIK.Utility.DomainModel.Service;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.AccessDevice.AccountController.ModelHandling;
using VELRITIX.AccessDevice.AccountController;
using VELRITIX.AccessDevice.AccountController.Exceptions;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.Worker.JobAccounting.Helpers;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;

/// <summary>
/// The JobAccounting worker service.
/// </summary>
public class JobAccountingWorkerService : WorkerServiceExtension, IJobAccountingWorkerService
{
    /// <summary>
    /// Each dependency is a Lazy taken from the IoC container, so it is resolved on first access to
    /// Value rather than when the service is built.
    /// </summary>
    private readonly Lazy<ILocalizer> localizer = IoC.Instance().GetLazy<ILocalizer>();

    private readonly Lazy<ILogger<JobAccountingWorkerService>> logger = IoC.Instance().GetLazy<ILogger<JobAccountingWorkerService>>();

    /// <summary>
    /// Database access used to mirror device state and to read accounts, device accounts and the
    /// warning level.
    /// </summary>
    private readonly Lazy<IJobAccountingDataAccess> jobAccounting = IoC.Instance().GetLazy<IJobAccountingDataAccess>();

    /// <summary>
    /// Converter that turns account data into XML or CSV streams for the export methods.
    /// </summary>
    private readonly Lazy<IMsteConverter> msteConverter = IoC.Instance().GetLazy<IMsteConverter>();

    /// <summary>
    /// Storage that receives the exported streams and returns an identifier for later download.
    /// </summary>
    private readonly Lazy<IFileStorage> fileStorage = IoC.Instance().GetLazy<IFileStorage>();

    /// <summary>
    /// The xml file type of the generated file.
    /// </summary>
    private const string xml = "xml";

    /// <summary>
    /// The csv file type of the generated file.
    /// </summary>
    private const string csv = "csv";

    /// <summary>
    /// The Subtype of the generated file, the account properties file of Get Account Properties operation
    /// </summary>
    private const string fileNameProperties = "export_account_properties";

    /// <summary>
    /// The Subtype of the generated file, the account IDs of Get Account Properties operation
    /// </summary>
    private const string fileNameIds = "export_account_ids";

    /// <summary>
    /// The Subtype of the generated file, the account Counters of Get Account Properties operation
    /// </summary>
    private const string fileNameCounters = "export_account_counters";

    /// <summary>
    /// The Subtype of the generated file, the account Information of Get Account Properties operation
    /// </summary>
    private const string fileNameInformation = "export_account_information";

    /// <summary>
    /// The account id property key.
    /// </summary>
    private const int accountIdProperty = 4353;

    /// <summary>
    /// Get the device account settings.
    /// </summary>
    public AccountsDeviceValue GetDeviceAccountSettings(string deviceId, IAccountController controller,ref OperationStatusInfo statusInfo)
    {
        try
        {
            // The unlock happens before both tasks start, so the model query and the settings read
            // both run against an unlocked controller.
            controller.UnlockSecurity();
            AccountsDeviceValue? values = null;
            AccountModel? accountModel = null;

            // The two tasks run at the same time against the same controller. Both are awaited
            // before the relock, so neither can still be running when security is locked again.
            var actionUnlock = new Task(() => { accountModel = controller.GetModelInfo(); });
            var actionExec = new Task(() => { values = controller.GetDeviceAccountSettings(); });

            actionUnlock.Start();
            actionExec.Start();

            // Wait rethrows any exception from inside a task wrapped in an AggregateException,
            // which reaches the general catch below.
            actionUnlock.Wait();
            actionExec.Wait();

            // The relock comes before the null checks, so the early returns below leave the device
            // locked.
            controller.LockSecurity();

            // A missing model is checked first and takes precedence. If both the model and the
            // values are missing, the status is DeviceUnsupported, not UnkownError.
            if (accountModel is null)
            {
                statusInfo = OperationStatusInfo.DeviceUnsupported;
                return null;
            }

            if (values is null)
            {
                statusInfo = OperationStatusInfo.UnkownError;
                return null;
            }

            // True only when the generation is XEROX and the model is also an MFP. A XEROX model
            // that is not an MFP gives false.
            var isXEROX = accountModel.DeviceGeneration == AccountModel.DeviceGenerations.XEROX && accountModel.IsMFP;

            // Save to database
            this.jobAccounting.Value.RefreshDeviceAccountSettings(deviceId, isXEROX, values);

            // On success statusInfo is left as the caller set it.
            return values;
        }
        catch (AccountControllerException ex)
        {
            // Relocks on failure as well. If the exception came after the relock above,
            // LockSecurity runs a second time.
            controller.LockSecurity();

            this.logger.Value.LogError($"GetDeviceAccountSettings(): Exception caught during getting device account settings. Exception: {ex}");

            statusInfo = ex.StatusInfo;
            // Exceptions yield an empty, non-null value, while the two missing-data checks above
            // yield null, so callers see different results for the two kinds of failure.
            return new AccountsDeviceValue();
        }
        catch (Exception ex)
        {
            controller.LockSecurity();

            this.logger.Value.LogError($"GetDeviceAccountSettings(): Exception caught during getting device account settings. Exception: {ex}");

            statusInfo = OperationStatusInfo.UnkownError;
            return new AccountsDeviceValue();
        }
    }

    /// <summary>
    /// Set the device account settings.
    /// </summary>
    public void SetDeviceAccountSettings(string deviceId, AccountsDeviceValue values, IAccountController controller, ref OperationStatusInfo statusInfo)
    {
        try
        {
            // Both the unlock and the edit run inside the task. If UnlockSecurity returns false,
            // the edit is skipped and statusInfo is left unchanged.
            var actionExec = new Task(() =>
            {
                if (controller.UnlockSecurity())
                {
                    controller.EditDeviceAccountSettings(values);
                }
            });

            // The task is started and awaited at once, so the call runs synchronously from the
            // caller's point of view.
            actionExec.Start();
            actionExec.Wait();

            return;
        }
        catch (AccountControllerException ex)
        {
            this.logger.Value.LogError($"SetDeviceAccountSettings(): Exception caught during setting values for device account settings. Exception: {ex}");

            statusInfo = ex.StatusInfo;
            return;
        }
        catch (Exception ex)
        {
            this.logger.Value.LogError($"SetDeviceAccountSettings(): Exception caught during setting values for device account settings. Exception: {ex}");

            statusInfo = OperationStatusInfo.UnkownError;
            return;
        }
        finally
        {
            // Runs on every path, including the path where the unlock returned false and nothing
            // was edited.
            controller.LockSecurity();
        }
    }

    /// <summary>
    /// Manage the device by changing isManaged to 1.
    /// </summary>
    public void ManageDevice(string deviceId, ref OperationStatusInfo statusInfo)
    {
        try
        {
            // Sets the managed flag in the database only. The device itself is not contacted.
            this.jobAccounting.Value.UpdateDeviceManage(deviceId, true);

            this.logger.Value.LogDebug("ManageDevice(): Success set manage to 1 for device " + LogProtector.Hash(deviceId));
        }
        catch (Exception ex)
        {
            this.logger.Value.LogError($"ManageDevice(): Exception caught on trying to manage device {LogProtector.Hash(deviceId)}. Exception: {ex}");
            // statusInfo is written only on failure, so a successful call keeps the caller's
            // value.
            statusInfo = OperationStatusInfo.UnkownError;
        }
    }

    /// <summary>
    /// Stop to manage the device by deleting the device.
    /// </summary>
    public bool DontManageDevice(string deviceId, ref OperationStatusInfo statusInfo)
    {
        try
        {
            // The delete result is the method's result. A fresh record is inserted only after a
            // successful delete, which in effect resets the device's accounting data.
            bool isSuccess = this.jobAccounting.Value.DeleteAccountDevice(deviceId);

            this.logger.Value.LogDebug($"DontManageDevice(): Result: {isSuccess} in deleting account device: {LogProtector.Hash(deviceId)}");

            if (isSuccess)
            {
                // If this insert throws, the catch below returns false even though the delete
                // already succeeded.
                this.jobAccounting.Value.InsertAccountDevice(deviceId);
                this.logger.Value.LogDebug("DontManageDevice(): Re-add account device: " + LogProtector.Hash(deviceId));
            }

            return isSuccess;
        }
        catch (Exception ex)
        {
            this.logger.Value.LogError($"DontManageDevice(): Exception caught on dont manage device {LogProtector.Hash(deviceId)}. Exception: {ex}");
            statusInfo = OperationStatusInfo.UnkownError;
            return false;
        }
    }

    /// <summary>
    /// Get the device account list.
    /// </summary>
    public AccountsListValue GetDeviceAccountList(string deviceId, AccountsDeviceValue accountsDeviceValue, IAccountController controller, ref OperationStatusInfo statusInfo)
    {
        try
        {
            AccountsListValue? values = null;
            AccountModel? accountModel = null;

            // Unlike GetDeviceAccountSettings, the unlock runs inside the exec task, in parallel
            // with the model query.
            var actionUnlock = new Task(() => { accountModel = controller.GetModelInfo(); });
            var actionExec = new Task(() =>
            {
                // If the unlock fails, values stay null and the method returns null with
                // UnkownError after relocking.
                if (controller.UnlockSecurity())
                {
                    values = controller.GetAccountList();
                }
            });

            actionUnlock.Start();
            actionExec.Start();

            actionUnlock.Wait();
            actionExec.Wait();

            controller.LockSecurity();

            if (accountModel is null)
            {
                statusInfo = OperationStatusInfo.DeviceUnsupported;
                return null;
            }

            if (values is null)
            {
                statusInfo = OperationStatusInfo.UnkownError;
                return null;
            }

            // The null-conditional operators never change the outcome here, because accountModel
            // has already been checked for null.
            var isMFP = accountModel?.IsMFP ?? false;
            // Depends only on the generation, unlike the MFP-qualified flag in
            // GetDeviceAccountSettings.
            var isPrinter = accountModel?.DeviceGeneration == AccountModel.DeviceGenerations.XEROX;
            var hasCaption = accountModel?.Caption ?? false;
            // False when no settings were passed in. It is true only when the device's balance
            // pattern is Yes.
            var balancePattern = accountsDeviceValue is not null && accountsDeviceValue.BalancePattern == balancePatterns.Yes;
            // The warning level comes from the database, not from the device, and is passed on
            // with the list.
            var warningLevel = this.jobAccounting.Value.GetWarningLevel();

            // When the database refresh fails, the device list read above is discarded and an
            // empty list is returned with UnkownError.
            if (!this.jobAccounting.Value.RefreshDeviceAccountList(deviceId, values, balancePattern, isMFP, isPrinter, hasCaption, warningLevel))
            {
                statusInfo = OperationStatusInfo.UnkownError;
                return new AccountsListValue();
            }

            return values;
        }
        catch (AccountControllerException ex)
        {
            controller.LockSecurity();

            this.logger.Value.LogError($"GetDeviceAccountList(): Exception caught during getting device account list. Exception: {ex}");

            statusInfo = ex.StatusInfo;
            return new AccountsListValue();
        }
        catch (Exception ex)
        {
            controller.LockSecurity();

            this.logger.Value.LogError($"GetDeviceAccountList(): Exception caught during getting device account list. Exception: {ex}");

            statusInfo = OperationStatusInfo.UnkownError;
            return new AccountsListValue();
        }
    }

    /// <summary>
    /// Process device accounts.
    /// </summary>
    public void ProcessDeviceAccounts(OperationType type, IEnumerable<AccountsValue> values, IAccountController controller, ref OperationStatusInfo statusInfo)
    {
        try
        {
            // The input is copied once so that each branch can pass an array built from the same
            // snapshot.
            List<AccountsValue> accountsValues = new List<AccountsValue>(values);

            // When the unlock returns false, nothing is sent and statusInfo is left unchanged. The
            // finally block still relocks.
            if (controller.UnlockSecurity())
            {
                // Operation types other than the account create, update and delete do nothing but
                // unlock and relock the device.
                if (type == OperationType.CreateDeviceAccountOperation)
                {
                    controller.AddAccounts(accountsValues.ToArray());
                }
                else if (type == OperationType.UpdateDeviceAccountOperation)
                {
                    controller.EditAccounts(accountsValues.ToArray());
                }
                else if (type == OperationType.DeleteDeviceAccountOperation)
                {
                    controller.RemoveAccounts(accountsValues.ToArray());
                }
            }
        }
        catch (AccountControllerException ex)
        {
            this.logger.Value.LogError($"ProcessDeviceAccounts(): Exception caught during setting values for device account settings. Exception: {ex}");

            statusInfo = ex.StatusInfo;
            return;
        }
        catch (Exception ex)
        {
            this.logger.Value.LogError($"ProcessDeviceAccounts(): Exception caught during setting values for device account settings. Exception: {ex}");

            statusInfo = OperationStatusInfo.UnkownError;
            return;
        }
        finally
        {
            controller.LockSecurity();
        }
    }

    /// <summary>
    /// Process multiset device accounts.
    /// </summary>
    public void ProcessMultisetDeviceAccounts(MergePreference mergePreference, IEnumerable<AccountsValue> values, IAccountController controller, ref OperationStatusInfo statusInfo)
    {
        try
        {
            // As in ProcessDeviceAccounts, the input is copied once, and every call below works
            // from this list.
            List<AccountsValue> accountsValues = new List<AccountsValue>(values);

            if (controller.UnlockSecurity())
            {
                if (mergePreference == MergePreference.FullOverwrite)
                {
                    this.logger.Value.LogDebug("ProcessMultisetDeviceAccounts(). FullOverwrite - removing all accounts.");
                    // Everything is removed before anything is added. If AddAccounts then throws,
                    // the device is left with its accounts already removed.
                    controller.RemoveAllAccounts();

                    this.logger.Value.LogDebug($"ProcessMultisetDeviceAccounts(). FullOverwrite - adding new {accountsValues.Count} accounts.");
                    controller.AddAccounts(accountsValues.ToArray());
                }
                else if (mergePreference == MergePreference.SmartMerge)
                {
                    // The device's current list is read once, before any edits, and each incoming
                    // id is checked against that snapshot.
                    var accounts = controller.GetAccountList().Accounts;
                    var newAccounts = new List<AccountsValue>();

                    // For example, if the device holds A and B and the input holds B and C, then B
                    // is edited, C is added in one batch, and A stays as it is. An id repeated in
                    // the input is edited or queued once for each time it appears.
                    foreach (var item in accountsValues)
                    {
                        // Account id exists -> edit all values from accounts table, only account id is the same between the two tables.
                        if (accounts.Find(n => n.AccountID == item.AccountID) is not null)
                        {
                            this.logger.Value.LogDebug("ProcessMultisetDeviceAccounts(). SmartMerge - account id: " + item.AccountID + " exists. Editing properties.");

                            controller.EditAccount(item);
                        }
                        else
                        {
                            this.logger.Value.LogDebug("ProcessMultisetDeviceAccounts(). SmartMerge - account id: " + item.AccountID + " does not exist. Will add later.");
                            newAccounts.Add(item);
                        }
                    }

                    // A single AddAccounts call is made only when at least one id is new, so a
                    // merge that finds every id skips the add.
                    if (newAccounts.Any())
                    {
                        this.logger.Value.LogDebug($"ProcessMultisetDeviceAccounts(). SmartMerge - adding new {newAccounts.Count} non-existing accounts.");
                        controller.AddAccounts(newAccounts.ToArray());
                    }
                }
            }
            else
            {
                // This method, unlike ProcessDeviceAccounts, reports a failed unlock as
                // DeviceBusy. A merge preference other than the two handled above does nothing,
                // without any status.
                statusInfo = OperationStatusInfo.DeviceBusy;
            }
        }
        catch (AccountControllerException ex)
        {
            this.logger.Value.LogError($"ProcessMultisetDeviceAccounts(): Exception caught during setting values for device account settings. Exception: {ex}");

            statusInfo = ex.StatusInfo;
            return;
        }
        catch (Exception ex)
        {
            this.logger.Value.LogError($"ProcessMultisetDeviceAccounts(): Exception caught during setting values for device account settings. Exception: {ex}");

            statusInfo = OperationStatusInfo.UnkownError;
            return;
        }
        finally
        {
            controller.LockSecurity();
        }
    }

    /// <summary>
    /// Get accounts id list.
    /// </summary>
    /// <param name="deviceId">The device id.</param>
    public IEnumerable<Account> GetAccountsList(string deviceId)
    {
        // Reads from the database only. The device is not contacted.
        return this.jobAccounting.Value.GetAccountsList(deviceId);
    }

    /// <summary>
    /// Generate the file account properties and store it in the service.
    /// </summary>
    /// <param name="accountsList">List of Account from database.</param>
    /// <param name="fileType">The file type as string.</param>
    public OperationExecutionResult GeneratePropertiesFile(List<Account> accountsList, string fileType)
    {
        Stream? stream = null;
        // The comparison is exact and case-sensitive. Any value other than "xml" or "csv" leaves
        // the stream null and ends in the error result below.
        if (fileType == xml)
        {
            stream = this.msteConverter.Value.ExportPropertiesAsXml(accountsList);
        }
        else if (fileType == csv)
        {
            stream = this.msteConverter.Value.ExportPropertiesAsCsv(accountsList);
        }

        if (stream == null)
        {
            this.logger.Value.LogError("GeneratePropertiesFile(): Converter failed to parse account properties. Target file type: \"" + fileType + "\".");
            return TaskResultHelper.GetUnknownError();
        }

        // The stream goes to storage inside the descriptor. The friendly name joins the subtype
        // and the file type, for example "export_account_properties.csv".
        var taskFile = this.fileStorage.Value.StoreFile(
            new FileDescriptor
            {
                FileStream = stream,
                FileType = FileType.ReportService,
                FriendlyFileName = fileNameProperties + "." + fileType,
            });

        // Reading Result blocks until storage finishes. A failure there is not caught in this
        // method.
        var result = taskFile.Result;
        return TaskResultHelper.GetOkResult(SubOperationType.FileDownload, result.UniqueFileIdentifier);
    }

    /// <summary>
    /// Generate the file account ids and store it in the service.
    /// </summary>
    /// <param name="accountIds">List of Account from database.</param>
    public OperationExecutionResult GenerateAccountsFile(List<Account> accountIds)
    {
        // Account ids are always exported as CSV, whatever format the other exports use.
        Stream? stream = this.msteConverter.Value.ExportAccountsAsCsv(accountIds);

        if (stream == null)
        {
            this.logger.Value.LogError("GenerateAccountsFile(): Converter failed to parse account id's.");
            return TaskResultHelper.GetUnknownError();
        }

        // The friendly name is fixed as "export_account_ids.csv".
        var taskFile = this.fileStorage.Value.StoreFile(
            new FileDescriptor
            {
                FileStream = stream,
                FileType = FileType.ReportService,
                FriendlyFileName = fileNameIds + "." + csv,
            });

        var result = taskFile.Result;
        return TaskResultHelper.GetOkResult(SubOperationType.FileDownload, result.UniqueFileIdentifier);
    }

    /// <summary>
    /// Generate the file account counters and store it in the service.
    /// </summary>
    /// <param name="counters">List of AccountingDevice from database.</param>
    /// <param name="fileType">The file type as string.</param>
    /// <param name="language">Target language of service localizer.</param>
    public OperationExecutionResult GenerateCountersFile(AccountingDevice counters, string fileType, string language)
    {
        Stream? stream = null;

        // The localizer for the requested language labels the exported counters. If it cannot be
        // created, the localizer for the current culture is tried instead.
        var localizer = this.localizer.Value.Get(language);

        if (localizer == null)
        {
            this.logger.Value.LogWarning("GenerateCountersFile(): Target language: \"" + language + "\" failed to initialize the localizer.");
            // The fallback's result is passed to the converter as it is, without a further null
            // check.
            localizer = this.localizer.Value.Get(CultureInfo.CurrentCulture.Name);
        }

        if (fileType == xml)
        {
            // The format selection, error path and storage steps match GeneratePropertiesFile.
            // Only the converter call and the file-name subtype differ.
            stream = this.msteConverter.Value.ExportCountersAsXml(counters, localizer);
        }
        else if (fileType == csv)
        {
            stream = this.msteConverter.Value.ExportCountersAsCsv(counters, localizer);
        }

        if (stream == null)
        {
            this.logger.Value.LogError("GenerateCountersFile(): Converter failed to parse account counters. Target file type: \"" + fileType + "\".");
            return TaskResultHelper.GetUnknownError();
        }

        var taskFile = this.fileStorage.Value.StoreFile(
            new FileDescriptor
            {
                FileStream = stream,
                FileType = FileType.ReportService,
                FriendlyFileName = fileNameCounters + "." + fileType,
            });

        var result = taskFile.Result;
        return TaskResultHelper.GetOkResult(SubOperationType.FileDownload, result.UniqueFileIdentifier);
    }

    /// <summary>
    /// Generate the file account information and store it in the service.
    /// </summary>
    /// <param name="information">List of AccountingDevice from database.</param>
    /// <param name="fileType">The file type as string.</param>
    /// <param name="language">Target language of service localizer.</param>
    public OperationExecutionResult GenerateInformationFile(AccountingDevice information, string fileType, string language)
    {
        Stream? stream = null;

        // The localizer fallback works as it does in GenerateCountersFile: the requested language
        // first, then the current culture.
        var localizer = this.localizer.Value.Get(language);

        if (localizer == null)
        {
            this.logger.Value.LogWarning("GenerateInformationFile(): Target language: \"" + language + "\" failed to initialize the localizer.");
            localizer = this.localizer.Value.Get(CultureInfo.CurrentCulture.Name);
        }

        if (fileType == xml)
        {
            stream = this.msteConverter.Value.ExportInformationAsXml(information, localizer);
        }
        else if (fileType == csv)
        {
            stream = this.msteConverter.Value.ExportInformationAsCsv(information, localizer);
        }

        if (stream == null)
        {
            this.logger.Value.LogError("GenerateInformationFile(): Converter failed to parse account information. Target file type: \"" + fileType + "\".");
            return TaskResultHelper.GetUnknownError();
        }

        // The friendly name is "export_account_information" plus the requested type, for example
        // "export_account_information.xml".
        var taskFile = this.fileStorage.Value.StoreFile(
            new FileDescriptor
            {
                FileStream = stream,
                FileType = FileType.ReportService,
                FriendlyFileName = fileNameInformation + "." + fileType,
            });

        var result = taskFile.Result;
        return TaskResultHelper.GetOkResult(SubOperationType.FileDownload, result.UniqueFileIdentifier);
    }

    /// <summary>
    /// Get the detailed results of an operation.
    /// </summary>
    /// <param name="type">The operation type.</param>
    /// <param name="parameters">The operation parameters.</param>
    /// <param name="reason">The operation reason.</param>
    /// <param name="status">The operation status.</param>
    public OperationDetailedJSONResult GetOperationResult(OperationType type, string parameters, OperationStatusInfo reason, OperationStatus status)
    {
        // Only SetSettings and ManageDevice produce detailed results. Every other type, and every
        // case that breaks out below, returns an empty result.
        switch (type)
        {
            case OperationType.SetSettings:

                if (!string.IsNullOrEmpty(parameters))
                {
                    // Malformed JSON makes DeserializeObject throw, and nothing in this method
                    // catches it. Null or empty parameters skip parsing and give an empty result.
                    var deserialized = JsonConvert.DeserializeObject<DeviceAccountingSettingsValues>(parameters);

                    if (deserialized is not null)
                    {
                        return SetDeviceAccountSettingsResults(deserialized, reason);
                    }
                }

                break;

            // The parameter string is not parsed here. An exact "manage" gives Manage, and any
            // other non-empty text gives Unmanage.
            case OperationType.ManageDevice:
                if (!string.IsNullOrEmpty(parameters))
                {
                    return new OperationDetailedJSONResult
                    {
                        SubOperation = new List<SubOperationDetailedJSONResult>
                        {
                            new SubOperationDetailedJSONResult
                            {
                                // A single sub-result with an empty name and value records only
                                // the kind of change and its outcome.
                                Name = string.Empty,
                                Value = string.Empty,
                                Type = parameters.Equals("manage") ? SubOperationType.Manage : SubOperationType.Unmanage,
                                Reason = reason,
                                Result = reason == OperationStatusInfo.Ok ? OperationStatus.Success : OperationStatus.Error,
                            }
                        },
                    };
                }

                break;
        }

        return new OperationDetailedJSONResult();
    }

    /// <summary>
    /// Get list of detaled operation results.
    /// </summary>
    public OperationDetailedJSONResult SetDeviceAccountSettingsResults(DeviceAccountingSettingsValues values, OperationStatusInfo reason)
    {
        // A missing payload or missing UI values give an empty result instead of throwing.
        if (values == null || values.UiValues == null)
        {
            return new OperationDetailedJSONResult();
        }

        var list = new List<SubOperationDetailedJSONResult>();

        // One sub-result is produced for each UI value, and all of them share the same reason and
        // outcome.
        foreach (var value in values.UiValues)
        {
            // The key ranges are inclusive. For example, 515 maps to Counter, 10260 to Limitation
            // and 776 to Security. A key outside every range, such as 774, falls through to
            // Counter.
            var subTypeOperation = (uint)value.Key switch
            {
                var it when it >= 513 && it <= 519 => SubOperationType.SetSettingsCounter,

                var it when it >= 10251 && it <= 10265 => SubOperationType.SetSettingsLimitation,

                var it when it >= 769 && it <= 773 => SubOperationType.SetSettingsGeneral,

                var it when it >= 775 && it <= 777 => SubOperationType.SetSettingsSecurity,

                _ => SubOperationType.SetSettingsCounter,
            };

            // The label key is built from the property key, for example
            // LBL_DEVICE_ACCOUNT_SETTINGS_PROPERTY_515. Result is Success only when the reason is
            // Ok.
            var subValue = new SubOperationDetailedJSONResult
            {
                Name = this.localizer.Value.Get(null).Localize($"LBL_DEVICE_ACCOUNT_SETTINGS_PROPERTY_{value.Key}"),
                Value = value.Value,
                Type = subTypeOperation,
                Reason = reason,
                Result = reason == OperationStatusInfo.Ok ? OperationStatus.Success : OperationStatus.Error,
            };

            list.Add(subValue);
        }

        return new OperationDetailedJSONResult
        {
            SubOperation = list,
        };
    }

    /// <summary>
    /// Get list of detaled operation results.
    /// </summary>
    public OperationDetailedJSONResult DeviceAccountsResults(DeviceAccountValues values, OperationStatusInfo reason, OperationType type)
    {
        // A missing payload gives an empty result, as in SetDeviceAccountSettingsResults.
        if (values == null || values.UiValues == null)
        {
            return new OperationDetailedJSONResult();
        }

        var list = new List<SubOperationDetailedJSONResult>();

        foreach (var value in values.UiValues)
        {
            // The subtype depends only on the operation type, so every entry gets the same value.
            var subTypeOperation = GetSubTypeOperation(type);

            // Every entry is labelled with the account-id property and carries that account's Id
            // as its value.
            var subValue = new SubOperationDetailedJSONResult
            {
                Name = this.localizer.Value.Get(null).Localize($"LBL_DEVICE_ACCOUNT_SETTINGS_PROPERTY_{accountIdProperty}"),
                Value = value.Id,
                Type = subTypeOperation,
                Reason = reason,
                Result = reason == OperationStatusInfo.Ok ? OperationStatus.Success : OperationStatus.Error,
            };

            list.Add(subValue);
        }

        return new OperationDetailedJSONResult
        {
            SubOperation = list,
        };
    }

    /// <summary>
    /// Get list of detaled operation results.
    /// </summary>
    public OperationDetailedJSONResult ManageAccountDeviceResults(DeviceAccountValues values, OperationStatusInfo reason, OperationType? ops)
    {
        // A missing payload gives an empty result, as in the other result builders.
        if (values == null || values.UiValues == null)
        {
            return new OperationDetailedJSONResult();
        }

        var list = new List<SubOperationDetailedJSONResult>();

        foreach (var value in values.UiValues)
        {
            foreach (var entry in value.Values)
            {
                // Only entries keyed by the account-id property produce sub-results. An account
                // without such an entry adds nothing, and one with several adds one sub-result for
                // each.
                if (entry.Key == accountIdProperty)
                {
                    // Operation types other than the account create and delete keep Unknown here,
                    // unlike GetSubTypeOperation, which falls back to ApplySettings.
                    var subTypeOperation = SubOperationType.Unknown;

                    if (ops == OperationType.CreateDeviceAccountOperation)
                    {
                        subTypeOperation = SubOperationType.AddSettings;
                    }
                    else if (ops == OperationType.DeleteDeviceAccountOperation)
                    {
                        subTypeOperation = SubOperationType.RemoveSettings;
                    }

                    // The label and value come from the matched entry itself, so the label always
                    // uses the account-id property key.
                    var subValue = new SubOperationDetailedJSONResult
                    {
                        Name = this.localizer.Value.Get(null).Localize($"LBL_DEVICE_ACCOUNT_SETTINGS_PROPERTY_{entry.Key}"),
                        Value = entry.Value,
                        Type = subTypeOperation,
                        Reason = reason,
                        Result = reason == OperationStatusInfo.Ok ? OperationStatus.Success : OperationStatus.Error,
                    };

                    list.Add(subValue);
                }
            }
        }

        return new OperationDetailedJSONResult
        {
            SubOperation = list,
        };
    }

    /// <summary>
    /// Reset all account counters.
    /// </summary>
    public bool ResetAllCounters(IAccountController controller, ref OperationStatusInfo statusInfo)
    {
        try
        {
            // If the unlock returns false, nothing is reset and no relock happens, yet the method
            // still returns true with statusInfo unchanged.
            var actionExec = new Task(() =>
            {
                if (controller.UnlockSecurity())
                {
                    try
                    {
                        controller.ResetAllAccountCounters();
                    }
                    finally
                    {
                        // The relock here runs only after a successful unlock.
                        controller.LockSecurity();
                    }
                }
            });

            actionExec.Start();
            // An exception from the reset or the relock comes out of Wait, and the catch below
            // turns it into false with UnkownError.
            actionExec.Wait();

            return true;
        }
        catch (Exception ex)
        {
            this.logger.Value.LogError($"ResetAllCounters(): Exception caught during resetting counters. Exception: {ex}");
            statusInfo = OperationStatusInfo.UnkownError;
            return false;
        }
    }

    /// <summary>
    /// Reset selected counters.
    /// </summary>
    public bool ResetSelectedCounters(string deviceId, DeviceAccountValues values, IAccountController controller, ref OperationStatusInfo statusInfo)
    {
        try
        {
            // The unlock, the database read and the resets all run on the task. The method returns
            // true whenever nothing throws, even when the unlock returned false.
            var actionExec = new Task(() =>
            {
                if (controller.UnlockSecurity())
                {
                    try
                    {
                        // Only accounts that the database lists for this device are reset.
                        // Selected accounts that are not listed there are skipped.
                        var deviceAccounts = this.jobAccounting.Value.GetDeviceAccountsList(deviceId);

                        // Filter the selected accounts
                        foreach (var account in values.DeviceValues)
                        {
                            foreach (var a in deviceAccounts)
                            {
                                if (a.AccountId == account.AccountID)
                                {
                                    controller.ResetAccountCounter(account);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The relock runs whether or not every reset succeeded. If a reset throws, the
                        // exception propagates out of Wait to the catch below.
                        controller.LockSecurity();
                    }
                }
            });

            actionExec.Start();
            actionExec.Wait();

            return true;
        }
        catch (Exception ex)
        {
            this.logger.Value.LogError($"ResetAllCounters(): Exception caught during resetting counters. Exception: {ex}");
            statusInfo = OperationStatusInfo.UnkownError;
            return false;
        }
    }

    /// <summary>
    /// Get the device adaptor parameters.
    /// </summary>
    DeviceAdaptorParams IJobAccountingWorkerService.GetAddaptorsParams(string deviceId)
    {
        // This is an explicit interface implementation, so it can only be called through
        // IJobAccountingWorkerService. It delegates to the base class for the same device id.
        return base.GetAddaptorsParams(deviceId);
    }

    /// <summary>
    /// Both the account create and AddUsersFromUsb map to AddSettings. Every type not listed maps
    /// to ApplySettings.
    /// </summary>
    private SubOperationType GetSubTypeOperation(OperationType d)
    {
        // This mapping feeds DeviceAccountsResults only. ManageAccountDeviceResults uses its own
        // mapping.
        switch (d)
        {
            case OperationType.CreateDeviceAccountOperation:
            case OperationType.AddUsersFromUsb:
                return SubOperationType.AddSettings;
            case OperationType.DeleteDeviceAccountOperation:
                return SubOperationType.RemoveSettings;
            default:
                return SubOperationType.ApplySettings;
        }
    }
}
