using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.AccountController.ModelHandling;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using VELRITIX.Utility.DomainModel.Security;

namespace VELRITIX.AccessDevice.AccountController;

/// <summary>
/// Device account management contract: settings, account edits, usage counters, administrator code
/// and security lock state.
/// </summary>
public interface IAccountController
{
    AccountsDeviceValue GetDeviceAccountSettings();
    void EditDeviceAccountSettings(AccountsDeviceValue value);
    /// <summary>
    /// Get account list
    /// </summary>
    /// <returns>Account List</returns>
    AccountsListValue GetAccountList();
    /// <summary>
    /// Looks up a single account by its code.
    /// </summary>
    AccountsValue GetAccount(string AccountCode);
    /// <summary>
    /// Add a new Account to the Account List by providing Account Object
    /// </summary>
    /// <param name="account">Account object</param>
    void AddAccount(AccountsValue account);
    void EditAccount(AccountsValue account);
    /// <summary>
    /// Remove an Account from the Account List by providing Account Object
    /// </summary>
    /// <param name="account">Account object</param>
    void RemoveAccount(AccountsValue account);
    /// <summary>
    /// Batch forms of the single-account add, edit and remove calls.
    /// </summary>
    void RemoveAccounts(AccountsValue[] accounts);
    void AddAccounts(AccountsValue[] accounts);
    void EditAccounts(AccountsValue[] accounts);
    /// <summary>
    /// Remove all Accounts from the Account List
    /// </summary>
    void RemoveAllAccounts();
    /// <summary>
    /// Get total account count on the device
    /// </summary>
    /// <returns>int</returns>
    int GetAccountCount();
    /// <summary>
    /// Clears usage counters for one account only; ResetAllAccountCounters covers every account.
    /// </summary>
    void ResetAccountCounter(AccountsValue account);
    void ResetAllAccountCounters();
    /// <summary>
    /// Change Device Administrator Code.
    /// </summary>
    /// <param name="oldAdminCode">Old Device Administrator Code</param>
    /// <param name="newAdminCode">New Device Administrator Code</param>
    void ChangeAdministratorCode(string oldAdminCode, string newAdminCode);
    /// <summary>
    /// Reports whether the given model name is handled by this controller.
    /// </summary>
    bool CheckSupportModel(string modelName);
    /// <summary>
    /// Returns the model information this controller works against.
    /// </summary>
    AccountModel GetModelInfo();
    /// <summary>
    /// Unlock security
    /// </summary>
    /// <returns>Unlock OR not</returns>
    bool UnlockSecurity();
    /// <summary>
    /// Lock security
    /// </summary>
    /// <returns>Lock OR not</returns>
    bool LockSecurity();
}
