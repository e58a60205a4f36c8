/*
 * Declares the job-accounting worker's operations on a device's accounts, settings and counters,
 * along with the builders of their results. Device calls take an IAccountController and a ref
 * OperationStatusInfo, so each one can update the status record the caller holds. That record has
 * the same type as the reason argument of the result methods, which return an
 * OperationDetailedJSONResult. The file generators take account lists or an AccountingDevice, plus
 * file-type or language strings, and return an OperationExecutionResult.
 */
using VELRITIX.AccessDevice.AccountController;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.JobAccounting.Services;

public interface IJobAccountingWorkerService
{
    #region device submit data

    AccountsDeviceValue GetDeviceAccountSettings(string deviceId, IAccountController controller, ref OperationStatusInfo statusInfo);
    void SetDeviceAccountSettings(string deviceId, AccountsDeviceValue values, IAccountController controller, ref OperationStatusInfo statusInfo);
    void ManageDevice(string deviceId, ref OperationStatusInfo statusInfo);
    /// <summary>
    /// Unlike ManageDevice, this returns a bool to the caller alongside the status.
    /// </summary>
    bool DontManageDevice(string deviceId, ref OperationStatusInfo statusInfo);
    /// <summary>
    /// Takes a settings value of the type that GetDeviceAccountSettings returns as input.
    /// </summary>
    AccountsListValue GetDeviceAccountList(string deviceId, AccountsDeviceValue accountsDeviceValue, IAccountController controller, ref OperationStatusInfo statusInfo);
    void ProcessDeviceAccounts(OperationType type, IEnumerable<AccountsValue> values, IAccountController controller, ref OperationStatusInfo statusInfo);
    /// <summary>
    /// Multiset processing takes a MergePreference instead of an OperationType.
    /// </summary>
    void ProcessMultisetDeviceAccounts(MergePreference mergePreference, IEnumerable<AccountsValue> values, IAccountController controller, ref OperationStatusInfo statusInfo);

    #endregion

    #region worker operation results

    OperationDetailedJSONResult GetOperationResult(OperationType type, string parameters, OperationStatusInfo reason, OperationStatus status);
    OperationDetailedJSONResult SetDeviceAccountSettingsResults(DeviceAccountingSettingsValues values, OperationStatusInfo reason);
    OperationDetailedJSONResult DeviceAccountsResults(DeviceAccountValues values, OperationStatusInfo reason, OperationType type);

    #endregion

    DeviceAdaptorParams GetAddaptorsParams(string deviceId);
    bool ResetAllCounters(IAccountController controller, ref OperationStatusInfo statusInfo);
    bool ResetSelectedCounters(string deviceId, DeviceAccountValues values, IAccountController controller, ref OperationStatusInfo statusInfo);
    IEnumerable<Account> GetAccountsList(string deviceId);
    /// <summary>
    /// The file type is passed as a string rather than an enum, and the accounts file takes no type
    /// argument.
    /// </summary>
    OperationExecutionResult GeneratePropertiesFile(List<Account> accountsList, string fileType);
    OperationExecutionResult GenerateAccountsFile(List<Account> accountsIds);
    OperationExecutionResult GenerateCountersFile(AccountingDevice counters, string fileType, string language);
    OperationExecutionResult GenerateInformationFile(AccountingDevice information, string fileType, string language);
    /// <summary>
    /// The operation may be null here, unlike in DeviceAccountsResults.
    /// </summary>
    OperationDetailedJSONResult ManageAccountDeviceResults(DeviceAccountValues values, OperationStatusInfo reason, OperationType? operation);
}
