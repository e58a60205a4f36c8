/*
 * Manages accounting accounts on a device through get and set messages keyed by mibDictionary
 * entries. It lists account codes, adds, edits and removes accounts, resets counters, and reads or
 * writes per-account counters, balance items and balance limits. The data shape depends on
 * accountModel.DeviceGeneration: WC3, GDI3 and WC4 exchange word arrays matched against IDs from
 * GetCounterItemID, WC2 reads words at csetRef positions from setCsetRef_WC2, and SF reads and
 * writes one object identifier at a time. The add, edit, remove, reset, GetAccount and
 * GetAccountList methods clear group security mode when it reads 1 and set it back to 1 in a
 * finally block.
 */
using AccountControllerLegacy;
using VELRITIX.AccessDevice.AccountController.Exceptions;
using VELRITIX.AccessDevice.AccountController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace VELRITIX.AccessDevice.AccountController.SNMP.Operators
{
    /// <summary>
    /// Account code operator.
    /// </summary>
    public class AccountCodesOp : AccountOperator
    {
        /// <summary>
        /// Source of device-wide settings read by this operator: the account count used by the add
        /// paths, the balance pattern that decides which fields apply, the fax port count, the
        /// media size list and whether a scanner is installed. Most balance readers and writers
        /// call GetBalancePattern on it before decoding, so that pattern is read again on every
        /// such call.
        /// </summary>
        private DeviceSettingOp deviceSettingOp;

        //field
        private const string SECURITY_UNLOCK = "F";
        private const string SECURITY_UNLOCK_DEFAULT = "FFFFFFFFFFFFFFF";
        /// <summary>
        /// Appended as the final byte of the credential message built by GenerateSecurityMessage,
        /// and only when local authentication is requested; remote authentication messages end with
        /// the password bytes instead.
        /// </summary>
        private const byte RESET_ALL_SECURITY_KIND = 1;
        /// <summary>
        /// Model description that drives the branching: DeviceGeneration chooses the message shape,
        /// Caption turns name handling and caption retries on, MaxAccount caps creation, IsMFP
        /// decides which csetRef values are read and how SF totals are mapped, and Media_Size gates
        /// the media reference read.
        /// </summary>
        AccountModel accountModel;
        /// <summary>
        /// Owning controller; its adaptorParams.AdaptorLoginParams supply the login, password and
        /// local-authentication flag for non-SF unlocks and resets, and the administration code
        /// sent as ASCII bytes to SF devices.
        /// </summary>
        AccountController Parent;
        /// <summary>
        /// Device ID compared with the "device_id" property of each cancel event, so a cancel aimed
        /// at another device leaves this operator running; it is also copied into every
        /// ACCOUNT_CONTROLLER_RESULT event this class fires.
        /// </summary>
        private string m_strDeviceID;

        //properties
        protected const int waitForAWhileConst = 10000;
        /// <summary>
        /// Timeout passed to setTimeoutSettings by ResetAllAccountCounters for every generation
        /// except SF, which is given 120000 instead.
        /// </summary>
        protected const int minTimeOut = 30000;
        private const int iStartAccounts = 5;
        private const int iEndAccounts = 120;
        private const string ERROR_EXC_MF_008 = "MF008";
        private const string ERROR_EXC_MF_009 = "MF009";
        private const string ERROR_EXC_MF_012 = "MF012";
        private const string ERROR_EXC_MF_013 = "MF013";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="devOp">Device setting operator.</param>
        /// <param name="Parent">Owning account controller.</param>
        /// <param name="mibDictionary">MIB dictionary.</param>
        /// <param name="accountModel">Model information of the device.</param>
        /// <param name="deviceID">ID of the device to be accessed.</param>
        public AccountCodesOp(DeviceSettingOp devOp, AccountController Parent, Dictionary<string, string> mibDictionary,AccountModel accountModel, string deviceID)
            : base(mibDictionary, Parent)
        {
            // Keeps the collaborators for later calls; mibDictionary goes to the AccountOperator
            // base and is read directly here when SF object identifiers are composed as strings.
            deviceSettingOp = devOp;
            this.accountModel = accountModel;
            this.Parent = Parent;
            this.m_strDeviceID = deviceID;
        }

        #region public Method

        /// <summary>
        /// Retrieves the list of account codes from the device.
        /// </summary>
        /// <returns>Account codes in a list.</returns>
        public List<string> GetAccountCodeList()
        {
            // Collects the code stored at each device index from 1 through the base
            // GetAccountCount result plus one, in index order. For example a count of 3 makes the
            // loop read indices 1, 2, 3 and 4, one device read each.
            LogWriter.LogDebug("GetAccountCodeList() called...");
            // Filled in index order, so position 0 holds the code at device index 1;
            // RemoveAllAccounts depends on that order when it removes codes by list position.
            List<string> result = new List<string>();
            string accountCode;

            // The count comes from the base GetAccountCount, not from deviceSettingOp; a value of
            // -1 is its failure value and aborts with exc_unexpected before any index is read.
            int accountCount = GetAccountCount();
            if (accountCount == -1)
            {
                LogWriter.LogError("SNMPAccountController.GetAccountCodeList: accountCont.result");
                throw new AccountOperatorException(
                    "exc_unexpected", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.UNEXPECTED);
            }
            // The bound is inclusive and one past the count, the same range SearchIndex and
            // GetAccountList walk, so all three see the same set of indices.
            for (int accountIndex = 1; accountIndex <= accountCount+1; accountIndex++)
            {
                LogWriter.LogDebugWithArgs("accountIndex = {0}", new object[] { accountIndex });
                // GetSectionCode retries once after a 10-second pause and throws on a second null
                // or empty reply, so a failure at any index ends the whole listing with
                // exc_obtain_account_code and no partial list is returned.
                accountCode = GetSectionCode(accountIndex);

                //Section code error workaround to improve retry sequence processing.
                if (accountCode == null)
                {

                    LogWriter.LogError("SNMPAccountController.GetAccountCodeList: accountCode.result");
                    throw new AccountOperatorException(
                        "exc_obtain_account_code", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3026);
                }

                LogWriter.LogDebugWithArgs("result.Add(accountCode) = {0}", new object[] { accountCode });
                // Only non-empty codes are appended to the result.
                if (accountCode != null && !accountCode.Equals(string.Empty))
                {
                    result.Add(accountCode);
                }
            }

            // The list may be shorter than count + 1 only if an index yielded an empty code.
            return result;
        }

        /// <summary>
        /// Find the section code assigned to the index specified.
        /// </summary>
        /// <param name="index">Index to look for.</param>
        /// <returns>Section code assigned to the index.</returns>
        public string GetSectionCode(int index)
        {
            // Reads ACCOUNT_NUMBER at one index. An empty or null reply gets one retry after
            // waiting 10000 ms, and a second empty reply throws, so every returned code is
            // non-null and non-empty and a bad index costs at least ten seconds.
            LogWriter.LogDebugWithArgs("GetSectionCode() called...index = {0}", new object[] { index });

            string result = SendGetMessage(ACCOUNT_NUMBER, index);

            // Null and the empty string are treated the same: both mean the device gave no code
            // for this index on this attempt.
            if (result == null || result == "")
            {
                // Device may be busy for a moment, so wait and retry once.
                Thread.Sleep(waitForAWhileConst);

                // Second and last attempt; its failure uses DEVICE_EXCEPTION_NOTE3026, the same
                // status GetAccountCodeList and SearchIndex report for a missing code, so callers
                // cannot tell which of them failed from the status alone.
                result = SendGetMessage(ACCOUNT_NUMBER, index);

                //Section code error workaround is to improve retry sequence processing.
                if (result == null || result == "")
                {
                    LogWriter.LogError("SNMPAccountController.GetSectionCode: result");
                    throw new AccountOperatorException(
                        "exc_obtain_account_code", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3026);
                }
            }
            else
            {
                LogWriter.LogDebugWithArgs("GetSectionCode() result = {0}", new object[] { result });
            }

            // On the first-try path the reply is logged and returned as is, with no trimming or
            // case change.
            return result;
        }

        /// <summary>
        /// Search the index for the account code specified.
        /// </summary>
        /// <param name="code">Account code to look for.</param>
        /// <returns>Index assigned to the account code.</returns>
        public int SearchIndex(string code)
        {
            // Linear scan over indices 1 to count + 1 that returns the first index whose code
            // equals the argument under ordinal, case-sensitive string equality. It never returns
            // -1: an unreadable count throws exc_obtain_account_num, an empty slot throws
            // exc_obtain_account_code, and a code that is not found throws exc_nosuch_account.
            LogWriter.LogDebugWithArgs("SearchIndex() called... = {0}", new object[] { code });

            int result = -1;
            string accountCode;
            int accountCount;

            // Uses the base GetAccountCount, the same source as GetAccountCodeList, so both scan
            // identical index ranges.
            accountCount = GetAccountCount();
            LogWriter.LogDebugWithArgs("SearchIndex() accountCount = {0}", new object[] { accountCount });

            if (accountCount == -1)
            {
                LogWriter.LogError("SNMPAccountController.SearchIndex: accountCont.result");
                throw new AccountOperatorException(
                    "exc_obtain_account_num", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3029);
            }

            // Each step is one device read, so a code sitting at index n costs n reads, plus a
            // 10-second pause for any slot that first answers empty.
            for (int accountIndex = 1; accountIndex <= accountCount+1; accountIndex++)
            {
                LogWriter.LogDebugWithArgs("SearchIndex() call GetSectionCode(accountIndex) = {0}", new object[] { accountIndex });
                // GetSectionCode throws after its own retry, so an empty slot anywhere before the
                // match aborts the search rather than being skipped.
                accountCode = GetSectionCode(accountIndex);
                LogWriter.LogDebugWithArgs("SearchIndex() result {0}", new object[] { result });

                if (accountCode == null || accountCode=="")
                {
                    LogWriter.LogError("SNMPAccountController.SearchIndex: resultbf.result");
                    throw new AccountOperatorException(
                        "exc_obtain_account_code", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3026);
                }
                else
                {
                    // The break keeps the first match; if the same code were stored at two
                    // indices, the lower one is returned.
                    if (accountCode.Equals(code))
                    {
                        LogWriter.LogDebugWithArgs("SearchIndex() ccountIndex = {0}", new object[] { accountIndex });
                        result = accountIndex;
                        break;
                    }
                }
            }

            LogWriter.LogDebugWithArgs("SearchIndex() result = {0}", new object[] { result });

            // result is still -1 only when the loop finished without a match, and that case
            // becomes exc_nosuch_account with status DEVICE_EXCEPTION_NOTE3015.
            if (result == -1)
            {
                LogWriter.LogError("SNMPAccountController.SearchIndex: resultbf.result");
                throw new AccountOperatorException(
                    "exc_nosuch_account", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3015);
            }

            return result;
        }

        /// <summary>
        /// Adds an account to the device.
        /// </summary>
        /// <param name="account">Account to add.</param>
        public void AddAccount(AccountsValue account)
        {
            // Creates one account and then configures it: name and sub-name when
            // accountModel.Caption is set, then balance items and limits in the shape of the
            // device generation. Each failing step throws AccountOperatorException with its own
            // code, and the finally block restores group security mode whether the add finished or
            // not.
            LogWriter.LogDebugWithArgs("AddAccount() called...AccountCode = {0}", new object[] { account.AccountID });
            // Set only when this call switched GROUP_SECURITY_MODE_I from 1 to 0, so finally
            // switches it back only in that case and leaves a device that started at 0 alone.
            bool flg = false;
            try
            {
                // SF devices are woken and unlocked before anything else; if group security mode
                // then reads 1, security is unlocked again below.
                if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                {
                    //Check sleep and wakeup to SF Model
                    wakeup(accountModel);

                    //unlock
                    UnlockSecurity();
                }

                // When the mode reads 1, security is unlocked, the mode is set to 0 and security
                // is unlocked again, in that order, before any account work; the finally block
                // writes 1 back afterwards.
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }
                // This count comes from deviceSettingOp rather than the base GetAccountCount used
                // by the scans, and -1 is its failure value, reported as exc_obtain_counter_base.
                int accountNum = this.deviceSettingOp.GetAccountCount();
                if (accountNum == -1)
                {
                    LogWriter.LogError("SNMPAccountController.AddAccount: accountNum");
                    throw new AccountOperatorException(
                        "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                }

                // Creation is refused once the device holds MaxAccount accounts or more; with
                // MaxAccount 100, a count of 100 throws exc_over_account_num while 99 proceeds to
                // create.
                if (accountNum >= accountModel.MaxAccount)
                {
                    LogWriter.LogError("SNMPAccountController.AddAccount: Check Max account");
                    throw new AccountOperatorException(
                        "exc_over_account_num", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3014);
                }
                //Create Account
                if (SendSetMessage(ACCOUNT_CREATE_I, account.AccountID))
                {
                    //Get Account Index
                    if (accountModel.Caption)
                    {
                        // The account is created by code alone, so its index has to be found
                        // afterwards by scanning the stored codes; SearchIndex throws
                        // exc_nosuch_account itself when the new code cannot be found.
                        account.AccountIndex = SearchIndex(account.AccountID);
                        if (account.AccountIndex == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.AddAccount: index");
                            throw new AccountOperatorException(
                                "exc_nosuch_account", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3015);
                        }
                        //Set Caption
                        if (account.AccountName == "" || account.AccountName == null)
                        {
                            // An empty or null name falls back to the account code, and below the
                            // sub-name falls back to the name, so with captions on both writes
                            // always get text; for code "A100" with no name, name and sub-name
                            // both become "A100".
                            account.AccountName = account.AccountID;
                        }
                        // A false return from SetCaption, or an exception raised inside it, stops
                        // the add after the account already exists on the device.
                        if (SetCaption(account.AccountName, account.AccountIndex))
                        {
                            //Set Sub Caption 
                            if (account.AccountSubName == null || account.AccountSubName == "")
                            {
                                account.AccountSubName = account.AccountName;
                            }
                            // The sub-name failure is reported as exc_config_account_furigana with
                            // status DEVICE_EXCEPTION_NOTE3016, distinct from the name failure
                            // code below.
                            if (!SetSubCaption(account.AccountSubName, account.AccountIndex))
                            {
                                LogWriter.LogError("SNMPAccountController.AddAccount: SetSubCaption");
                                throw new AccountOperatorException(
                                    "exc_config_account_furigana", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3016);
                            }
                        }
                        else
                        {
                            LogWriter.LogError("SNMPAccountController.AddAccount: ACCOUNT_CREATE_I");
                            throw new AccountOperatorException(
                                "exc_config_account_name", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3018);
                        }
                    }


                    // Without captions the index has not been looked up yet, so it is resolved
                    // here; the balance writes below address the account by this index.
                    if (account.AccountIndex == -1)
                    {
                        account.AccountIndex = SearchIndex(account.AccountID);
                    }

                    //Add AccountBalanceLimit
                    if (account.BalItemValue != null)
                    {
                        // WC3, GDI3 and WC4 write the whole item array in one message keyed by
                        // counter item IDs; WC2 instead reads a csetRef layout through a carrier
                        // account and writes words at those positions.
                        if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                                accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.GDI3) || accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
                        {
                            // SetAccountBalanceItem throws on a refused write for these
                            // generations, so the false branch here only guards the return value.
                            if (!SetAccountBalanceItem(account.BalItemValue, account.AccountIndex))
                            {
                                LogWriter.LogError("SNMPAccountController.AddAccount: SetAccountBalanceItem");
                                throw new AccountOperatorException(
                                    "exc_config_Limit", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3022);
                            }
                        }
                        else if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC2))
                        {
                            // AccountsValue("1") serves only as a carrier for csetRef values; on
                            // WC2 setCsetRef_WC2 moves its index to 1 if it is -1 and reads the
                            // reference positions there, and setAccountBalanceItem_WC2 copies them
                            // onto the account.
                            AccountsValue bufAccountsValue = new AccountsValue("1");
                            bufAccountsValue = setCsetRef_WC2(bufAccountsValue);
                            account = setAccountBalanceItem_WC2(account, bufAccountsValue);
                        }
                    }

                    // Limits follow items with the same generation split; on WC2 a second carrier
                    // is read, so the csetRef positions are fetched twice when both items and
                    // limits are given.
                    if (account.BalLimitValue != null)
                    {
                        if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                                accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.GDI3) ||
                                accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
                        {
                            if (!SetAccountBalanceLimit(account.BalLimitValue, account.AccountIndex))
                            {
                                LogWriter.LogError("SNMPAccountController.AddAccount: SetAccountBalanceLimit");
                                throw new AccountOperatorException(
                                    "exc_config_Usage", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3023);
                            }
                        }
                        else if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC2))
                        {
                            AccountsValue bufAccountsValue = new AccountsValue("1");
                            bufAccountsValue = setCsetRef_WC2(bufAccountsValue);
                            // setAccountBalanceLimit_WC2 copies the carrier's positions only when
                            // the account has no CopierCSetRef yet; after the item write above it
                            // already has them.
                            account = setAccountBalanceLimit_WC2(account, bufAccountsValue);
                        }
                    }

                    // SF writes items and limits together per object identifier and runs whenever
                    // the device is SF, even with null balance values; setAccountBalance_SF reads
                    // BalLimitValue for every code except "Other", so SF callers must supply it.
                    if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.SF))
                    {

                        account = setAccountBalance_SF(account);
                    }
                }
                else
                {

                    LogWriter.LogError("SNMPAccountController.AddAccount: AddAccount");
                    throw new AccountOperatorException(
                        "exc_add_account", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3012);
                }

            }
            finally
            {
                // Runs after success and after every exception, writing mode 1 back only if this
                // call cleared it.
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }

            LogWriter.LogDebug("AddAccount() finish");
        }
        /// <summary>
        /// Adds multiple accounts to the device at once.  Reboot not required.
        /// </summary>
        /// <param name="accounts">List of Accounts to add.</param>
        public void AddAccounts(AccountsValue[] accounts)
        {
            // SF wakeup and unlock happen before the cancel handler below is registered.
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }
            // captionCount counts requested entries matched during the configuration scan; i and
            // accountCode are reused by that scan for the matching loop and the code read at each
            // index.
            int captionCount = 0;
            int i = -1;
            string accountCode = null;
            // Adds a batch in two passes: first every fitting account is created by code with a
            // result event each, then device indices are scanned once to find each new account's
            // index and write its captions and balances.
            LogWriter.LogDebugWithArgs("AddAccounts() called...num = {0}", new object[] { accounts.Length });

            // The handler captures this local flag; it flips only for cancel events whose
            // "device_id" equals this operator's device, and the loops poll the flag between
            // steps.
            bool IsCancel = false;
            IEventManager eventMgr = EventManagerFactory.GetEventManager();
            GlobalEventHandler userSelectCancle = (sender, args) =>
            {
                if (args["device_id"].Equals(m_strDeviceID))
                {
                    IsCancel = true;
                }
            };
            // Registered just before the try and removed in its finally, so a cancel return, an
            // overflow exception or any device error all unregister it.
            eventMgr.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
            bool flg = false;
            try
            {
                // Same group-security toggle as AddAccount: unlock, clear, unlock, and flg tells
                // finally to write 1 back.
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }
                bool isOverAccout = false;
                // Count from deviceSettingOp, used here only for the overflow arithmetic.
                int accountCount = this.deviceSettingOp.GetAccountCount();
                int overAccountCount = 0;
                // Overflow is not rejected up front: only the accounts that fit are created and
                // configured, and exc_over_account_num is thrown at the very end. With MaxAccount
                // 100, 95 existing and 10 requested, overAccountCount is 5, the first 5 entries
                // are created, and the exception follows the configuration scan.
                if ((accounts.Length + accountCount) > accountModel.MaxAccount)
                {
                    LogWriter.LogError("SNMPAccountController.AddAccounts: accounts.Length");
                    overAccountCount = ((accounts.Length + accountCount) - accountModel.MaxAccount);
                    isOverAccout = true;
                }
                // Entries are created in array order, so when the batch overflows it is always the
                // trailing entries that are left out.
                for (int i1 = 0; i1 < accounts.Length - overAccountCount; i1++)
                {
                    LogWriter.LogDebugWithArgs("AddAccounts() called...sectionCode = {0}", new object[] { accounts[i1].AccountID });
                    // A cancel returns at once; finally still unregisters the handler and restores
                    // the mode, and the overflow exception is not raised in that case.
                    if (IsCancel)
                    {
                        return;
                    }
                    //Create Account
                    if (!SendSetMessage(ACCOUNT_CREATE_I, accounts[i1].AccountID))
                    {
                        // WC2 gets one retry after a 10-second pause; other generations fail on
                        // the first refused create with exc_add_account, and accounts created
                        // earlier in the batch stay on the device.
                        if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC2)
                        {
                            Thread.Sleep(waitForAWhileConst);
                            if (!SendSetMessage(ACCOUNT_CREATE_I, accounts[i1].AccountID))
                            {
                                LogWriter.LogError("SNMPAccountController.AddAccounts: SetCaption");
                                throw new AccountOperatorException(
                                      "exc_add_account", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3012);
                            }
                        }
                        else
                        {
                            LogWriter.LogError("SNMPAccountController.AddAccounts: SetCaption");
                            throw new AccountOperatorException(
                                  "exc_add_account", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3012);
                        }
                    }
                    // Each result event reports one created account with Count 1 and Result true;
                    // it is fired only if no cancel has arrived since the loop top.
                    AccountsControllerResult res = new AccountsControllerResult();
                    res.DeviceID = this.m_strDeviceID;
                    res.Result = true;
                    res.Account = accounts[i1];
                    res.Count = 1;
                    if (!IsCancel)
                    {
                        GlobalEventArgs evtArgs = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                        evtArgs.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", res);
                        EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, evtArgs);
                    }
                }
                // Built once for the whole batch; on WC2 its csetRef positions are read once and
                // reused for every account's balance writes in the scan below.
                AccountsValue bufAccountsValue = new AccountsValue("1");
                if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC2)
                {
                    //Set CSET_REF global
                    bufAccountsValue = setCsetRef_WC2(bufAccountsValue);
                }

                // Checked after the creation pass so that a cancel raised during it skips the
                // configuration scan entirely.
                if (IsCancel)
                {
                    return;
                }

                // The configuration scan runs when captions are enabled or the first entry carries
                // balance items; only accounts[0] decides, so later entries' balances are written
                // only if the first one has them, and with Caption off the array must not be
                // empty.
                if (accountModel.Caption || accounts[0].BalItemValue != null)
                {
                    GetAccountCount();
                    // Scans device indices 1 to MaxAccount, reading the code at each and comparing
                    // it with every requested entry, and stops once captionCount reaches the
                    // number of requested entries. When some entries were not created, that stop
                    // may never trigger and the scan continues to MaxAccount.
                    for (int i2 = 1; i2 <= accountModel.MaxAccount; i2++)
                    {
                        if (captionCount >= accounts.Length)
                        {
                            break;
                        }
                        // GetSectionCode throws after its 10-second retry on an empty reply, so an
                        // empty slot reached by the scan ends the batch with an exception after
                        // the creations already happened.
                        accountCode = GetSectionCode(i2);
                        if (accountCode == null)
                        {
                            LogWriter.LogError("SNMPAccountController.AddAccounts: SetCaption");
                        }
                        else
                        {
                            i = 0;
                            for (; i < accounts.Length; i++)
                            {
                                // A code repeated in the input matches several entries; each
                                // matching entry gets the index, its own configuration writes and
                                // its own increment of captionCount.
                                if (accounts[i].AccountID.Equals(accountCode))
                                {
                                    // The scanned position becomes the entry's index, so the
                                    // caption and balance writes below address the account that
                                    // was just found.
                                    accounts[i].AccountIndex = i2;

                                    //Set Caption
                                    if (accountModel.Caption)
                                    {
                                        // Same defaulting as AddAccount: an empty or null name
                                        // becomes the code, and an empty or null sub-name becomes
                                        // the name.
                                        if (accounts[i].AccountName == "" || accounts[i].AccountName == null)
                                        {
                                            accounts[i].AccountName = accounts[i].AccountID;
                                        }
                                        if (SetCaption(accounts[i].AccountName, accounts[i].AccountIndex))
                                        {
                                            //Set Sub Caption 
                                            if (accounts[i].AccountSubName == "" || accounts[i].AccountSubName == null)
                                            {
                                                accounts[i].AccountSubName = accounts[i].AccountName;
                                            }
                                            if (accounts[i].AccountSubName != null)
                                            {
                                                // The sub-name write failing throws
                                                // exc_config_account_furigana, and the name write
                                                // failing throws exc_config_account_name, both
                                                // ending the batch.
                                                if (!SetSubCaption(accounts[i].AccountSubName, accounts[i].AccountIndex))
                                                {
                                                    LogWriter.LogError("SNMPAccountController.AddAccounts: SetSubCaption");
                                                    throw new AccountOperatorException(
                                                        "exc_config_account_furigana", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3016);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            LogWriter.LogError("SNMPAccountController.AddAccounts: ACCOUNT_CREATE_I");
                                            throw new AccountOperatorException(
                                                "exc_config_account_name", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3018);
                                        }
                                    }

                                    //Set AccountBalanceLimit,AccountBalanceItem
                                    if (accounts[i].BalItemValue != null)
                                    {
                                        // Non-SF generations write items and limits only when at
                                        // least one field differs from -1, the value that marks an
                                        // item or limit as not set.
                                        if (accountModel.DeviceGeneration != AccountModel.DeviceGenerations.SF)
                                        {
                                            if (accounts[i].BalItemValue != null)
                                            {
                                                // One set field is enough to trigger the write: an
                                                // entry with only BalItem_FaxSend of 200 still sends
                                                // its complete item set, with the other fields at
                                                // -1.
                                                if (accounts[i].BalItemValue.BalItem_CopyFullColor != -1 ||
                                                    accounts[i].BalItemValue.BalItem_CopyMonoColor != -1 ||
                                                     accounts[i].BalItemValue.BalItem_CopyTotal != -1 ||
                                                      accounts[i].BalItemValue.BalItem_FaxSend != -1 ||
                                                       accounts[i].BalItemValue.BalItem_PrinterColor != -1 ||
                                                        accounts[i].BalItemValue.BalItem_PrinterTotal != -1 ||
                                                         accounts[i].BalItemValue.BalItem_ScanOther != -1 ||
                                                          accounts[i].BalItemValue.BalItem_ScanTotal != -1 ||
                                                           accounts[i].BalItemValue.BalItem_TotalFullColorPrint != -1 ||
                                                            accounts[i].BalItemValue.BalItem_TotalMonoColorPrint != -1 ||
                                                             accounts[i].BalItemValue.BalItem_TotalPrint != -1)
                                                {
                                                    if (accountModel.DeviceGeneration.
                                                            Equals(AccountModel.DeviceGenerations.WC3) ||
                                                                accountModel.DeviceGeneration == AccountModel.DeviceGenerations.GDI3 ||
                                                                accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
                                                    {
                                                        // SetAccountBalanceItem throws on a refused write,
                                                        // so a failure here stops the scan part-way with
                                                        // earlier entries already configured.
                                                        if (!SetAccountBalanceItem(accounts[i].BalItemValue, accounts[i].AccountIndex))
                                                        {
                                                            LogWriter.LogError("SNMPAccountController.AddAccount: SetAccountBalanceItem");
                                                            throw new AccountOperatorException(
                                                                "exc_config_Limit", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3022);
                                                        }
                                                    }
                                                    else if (accountModel.DeviceGeneration.
                                                        Equals(AccountModel.DeviceGenerations.WC2))
                                                    {
                                                        // WC2 uses the carrier read before the scan, so all
                                                        // entries are written at the same csetRef positions
                                                        // instead of each reading its own.
                                                        accounts[i] = setAccountBalanceItem_WC2(accounts[i], bufAccountsValue);
                                                    }
                                                }
                                            }
                                            if (accounts[i].BalLimitValue != null)
                                            {
                                                // Limit fields are cast to int so that an unset
                                                // limit compares as -1, the same test used for the
                                                // item fields.
                                                if (((int)accounts[i].BalLimitValue.BalLim_CopyFullColor != -1 ||
                                                     (int)accounts[i].BalLimitValue.BalLim_CopyMonoColor != -1 ||
                                                      (int)accounts[i].BalLimitValue.BalLim_CopyTotal != -1 ||
                                                       (int)accounts[i].BalLimitValue.BalLim_FaxSend != -1 ||
                                                        (int)accounts[i].BalLimitValue.BalLim_PrinterFullColor != -1 ||
                                                         (int)accounts[i].BalLimitValue.BalLim_PrinterTotal != -1 ||
                                                          (int)accounts[i].BalLimitValue.BalLim_ScanOther != -1 ||
                                                           (int)accounts[i].BalLimitValue.BalLim_ScanTotal != -1 ||
                                                            (int)accounts[i].BalLimitValue.BalLim_TotalFullColorPrint != -1 ||
                                                             (int)accounts[i].BalLimitValue.BalLim_TotalMonoColorPrint != -1 ||
                                                              (int)accounts[i].BalLimitValue.BalLim_TotalPrint != -1))
                                                {
                                                    if (accountModel.DeviceGeneration.
                                                            Equals(AccountModel.DeviceGenerations.WC3) ||
                                                                accountModel.DeviceGeneration == AccountModel.DeviceGenerations.GDI3 ||
                                                                accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4)) 
                                                    {
                                                        if (!SetAccountBalanceLimit(accounts[i].BalLimitValue, accounts[i].AccountIndex))
                                                        {
                                                            LogWriter.LogError("SNMPAccountController.AddAccount: SetAccountBalanceLimit");
                                                            throw new AccountOperatorException(
                                                                "exc_config_Usage", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3023);
                                                        }
                                                    }
                                                    else if (accountModel.DeviceGeneration.
                                                        Equals(AccountModel.DeviceGenerations.WC2))
                                                    {
                                                        accounts[i] = setAccountBalanceLimit_WC2(accounts[i], bufAccountsValue);
                                                    }
                                                }
                                            }
                                        }
                                        else if (accountModel.DeviceGeneration.Equals
                                            (AccountModel.DeviceGenerations.SF))
                                        {
                                            // SF needs both balance objects and sends them
                                            // together through setAccountBalance_SF when any item
                                            // or limit field is set; an entry with only one of the
                                            // two objects gets no balance write here.
                                            if (accounts[i].BalItemValue != null && accounts[i].BalLimitValue != null)
                                            {
                                                if (accounts[i].BalItemValue.BalItem_CopyFullColor != -1 ||
                                                    accounts[i].BalItemValue.BalItem_CopyMonoColor != -1 ||
                                                     accounts[i].BalItemValue.BalItem_CopyTotal != -1 ||
                                                      accounts[i].BalItemValue.BalItem_FaxSend != -1 ||
                                                       accounts[i].BalItemValue.BalItem_PrinterColor != -1 ||
                                                        accounts[i].BalItemValue.BalItem_PrinterTotal != -1 ||
                                                         accounts[i].BalItemValue.BalItem_ScanOther != -1 ||
                                                          accounts[i].BalItemValue.BalItem_ScanTotal != -1 ||
                                                           accounts[i].BalItemValue.BalItem_TotalFullColorPrint != -1 ||
                                                            accounts[i].BalItemValue.BalItem_TotalMonoColorPrint != -1 ||
                                                             accounts[i].BalItemValue.BalItem_TotalPrint != -1 ||
                                                             (int)accounts[i].BalLimitValue.BalLim_CopyFullColor != -1 ||
                                                     (int)accounts[i].BalLimitValue.BalLim_CopyMonoColor != -1 ||
                                                      (int)accounts[i].BalLimitValue.BalLim_CopyTotal != -1 ||
                                                       (int)accounts[i].BalLimitValue.BalLim_FaxSend != -1 ||
                                                        (int)accounts[i].BalLimitValue.BalLim_PrinterFullColor != -1 ||
                                                         (int)accounts[i].BalLimitValue.BalLim_PrinterTotal != -1 ||
                                                          (int)accounts[i].BalLimitValue.BalLim_ScanOther != -1 ||
                                                           (int)accounts[i].BalLimitValue.BalLim_ScanTotal != -1 ||
                                                            (int)accounts[i].BalLimitValue.BalLim_TotalFullColorPrint != -1 ||
                                                             (int)accounts[i].BalLimitValue.BalLim_TotalMonoColorPrint != -1 ||
                                                              (int)accounts[i].BalLimitValue.BalLim_TotalPrint != -1)
                                                {
                                                    accounts[i] = setAccountBalance_SF(accounts[i]);
                                                }
                                            }

                                        }
                                    }
                                    // Counted for every matched entry; once it reaches
                                    // accounts.Length the outer scan stops at the next index.
                                    captionCount++;
                                }
                            }
                        }
                    }
                }
                // Raised only after the fitting accounts were created and configured, so when it
                // arrives part of the batch is already on the device.
                if (isOverAccout)
                {
                    LogWriter.LogError("SNMPAccountController.AddAccounts: accounts.Length");
                    throw new AccountOperatorException(
                        "exc_over_account_num", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3014);
                }
            }
            finally
            {
                // Unregisters the cancel handler on every exit path, then restores group security
                // mode if this call cleared it.
                eventMgr.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }
            LogWriter.LogDebug("AddAccounts() finish");
        }

        /// <summary>
        /// Edits an account in the device.
        /// </summary>
        /// <param name="account">The account entry to edit.</param>
        public void EditAccount(AccountsValue account)
        {
            // Rewrites the name, sub-name, fax port restriction and balance settings of an
            // existing account, finding its index by code when the caller passed -1. On WC3, GDI3
            // and WC4 both account.BalItemValue and account.BalLimitValue are sent, so both must
            // be set.
            LogWriter.LogDebugWithArgs("SetCaption() called...sectionCode = {0}", new object[] { account.AccountID });
            bool flg = false;
            try
            {
                // SF wakeup and unlock sit inside the try, so a failure there still reaches the
                // finally block, although flg is still false at that point.
                if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                {
                    //Check sleep and wakeup to SF Model
                    wakeup(accountModel);

                    //unlock
                    UnlockSecurity();
                }
                // Same toggle as the other entry points; when EditAccounts has already cleared the
                // mode, this check may read 0 and leave flg false, so the restore is left to
                // EditAccounts.
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();

                }

                // SearchIndex throws exc_nosuch_account when the code is absent, so no write ever
                // goes to index -1.
                if (account.AccountIndex == -1)
                {
                    account.AccountIndex = SearchIndex(account.AccountID);
                }

                // The account coded "Other" keeps its captions and only gets balance writes.
                // Unlike AddAccount no defaulting happens, so the given name and sub-name are
                // written exactly as passed.
                if (account.AccountID != "Other" && accountModel.Caption)
                {
                    // SetCaption throws itself on most failures when Caption is on; a false return
                    // reaching this else is also reported as exc_config_AccountInfo.
                    if (SetCaption(account.AccountName, account.AccountIndex))
                    {
                        LogWriter.LogDebugWithArgs("SetSubCaption() called...sectionCode = {0}", new object[] { account.AccountID });
                        if (!SetSubCaption(account.AccountSubName, account.AccountIndex))
                        {
                            LogWriter.LogError("SNMPAccountController.EditAccount: SetSubCaption");
                            throw new AccountOperatorException(
                                "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                        }
                    }
                    else
                    {
                        LogWriter.LogError("SNMPAccountController.EditAccount: SetCaption");
                        throw new AccountOperatorException(
                            "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                    }
                }

                if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                            accountModel.DeviceGeneration == AccountModel.DeviceGenerations.GDI3 ||
                            accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
                {
                    // A restriction of -1 or a model with MaxFaxPortNum of 0 skips the fax port
                    // write; SetFaxPortRestriction throws on a refused write, so the false branch
                    // only guards its return.
                    if (account.FaxPortRestriction != (faxPortRestrictions)(-1) && accountModel.MaxFaxPortNum > 0)
                    {
                        LogWriter.LogDebugWithArgs("SetFaxPortRestriction() called...sectionCode = {0}", new object[] { account.AccountID });
                        if (!SetFaxPortRestriction(account.FaxPortRestriction, account.AccountIndex))
                        {
                            LogWriter.LogError("SNMPAccountController.EditAccount: SetFaxPortRestriction");
                            throw new AccountOperatorException(
                                "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                        }
                    }

                    LogWriter.LogDebugWithArgs("SetAccountBalanceItem() called...sectionCode = {0}", new object[] { account.AccountID });
                    // Items are written before limits; a refused item write throws inside
                    // SetAccountBalanceItem, so the limit write runs only after the item write
                    // succeeded.
                    if (SetAccountBalanceItem(account.BalItemValue, account.AccountIndex))
                    {
                        LogWriter.LogDebugWithArgs("SetAccountBalanceLimit() called...sectionCode = {0}", new object[] { account.AccountID });
                        if (!SetAccountBalanceLimit(account.BalLimitValue, account.AccountIndex))
                        {
                            LogWriter.LogError("SNMPAccountController.SetAccountBalanceLimit: SetAccountBalanceLimit");
                            throw new AccountOperatorException(
                                "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                        }
                    }
                    else
                    {
                        LogWriter.LogError("SNMPAccountController.EditAccount: SetAccountBalanceItem");
                        throw new AccountOperatorException(
                            "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                    }
                }
                else if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC2))
                {
                    // WC2 reads the csetRef positions once into a carrier and uses them for both
                    // writes, items first and limits second.
                    LogWriter.LogDebugWithArgs("SetAccountBalanceLimit()WC2 called...sectionCode = {0}", new object[] { account.AccountID });
                    AccountsValue csetRef = new AccountsValue("1");
                    csetRef = setCsetRef_WC2(csetRef);
                    account = setAccountBalanceItem_WC2(account, csetRef);
                    account = setAccountBalanceLimit_WC2(account, csetRef);
                    // Returning inside the try still runs the finally block, so group security
                    // mode is restored on this path as well.
                    return;
                }
                else if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.SF))
                {
                    LogWriter.LogDebugWithArgs("SetAccountBalanceLimit()SF called...sectionCode = {0}", new object[] { account.AccountID });

                    // setAccountBalance_SF returns at once for the account coded "Other", so that
                    // account gets no SF balance writes.
                    account = setAccountBalance_SF(account);
                }
            }
            finally
            {
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }

            }


        }
        /// <summary>
        /// Edits multiple accounts in the device at once.
        /// </summary>
        /// <param name="accounts">List of Accounts to edit in Account object.</param>
        public void EditAccounts(AccountsValue[] accounts)
        {

            // Applies EditAccount to each entry in array order, polling for a cancel before each
            // and firing a result event after each successful edit.
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }

            bool IsCancel = false;
            IEventManager eventMgr = EventManagerFactory.GetEventManager();
            GlobalEventHandler userSelectCancle = (sender, args) =>
            {
                // The handler flips the captured flag only for cancel events addressed to this
                // device.
                if (args["device_id"].Equals(m_strDeviceID))
                {
                    IsCancel = true;
                }
            };
            eventMgr.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
            bool flg = false;
            try
            {
                // Read inside the try, so a null array throws there and finally still unregisters
                // the handler.
                int num = accounts.Length;
                LogWriter.LogDebugWithArgs("EditAccounts() called...num = {0}", new object[] { num });
                // The outer toggle clears the mode once for the whole batch, and this method's
                // finally writes it back once at the end.
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }
                for (int i = 0; i < num; i++)
                {
                    // Polled before each entry; a cancel leaves earlier entries edited and skips
                    // the rest.
                    if (IsCancel)
                    {
                        return;
                    }
                    LogWriter.LogDebugWithArgs("EditAccounts() called...sectionCode = {0}", new object[] { accounts[i].AccountID });
                    // An exception from one entry stops the batch; entries before it stay edited
                    // and already had their result events fired.
                    EditAccount(accounts[i]);
                    AccountsControllerResult res = new AccountsControllerResult();
                    res.DeviceID = this.m_strDeviceID;
                    res.Result = true;
                    res.Account = accounts[i];
                    res.Count = 1;
                    // A cancel arriving during EditAccount suppresses this entry's event, and the
                    // next loop pass returns.
                    if (!IsCancel)
                    {
                        GlobalEventArgs evtArgs = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                        evtArgs.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", res);
                        EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, evtArgs);
                    }
                }

            }
            finally
            {
                // Unregisters the cancel handler and restores the mode on every exit, including
                // the cancel return.
                eventMgr.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }
            LogWriter.LogDebug("EditAccounts() finish");
        }

        /// <summary>
        /// Removes an account based on the account code specified, not the index.
        /// </summary>
        /// <param name="account">The account code to remove.</param>
        public void RemoveAccount(AccountsValue account)
        {
            // Deletes by sending the account code to ACCOUNT_DELETE_I; no index lookup is done, so
            // AccountIndex on the argument plays no part.
            bool flg = false;
            try
            {
                if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                {
                    //Check sleep and wakeup to SF Model
                    wakeup(accountModel);

                    //unlock
                    UnlockSecurity();
                }

                // Same toggle as the other entry points, so each removal leaves group security
                // mode as it found it.
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }
                LogWriter.LogDebugWithArgs("RemoveAccount() called...sectionCode = {0}", new object[] { account.AccountID });

                // A refused delete is reported as exc_unexpected with the UNEXPECTED status rather
                // than a device-specific code.
                if (!SendSetMessage(ACCOUNT_DELETE_I, account.AccountID))
                {
                    LogWriter.LogError("SNMPAccountController.RemoveAccount: SendSetMessage");
                    throw new AccountOperatorException(
                        "exc_unexpected", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.UNEXPECTED);
                }

            }
            finally
            {
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }
            LogWriter.LogDebug("RemoveAccount() finish");
        }

        /// <summary>
        /// Removes all accounts form the cleanup/premium security settings.
        /// </summary>
        public void RemoveAllAccounts()
        {
            // Reads every code with GetAccountCodeList, then deletes by list position through
            // RemoveAccount, polling for a cancel before each and firing a result event after
            // each.
            LogWriter.LogDebug("RemoveAllAccounts() called...");

            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }
            bool flg = false;
            bool IsCancel = false;
            IEventManager eventMgr = EventManagerFactory.GetEventManager();
            GlobalEventHandler userSelectCancle = (sender, args) =>
            {
                if (args["device_id"].Equals(m_strDeviceID))
                {
                    IsCancel = true;
                }
            };
            eventMgr.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
            try
            {
                List<string> accountList = new List<string>();
                // The code list is read before group security mode is toggled, so these reads
                // happen under whatever mode the device currently has.
                accountList = GetAccountCodeList();
                // Sized to the whole list but filled only as far as the loop below reaches.
                AccountsValue[] accounts = new AccountsValue[accountList.Count];

                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }

                // The bound Count - 1 stops before the final position; with four codes in the
                // list, positions 0 to 2 are removed and position 3 is left.
                for (int i = 0; i < accountList.Count - 1; i++)
                {
                    if (IsCancel)
                    {
                        return;
                    }
                    accounts[i] = new AccountsValue(accountList[i]);
                    // RemoveAccount repeats the SF wakeup and the mode check for every code; once
                    // this method has cleared the mode, the inner check reading 0 leaves the
                    // restore to this finally block.
                    RemoveAccount(accounts[i]);
                    AccountsControllerResult res = new AccountsControllerResult();
                    res.DeviceID = this.m_strDeviceID;
                    res.Result = true;
                    res.Account = accounts[i];
                    res.Count = 1;
                    // A cancel arriving during the removal suppresses this code's event, and the
                    // next loop pass returns.
                    if (!IsCancel)
                    {
                        GlobalEventArgs evtArgs = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                        evtArgs.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", res);
                        EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, evtArgs);
                    }
                }
            }
            finally
            {
                // Unregisters the cancel handler and restores the mode whether the loop ended, was
                // cancelled or threw.
                eventMgr.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }
            LogWriter.LogDebug("RemoveAllAccounts() finish");
        }

        /// <summary>
        /// Removes multiple accounts from the device at once.
        /// </summary>
        /// <param name="accounts">An Account list to remove.</param>
        public void RemoveAccounts(AccountsValue[] accounts)
        {
            // Removes the given accounts in array order through RemoveAccount, polling for a
            // cancel before each and firing a result event after each.
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }


            bool IsCancel = false;
            IEventManager eventMgr = EventManagerFactory.GetEventManager();
            GlobalEventHandler userSelectCancle = (sender, args) =>
            {
                if (args["device_id"].Equals(m_strDeviceID))
                {
                    IsCancel = true;
                }
            };
            // Registered before the try and removed in the finally, so every exit unregisters it.
            eventMgr.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
            bool flg = false;
            try
            {
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }
                int num = accounts.Length;
                LogWriter.LogDebugWithArgs("RemoveAccounts() called...num = {0}", new object[] { num });

                for (int i = 0; i < num; i++)
                {
                    if (IsCancel)
                    {
                        return;
                    }
                    LogWriter.LogDebugWithArgs("RemoveAccounts() called...sectionCode = {0}", new object[] { accounts[i].AccountID });
                    // The first refused delete stops the batch with exc_unexpected from
                    // RemoveAccount; codes removed before it stay removed.
                    RemoveAccount(accounts[i]);
                    AccountsControllerResult res = new AccountsControllerResult();
                    res.DeviceID = this.m_strDeviceID;
                    res.Result = true;
                    res.Account = accounts[i];
                    res.Count = 1;
                    if (!IsCancel)
                    {
                        GlobalEventArgs evtArgs = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                        evtArgs.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", res);
                        EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, evtArgs);
                    }
                }
                // Logged inside the try, so a cancel return skips this message while finally still
                // runs.
                LogWriter.LogDebug("RemoveAccounts() finish");
            }
            finally
            {
                eventMgr.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }
        }

        /// <summary>
        /// Resets counters for all accounts.
        /// </summary>
        /// <returns>true: success, false: failure.</returns>
        public bool ResetAllAccountCounters()
        {
            // Clears the counters of all accounts with one RESET_ALL_I write. SF sends the
            // administration code as ASCII bytes; other generations send the login message from
            // GenerateSecurityMessage. A refused write throws, so the method returns true or
            // throws and never returns false.
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }


            bool result = false;

            byte[] message;
            bool flg = false;

            try
            {
                // Same group-security toggle as the other entry points, with the restore in the
                // finally block.
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }
                LogWriter.LogDebugWithArgs("ResetAllAccount() called...username = {0}, isLocalAuthentication = {1}", new object[] { Parent.adaptorParams.AdaptorLoginParams.UserAccessLoginForAccounting,
                                                                                                   Parent.adaptorParams.AdaptorLoginParams.IsLocalAuthentication });

                if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.SF))
                {
                    LogWriter.LogDebugWithArgs("ResetAllAccount() GetDeviceGeneration = {0} SFmodel setTimeoutSettings(120000, 1)", new object[] { accountModel.DeviceGeneration });
                    // SF gets a timeout of 120000 with 1 as the second argument before the reset
                    // write.
                    setTimeoutSettings(120000, 1);
                    result = SendSetMessage(RESET_ALL_I, Encoding.ASCII.GetBytes(Parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
                    if (!result)
                    {
                        LogWriter.LogError("SNMPAccountController.ResetAllAccountCounters: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_unexpected", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.UNEXPECTED);
                    }
                }
                else
                {
                    LogWriter.LogDebugWithArgs("ResetAllAccount() GetDeviceGeneration = {0} non SFmodel setTimeoutSettings(10000, 3);", new object[] { accountModel.DeviceGeneration });
                    // Other generations get minTimeOut, 30000, with 1 as the second argument.
                    setTimeoutSettings(minTimeOut, 1);
                    // Login, password and local-authentication flag are packed by
                    // GenerateSecurityMessage as length-prefixed UTF-8 fields.
                    message = GenerateSecurityMessage(Parent.adaptorParams.AdaptorLoginParams.UserAccessLoginForAccounting,
                                                                              Parent.adaptorParams.AdaptorLoginParams.UserAccessPasswordForAccounting,
                                                                                Parent.adaptorParams.AdaptorLoginParams.IsLocalAuthentication);
                    result = SendSetMessage(RESET_ALL_I, message);

                    if (!result)
                    {
                        LogWriter.LogError("SNMPAccountController.ResetAllAccountCounters: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_unexpected", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.UNEXPECTED);
                    }
                }
                // Reached only after a successful write, since both failure branches throw before
                // this point.
                restoreTimeoutSettings();
                LogWriter.LogDebugWithArgs("ResetAllAccount() result = {0}", new object[] { result });
            }
            finally
            {
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Resets counter for one account.
        /// </summary>
        /// <param name="account">Account to reset.</param>
        /// <returns>true: success, false: failure.</returns>
        public bool ResetAccountCounter(AccountsValue account)
        {

            // Resets one account's counters by index, resolving the index from the code when it is
            // -1. It uses the same payload split as ResetAllAccountCounters but changes no
            // timeout, and like it returns true or throws.
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }

            bool result = false;
            byte[] message;
            bool flg = false;
            try
            {
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }
                // SearchIndex throws when the code is absent, so the reset never targets index -1.
                if (account.AccountIndex == -1)
                {
                    account.AccountIndex = SearchIndex(account.AccountID);
                }

                LogWriter.LogDebugWithArgs("ResetAccount() called...index = {0}", new object[] { account.AccountIndex });

                if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.SF))
                {
                    LogWriter.LogDebugWithArgs("ResetAccount() GetDeviceGeneration = {0}", new object[] { accountModel.DeviceGeneration });
                    // The index selects the account; the payload is the ASCII administration code
                    // on SF.
                    result = SendSetMessage(ACCOUNT_RESET, Encoding.ASCII.GetBytes(Parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode), account.AccountIndex);
                    if (!result)
                    {
                        LogWriter.LogError("SNMPAccountController.ResetAccountCounter: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_unexpected", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.UNEXPECTED);
                    }
                }
                else
                {
                    LogWriter.LogDebugWithArgs("ResetAccount() GetDeviceGeneration = {0}", new object[] { accountModel.DeviceGeneration });
                    message = GenerateSecurityMessage(Parent.adaptorParams.AdaptorLoginParams.UserAccessLoginForAccounting,
                                                                              Parent.adaptorParams.AdaptorLoginParams.UserAccessPasswordForAccounting,
                                                                                Parent.adaptorParams.AdaptorLoginParams.IsLocalAuthentication);
                    // Non-SF devices receive the packed login message with the index instead of
                    // the administration code.
                    result = SendSetMessage(ACCOUNT_RESET, message, account.AccountIndex);
                    if (!result)
                    {
                        LogWriter.LogError("SNMPAccountController.ResetAccountCounter: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_unexpected", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.UNEXPECTED);
                    }
                }
                LogWriter.LogDebugWithArgs("ResetAccount() result = {0}", new object[] { result });

            }
            finally
            {
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieves the Account Name assigned to the index specified.
        /// </summary>
        /// <param name="index">Account to retrieve the Account Name for.</param>
        /// <returns>Account Name assigned to the index specified.</returns>
        public string GetCaption(int index)
        {
            // SF reads raw bytes and decodes them with Encoding.Default, the encoding SetCaption
            // uses to encode for SF; other generations read a string directly. A null or empty
            // reply is retried once after 10 seconds only when Caption is set, and a second empty
            // reply throws; without Caption the empty value is returned.
            LogWriter.LogDebugWithArgs("GetCaption() called...index = {0}", new object[] { index });
            string result = null;
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                byte[] captionBytes = SendGetBytesMessage(CAPTION, index);
                // A null byte reply stays null instead of being decoded, so it reaches the
                // empty-reply check below.
                result = captionBytes == null ? null : Encoding.Default.GetString(captionBytes);
            }
            else
            {
                result = SendGetMessage(CAPTION, index);
            }

            if (result == null || result == "")
            {
                // With captions off an empty name is an accepted result and no retry or exception
                // happens.
                if (accountModel.Caption)
                {
                    LogWriter.LogDebug("GetCounters() GetCaption Re-try");
                    Thread.Sleep(waitForAWhileConst);
                    result = SendGetMessage(CAPTION, index);
                    if (result == null || result == "")
                    {
                        LogWriter.LogError("SNMPAccountController.GetCaption: SendGetMessage");
                        throw new AccountOperatorException(
                            "exc_obtain_account_name", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3028);
                    }
                }
            }
            LogWriter.LogDebugWithArgs("GetCaption() result = {0}", new object[] { result });
            return result;
        }

        /// <summary>
        /// Sets the Account Name for the index specified.
        /// </summary>
        /// <param name="caption">Account Name to set for the assigned index.</param>
        /// <param name="index">Index in the device to set the Account Name for.</param>
        /// <returns>true: success, false: failure.</returns>
        public bool SetCaption(string caption, int index)
        {
            // Writes the name at an index; SF encodes it with Encoding.Default and sends bytes,
            // other generations send the string. With Caption on, a refused write throws, except
            // on WC2, which first waits 10 seconds and retries; with Caption off a refused write
            // just returns false.
            LogWriter.LogDebugWithArgs("SetCaption() called...caption = {0}, index = {1}", new object[] { caption, index });
            // SF wakeup and unlock happen on every caption write, including the ones made from
            // inside AddAccounts and EditAccount.
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }

            bool result = false;
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                // Encoding.GetBytes throws ArgumentNullException for a null string, so SF callers
                // must pass a non-null name.
                result = SendSetMessage(CAPTION, Encoding.Default.GetBytes(caption), index);
            }
            else
            {
                result = SendSetMessage(CAPTION, caption, index);
            }

            // The retry and the exceptions apply only when the model supports captions.
            if (!result && accountModel.Caption)
            {
                // Only WC2 gets the retry after a 10-second pause; the retry sends the string form
                // of the name.
                if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC2))
                {
                    Thread.Sleep(waitForAWhileConst);
                    if (!SendSetMessage(CAPTION, caption, index))
                    {
                        LogWriter.LogError("SNMPAccountController.SetCaption: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                    }
                }
                else
                {
                    LogWriter.LogError("SNMPAccountController.SetCaption: SendSetMessage");
                    throw new AccountOperatorException(
                        "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                }
            }
            LogWriter.LogDebugWithArgs("SetCaption() result = {0}", new object[] { result });
            return result;
        }

        /// <summary>
        /// Retrieves the Account Sub-Name assigned to the index specified.
        /// </summary>
        /// <param name="index">Account to retrieve the Account Sub-Name for.</param>
        /// <returns>Account Sub-Name assigned to the index specified.</returns>
        public string GetSubCaption(int index)
        {
            // Mirrors GetCaption for the SUB_CAPTION object: SF decodes raw bytes with
            // Encoding.Default, others read a string, and a null or empty reply is retried once
            // only when Caption is set, then throws exc_obtain_account_furigana.
            LogWriter.LogDebugWithArgs("GetSubCaption() called...index = {0}", new object[] { index });
            string result = null;

            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                byte[] subCaptionBytes = SendGetBytesMessage(SUB_CAPTION, index);
                result = subCaptionBytes == null ? null : Encoding.Default.GetString(subCaptionBytes);
            }
            else
            {
                result = SendGetMessage(SUB_CAPTION, index);
            }

            if (result == null || result == "")
            {
                if (accountModel.Caption)
                {
                    LogWriter.LogDebug("GetCounters() GetSubCaption Re-try");
                    Thread.Sleep(waitForAWhileConst);
                    result = SendGetMessage(SUB_CAPTION, index);
                    if (result == null || result == "")
                    {
                        LogWriter.LogError("SNMPAccountController.GetSubCaption: SendGetMessage");
                        throw new AccountOperatorException(
                            "exc_obtain_account_furigana", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3027);
                    }
                }
            }
            // A sub-name of exactly "Other" is returned as an empty string; any other text,
            // including different case, passes through unchanged.
            if (result == "Other")
            {
                result = "";
            }
            LogWriter.LogDebugWithArgs("GetSubCaption() result = {0}", new object[] { result });
            return result;
        }

        /// <summary>
        /// Sets the Account Sub-Name for the index specified.
        /// </summary>
        /// <param name="caption">Account Sub-Name to set for the assigned index.</param>
        /// <param name="index">Index in the device to set the Account Sub-Name for.</param>
        /// <returns>true: success, false: failure.</returns>
        public bool SetSubCaption(string caption, int index)
        {
            // Mirrors SetCaption for the SUB_CAPTION object: bytes in Encoding.Default for SF, a
            // string elsewhere, a single WC2 retry after 10 seconds, and an exception for other
            // refused writes only when Caption is on.
            LogWriter.LogDebugWithArgs("SetSubCaption() called...caption = {0}, index = {1}", new object[] { caption, index });

            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }


            bool result = false;


            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                // A null sub-name makes Encoding.GetBytes throw ArgumentNullException on this SF
                // path.
                result = SendSetMessage(SUB_CAPTION, Encoding.Default.GetBytes(caption), index);
            }
            else
            {
                result = SendSetMessage(SUB_CAPTION, caption, index);
            }

            if (!result && accountModel.Caption)
            {
                if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC2))
                {
                    Thread.Sleep(waitForAWhileConst);
                    if (!SendSetMessage(SUB_CAPTION, caption, index))
                    {
                        LogWriter.LogError("SNMPAccountController.SetSubCaption: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                    }
                }
                else
                {
                    LogWriter.LogError("SNMPAccountController.SetSubCaption: SendSetMessage");
                    throw new AccountOperatorException(
                        "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                }
            }
            LogWriter.LogDebugWithArgs("SetSubCaption() result = {0}", new object[] { result });
            return result;
        }

        /// <summary>
        /// Retrieves the Account restriction on the FAX assigned to the index specified.
        /// </summary>
        /// <param name="index">Index to retrieve FAX restriction for.</param>
        /// <returns>faxPortRestrictions object which contains the value assigned to the index specified.</returns>
        public faxPortRestrictions GetFaxPortRestriction(int index)
        {
            LogWriter.LogDebugWithArgs("GetFaxPortRestriction() called...index = {0}", new object[] { index });

            // The integer reply is cast straight to faxPortRestrictions, so whatever number the
            // device returns, including -1, becomes the enum value.
            faxPortRestrictions result = (faxPortRestrictions)SendGetIntMessage(FAX_PORT_RESTRICTION, index);

            LogWriter.LogDebugWithArgs("GetFaxPortRestriction() result = {0}", new object[] { result });
            return result;
        }

        /// <summary>
        /// Sets the Account restriction on the FAX for the specified index.
        /// </summary>
        /// <param name="value">faxPortRestrictions value.</param>
        /// <param name="index">Index assigned to the account held in the device.</param>
        /// <returns>true: success, false: failure.</returns>
        public bool SetFaxPortRestriction(faxPortRestrictions value, int index)
        {
            // SF is woken and unlocked first; the enum's integer value is then written at the
            // index.
            LogWriter.LogDebugWithArgs("SetFaxPortRestriction() called...caption = {0}, index = {1}", new object[] { value, index });
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                //Check sleep and wakeup to SF Model
                wakeup(accountModel);

                //unlock
                UnlockSecurity();
            }

            bool result = SendSetMessage(FAX_PORT_RESTRICTION, (int)value, index);
            // A refused write throws exc_config_Usage, so true is the only value this method
            // returns.
            if (!result)
            {
                LogWriter.LogError("SNMPAccountController.SetFaxPortRestriction: SendSetMessage");
                throw new AccountOperatorException(
                    "exc_config_Usage", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3023);
            }

            LogWriter.LogDebugWithArgs("SetFaxPortRestriction() result = {0}", new object[] { result });
            return result;
        }

        /// <summary>
        /// Gets account limit balance information.
        /// </summary>
        /// <param name="index">Index where the account information is held.</param>
        /// <param name="IDdata">Counter Item ID.</param>
        /// <returns>AccountsBalanceLimitValue model, which holds the account limits.</returns>
        public AccountsBalanceLimitValue GetAccountBalanceLimit(int index, byte[] IDdata)
        {
            // Decodes the limit array for WC3, GDI3 and WC4 by pairing each 4-byte word with the
            // counter item ID at the same position in IDdata; other generations get the freshly
            // built object back with no device read. IDdata must already be in host byte order, as
            // GetCounterItemID returns it.
            AccountsBalanceLimitValue result = new AccountsBalanceLimitValue(index);
            LogWriter.LogDebugWithArgs("GetAccountBalanceLimit() called... index= {0}", new object[] { index });
            uint ID;

            if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.GDI3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
            {
                LogWriter.LogDebug("GetAccountBalanceLimit() called... WC3");
                // A missing ID array is a failure for these generations and is reported as
                // exc_obtain_counter_base before any limit read.
                if (IDdata == null)
                {
                    LogWriter.LogError("SNMPAccountController.GetAccountBalanceLimit: GetCounterItemID");
                    throw new AccountOperatorException(
                            "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                }
                LogWriter.LogDebugWithArgs("SendGetBytesMessage() oid = {0}", new object[] { ACCOUNT_BALANCE_LIMIT });
                // Read once, retried once after 10 seconds, and a second null reply throws
                // exc_obtain_Usage.
                byte[] balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, index);

                if (balanceData == null)
                {
                    Thread.Sleep(waitForAWhileConst);
                    balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, index);
                    if (balanceData == null)
                    {
                        LogWriter.LogError("SNMPAccountController.GetAccountBalanceLimit: balanceData");
                        throw new AccountOperatorException(
                            "exc_obtain_Usage", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3035);
                    }
                }

                if (IDdata != null && balanceData != null)
                {
                    LogWriter.LogDebug("GetAccountBalanceLimit() IDdata != null && balanceData != null");
                    // One ID per 4-byte word: a 40-byte IDdata gives 10 positions, and balanceData
                    // must hold at least 40 bytes, since Array.Reverse throws for a range past the
                    // array end.
                    int num = IDdata.Length / 4;
                    LogWriter.LogDebugWithArgs("GetAccountBalanceLimit() IDnum = {0}", new object[] { num });

                    for (int i = 0; i < num; i++)
                    {
                        // Reverses the four bytes of each word before BitConverter reads it;
                        // device bytes 00 00 00 02 become 02 00 00 00, which ToInt32 reads as 2 on
                        // a little-endian host.
                        System.Array.Reverse(balanceData, i * 4, 4);
                    }

                    balancePatterns pattern = (balancePatterns)(-1);
                    // The balance pattern selects which IDs apply: IDs 1 to 3 only under
                    // NonMultiaFunctionPeripheral, 131073 to 131075 only under
                    // MultiaFunctionPeripheral, 65537 and 65538 under MultiaFunctionPeripheral or
                    // an unknown pattern of -1, and 196611 and 262145 under any pattern.
                    pattern = deviceSettingOp.GetBalancePattern();
                    for (int j = 0; j < num; j++)
                    {
                        ID = 0;
                        // IDdata is read without reversal because GetCounterItemID already
                        // reversed each word.
                        ID = BitConverter.ToUInt32(IDdata, j * 4);
                        LogWriter.LogDebugWithArgs("GetAccountBalanceLimit() id = {0}, i={1}", new object[] { ID, j + 1 });
                        switch (ID)
                        {
                            case 1:
                                if (pattern != balancePatterns.NonMultiaFunctionPeripheral)
                                {
                                    // continue skips to the next ID, leaving this field as the
                                    // constructor set it.
                                    continue;
                                }
                                // The raw integer is cast to balanceLimits without range checks,
                                // so values outside the enum pass through unchanged.
                                result.BalLim_TotalPrint = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 2:
                                if (pattern != balancePatterns.NonMultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalLim_TotalFullColorPrint = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 3:
                                if (pattern != balancePatterns.NonMultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalLim_TotalMonoColorPrint = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 131073:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalLim_CopyTotal = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 131074:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalLim_CopyFullColor = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 131075:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalLim_CopyMonoColor = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 65537:
                                // The explicit -1 test lets printer limits through when the
                                // pattern could not be determined.
                                if (pattern != balancePatterns.MultiaFunctionPeripheral && (int)pattern != -1)
                                {
                                    continue;
                                }
                                result.BalLim_PrinterTotal = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 65538:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral && (int)pattern != -1)
                                {
                                    continue;
                                }
                                result.BalLim_PrinterFullColor = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 196611:
                                // Scanner-other and fax limits are decoded under any pattern;
                                // counteradjust later blanks them when no scanner or fax port
                                // exists.
                                result.BalLim_ScanOther = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 262145:
                                result.BalLim_FaxSend = (balanceLimits)BitConverter.ToInt32(balanceData, j * 4);
                                break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets account limit balance information. for WC2.
        /// </summary>
        /// <param name="value">AccountsValue model holding the account index and csetRef values.</param>
        /// <returns>AccountsValue model with the account limits.</returns>
        public AccountsValue getAccountBalanceLimit_WC2(AccountsValue value)
        {
            // Derives WC2 limits from two word arrays read at the account index, a limit array and
            // a restriction array, using the csetRef fields already on value as word positions.
            // Both arrays get up to three reads with 10-second pauses between, then
            // exc_obtain_Usage is thrown.
            LogWriter.LogDebugWithArgs("getAccountBalanceLimit_WC2() called... AccountID= {0}", new object[] { value.AccountID });
            LogWriter.LogDebugWithArgs("SendGetBytesMessage() oid = {0}", new object[] { ACCOUNT_BALANCE_LIMIT_ARRAY });
            byte[] balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, value.AccountIndex);
            byte[] restrictionData = SendGetBytesMessage(ACCOUNT_RESTRICTION_ARRAY, value.AccountIndex);
            // BalLimitValue is replaced with a new object before reading, so fields whose csetRef
            // is -1 keep the constructor's values.
            value.BalLimitValue = new AccountsBalanceLimitValue(value.AccountIndex);
            // A failure of either array triggers a new read of both, so the two arrays always come
            // from the same attempt.
            if (balanceData == null || restrictionData == null)
            {
                Thread.Sleep(waitForAWhileConst);
                balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, value.AccountIndex);
                restrictionData = SendGetBytesMessage(ACCOUNT_RESTRICTION_ARRAY, value.AccountIndex);
                if (balanceData == null || restrictionData == null)
                {
                    Thread.Sleep(waitForAWhileConst);
                    balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, value.AccountIndex);
                    restrictionData = SendGetBytesMessage(ACCOUNT_RESTRICTION_ARRAY, value.AccountIndex);
                    if (balanceData == null || restrictionData == null)
                    {
                        LogWriter.LogError("SNMPAccountController.getAccountBalanceLimit_WC2: balanceData");
                        throw new AccountOperatorException(
                            "exc_obtain_Usage", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3035);
                    }
                }
            }

            if (balanceData != null || restrictionData != null)
            {
                LogWriter.LogDebug("GetAccountBalanceLimit() IDdata != null && balanceData != null");
                // The word count comes from balanceData, so restrictionData must be at least as
                // long for the reversal and the reads below.
                int num = balanceData.Length / 4;
                LogWriter.LogDebugWithArgs("GetAccountBalanceLimit() IDnum = {0}", new object[] { num });

                for (int i = 0; i < num; i++)
                {
                    System.Array.Reverse(balanceData, i * 4, 4);
                    System.Array.Reverse(restrictionData, i * 4, 4);
                }

                balancePatterns pattern = (balancePatterns)(-1);
                pattern = deviceSettingOp.GetBalancePattern();
                // Each limit comes from the word at csetRef * 4; a PrinterCSetRef of 3 reads bytes
                // 12 to 15 of both arrays, and a reference of -1 leaves that field alone.
                if (pattern == balancePatterns.NonMultiaFunctionPeripheral)
                {
                    // Under NonMultiaFunctionPeripheral the printer word fills the total-print
                    // limit; under MultiaFunctionPeripheral it fills the printer limit and the
                    // copier word fills the copy limit.
                    if (value.PrinterCSetRef != -1)
                    {
                        //Total Print
                        value.BalLimitValue.BalLim_TotalPrint =
                            getBalanceLimitString(BitConverter.ToInt32(balanceData, value.PrinterCSetRef * 4),
                                                             BitConverter.ToInt32(restrictionData, value.PrinterCSetRef * 4));
                    }
                }
                else if (pattern == balancePatterns.MultiaFunctionPeripheral)
                {
                    if (value.PrinterCSetRef != -1)
                    {
                        value.BalLimitValue.BalLim_PrinterTotal =
                            getBalanceLimitString(BitConverter.ToInt32(balanceData, value.PrinterCSetRef * 4),
                                                             BitConverter.ToInt32(restrictionData, value.PrinterCSetRef * 4));
                    }

                    if (value.CopierCSetRef != -1)
                    {
                        //Copy Total
                        value.BalLimitValue.BalLim_CopyTotal =
                            getBalanceLimitString(BitConverter.ToInt32(balanceData, value.CopierCSetRef * 4),
                                                             BitConverter.ToInt32(restrictionData, value.CopierCSetRef * 4));
                    }
                }

                // Scanner-other and fax limits are read under any pattern whenever their reference
                // is set.
                if (value.OtherScannerCSetRef != -1)
                {
                    //Scanner Total
                    value.BalLimitValue.BalLim_ScanOther =
                        getBalanceLimitString(BitConverter.ToInt32(balanceData, value.OtherScannerCSetRef * 4),
                                                         BitConverter.ToInt32(restrictionData, value.OtherScannerCSetRef * 4));

                }

                // Because getBalanceLimitString treats only restriction 1 as Permitted, a fax
                // restriction word of 2 or 3 yields a limit based on the limit word alone.
                if (value.FaxCSetRef != -1)
                {
                    //FAX
                    value.BalLimitValue.BalLim_FaxSend =
                        getBalanceLimitString(BitConverter.ToInt32(balanceData, value.FaxCSetRef * 4),
                                                         BitConverter.ToInt32(restrictionData, value.FaxCSetRef * 4));

                    // The fax restriction word also encodes the port restriction: 2 gives
                    // NotPermitted, 3 gives Permitted and any other value NotAssignedOrUnknown;
                    // setAccountBalanceLimit_WC2 writes 0, 2 and 3 for the same three states.
                    switch (BitConverter.ToInt32(restrictionData, value.FaxCSetRef * 4))
                    {
                        case 2:
                            value.FaxPortRestriction = faxPortRestrictions.NotPermitted;
                            break;
                        case 3:
                            value.FaxPortRestriction = faxPortRestrictions.Permitted;
                            break;
                        default:
                            value.FaxPortRestriction = faxPortRestrictions.NotAssignedOrUnknown;
                            break;

                    }
                }
            }
            else
            {
                LogWriter.LogError("SNMPAccountController.GetAccountBalanceLimit: balanceData");
                throw new AccountOperatorException(
                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
            }
            return value;
        }

        /// <summary>
        /// Gets account balance information of SF Model.
        /// </summary>
        /// <param name="value">Value index where the account information is held.</param>
        /// <returns>AccountsValue model, which holds the account limits.</returns>
        private AccountsValue getAccountBalance_SF(AccountsValue value)
        {
            // Reads SF items and limits one object at a time: for each function group with a
            // csetRef, identifiers are composed as the mibDictionary base plus ".csetRef.n" for
            // both ACCOUNT_BALANCE_ITEM and ACCOUNT_RESTRICTION, and each pair is mapped onto the
            // balance objects. The account coded "Other" gets empty objects and no device reads.
            LogWriter.LogDebugWithArgs("getAccountBalance_SF() called... AccountID= {0}", new object[] { value.AccountID });
            bool copyscan = false;
            // Both balance objects are replaced before any read, so positions the device does not
            // report keep the constructor's values.
            value.BalItemValue = new AccountsBalanceItemValue(value.AccountIndex);
            value.BalLimitValue = new AccountsBalanceLimitValue(value.AccountIndex);
            if (value.AccountID.Equals("Other"))
            {
                return value;
            }
            // csetRef positions are fetched only when CopierCSetRef is still -1; GetAccount has
            // usually filled them already through GetCounters.
            if (value.CopierCSetRef == -1)
            {
                value = setCsetRef_WC2(value);
            }

            //Printer
            int i = 0;
            string oid = null;
            string restrictionOid = null;
            int value_Item = -1;
            int value_Restriction = -1;
            if (value.PrinterCSetRef != -1)
            {
                // Walks positions 1, 2, 3 and onward until an item read returns -1; only positions
                // 1 and 2 are mapped, later positions are read and ignored. The walk ends only on
                // that -1 or on the -2 case below.
                while (true)
                {
                    i++;
                    oid = mibDictionary[ACCOUNT_BALANCE_ITEM] + "." + value.PrinterCSetRef.ToString() + "." + i.ToString();
                    restrictionOid = mibDictionary[ACCOUNT_RESTRICTION] + "." + value.PrinterCSetRef.ToString() + "." + i.ToString();

                    // The item and restriction for the same position are read as a pair before
                    // either is examined.
                    value_Item = SendGetIntMessage(oid, false);
                    value_Restriction = SendGetIntMessage(restrictionOid, false);

                    //-1 is all End Process
                    if (value_Item == -1)
                    {
                        break;
                    }

                    // On IsMFP devices a printer item of -2 ends the printer walk and sets
                    // copyscan, which redirects the copier group's three positions into the
                    // TotalPrint, TotalMonoColorPrint and TotalFullColorPrint fields.
                    if (value_Item == -2 && accountModel.IsMFP)
                    {
                        copyscan = true;
                        break;
                    }

                    switch (i)
                    {
                        case 1:
                            // Restriction 0 maps to NotPermitted, 1 to Permitted, and anything
                            // else to -1.
                            switch (value_Restriction)
                            {
                                case 0:
                                    value.BalLimitValue.BalLim_PrinterTotal = balanceLimits.NotPermitted;
                                    break;
                                case 1:
                                    value.BalLimitValue.BalLim_PrinterTotal = balanceLimits.Permitted;
                                    break;
                                default:
                                    value.BalLimitValue.BalLim_PrinterTotal = (balanceLimits)(-1);
                                    break;
                            }

                            // An item of 0 is stored as -1, meaning no amount; a non-zero item is
                            // kept and upgrades NotPermitted to PermittedWithinRestrictions.
                            // Restriction 0 with item 500 gives item 500 and
                            // PermittedWithinRestrictions, while restriction 0 with item 0 stays
                            // NotPermitted with item -1; setAccountBalance_SF writes these same
                            // pairs back.
                            if (value_Item == 0)
                            {
                                value.BalItemValue.BalItem_PrinterTotal = -1;
                            }
                            else
                            {
                                value.BalItemValue.BalItem_PrinterTotal = value_Item;


                                if (value.BalLimitValue
                                            .BalLim_PrinterTotal == balanceLimits.NotPermitted)
                                {
                                    value.BalLimitValue
                                            .BalLim_PrinterTotal = balanceLimits.PermittedWithinRestrictions;
                                }
                            }
                            break;
                        case 2:
                            // Position 2 follows the same rules for the colour printer fields.
                            switch (value_Restriction)
                            {
                                case 0:
                                    value.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.NotPermitted;
                                    break;
                                case 1:
                                    value.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.Permitted;
                                    break;
                                default:
                                    value.BalLimitValue.BalLim_PrinterFullColor = (balanceLimits)(-1);
                                    break;
                            }
                            if (value_Item == 0)
                            {
                                value.BalItemValue.BalItem_PrinterColor = -1;
                            }
                            else
                            {
                                value.BalItemValue.BalItem_PrinterColor = value_Item;

                                if (value.BalLimitValue
                                        .BalLim_PrinterFullColor == balanceLimits.NotPermitted)
                                {
                                    value.BalLimitValue
                                            .BalLim_PrinterFullColor = balanceLimits.PermittedWithinRestrictions;
                                }
                            }
                            break;
                    }


                }
            }

            //Copy
            if (value.CopierCSetRef != -1)
            {
                // Copier walk: positions 1, 2 and 3 map to total, mono colour and full colour,
                // into the copy fields normally or into the total-print fields once copyscan is
                // set.
                i = 0;
                oid = null;
                value_Item = -1;
                while (true)
                {
                    i++;
                    oid = mibDictionary[ACCOUNT_BALANCE_ITEM] + "." + value.CopierCSetRef.ToString() + "." + i.ToString();
                    restrictionOid = mibDictionary[ACCOUNT_RESTRICTION] + "." + value.CopierCSetRef.ToString() + "." + i.ToString();
                    value_Item = SendGetIntMessage(oid, false);
                    value_Restriction = SendGetIntMessage(restrictionOid, false);

                    //-1 is all End Process
                    if (value_Item == -1)
                    {
                        break;
                    }

                    switch (i)
                    {
                        case 1:
                            switch (value_Restriction)
                            {
                                case 0:
                                    // The copyscan choice applies to the limit here and to the
                                    // item below, so a position's item and limit always land in
                                    // the same family of fields.
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalPrint = balanceLimits.NotPermitted;
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyTotal = balanceLimits.NotPermitted;
                                    }
                                    break;
                                case 1:
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalPrint = balanceLimits.Permitted;
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyTotal = balanceLimits.Permitted;
                                    }
                                    break;
                                default:
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalPrint = (balanceLimits)(-1);
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyTotal = (balanceLimits)(-1);
                                    }
                                    break;
                            }
                            if (value_Item == 0)
                            {
                                if (copyscan)
                                {
                                    value.BalItemValue.BalItem_TotalPrint = -1;
                                }
                                else
                                {
                                    value.BalItemValue.BalItem_CopyTotal = -1;
                                }
                            }
                            else
                            {
                                if (copyscan)
                                {
                                    value.BalItemValue.BalItem_TotalPrint = value_Item;

                                    if (value.BalLimitValue.BalLim_TotalPrint == balanceLimits.NotPermitted)
                                    {
                                        value.BalLimitValue.BalLim_TotalPrint = balanceLimits.PermittedWithinRestrictions;
                                    }
                                }
                                else
                                {
                                    value.BalItemValue.BalItem_CopyTotal = value_Item;

                                    if (value.BalLimitValue
                                            .BalLim_CopyTotal == balanceLimits.NotPermitted)
                                    {
                                        value.BalLimitValue
                                                .BalLim_CopyTotal = balanceLimits.PermittedWithinRestrictions;
                                    }
                                }
                            }
                            break;
                        case 2:
                            switch (value_Restriction)
                            {
                                case 0:
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.NotPermitted;
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.NotPermitted;
                                    }
                                    break;
                                case 1:
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.Permitted;
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.Permitted;
                                    }
                                    break;
                                default:
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalMonoColorPrint = (balanceLimits)(-1);
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyMonoColor = (balanceLimits)(-1);
                                    }
                                    break;
                            }
                            if (value_Item == 0)
                            {
                                if (copyscan)
                                {
                                    value.BalItemValue.BalItem_TotalMonoColorPrint = -1;
                                }
                                else
                                {
                                    value.BalItemValue.BalItem_CopyMonoColor = -1;
                                }
                            }
                            else
                            {
                                if (copyscan)
                                {
                                    value.BalItemValue.BalItem_TotalMonoColorPrint = value_Item;

                                    if (value.BalLimitValue.BalLim_TotalMonoColorPrint == balanceLimits.NotPermitted)
                                    {
                                        value.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.PermittedWithinRestrictions;
                                    }
                                }
                                else
                                {
                                    value.BalItemValue.BalItem_CopyMonoColor = value_Item;

                                    if (value.BalLimitValue
                                            .BalLim_CopyMonoColor == balanceLimits.NotPermitted)
                                    {
                                        value.BalLimitValue
                                                .BalLim_CopyMonoColor = balanceLimits.PermittedWithinRestrictions;
                                    }

                                }
                            }
                            break;
                        case 3:
                            switch (value_Restriction)
                            {
                                case 0:
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.NotPermitted;
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyFullColor = balanceLimits.NotPermitted;
                                    }
                                    break;
                                case 1:
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.Permitted;
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyFullColor = balanceLimits.Permitted;
                                    }
                                    break;
                                default:
                                    if (copyscan)
                                    {
                                        value.BalLimitValue.BalLim_TotalFullColorPrint = (balanceLimits)(-1);
                                    }
                                    else
                                    {
                                        value.BalLimitValue.BalLim_CopyFullColor = (balanceLimits)(-1);
                                    }
                                    break;
                            }
                            if (value_Item == 0)
                            {
                                if (copyscan)
                                {
                                    value.BalItemValue.BalItem_TotalFullColorPrint = -1;
                                }
                                else
                                {
                                    value.BalItemValue.BalItem_CopyFullColor = -1;
                                }
                            }
                            else
                            {
                                if (copyscan)
                                {
                                    value.BalItemValue.BalItem_TotalFullColorPrint = value_Item;

                                    if (value.BalLimitValue.BalLim_TotalFullColorPrint == balanceLimits.NotPermitted)
                                    {
                                        value.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.PermittedWithinRestrictions;
                                    }
                                }
                                else
                                {
                                    value.BalItemValue.BalItem_CopyFullColor = value_Item;

                                    if (value.BalLimitValue
                                            .BalLim_CopyFullColor == balanceLimits.NotPermitted)
                                    {
                                        value.BalLimitValue
                                                .BalLim_CopyFullColor = balanceLimits.PermittedWithinRestrictions;
                                    }
                                }
                            }
                            break;
                    }

                }
            }
            //Scanner
            if (value.ScannerCSetRef != -1)
            {
                // Scanner and fax each read a single position, .1, with no walk; the same
                // restriction and item rules apply.
                oid = mibDictionary[ACCOUNT_BALANCE_ITEM] + "." + value.ScannerCSetRef.ToString() + "." + "1";
                restrictionOid = mibDictionary[ACCOUNT_RESTRICTION] + "." + value.ScannerCSetRef.ToString() + "." + "1";

                value_Item = SendGetIntMessage(oid, false);
                value_Restriction = SendGetIntMessage(restrictionOid, false);

                switch (value_Restriction)
                {
                    case 0:
                        value.BalLimitValue.BalLim_ScanTotal = balanceLimits.NotPermitted;
                        break;
                    case 1:
                        value.BalLimitValue.BalLim_ScanTotal = balanceLimits.Permitted;
                        break;
                    default:
                        value.BalLimitValue.BalLim_ScanTotal = (balanceLimits)(-1);
                        break;
                }
                // A scanner item of 0 is stored as -1, and a non-zero item upgrades NotPermitted
                // to PermittedWithinRestrictions, as for the walked groups.
                if (value_Item == 0)
                {
                    value.BalItemValue.BalItem_ScanTotal = -1;
                }
                else
                {
                    value.BalItemValue.BalItem_ScanTotal = value_Item;

                    if (value.BalLimitValue.BalLim_ScanTotal == balanceLimits.NotPermitted)
                    {
                        value.BalLimitValue.BalLim_ScanTotal = balanceLimits.PermittedWithinRestrictions;
                    }
                }
            }

            //Fax
            if (value.FaxCSetRef != -1)
            {
                // The fax group is read at position 1 only, with the same mapping as the scanner
                // group above.
                oid = mibDictionary[ACCOUNT_BALANCE_ITEM] + "." + value.FaxCSetRef.ToString() + "." + "1";
                restrictionOid = mibDictionary[ACCOUNT_RESTRICTION] + "." + value.FaxCSetRef.ToString() + "." + "1";

                value_Item = SendGetIntMessage(oid, false);
                value_Restriction = SendGetIntMessage(restrictionOid, false);

                switch (value_Restriction)
                {
                    case 0:
                        value.BalLimitValue.BalLim_FaxSend = balanceLimits.NotPermitted;
                        break;
                    case 1:
                        value.BalLimitValue.BalLim_FaxSend = balanceLimits.Permitted;
                        break;
                    default:
                        value.BalLimitValue.BalLim_FaxSend = (balanceLimits)(-1);
                        break;
                }
                if (value_Item == 0)
                {
                    value.BalItemValue.BalItem_FaxSend = -1;
                }
                else
                {
                    value.BalItemValue.BalItem_FaxSend = value_Item;

                    if (value.BalLimitValue.BalLim_FaxSend == balanceLimits.NotPermitted)
                    {
                        value.BalLimitValue.BalLim_FaxSend = balanceLimits.PermittedWithinRestrictions;
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Combines a WC2 limit word and restriction word: restriction 1 wins as Permitted,
        /// otherwise a limit word of 1 gives PermittedWithinRestrictions, and anything else gives
        /// NotPermitted. For example (item 1, res 0) gives PermittedWithinRestrictions, (item 0,
        /// res 1) gives Permitted and (item 0, res 0) gives NotPermitted, so -1 is never returned.
        /// </summary>
        private balanceLimits getBalanceLimitString(int item, int res)
        {
            balanceLimits result = (balanceLimits)(-1);
            if (res == 1)
            {
                result = balanceLimits.Permitted;
            }
            else if (item == 1)
            {
                result = balanceLimits.PermittedWithinRestrictions;
            }
            else
            {
                result = balanceLimits.NotPermitted;
            }
            return result;
        }

        /// <summary>
        /// Sets the account balance in Account Model.
        /// </summary>
        /// <param name="items">AccountsBalanceLimitValue model, limits to set for an account.</param>
        /// <param name="index">index assigned to the account in the device.</param>
        /// <returns>true: success, false: failure.</returns>
        public bool SetAccountBalanceLimit(AccountsBalanceLimitValue items, int index)
        {
            // Builds one word per counter item ID for WC3, GDI3 and WC4, prefills every word with
            // -1, overwrites the words whose ID maps to a limit field with that field's integer
            // value, swaps each word's byte order and sends the array. Other generations return
            // false without sending anything.
            LogWriter.LogDebugWithArgs("SetAccountBalanceLimit() called... index = {0}", new object[] { index });
            uint ID;
            byte[] att;
            if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.GDI3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
            {
                LogWriter.LogDebug("SetAccountBalanceLimit() called... WC3");
                // IDs are read for the target index itself, unlike GetAccount and GetAccountList,
                // which read them from index 1.
                byte[] IDdata = GetCounterItemID(index);

                if (IDdata != null)
                {
                    int num = IDdata.Length / 4;
                    LogWriter.LogDebugWithArgs("SetAccountBalanceLimit() called... num = {0}", new object[] { num });
                    // The buffer length is cast to byte, so this path handles ID arrays of up to
                    // 255 bytes; 40 IDs give 160 bytes and a 160-byte buffer.
                    byte att_Length = (byte)IDdata.Length;
                    LogWriter.LogDebugWithArgs("SetAccountBalanceLimit() called... length = {0}", new object[] { att_Length });
                    att = new byte[att_Length];
                    for (int i = 0; i < num; i++)
                    {
                        // Prefilled with -1 so IDs that map to no limit field are sent as -1.
                        BitConverter.GetBytes(-1).CopyTo(att, i * 4);
                    }
                    for (int i = 0; i < num; i++)
                    {
                        ID = 0;
                        ID = BitConverter.ToUInt32(IDdata, i * 4);
                        LogWriter.LogDebugWithArgs("SetAccountBalanceLimit() id = {0}, i={1}", new object[] { ID, i + 1 });
                        // Same ID-to-field mapping as GetAccountBalanceLimit, but without the
                        // pattern filter: every mapped field is written regardless of pattern.
                        switch (ID)
                        {
                            case 1:
                                BitConverter.GetBytes((int)items.BalLim_TotalPrint).CopyTo(att, i * 4);
                                break;
                            case 2:
                                BitConverter.GetBytes((int)items.BalLim_TotalFullColorPrint).CopyTo(att, i * 4);
                                break;
                            case 3:
                                BitConverter.GetBytes((int)items.BalLim_TotalMonoColorPrint).CopyTo(att, i * 4);
                                break;
                            case 131073:
                                BitConverter.GetBytes((int)items.BalLim_CopyTotal).CopyTo(att, i * 4);
                                break;
                            case 131074:
                                BitConverter.GetBytes((int)items.BalLim_CopyFullColor).CopyTo(att, i * 4);
                                break;
                            case 131075:
                                BitConverter.GetBytes((int)items.BalLim_CopyMonoColor).CopyTo(att, i * 4);
                                break;
                            case 65537:
                                BitConverter.GetBytes((int)items.BalLim_PrinterTotal).CopyTo(att, i * 4);
                                break;
                            case 65538:
                                BitConverter.GetBytes((int)items.BalLim_PrinterFullColor).CopyTo(att, i * 4);
                                break;
                            case 196611:
                                BitConverter.GetBytes((int)items.BalLim_ScanOther).CopyTo(att, i * 4);
                                break;
                            case 262145:
                                BitConverter.GetBytes((int)items.BalLim_FaxSend).CopyTo(att, i * 4);
                                break;
                        }
                    }
                    LogWriter.LogDebugWithArgs("SetAccountBalanceLimit() oid = {0}, index = {1}", new object[] { ACCOUNT_BALANCE_ITEM, index });
                    for (int i = 0; i < num; i++)
                    {
                        // Reverses each word into the device byte order, the inverse of the
                        // reversal applied when reading.
                        Array.Reverse(att, i * 4, 4);
                    }

                    // A refused write throws exc_config_Limit, so for these generations the method
                    // returns true or throws.
                    bool result = SendSetMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, att, index);
                    if (!result)
                    {
                        LogWriter.LogError("SNMPAccountController.SetAccountBalanceLimit: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_config_Limit", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3022);
                    }
                    return result;
                }
                else
                {
                    LogWriter.LogError("SNMPAccountController.GetAccountBalanceLimit: GetCounterItemID");
                    throw new AccountOperatorException(
                            "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                }
            }
            // Reached only for generations other than WC3, GDI3 and WC4.
            return false;
        }

        /// <summary>
        /// Sets the account limits of a WC2 device.
        /// </summary>
        /// <param name="value">AccountsValue model, limits to set for an account.</param>
        /// <param name="bufAccountsvalue">AccountsValue holding the csetRef values to use.</param>
        /// <returns>The AccountsValue model that was set.</returns>
        private AccountsValue setAccountBalanceLimit_WC2(AccountsValue value, AccountsValue bufAccountsvalue)
        {

            // Writes WC2 limits as two arrays, both prefilled with -1 words and written at csetRef
            // positions: the restriction array and the limit array. Permitted sets the restriction
            // word to 1, PermittedWithinRestrictions sets the limit word to 1, and NotPermitted
            // sets the restriction word to 0; other limit values leave both words at -1.
            LogWriter.LogDebug("setAccountBalanceLimit_WC2() called...");
            // Positions come from the carrier only when the account has no CopierCSetRef yet, so
            // positions already on the account win.
            if (value.CopierCSetRef == -1)
            {
                value.PrinterCSetRef = bufAccountsvalue.PrinterCSetRef;
                value.CopierCSetRef = bufAccountsvalue.CopierCSetRef;
                value.FaxCSetRef = bufAccountsvalue.FaxCSetRef;
                value.ScannerCSetRef = bufAccountsvalue.ScannerCSetRef;
                value.CopyScannerCSetRef = bufAccountsvalue.CopyScannerCSetRef;
                value.OtherScannerCSetRef = bufAccountsvalue.OtherScannerCSetRef;
                value.DuplexPrintCSetRef = bufAccountsvalue.DuplexPrintCSetRef;
                value.SimplexPrintCSetRef = bufAccountsvalue.SimplexPrintCSetRef;
                value.FaxReceiveCSetRef = bufAccountsvalue.FaxReceiveCSetRef;
                value.MediaKindCSetRef = bufAccountsvalue.MediaKindCSetRef;
            }

            byte[] att;
            byte[] resattbuf;
            // The current limit array is read only for its length, which sizes both outgoing
            // buffers; a null reply throws exc_config_AccountInfo.
            byte[] IDdata = SendGetBytesMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, value.AccountIndex);

            if (IDdata != null)
            {
                int num = IDdata.Length / 4;
                LogWriter.LogDebugWithArgs("setAccountBalanceLimit_WC2() called... num = {0}", new object[] { num });
                byte att_Length = (byte)IDdata.Length;
                LogWriter.LogDebugWithArgs("setAccountBalanceLimit_WC2() called... length = {0}", new object[] { att_Length });
                att = new byte[att_Length];
                // att goes to ACCOUNT_RESTRICTION_ARRAY and resattbuf to
                // ACCOUNT_BALANCE_LIMIT_ARRAY, as the sends below show.
                resattbuf = new byte[att_Length];
                for (int i = 0; i < num; i++)
                {
                    BitConverter.GetBytes(-1).CopyTo(att, i * 4);
                    BitConverter.GetBytes(-1).CopyTo(resattbuf, i * 4);
                }
                balancePatterns pattern = (balancePatterns)(-1);
                pattern = deviceSettingOp.GetBalancePattern();
                // Same pattern split as the WC2 reader: the total-print limit goes to the printer
                // word under NonMultiaFunctionPeripheral, the copy and printer limits under
                // MultiaFunctionPeripheral.
                if (pattern == balancePatterns.NonMultiaFunctionPeripheral)
                {
                    switch (value.BalLimitValue.BalLim_TotalPrint)
                    {
                        case balanceLimits.Permitted:
                            BitConverter.GetBytes(1).CopyTo(att, value.PrinterCSetRef * 4);
                            break;
                        case balanceLimits.PermittedWithinRestrictions:
                            BitConverter.GetBytes(1).CopyTo(resattbuf, value.PrinterCSetRef * 4);
                            break;
                        case balanceLimits.NotPermitted:
                            BitConverter.GetBytes(0).CopyTo(att, value.PrinterCSetRef * 4);
                            break;
                    }
                }
                else if (pattern == balancePatterns.MultiaFunctionPeripheral)
                {
                    switch (value.BalLimitValue.BalLim_CopyTotal)
                    {
                        case balanceLimits.Permitted:
                            BitConverter.GetBytes(1).CopyTo(att, value.CopierCSetRef * 4);
                            break;
                        case balanceLimits.PermittedWithinRestrictions:
                            BitConverter.GetBytes(1).CopyTo(resattbuf, value.CopierCSetRef * 4);
                            break;
                        case balanceLimits.NotPermitted:
                            BitConverter.GetBytes(0).CopyTo(att, value.CopierCSetRef * 4);
                            break;
                    }

                    switch (value.BalLimitValue.BalLim_PrinterTotal)
                    {
                        case balanceLimits.Permitted:
                            BitConverter.GetBytes(1).CopyTo(att, value.PrinterCSetRef * 4);
                            break;
                        case balanceLimits.PermittedWithinRestrictions:
                            BitConverter.GetBytes(1).CopyTo(resattbuf, value.PrinterCSetRef * 4);
                            break;
                        case balanceLimits.NotPermitted:
                            BitConverter.GetBytes(0).CopyTo(att, value.PrinterCSetRef * 4);
                            break;
                    }
                }

                // Scanner-other and fax are written under any pattern.
                switch (value.BalLimitValue.BalLim_ScanOther)
                {
                    case balanceLimits.Permitted:
                        BitConverter.GetBytes(1).CopyTo(att, value.OtherScannerCSetRef * 4);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        BitConverter.GetBytes(1).CopyTo(resattbuf, value.OtherScannerCSetRef * 4);
                        break;
                    case balanceLimits.NotPermitted:
                        BitConverter.GetBytes(0).CopyTo(att, value.OtherScannerCSetRef * 4);
                        break;
                }
                switch (value.BalLimitValue.BalLim_FaxSend)
                {
                    case balanceLimits.Permitted:
                        BitConverter.GetBytes(1).CopyTo(att, value.FaxCSetRef * 4);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        BitConverter.GetBytes(1).CopyTo(resattbuf, value.FaxCSetRef * 4);

                        // With two or more fax ports the fax restriction word also carries the
                        // port setting: 0 for NotAssignedOrUnknown, 2 for NotPermitted, 3 for
                        // Permitted, the values getAccountBalanceLimit_WC2 decodes.
                        if (deviceSettingOp.GetFaxPortNum() >= 2)
                        {
                            switch (value.FaxPortRestriction)
                            {
                                case faxPortRestrictions.NotAssignedOrUnknown:
                                    BitConverter.GetBytes(0).CopyTo(att, value.FaxCSetRef * 4);
                                    break;
                                case faxPortRestrictions.NotPermitted:
                                    BitConverter.GetBytes(2).CopyTo(att, value.FaxCSetRef * 4);
                                    break;
                                case faxPortRestrictions.Permitted:
                                    BitConverter.GetBytes(3).CopyTo(att, value.FaxCSetRef * 4);
                                    break;
                            }
                        }
                        break;
                    case balanceLimits.NotPermitted:
                        // For fax, NotPermitted writes 0 to the limit array rather than to the
                        // restriction array, and the port setting may then fill the restriction
                        // word.
                        BitConverter.GetBytes(0).CopyTo(resattbuf, value.FaxCSetRef * 4);

                        if (deviceSettingOp.GetFaxPortNum() >= 2)
                        {
                            switch (value.FaxPortRestriction)
                            {
                                case faxPortRestrictions.NotAssignedOrUnknown:
                                    BitConverter.GetBytes(0).CopyTo(att, value.FaxCSetRef * 4);
                                    break;
                                case faxPortRestrictions.NotPermitted:
                                    BitConverter.GetBytes(2).CopyTo(att, value.FaxCSetRef * 4);
                                    break;
                                case faxPortRestrictions.Permitted:
                                    BitConverter.GetBytes(3).CopyTo(att, value.FaxCSetRef * 4);
                                    break;
                            }
                        }
                        break;
                }

                // Converts both buffers to device byte order before sending.
                for (int i = 0; i < num; i++)
                {
                    Array.Reverse(att, i * 4, 4);
                    Array.Reverse(resattbuf, i * 4, 4);
                }

                // Before each write and each retry, the section code at one past the account count
                // is read; if that read fails after its own retry, GetSectionCode throws and no
                // write is sent.
                int AccountNum = GetAccountCount();
                GetSectionCode(AccountNum + 1);
                // Restriction array first, then limit array; each gets one retry after a 10-second
                // pause and then throws exc_config_AccountInfo.
                bool resresult = SendSetBitsMessage(ACCOUNT_RESTRICTION_ARRAY, att, value.AccountIndex);
                if (!resresult)
                {
                    GetSectionCode(AccountNum + 1);
                    Thread.Sleep(waitForAWhileConst);
                    resresult = SendSetBitsMessage(ACCOUNT_RESTRICTION_ARRAY, att, value.AccountIndex);
                    if (!resresult)
                    {
                        LogWriter.LogError("SNMPAccountController.setAccountBalanceLimit_WC2: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                    }
                }
                GetSectionCode(AccountNum + 1);
                bool result = SendSetBitsMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, resattbuf, value.AccountIndex);
                if (!result)
                {
                    GetSectionCode(AccountNum + 1);
                    Thread.Sleep(waitForAWhileConst);
                    result = SendSetBitsMessage(ACCOUNT_BALANCE_LIMIT_ARRAY, resattbuf, value.AccountIndex);
                    if (!result)
                    {
                        LogWriter.LogError("SNMPAccountController.setAccountBalanceLimit_WC2: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                    }
                }
            }
            else
            {
                LogWriter.LogError("SNMPAccountController.setAccountBalanceLimit_WC2: SetAccountBalanceItem");
                throw new AccountOperatorException(
                    "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
            }
            return value;
        }

        /// <summary>
        /// Sets the account balance of an SF device.
        /// </summary>
        /// <param name="value">AccountsValue model, limits and items to set for an account.</param>
        /// <returns>The AccountsValue model that was set.</returns>
        private AccountsValue setAccountBalance_SF(AccountsValue value)
        {
            // Writes SF limits and items field by field through setBalanceAction_SF, choosing the
            // group by balance pattern. NonMultiaFunctionPeripheral on an IsMFP device writes the
            // three total fields into copier positions 1 to 3; MultiaFunctionPeripheral, or any
            // non-IsMFP device, writes printer positions 1 and 2 and copier positions 1 to 3.
            // Scanner and fax follow in either case.
            LogWriter.LogDebug("setAccountBalance_SF() was called... SF");
            // The account coded "Other" gets no SF balance writes at all.
            if (value.AccountID.Equals("Other"))
            {
                return value;
            }
            // Positions are read only if the account has none yet, through the shared csetRef
            // reader.
            if (value.CopierCSetRef == -1)
            {
                value = setCsetRef_WC2(value);
            }
            balancePatterns iptionFlagStatus = (balancePatterns)(-1);
            iptionFlagStatus = deviceSettingOp.GetBalancePattern();
            int Restriction = -1;
            int Item = -1;

            // An IsMFP device with an unknown pattern of -1 matches neither branch and only gets
            // the scanner and fax writes.
            if (iptionFlagStatus == balancePatterns.NonMultiaFunctionPeripheral && accountModel.IsMFP)
            {
                LogWriter.LogDebug("setAccountBalance_SF() BalLim_TotalPrint");
                switch (value.BalLimitValue.BalLim_TotalPrint)
                {
                    // Permitted sends restriction 1 with the stored item,
                    // PermittedWithinRestrictions sends restriction 0 with the stored item, and
                    // NotPermitted sends restriction 0 with item 0; any other limit value makes no
                    // call for that field.
                    case balanceLimits.Permitted:
                        Restriction = 1;
                        Item = value.BalItemValue.BalItem_TotalPrint;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 1);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        Restriction = 0;
                        Item = value.BalItemValue.BalItem_TotalPrint;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 1);
                        break;
                    case balanceLimits.NotPermitted:
                        Restriction = 0;
                        Item = 0;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 1);
                        break;
                }
                Restriction = -1;
                Item = -1;

                LogWriter.LogDebug("setAccountBalance_SF() BalLim_TotalMonoColorPrint");
                switch (value.BalLimitValue.BalLim_TotalMonoColorPrint)
                {
                    case balanceLimits.Permitted:
                        Restriction = 1;
                        Item = value.BalItemValue.BalItem_TotalMonoColorPrint;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 2);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        Restriction = 0;
                        Item = value.BalItemValue.BalItem_TotalMonoColorPrint;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 2);
                        break;
                    case balanceLimits.NotPermitted:
                        Restriction = 0;
                        Item = 0;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 2);
                        break;
                }
                Restriction = -1;
                Item = -1;

                LogWriter.LogDebug("setAccountBalance_SF() BalLim_TotalFullColorPrint");
                switch (value.BalLimitValue.BalLim_TotalFullColorPrint)
                {
                    case balanceLimits.Permitted:
                        Restriction = 1;
                        Item = value.BalItemValue.BalItem_TotalFullColorPrint;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 3);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        Restriction = 0;
                        Item = value.BalItemValue.BalItem_TotalFullColorPrint;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 3);
                        break;
                    case balanceLimits.NotPermitted:
                        Restriction = 0;
                        Item = 0;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 3);
                        break;
                }
                Restriction = -1;
                Item = -1;

            }
            else if (iptionFlagStatus == balancePatterns.MultiaFunctionPeripheral || !accountModel.IsMFP)
            {
                LogWriter.LogDebug("setAccountBalance_SF() BalLim_PrinterTotal");
                // The printer group uses positions 1 for the total and 2 for colour, matching the
                // positions getAccountBalance_SF reads.
                switch (value.BalLimitValue.BalLim_PrinterTotal)
                {
                    case balanceLimits.Permitted:
                        Restriction = 1;
                        Item = value.BalItemValue.BalItem_PrinterTotal;
                        setBalanceAction_SF(Restriction, Item, value.PrinterCSetRef, 1);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        Restriction = 0;
                        Item = value.BalItemValue.BalItem_PrinterTotal;
                        setBalanceAction_SF(Restriction, Item, value.PrinterCSetRef, 1);
                        break;
                    case balanceLimits.NotPermitted:
                        Restriction = 0;
                        Item = 0;
                        setBalanceAction_SF(Restriction, Item, value.PrinterCSetRef, 1);
                        break;
                }
                Restriction = -1;
                Item = -1;

                LogWriter.LogDebug("setAccountBalance_SF() BalLim_PrinterFullColor");
                switch (value.BalLimitValue.BalLim_PrinterFullColor)
                {
                    case balanceLimits.Permitted:
                        Restriction = 1;
                        Item = value.BalItemValue.BalItem_PrinterColor;
                        setBalanceAction_SF(Restriction, Item, value.PrinterCSetRef, 2);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        Restriction = 0;
                        Item = value.BalItemValue.BalItem_PrinterColor;
                        setBalanceAction_SF(Restriction, Item, value.PrinterCSetRef, 2);
                        break;
                    case balanceLimits.NotPermitted:
                        Restriction = 0;
                        Item = 0;
                        setBalanceAction_SF(Restriction, Item, value.PrinterCSetRef, 2);
                        break;
                }
                Restriction = -1;
                Item = -1;
                LogWriter.LogDebug("setAccountBalance_SF() BalLim_CopyTotal");
                // Copier positions 1, 2 and 3 carry total, mono colour and full colour, the same
                // positions the total fields use in the other branch.
                switch (value.BalLimitValue.BalLim_CopyTotal)
                {
                    case balanceLimits.Permitted:
                        Restriction = 1;
                        Item = value.BalItemValue.BalItem_CopyTotal;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 1);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        Restriction = 0;
                        Item = value.BalItemValue.BalItem_CopyTotal;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 1);
                        break;
                    case balanceLimits.NotPermitted:
                        Restriction = 0;
                        Item = 0;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 1);
                        break;
                }
                Restriction = -1;
                Item = -1;

                LogWriter.LogDebug("setAccountBalance_SF() BalLim_CopyMonoColor");
                switch (value.BalLimitValue.BalLim_CopyMonoColor)
                {
                    case balanceLimits.Permitted:
                        Restriction = 1;
                        Item = value.BalItemValue.BalItem_CopyMonoColor;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 2);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        Restriction = 0;
                        Item = value.BalItemValue.BalItem_CopyMonoColor;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 2);
                        break;
                    case balanceLimits.NotPermitted:
                        Restriction = 0;
                        Item = 0;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 2);
                        break;
                }
                Restriction = -1;
                Item = -1;
                LogWriter.LogDebug("setAccountBalance_SF() BalLim_CopyFullColor");
                switch (value.BalLimitValue.BalLim_CopyFullColor)
                {
                    case balanceLimits.Permitted:
                        Restriction = 1;
                        Item = value.BalItemValue.BalItem_CopyFullColor;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 3);
                        break;
                    case balanceLimits.PermittedWithinRestrictions:
                        Restriction = 0;
                        Item = value.BalItemValue.BalItem_CopyFullColor;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 3);
                        break;
                    case balanceLimits.NotPermitted:
                        Restriction = 0;
                        Item = 0;
                        setBalanceAction_SF(Restriction, Item, value.CopierCSetRef, 3);
                        break;
                }
                Restriction = -1;
                Item = -1;
            }

            LogWriter.LogDebug("setAccountBalance_SF() BalLim_ScanTotal");
            // The scanner group has a single position 1.
            switch (value.BalLimitValue.BalLim_ScanTotal)
            {
                case balanceLimits.Permitted:
                    Restriction = 1;
                    Item = value.BalItemValue.BalItem_ScanTotal;
                    setBalanceAction_SF(Restriction, Item, value.ScannerCSetRef, 1);
                    break;
                case balanceLimits.PermittedWithinRestrictions:
                    Restriction = 0;
                    Item = value.BalItemValue.BalItem_ScanTotal;
                    setBalanceAction_SF(Restriction, Item, value.ScannerCSetRef, 1);
                    break;
                case balanceLimits.NotPermitted:
                    Restriction = 0;
                    Item = 0;
                    setBalanceAction_SF(Restriction, Item, value.ScannerCSetRef, 1);
                    break;
            }
            Restriction = -1;
            Item = -1;

            LogWriter.LogDebug("setAccountBalance_SF() BalLim_FaxSend");
            // Fax likewise uses position 1 only.
            switch (value.BalLimitValue.BalLim_FaxSend)
            {
                case balanceLimits.Permitted:
                    Restriction = 1;
                    Item = value.BalItemValue.BalItem_FaxSend;
                    setBalanceAction_SF(Restriction, Item, value.FaxCSetRef, 1);
                    break;
                case balanceLimits.PermittedWithinRestrictions:
                    Restriction = 0;
                    Item = value.BalItemValue.BalItem_FaxSend;
                    setBalanceAction_SF(Restriction, Item, value.FaxCSetRef, 1);
                    break;
                case balanceLimits.NotPermitted:
                    Restriction = 0;
                    Item = 0;
                    setBalanceAction_SF(Restriction, Item, value.FaxCSetRef, 1);
                    break;
            }
            Restriction = -1;
            Item = -1;

            return value;
        }

        /// <summary>
        /// Writes one SF position: the restriction object first when res is not -1, then the item
        /// object when item is not -1, both under the mibDictionary base plus
        /// ".csetref.subcsetref". For res 0 with item -1 the item becomes 999999; a
        /// PermittedWithinRestrictions field with no stored item therefore sends restriction 0 and
        /// item 999999. Either refused write throws exc_config_AccountInfo.
        /// </summary>
        private void setBalanceAction_SF(int res, int item, int csetref, int subcsetref)
        {
            string oid;
            if (res != -1)
            {
                if (res == 0 && item == -1)
                {
                    item = 999999;
                }
                oid = mibDictionary[ACCOUNT_RESTRICTION] + "." + csetref.ToString() + "." + subcsetref.ToString();
                // The restriction is written before the item, so a refused restriction write
                // leaves the item untouched.
                if (!SendSetIntMessage(oid, res))
                {
                    LogWriter.LogError("SNMPAccountController.setBalanceAction_SF: Set Restriction");
                    throw new AccountOperatorException(
                        "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                }
            }
            // item can still be -1 here only when res was 1 or -1; Permitted with no stored item
            // sends only the restriction 1.
            if (item != -1)
            {
                oid = mibDictionary[ACCOUNT_BALANCE_ITEM] + "." + csetref.ToString() + "." + subcsetref.ToString();
                if (!SendSetIntMessage(oid, item))
                {
                    LogWriter.LogError("SNMPAccountController.setBalanceAction_SF: Set Limit Value");
                    throw new AccountOperatorException(
                        "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
                }
            }
        }

        /// <summary>
        /// Gets account limit balance information.
        /// </summary>
        /// <param name="index">Index where the account information is found.</param>
        /// <param name="IDdata">ID data.</param>
        /// <returns>AccountsBalanceItemValue model, which holds the account limits.</returns>
        public AccountsBalanceItemValue GetAccountBalanceItem(int index, byte[] IDdata)
        {
            // Item counterpart of GetAccountBalanceLimit for WC3, GDI3 and WC4, with the same
            // ID-to-field matching and pattern filter. Unlike the limit reader it retries the
            // array once after 10 seconds and throws exc_obtain_counter_base when either the array
            // or IDdata is missing.
            AccountsBalanceItemValue result = new AccountsBalanceItemValue(index);
            LogWriter.LogDebugWithArgs("GetAccountBalanceItem() called... index= {0}", new object[] { index });
            uint ID;

            if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.GDI3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
            {
                LogWriter.LogDebug("GetAccountBalanceItem() called... WC3");
                LogWriter.LogDebugWithArgs("GetAccountBalanceItem() oid = {0}", new object[] { ACCOUNT_BALANCE_ITEM });
                byte[] balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_ITEM_ARRAY, index);
                if (balanceData == null)
                {
                    Thread.Sleep(waitForAWhileConst);
                    balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_ITEM_ARRAY, index);
                }
                if (IDdata != null && balanceData != null)
                {
                    LogWriter.LogDebug("GetAccountBalanceItem() IDdata != null && balanceData != null");
                    // As in the limit reader, balanceData must hold at least as many bytes as
                    // IDdata for the per-word reversal below.
                    int num = IDdata.Length / 4;
                    LogWriter.LogDebugWithArgs("GetAccountBalanceItem() IDnum = {0}", new object[] { num });

                    for (int i = 0; i < num; i++)
                    {
                        System.Array.Reverse(balanceData, i * 4, 4);
                    }

                    balancePatterns pattern = (balancePatterns)(-1);
                    pattern = deviceSettingOp.GetBalancePattern();
                    for (int j = 0; j < num; j++)
                    {
                        ID = 0;
                        ID = BitConverter.ToUInt32(IDdata, j * 4);
                        LogWriter.LogDebugWithArgs("GetAccountBalanceItem() id = {0}, i={1}", new object[] { ID, j + 1 });
                        // Items keep their integer value with no cast; IDs that do not match the
                        // pattern leave their field as constructed.
                        switch (ID)
                        {
                            case 1:
                                if (pattern != balancePatterns.NonMultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalItem_TotalPrint = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 2:
                                if (pattern != balancePatterns.NonMultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalItem_TotalFullColorPrint = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 3:
                                if (pattern != balancePatterns.NonMultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalItem_TotalMonoColorPrint = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 131073:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalItem_CopyTotal = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 131074:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalItem_CopyFullColor = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 131075:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral)
                                {
                                    continue;
                                }
                                result.BalItem_CopyMonoColor = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 65537:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral && (int)pattern != -1)
                                {
                                    continue;
                                }
                                result.BalItem_PrinterTotal = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 65538:
                                if (pattern != balancePatterns.MultiaFunctionPeripheral && (int)pattern != -1)
                                {
                                    continue;
                                }
                                result.BalItem_PrinterColor = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 196611:
                                // Scanner-other and fax items are decoded under any pattern.
                                result.BalItem_ScanOther = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                            case 262145:
                                result.BalItem_FaxSend = BitConverter.ToInt32(balanceData, j * 4);
                                break;
                        }
                    }
                }
                else
                {
                    LogWriter.LogError("SNMPAccountController.GetAccountBalanceItem: IDdata or balanceData");
                    throw new AccountOperatorException(
                        "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                }
            }
            return result;
        }

        /// <summary>
        /// Gets account limit balance information of a WC2 device.
        /// </summary>
        /// <param name="value">AccountsValue model holding the account index and csetRef values.</param>
        /// <returns>AccountsValue model.</returns>
        public AccountsValue getAccountBalanceItem_WC2(AccountsValue value)
        {
            // Reads WC2 balance items from the item array at the account index, taking each value
            // from the word at its csetRef position, with one retry after 10 seconds before
            // exc_obtain_counter_base. The csetRef fields must already be on value.
            LogWriter.LogDebug("getAccountBalanceItem_WC2() called... WC2");
            LogWriter.LogDebugWithArgs("GetAccountBalanceItem() oid = {0}", new object[] { ACCOUNT_BALANCE_ITEM_ARRAY });
            byte[] balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_ITEM_ARRAY, value.AccountIndex);
            // BalItemValue is replaced before reading, so fields whose csetRef is -1 keep the
            // constructor's values.
            value.BalItemValue = new AccountsBalanceItemValue(value.AccountIndex);
            if (balanceData == null)
            {
                Thread.Sleep(waitForAWhileConst);
                balanceData = SendGetBytesMessage(ACCOUNT_BALANCE_ITEM_ARRAY, value.AccountIndex);
            }
            if (balanceData != null)
            {
                LogWriter.LogDebug("GetAccountBalanceItem() balanceData != null");
                // The word count for the reversal comes from the array itself, so every word is
                // converted to host order.
                int num = balanceData.Length / 4;
                LogWriter.LogDebugWithArgs("GetAccountBalanceItem() BalanceData_Num = {0}", new object[] { num });

                for (int i = 0; i < num; i++)
                {
                    System.Array.Reverse(balanceData, i * 4, 4);
                }

                balancePatterns pattern = (balancePatterns)(-1);
                pattern = deviceSettingOp.GetBalancePattern();
                // Under NonMultiaFunctionPeripheral the printer word fills BalItem_TotalPrint;
                // under MultiaFunctionPeripheral it fills BalItem_PrinterTotal and the copier word
                // fills BalItem_CopyTotal.
                if (pattern == balancePatterns.NonMultiaFunctionPeripheral)
                {
                    //Total Count
                    if (value.PrinterCSetRef != -1)
                    {
                        value.BalItemValue.BalItem_TotalPrint =
                            BitConverter
                                .ToInt32(balanceData, value.PrinterCSetRef * 4);
                    }
                }
                else if (pattern == balancePatterns.MultiaFunctionPeripheral)
                {
                    //Printer Total Count 
                    if (value.PrinterCSetRef != -1)
                    {
                        value.BalItemValue.BalItem_PrinterTotal =
                            BitConverter
                                .ToInt32(balanceData, value.PrinterCSetRef * 4);
                    }
                    //Copy Count
                    if (value.CopierCSetRef != -1)
                    {
                        value.BalItemValue.BalItem_CopyTotal =
                            BitConverter
                                .ToInt32(balanceData, value.CopierCSetRef * 4);
                    }
                }

                //Scanner Total Count
                if (value.OtherScannerCSetRef != -1)
                {
                    // Scanner-other and fax items are read under any pattern when their references
                    // are set.
                    value.BalItemValue.BalItem_ScanOther =
                        BitConverter
                            .ToInt32(balanceData, value.OtherScannerCSetRef * 4);
                }
                //Fax Count
                if (value.FaxCSetRef != -1)
                {
                    value.BalItemValue.BalItem_FaxSend =
                        BitConverter
                            .ToInt32(balanceData, value.FaxCSetRef * 4);
                }
            }
            else
            {
                LogWriter.LogError("SNMPAccountController.GetAccountBalanceItem: balanceData");
                throw new AccountOperatorException(
                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
            }
            return value;
        }

        /// <summary>
        /// Sets the account balance in Account Model.
        /// </summary>
        /// <param name="items">AccountsBalanceItemValue model, items to set for an account.</param>
        /// <param name="index">index assigned to the account in the device.</param>
        /// <returns>true: success, false: failure.</returns>
        public bool SetAccountBalanceItem(AccountsBalanceItemValue items, int index)
        {
            // Item counterpart of SetAccountBalanceLimit for WC3, GDI3 and WC4: IDs are read for
            // the index, every word starts at -1, mapped fields overwrite their words, each word
            // is reversed and the array is sent. Other generations return false without sending.
            LogWriter.LogDebug("SetAccountBalanceItem() called...");
            uint ID;
            byte[] att;

            if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.GDI3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
            {
                LogWriter.LogDebug("SetAccountBalanceItem() called... WC3");
                byte[] IDdata = GetCounterItemID(index);

                if (IDdata != null)
                {
                    int num = IDdata.Length / 4;
                    LogWriter.LogDebugWithArgs("SetAccountBalanceItem() called... num = {0}", new object[] { num });
                    // The byte cast limits this path to ID arrays of up to 255 bytes; 40 IDs give
                    // a 160-byte buffer.
                    byte att_Length = (byte)IDdata.Length;
                    LogWriter.LogDebugWithArgs("SetAccountBalanceItem() called... length = {0}", new object[] { att_Length });
                    att = new byte[att_Length];
                    for (int i = 0; i < num; i++)
                    {
                        BitConverter.GetBytes(-1).CopyTo(att, i * 4);
                    }
                    for (int i = 0; i < num; i++)
                    {
                        ID = 0;
                        ID = BitConverter.ToUInt32(IDdata, i * 4);
                        LogWriter.LogDebugWithArgs("SetAccountBalanceItem() id = {0}, i={1}", new object[] { ID, i + 1 });
                        switch (ID)
                        {
                            case 1:
                                BitConverter.GetBytes(items.BalItem_TotalPrint).CopyTo(att, i * 4);
                                break;
                            case 2:
                                BitConverter.GetBytes(items.BalItem_TotalFullColorPrint).CopyTo(att, i * 4);
                                break;
                            case 3:
                                BitConverter.GetBytes(items.BalItem_TotalMonoColorPrint).CopyTo(att, i * 4);
                                break;
                            case 131073:
                                BitConverter.GetBytes(items.BalItem_CopyTotal).CopyTo(att, i * 4);
                                break;
                            case 131074:
                                BitConverter.GetBytes(items.BalItem_CopyFullColor).CopyTo(att, i * 4);
                                break;
                            case 131075:
                                BitConverter.GetBytes(items.BalItem_CopyMonoColor).CopyTo(att, i * 4);
                                break;
                            case 65537:
                                BitConverter.GetBytes(items.BalItem_PrinterTotal).CopyTo(att, i * 4);
                                break;
                            case 65538:
                                BitConverter.GetBytes(items.BalItem_PrinterColor).CopyTo(att, i * 4);
                                break;
                            case 196611:
                                // ID 196611 takes BalItem_ScanTotal when it is set and
                                // BalItem_ScanOther otherwise; ScanTotal -1 with ScanOther 300
                                // sends 300.
                                if (items.BalItem_ScanTotal != -1)
                                {
                                    BitConverter.GetBytes(items.BalItem_ScanTotal).CopyTo(att, i * 4);
                                }
                                else
                                {
                                    BitConverter.GetBytes(items.BalItem_ScanOther).CopyTo(att, i * 4);
                                }
                                break;
                            case 262145:
                                BitConverter.GetBytes(items.BalItem_FaxSend).CopyTo(att, i * 4);
                                break;
                        }
                    }
                    for (int i = 0; i < num; i++)
                    {
                        Array.Reverse(att, i * 4, 4);
                    }

                    // A refused write throws exc_config_Usage, so for these generations true is
                    // the only return value.
                    bool result = SendSetMessage(ACCOUNT_BALANCE_ITEM_ARRAY, att, index);
                    if (!result)
                    {
                        LogWriter.LogError("SNMPAccountController.SetAccountBalanceItem: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_config_Usage", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3023);
                    }
                    return result;
                }
                else
                {
                    LogWriter.LogError("SNMPAccountController.SetAccountBalanceItem: IDdata");
                    throw new AccountOperatorException(
                            "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the account balance in Account Model for WC2.
        /// </summary>
        /// <param name="value">AccountsValue model, items to set for an account.</param>
        /// <param name="bufAccountsValue">AccountsValue holding the csetRef values to use.</param>
        /// <returns>The AccountsValue model that was set.</returns>
        public AccountsValue setAccountBalanceItem_WC2(AccountsValue value, AccountsValue bufAccountsValue)
        {
            // Writes WC2 items into a -1-filled buffer sized from the current item array after
            // copying every csetRef field from bufAccountsValue onto value. Only the words at the
            // chosen csetRef positions receive item values; one retry after 10 seconds precedes
            // exc_config_Usage.
            LogWriter.LogDebug("SetAccountBalanceItem() called... WC2");

            byte[] att;
            byte[] IDdata = SendGetBytesMessage(ACCOUNT_BALANCE_ITEM_ARRAY, value.AccountIndex);

            if (IDdata != null)
            {
                int num = IDdata.Length / 4;
                LogWriter.LogDebugWithArgs("SetAccountBalanceItem() called... num = {0}", new object[] { num });
                byte att_Length = (byte)IDdata.Length;
                LogWriter.LogDebugWithArgs("SetAccountBalanceItem() called... length = {0}", new object[] { att_Length });
                att = new byte[att_Length];
                // The carrier's positions always replace the account's own here, unlike the limit
                // writer, which copies them only when CopierCSetRef is -1.
                value.PrinterCSetRef = bufAccountsValue.PrinterCSetRef;
                value.CopierCSetRef = bufAccountsValue.CopierCSetRef;
                value.FaxCSetRef = bufAccountsValue.FaxCSetRef;
                value.ScannerCSetRef = bufAccountsValue.ScannerCSetRef;
                value.CopyScannerCSetRef = bufAccountsValue.CopyScannerCSetRef;
                value.OtherScannerCSetRef = bufAccountsValue.OtherScannerCSetRef;
                value.DuplexPrintCSetRef = bufAccountsValue.DuplexPrintCSetRef;
                value.SimplexPrintCSetRef = bufAccountsValue.SimplexPrintCSetRef;
                value.FaxReceiveCSetRef = bufAccountsValue.FaxReceiveCSetRef;
                value.MediaKindCSetRef = bufAccountsValue.MediaKindCSetRef;

                for (int i = 0; i < num; i++)
                {
                    BitConverter.GetBytes(-1).CopyTo(att, i * 4);
                }
                balancePatterns pattern = (balancePatterns)(-1);
                pattern = deviceSettingOp.GetBalancePattern();
                // The pattern picks the printer word for BalItem_TotalPrint under
                // NonMultiaFunctionPeripheral, or the copier and printer words for the copy and
                // printer totals under MultiaFunctionPeripheral.
                if (pattern == balancePatterns.NonMultiaFunctionPeripheral)
                {
                    BitConverter.GetBytes(value.BalItemValue.BalItem_TotalPrint).CopyTo(att, value.PrinterCSetRef * 4);
                }
                else if (pattern == balancePatterns.MultiaFunctionPeripheral)
                {
                    BitConverter.GetBytes(value.BalItemValue.BalItem_CopyTotal).CopyTo(att, value.CopierCSetRef * 4);
                    BitConverter.GetBytes(value.BalItemValue.BalItem_PrinterTotal).CopyTo(att, value.PrinterCSetRef * 4);
                }
                // Scanner-other and fax items are written under any pattern.
                BitConverter.GetBytes(value.BalItemValue.BalItem_ScanOther).CopyTo(att, value.OtherScannerCSetRef * 4);
                BitConverter.GetBytes(value.BalItemValue.BalItem_FaxSend).CopyTo(att, value.FaxCSetRef * 4);

                // Converts each word to device byte order before the send.
                for (int i = 0; i < num; i++)
                {
                    Array.Reverse(att, i * 4, 4);
                }
                bool result = SendSetMessage(ACCOUNT_BALANCE_ITEM_ARRAY, att, value.AccountIndex);
                if (!result)
                {
                    Thread.Sleep(waitForAWhileConst);
                    result = SendSetMessage(ACCOUNT_BALANCE_ITEM_ARRAY, att, value.AccountIndex);
                    if (!result)
                    {
                        LogWriter.LogError("SNMPAccountController.SetAccountBalanceItem: SendSetMessage");
                        throw new AccountOperatorException(
                            "exc_config_Usage", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3023);
                    }
                }
            }
            else
            {
                LogWriter.LogError("SNMPAccountController.SetAccountBalanceItem: SetAccountBalanceItem");
                throw new AccountOperatorException(
                    "exc_config_AccountInfo", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3019);
            }
            return value;
        }


        /// <summary>
        /// Gets the account informaiton for the account code specified.
        /// </summary>
        /// <param name="AccountCode">Account code of the account.</param>
        /// <returns>AccountsValue containing the account information.</returns>
        public AccountsValue GetAccount(string AccountCode)
        {
            // Assembles a full AccountsValue for one code: index by search, captions when enabled,
            // counters, fax send time, balance items and limits per generation, then counteradjust
            // blanks what the device configuration rules out. The read runs inside the same
            // group-mode toggle as the mutating entry points, with the restore in finally.
            LogWriter.LogDebugWithArgs("GetAccount() called... AccountCode = {0}", new object[] { AccountCode });
            AccountsValue result = new AccountsValue(AccountCode);

            bool flg = false;
            try
            {
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();
                }
                // SearchIndex throws when the code is missing, so every read below uses a real
                // index.
                result.AccountIndex = SearchIndex(AccountCode);

                if (accountModel.Caption)
                {
                    result.AccountName = GetCaption(result.AccountIndex);
                    result.AccountSubName = GetSubCaption(result.AccountIndex);
                }

                byte[] IDdata = null;
                if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.GDI3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
                {
                    // Counter item IDs are read once from index 1 and used to decode this
                    // account's counters, items and limits.
                    IDdata = GetCounterItemID(1);
                }
                // GetCounters runs before the balance reads; on WC2 and SF it fills the csetRef
                // fields through setCsetRef_WC2, which the WC2 balance readers use for their word
                // positions.
                result = GetCounters(result, IDdata);
                // Pattern, media sizes, fax port count and scanner presence are read once from
                // device settings and passed to counteradjust at the end.
                balancePatterns iptionFlagStatus = (balancePatterns)(-1);
                iptionFlagStatus = deviceSettingOp.GetBalancePattern();
                List<string> mediaSize = deviceSettingOp.GetMediaSizeIndex();
                int faxPort = deviceSettingOp.GetFaxPortNum();
                bool scanInstalled = deviceSettingOp.getScanInstalled();

                // The fax send time is read for every generation and later cleared by
                // counteradjust when the device has no fax port.
                result.FaxSendTime = SendGetIntMessage(FAX_SEND_TIME, result.AccountIndex);
                if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC3 ||
                        accountModel.DeviceGeneration == AccountModel.DeviceGenerations.GDI3 || accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
                {
                    result.FaxPortRestriction = GetFaxPortRestriction(result.AccountIndex);
                    result.BalItemValue = GetAccountBalanceItem(result.AccountIndex, IDdata);
                    result.BalLimitValue = GetAccountBalanceLimit(result.AccountIndex, IDdata);
                }
                else if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC2)
                {
                    // On WC2 the limit read comes before the item read, and both use the csetRef
                    // positions already on the account.
                    result = getAccountBalanceLimit_WC2(result);
                    result = getAccountBalanceItem_WC2(result);
                }
                else if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                {
                    // getAccountBalance_SF skips its own csetRef read here because GetCounters has
                    // already filled CopierCSetRef on IsMFP devices.
                    result = getAccountBalance_SF(result);
                }
                // counteradjust reads BalItemValue and BalLimitValue, which each of the three
                // generation branches sets.
                result = counteradjust(result, iptionFlagStatus, faxPort, mediaSize, scanInstalled);
            }
            finally
            {
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the counter information.
        /// </summary>
        /// <param name="value">AccountsValue.</param>
        /// <param name="IDdata">Counter Item ID.</param>
        /// <returns>AccountsValue holding the counters.</returns>
        public AccountsValue GetCounters(AccountsValue value, byte[] IDdata)
        {
            // Fills per-account counters. WC3, GDI3 and WC4 decode COUNTER_ITEM_ARRAY against
            // IDdata word by word and then derive scan, copy and black-and-white totals; WC2 and
            // SF use their own readers, and any other generation returns value unchanged. A null
            // IDdata on the array generations throws exc_obtain_counter_base.
            LogWriter.LogDebugWithArgs("GetCounters() called... AccountCode = {0}", new object[] { value });
            uint ID;

            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC3 ||
                     accountModel.DeviceGeneration == AccountModel.DeviceGenerations.GDI3 || accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
            {
                LogWriter.LogDebug("GetCounters() device = WC3");
                if (IDdata != null)
                {
                    // Read once and retried once after 10 seconds; a second null reply throws with
                    // the same code as a missing IDdata.
                    byte[] countData = SendGetBytesMessage(COUNTER_ITEM_ARRAY, value.AccountIndex);

                    if (countData == null)
                    {
                        Thread.Sleep(waitForAWhileConst);
                        countData = SendGetBytesMessage(COUNTER_ITEM_ARRAY, value.AccountIndex);
                    }

                    if (IDdata != null && countData != null)
                    {
                        int num = IDdata.Length / 4;

                        // Converts each counter word to host order before matching; IDdata was
                        // already converted by GetCounterItemID.
                        for (int i = 0; i < num; i++)
                        {
                            System.Array.Reverse(countData, i * 4, 4);
                        }
                        for (int i = 0; i < num; i++)
                        {
                            ID = 0;
                            ID = BitConverter.ToUInt32(IDdata, i * 4);

                            // Counter IDs include those the balance readers use plus counter-only
                            // IDs such as 131076, 65539, 196609, 196610 and 262146; IDs not listed
                            // leave their counters untouched.
                            switch (ID)
                            {
                                case 1:
                                    value.Count_TotalPrint = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 2:
                                    value.Count_TotalFullColorPrint = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 3:
                                    value.Count_TotalMonoColorPrint = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 131073:
                                    value.Count_CopyTotal = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 131074:
                                    value.Count_CopyFullColor = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 131075:
                                    value.Count_CopyMonoColor = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 131076:
                                    value.Count_CopyBlackWhite = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 65537:
                                    value.Count_PrinterTotal = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 65538:
                                    value.Count_PrinterFullColor = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 65539:
                                    value.Count_PrinterBlackWhite = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 196609:// Scan Scan to Copy ID
                                    value.Count_ScanCopy = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 196610: //Scan to Fax ID
                                    value.Count_ScanFax = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 196611: // Scan Others ID
                                    value.Count_ScanOther = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 262145:
                                    value.Count_FaxSend = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 262146:
                                    value.Count_FaxReceivePrint = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 655361:
                                    value.Count_Duplex = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 655362:
                                    value.Count_Simplex = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 720897:
                                    value.Count_NupNone = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 720898:
                                    value.Count_NupTwoInOne = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 720899:
                                    value.Count_NupFourInOne = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 786433:
                                    value.Count_Media1 = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 786434:
                                    value.Count_Media2 = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 786435:
                                    value.Count_Media3 = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 786436:
                                    value.Count_Media4 = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 786437:
                                    value.Count_Media5 = BitConverter.ToInt32(countData, i * 4);
                                    break;
                                case 786438:
                                    value.Count_MediaOther = BitConverter.ToInt32(countData, i * 4);
                                    break;
                            }
                        }
                        //Other Scan Total Count
                        if (value.Count_ScanTotal == -1)
                        {
                            if (value.Count_ScanCopy != -1 ||
                                  value.Count_ScanFax != -1 ||
                                   value.Count_ScanOther != -1)
                            {
                                value.Count_ScanTotal = 0;
                            }
                            if (value.Count_ScanCopy != -1)
                            {
                                value.Count_ScanTotal += value.Count_ScanCopy;
                            }
                            if (value.Count_ScanFax != -1)
                            {
                                value.Count_ScanTotal += value.Count_ScanFax;
                            }
                            if (value.Count_ScanOther != -1)
                            {
                                value.Count_ScanTotal += value.Count_ScanOther;
                            }
                        }

                        //Copy Black and White Total Count
                        if (value.Count_CopyBlackWhite == -1)
                        {
                            value.Count_CopyBlackWhite = value.Count_CopyTotal;
                        }
                        //Printer Black and White Count
                        if (value.Count_PrinterBlackWhite == -1)
                        {
                            value.Count_PrinterBlackWhite = value.Count_PrinterTotal;
                        }
                        // TotalBlackWhite sums whichever of the printer and copy black-and-white
                        // counts are set; printer 70 with copy -1 gives 70.
                        if (value.Count_PrinterBlackWhite != -1 ||
                              value.Count_CopyBlackWhite != -1)
                        {
                            value.Count_TotalBlackWhite = 0;
                            if (value.Count_PrinterBlackWhite != -1)
                            {
                                value.Count_TotalBlackWhite += value.Count_PrinterBlackWhite;
                            }
                            if (value.Count_CopyBlackWhite != -1)
                            {
                                value.Count_TotalBlackWhite += value.Count_CopyBlackWhite;
                            }
                        }
                    }
                    else
                    {
                        LogWriter.LogError("SNMPAccountController.GetCounters: IDdata or countData");
                        throw new AccountOperatorException(
                            "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                    }
                }
                else
                {
                    LogWriter.LogError("SNMPAccountController.GetCounters: IDdata");
                    throw new AccountOperatorException(
                        "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                }
            }
            else if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC2)
            {
                LogWriter.LogDebug("GetCounters() device = WC2");
                value = getCounters_WC2(value);
            }
            else if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                LogWriter.LogDebug("GetCounters() device = SF");
                value = getCounters_SF(value);
            }
            return value;
        }

        /// <summary>
        /// Reads WC2 counters from COUNTER_ITEM_ARRAY at the account index after refreshing every
        /// csetRef field, picking each counter from the word at its reference position. One retry
        /// after 10 seconds precedes exc_obtain_counter_base.
        /// </summary>
        private AccountsValue getCounters_WC2(AccountsValue value)
        {
            // csetRef positions are read fresh on every call, and the balance readers called later
            // in GetAccount reuse them.
            value = setCsetRef_WC2(value);
            byte[] countData = SendGetBytesMessage(COUNTER_ITEM_ARRAY, value.AccountIndex);
            if (countData == null)
            {
                LogWriter.LogDebug("GetCounters() getCounters_WC2 Re-try");
                Thread.Sleep(waitForAWhileConst);
                countData = SendGetBytesMessage(COUNTER_ITEM_ARRAY, value.AccountIndex);
            }
            // The word count is 0 when no data arrived, but the else branch below throws in that
            // case before it would matter.
            int num = countData != null ? countData.Length / 4 : 0;

            if (countData != null)
            {
                for (int i = 0; i < num; i++)
                {
                    System.Array.Reverse(countData, i * 4, 4);
                }
                //Printer
                if (value.PrinterCSetRef != -1)
                {
                    // WC2 has one printer word, so the total and the black-and-white count hold
                    // the same value; the copier group works the same way.
                    value.Count_PrinterBlackWhite = BitConverter.ToInt32(countData, value.PrinterCSetRef * 4);
                    value.Count_PrinterTotal = value.Count_PrinterBlackWhite;
                }
                //Copy
                if (value.CopierCSetRef != -1)
                {
                    value.Count_CopyBlackWhite = BitConverter.ToInt32(countData, value.CopierCSetRef * 4);
                    value.Count_CopyTotal = value.Count_CopyBlackWhite;
                }
                //Copy Scanner
                if (value.CopyScannerCSetRef != -1)
                {
                    value.Count_ScanCopy = BitConverter.ToInt32(countData, value.CopyScannerCSetRef * 4);
                }
                //Other Scan
                if (value.OtherScannerCSetRef != -1)
                {
                    // ScanTotal is set only when the other-scanner reference exists, as the
                    // copy-scan count plus the other-scan count.
                    value.Count_ScanOther = BitConverter.ToInt32(countData, value.OtherScannerCSetRef * 4);
                    value.Count_ScanTotal = value.Count_ScanCopy + value.Count_ScanOther;
                }
                //Fax
                if (value.FaxCSetRef != -1)
                {
                    value.Count_FaxSend = BitConverter.ToInt32(countData, value.FaxCSetRef * 4);
                }
                //FaxReceive
                if (value.FaxReceiveCSetRef != -1)
                {
                    value.Count_FaxReceivePrint = BitConverter.ToInt32(countData, value.FaxReceiveCSetRef * 4);
                }
                //Media Kind
                if (value.MediaKindCSetRef != -1)
                {
                    // Media counters occupy six consecutive words starting at MediaKindCSetRef; a
                    // reference of 7 reads words 7 to 12, which are bytes 28 to 51.
                    value.Count_Media1 = BitConverter.ToInt32(countData, value.MediaKindCSetRef * 4);
                    value.Count_Media2 = BitConverter.ToInt32(countData, (value.MediaKindCSetRef + 1) * 4);
                    value.Count_Media3 = BitConverter.ToInt32(countData, (value.MediaKindCSetRef + 2) * 4);
                    value.Count_Media4 = BitConverter.ToInt32(countData, (value.MediaKindCSetRef + 3) * 4);
                    value.Count_Media5 = BitConverter.ToInt32(countData, (value.MediaKindCSetRef + 4) * 4);
                    value.Count_MediaOther = BitConverter.ToInt32(countData, (value.MediaKindCSetRef + 5) * 4);
                }
                //Duplex
                if (value.DuplexPrintCSetRef != -1)
                {
                    value.Count_Duplex = BitConverter.ToInt32(countData, value.DuplexPrintCSetRef * 4);
                }
                //Simplex
                if (value.SimplexPrintCSetRef != -1)
                {
                    value.Count_Simplex = BitConverter.ToInt32(countData, value.SimplexPrintCSetRef * 4);
                }

                // TotalPrint sums the available printer and copy totals when no earlier step set
                // it; printer 120 and copy 80 give 200.
                if (value.Count_TotalPrint == -1)
                {
                    if (value.Count_PrinterTotal != -1 ||
                              value.Count_CopyTotal != -1)
                    {
                        value.Count_TotalPrint = 0;
                        if (value.Count_PrinterTotal != -1)
                        {
                            value.Count_TotalPrint += value.Count_PrinterTotal;
                        }
                        if (value.Count_CopyTotal != -1)
                        {
                            value.Count_TotalPrint += value.Count_CopyTotal;
                        }
                    }
                }
                // TotalBlackWhite is recomputed on every call from the printer and copy
                // black-and-white counts that are set.
                if (value.Count_PrinterBlackWhite != -1 ||
                              value.Count_CopyBlackWhite != -1)
                {
                    value.Count_TotalBlackWhite = 0;
                    if (value.Count_PrinterBlackWhite != -1)
                    {
                        value.Count_TotalBlackWhite += value.Count_PrinterBlackWhite;
                    }
                    if (value.Count_CopyBlackWhite != -1)
                    {
                        value.Count_TotalBlackWhite += value.Count_CopyBlackWhite;
                    }
                }
            }
            else
            {
                LogWriter.LogError("SNMPAccountController.GetCounters: IDdata");
                throw new AccountOperatorException(
                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
            }
            return value;
        }

        /// <summary>
        /// Reads SF counters one object at a time under COUNTER_ITEM: printer and copier positions
        /// are walked until a read returns -1, scanner, fax and fax-receive position 1 is read
        /// once, media positions 1 to 6 are read, and combined totals are then derived.
        /// </summary>
        private AccountsValue getCounters_SF(AccountsValue value)
        {
            // Refreshes every csetRef field first; a failure surfaces as exc_obtain_counter_base
            // from setCsetRef_WC2.
            value = setCsetRef_WC2(value);

            //Printer
            int i = 0;
            string oid = null;
            int value_Count = -1;

            if (value.PrinterCSetRef != -1)
            {
                // The walk stops only when a read returns -1; positions past 2 are read and
                // ignored.
                while (true)
                {
                    i++;
                    oid = mibDictionary[COUNTER_ITEM] + "." + value.PrinterCSetRef.ToString() + "." + i.ToString();

                    value_Count = SendGetIntMessage(oid, false);

                    //-1 is all End Process
                    if (value_Count == -1)
                    {
                        break;
                    }

                    switch (i)
                    {
                        //Printer Total Count 
                        case 1:
                            // Position 1 sets both total and black-and-white; position 2, if
                            // present, turns black-and-white into total minus full colour, so 100
                            // and 30 give 70.
                            value.Count_PrinterTotal = value_Count;
                            value.Count_PrinterBlackWhite = value_Count;
                            break;
                        //Printer FullColor Count 
                        case 2:
                            value.Count_PrinterFullColor = value_Count;
                            value.Count_PrinterBlackWhite = value.Count_PrinterTotal - value.Count_PrinterFullColor;
                            break;
                    }
                }
            }

            if (value.CopierCSetRef != -1)
            {
                //Copy Count
                i = 0;
                oid = null;
                value_Count = -1;

                while (true)
                {
                    i++;
                    oid = mibDictionary[COUNTER_ITEM] + "." + value.CopierCSetRef.ToString() + "." + i.ToString();
                    value_Count = SendGetIntMessage(oid, false);

                    //-1 is all End Process
                    if (value_Count == -1)
                    {
                        break;
                    }

                    switch (i)
                    {
                        //Copy Count
                        case 1:
                            // Position 1 sets copy total and black-and-white together; after
                            // position 3, black-and-white becomes total minus mono minus full
                            // colour, so 200, 50 and 20 give 130.
                            value.Count_CopyTotal = value_Count;
                            value.Count_CopyBlackWhite = value_Count;
                            break;
                        case 2:
                            // Position 2 also fills Count_TotalMonoColorPrint, so the overall mono
                            // count on SF is the copier's mono count.
                            value.Count_CopyMonoColor = value_Count;
                            value.Count_TotalMonoColorPrint = value_Count;
                            break;
                        //Copy FullColor
                        case 3:
                            value.Count_CopyFullColor = value_Count;
                            value.Count_CopyBlackWhite = value.Count_CopyTotal - value.Count_CopyMonoColor - value.Count_CopyFullColor;
                            break;
                    }
                }
            }

            //Scanner
            if (value.ScannerCSetRef != -1)
            {
                oid = mibDictionary[COUNTER_ITEM] + "." + value.ScannerCSetRef.ToString() + "." + "1";
                // SF reports a single scanner total and sets ScanOther to -1.
                value.Count_ScanTotal = SendGetIntMessage(oid, false);
                value.Count_ScanOther = -1;
            }

            //Fax
            if (value.FaxCSetRef != -1)
            {
                oid = mibDictionary[COUNTER_ITEM] + "." + value.FaxCSetRef.ToString() + "." + "1";
                value.Count_FaxSend = SendGetIntMessage(oid, false);
            }

            //Fax Receive
            if (value.FaxReceiveCSetRef != -1)
            {
                oid = mibDictionary[COUNTER_ITEM] + "." + value.FaxReceiveCSetRef.ToString() + "." + "1";
                value.Count_FaxReceivePrint = SendGetIntMessage(oid, false);
            }

            //Media Kind
            if (value.MediaKindCSetRef != -1)
            {
                // Media positions 1 to 5 go to Count_Media1 through Count_Media5 and position 6 to
                // Count_MediaOther; each is read once with no walk.
                oid = mibDictionary[COUNTER_ITEM] + "." + value.MediaKindCSetRef.ToString();
                for (int k = 1; k <= 6; k++)
                {
                    oid = mibDictionary[COUNTER_ITEM] + "." + value.MediaKindCSetRef.ToString();
                    oid = oid + "." + k.ToString();
                    value_Count = SendGetIntMessage(oid, false);

                    switch (k)
                    {
                        case 1:
                            value.Count_Media1 = value_Count;
                            break;
                        case 2:
                            value.Count_Media2 = value_Count;
                            break;
                        case 3:
                            value.Count_Media3 = value_Count;
                            break;
                        case 4:
                            value.Count_Media4 = value_Count;
                            break;
                        case 5:
                            value.Count_Media5 = value_Count;
                            break;
                        case 6:
                            value.Count_MediaOther = value_Count;
                            break;
                    }
                }
            }

            //Total Print Count
            if (value.Count_TotalFullColorPrint == -1)
            {
                if (value.Count_CopyFullColor != -1 ||
                          value.Count_PrinterFullColor != -1)
                {
                    value.Count_TotalFullColorPrint = 0;
                    if (value.Count_CopyFullColor != -1)
                    {
                        value.Count_TotalFullColorPrint += value.Count_CopyFullColor;
                    }
                    if (value.Count_PrinterFullColor != -1)
                    {
                        value.Count_TotalFullColorPrint += value.Count_PrinterFullColor;
                    }
                }
            }
            // TotalPrint sums the printer and copy totals that are set, as in the WC2 reader.
            if (value.Count_TotalPrint == -1)
            {
                if (value.Count_PrinterTotal != -1 ||
                          value.Count_CopyTotal != -1)
                {
                    value.Count_TotalPrint = 0;
                    if (value.Count_PrinterTotal != -1)
                    {
                        value.Count_TotalPrint += value.Count_PrinterTotal;
                    }
                    if (value.Count_CopyTotal != -1)
                    {
                        value.Count_TotalPrint += value.Count_CopyTotal;
                    }
                }
            }
            if (value.Count_PrinterBlackWhite != -1 ||
                          value.Count_CopyBlackWhite != -1)
            {
                value.Count_TotalBlackWhite = 0;
                if (value.Count_PrinterBlackWhite != -1)
                {
                    value.Count_TotalBlackWhite += value.Count_PrinterBlackWhite;
                }
                if (value.Count_CopyBlackWhite != -1)
                {
                    value.Count_TotalBlackWhite += value.Count_CopyBlackWhite;
                }
            }
            return value;
        }

        /// <summary>
        /// Sets value for csetRef when WC2.
        /// </summary>
        /// <param name="value">AccountsValue model.</param>
        /// <returns>AccountsValue contains csetRef values.</returns>
        private AccountsValue setCsetRef_WC2(AccountsValue value)
        {
            // Reads the csetRef positions for the account at value.AccountIndex and stores them on
            // value; the WC2 and SF paths both use it. PrinterCSetRef is always read; copier, fax,
            // fax-receive and generation-specific references only on IsMFP devices, and the media
            // reference only when Media_Size is non-empty. A -1 reply is retried once after 10
            // seconds, except the SF scanner reference.
            try
            {
                // On WC2 an index of -1 becomes 1, which is how the carrier accounts in the add
                // and edit paths read the layout of the first account.
                if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC2 &&
                    value.AccountIndex == -1)
                {
                    value.AccountIndex = 1;
                }

                value.PrinterCSetRef = SendGetIntMessage(PRINTRT_REF, value.AccountIndex);
                if (value.PrinterCSetRef == -1)
                {
                    LogWriter.LogError("SNMPAccountController.getCsetRef: PrinterCSetRef Re-Try");
                    Thread.Sleep(waitForAWhileConst);
                    value.PrinterCSetRef = SendGetIntMessage(PRINTRT_REF, value.AccountIndex);
                    if (value.PrinterCSetRef == -1)
                    {
                        LogWriter.LogError("SNMPAccountController.getCsetRef: PrinterCSetRef");
                        throw new AccountOperatorException(
                            "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                    }
                }
                // Non-IsMFP devices read only the printer reference, so the other reference fields
                // keep whatever value the account already had.
                if (accountModel.IsMFP)
                {
                    value.CopierCSetRef = SendGetIntMessage(COPIER_REF, value.AccountIndex);
                    if (value.CopierCSetRef == -1)
                    {
                        LogWriter.LogError("SNMPAccountController.getCsetRef: CopierCSetRef Re-Try");
                        Thread.Sleep(waitForAWhileConst);
                        value.CopierCSetRef = SendGetIntMessage(COPIER_REF, value.AccountIndex);
                        if (value.CopierCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: CopierCSetRef");
                            throw new AccountOperatorException(
                                "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                        }
                    }

                    value.FaxCSetRef = SendGetIntMessage(FAX_REF, value.AccountIndex);
                    if (value.FaxCSetRef == -1)
                    {
                        LogWriter.LogError("SNMPAccountController.getCsetRef: FaxCSetRef Re-Try");
                        Thread.Sleep(waitForAWhileConst);
                        value.FaxCSetRef = SendGetIntMessage(FAX_REF, value.AccountIndex);
                        if (value.FaxCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: FaxCSetRef");
                            throw new AccountOperatorException(
                                "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                        }
                    }

                    // SF has one scanner reference, read without a retry; WC1 and WC2 split
                    // scanning into copy-scanner and other-scanner and add duplex and simplex
                    // references, each with one retry. Other generations read none of these here.
                    if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                    {
                        value.ScannerCSetRef = SendGetIntMessage(SCANNER_REF, value.AccountIndex);
                        if (value.ScannerCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: ScannerCSetRef");
                            throw new AccountOperatorException(
                                "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                        }
                    }
                    else if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC1 ||
                                 accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC2)
                    {
                        value.CopyScannerCSetRef = SendGetIntMessage(COPY_SCANNER_REF, value.AccountIndex);
                        if (value.CopyScannerCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: CopyScannerCSetRef Re-Try");
                            Thread.Sleep(waitForAWhileConst);
                            value.CopyScannerCSetRef = SendGetIntMessage(COPY_SCANNER_REF, value.AccountIndex);
                            if (value.CopyScannerCSetRef == -1)
                            {
                                LogWriter.LogError("SNMPAccountController.getCsetRef: CopyScannerCSetRef");
                                throw new AccountOperatorException(
                                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                            }
                        }


                        value.OtherScannerCSetRef = SendGetIntMessage(OTHER_SCANNER_REF, value.AccountIndex);
                        if (value.OtherScannerCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: OtherScannerCSetRef Re-Try");
                            Thread.Sleep(waitForAWhileConst);
                            value.OtherScannerCSetRef = SendGetIntMessage(OTHER_SCANNER_REF, value.AccountIndex);
                            if (value.OtherScannerCSetRef == -1)
                            {
                                LogWriter.LogError("SNMPAccountController.getCsetRef: OtherScannerCSetRef");
                                throw new AccountOperatorException(
                                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                            }
                        }


                        value.DuplexPrintCSetRef = SendGetIntMessage(DUPLEX_PRINT_REF, value.AccountIndex);
                        if (value.DuplexPrintCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: DuplexPrintCSetRef Re-Try");
                            Thread.Sleep(waitForAWhileConst);
                            value.DuplexPrintCSetRef = SendGetIntMessage(DUPLEX_PRINT_REF, value.AccountIndex);
                            if (value.DuplexPrintCSetRef == -1)
                            {
                                LogWriter.LogError("SNMPAccountController.getCsetRef: DuplexPrintCSetRef");
                                throw new AccountOperatorException(
                                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                            }
                        }

                        value.SimplexPrintCSetRef = SendGetIntMessage(SIMPLEX_PRINT_REF, value.AccountIndex);
                        if (value.SimplexPrintCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: SimplexPrintCSetRef Re-Try");
                            Thread.Sleep(waitForAWhileConst);
                            value.SimplexPrintCSetRef = SendGetIntMessage(SIMPLEX_PRINT_REF, value.AccountIndex);
                            if (value.SimplexPrintCSetRef == -1)
                            {
                                LogWriter.LogError("SNMPAccountController.getCsetRef: SimplexPrintCSetRef");
                                throw new AccountOperatorException(
                                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                            }
                        }
                    }

                    value.FaxReceiveCSetRef = SendGetIntMessage(FAX_RECEIVE_REF, value.AccountIndex);
                    if (value.FaxReceiveCSetRef == -1)
                    {
                        LogWriter.LogError("SNMPAccountController.getCsetRef: FaxReceiveCSetRef Re-Try");
                        Thread.Sleep(waitForAWhileConst);
                        value.FaxReceiveCSetRef = SendGetIntMessage(FAX_RECEIVE_REF, value.AccountIndex);
                        if (value.FaxReceiveCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: FaxReceiveCSetRef");
                            throw new AccountOperatorException(
                                "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                        }
                    }

                    // The media reference is read only when the model lists media sizes, so
                    // MediaKindCSetRef keeps its previous value otherwise.
                    if (accountModel.Media_Size != null && accountModel.Media_Size.Count != 0)
                    {
                        value.MediaKindCSetRef = SendGetIntMessage(MEDIA_KIND_REF, value.AccountIndex);
                        if (value.MediaKindCSetRef == -1)
                        {
                            LogWriter.LogError("SNMPAccountController.getCsetRef: MediaKindCSetRef Re-Try");
                            Thread.Sleep(waitForAWhileConst);
                            value.MediaKindCSetRef = SendGetIntMessage(MEDIA_KIND_REF, value.AccountIndex);
                            if (value.MediaKindCSetRef == -1)
                            {
                                LogWriter.LogError("SNMPAccountController.getCsetRef: FaxReceiveCSetRef");
                                throw new AccountOperatorException(
                                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure inside, including the AccountOperatorException thrown above, is
                // logged and rethrown as a new exception with exc_obtain_counter_base, so callers
                // see that single code for any csetRef problem and the original stack trace
                // appears only in the log.
                LogWriter.LogError("SNMPAccountController.getCsetRef.Exceprion.Message: " + e.Message);
                LogWriter.LogError("SNMPAccountController.getCsetRef.Exceprion.StackTrace: " + e.StackTrace);
                throw new AccountOperatorException(
                    "exc_obtain_counter_base", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3031);
            }
            return value;
        }




        /// <summary>
        /// Gets the counter information for each account.
        /// </summary>
        /// <returns>Account list with counter information for each account.</returns>
        public AccountsListValue GetAccountList()
        {
            // Builds the account list by walking indices 1 to count + 1 and, for each, reading the
            // code, captions, counters, fax send time, balances and counteradjust, the same steps
            // GetAccount takes after its search. A cancel returns the accounts gathered so far,
            // and each added account fires a result event.
            LogWriter.LogDebug("GetAccountList() called...");
            bool flg = false;
            AccountsListValue result = new AccountsListValue();
            bool IsCancel = false;
            IEventManager eventMgr = EventManagerFactory.GetEventManager();
            GlobalEventHandler userSelectCancle = (sender, args) =>
            {
                if (args["device_id"].Equals(m_strDeviceID))
                {
                    IsCancel = true;
                }
            };
            try
            {
                // Same group-security toggle as the other entry points, with the restore in
                // finally.
                if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == 1)
                {
                    UnlockSecurity();
                    SendSetMessage(GROUP_SECURITY_MODE_I, 0);
                    flg = true;
                    UnlockSecurity();

                }
                // Registered inside the try after the toggle; finally removes it on every exit.
                eventMgr.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
                int num = GetAccountCount();
                // Cancels are polled around each slow step, and each early return still passes
                // through finally, so the partial list comes back with the mode restored.
                if (IsCancel)
                {
                    return result;
                }
                // -1 is the failure value of the base GetAccountCount and ends the listing with
                // exc_obtain_account_num.
                if (num == -1)
                {
                    LogWriter.LogError("SNMPAccountController.GetAccountList: num");
                    throw new AccountOperatorException(
                        "exc_obtain_account_num", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.DEVICE_EXCEPTION_NOTE3029);
                }
                balancePatterns iptionFlagStatus = (balancePatterns)(-1);
                iptionFlagStatus = deviceSettingOp.GetBalancePattern();
                List<string> mediaSize = deviceSettingOp.GetMediaSizeIndex();
                int faxPort = deviceSettingOp.GetFaxPortNum();
                bool scanInstalled = deviceSettingOp.getScanInstalled();
                if (IsCancel)
                {
                    return result;
                }
                byte[] IDdata = null;
                if (accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3) ||
                            accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.GDI3) ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
                {
                    // IDs read once from index 1 serve every account in the walk.
                    IDdata = GetCounterItemID(1);
                }

                for (int accountIndex = 1; accountIndex <= num + 1; accountIndex++)
                {
                    if (IsCancel)
                    {
                        return result;
                    }
                    // GetSectionCode throws after its retry on an empty slot, so one empty index
                    // ends the whole listing with an exception instead of a partial list.
                    AccountsValue account = new AccountsValue(GetSectionCode(accountIndex));
                    LogWriter.LogDebugWithArgs("GetAccountList() account = {0}", new object[] { account.AccountID });


                    // The loop counter becomes AccountIndex, so no SearchIndex scan is needed for
                    // each account.
                    account.AccountIndex = accountIndex;
                    LogWriter.LogDebugWithArgs("GetAccountList() accountIndex = {0}", new object[] { account.AccountIndex });

                    if (IsCancel)
                    {
                        return result;
                    }
                    if (accountModel.Caption)
                    {
                        account.AccountName = GetCaption(account.AccountIndex);
                        account.AccountSubName = GetSubCaption(account.AccountIndex);
                    }
                    // The returned value is not reassigned here, unlike in GetAccount; the
                    // counters reach the list through the account object passed in.
                    GetCounters(account, IDdata);
                    account.FaxSendTime = SendGetIntMessage(FAX_SEND_TIME, account.AccountIndex);
                    if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC3 ||
                            accountModel.DeviceGeneration == AccountModel.DeviceGenerations.GDI3 ||
                         accountModel.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4))
                    {
                        account.FaxPortRestriction = GetFaxPortRestriction(account.AccountIndex);
                        account.BalItemValue = GetAccountBalanceItem(account.AccountIndex, IDdata);
                        account.BalLimitValue = GetAccountBalanceLimit(account.AccountIndex, IDdata);
                    }
                    else if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC2)
                    {
                        // On WC2 the limit and item readers use the csetRef positions that
                        // GetCounters stored on the account just above.
                        account = getAccountBalanceLimit_WC2(account);
                        account = getAccountBalanceItem_WC2(account);
                    }
                    else if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
                    {
                        account = getAccountBalance_SF(account);
                    }
                    // Every account is adjusted with the same pattern, fax port count, media list
                    // and scanner flag read once before the loop.
                    account = counteradjust(account, iptionFlagStatus, faxPort, mediaSize, scanInstalled);

                    // Added before its event fires, so listeners of the result event never see an
                    // account missing from the list.
                    result.AddAccount(account);
                    AccountsControllerResult res = new AccountsControllerResult();
                    res.DeviceID = this.m_strDeviceID;
                    res.Result = true;
                    res.Account = account;
                    res.Count = 1;
                    if (!IsCancel)
                    {
                        GlobalEventArgs evtArgs = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                        evtArgs.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", res);
                        EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, evtArgs);
                    }
                }
            }
            finally
            {
                eventMgr.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", userSelectCancle);
                if (flg)
                {
                    SendSetMessage(GROUP_SECURITY_MODE_I, 1);
                }
            }

            LogWriter.LogDebug("GetAccountList() finish");
            return result;
        }

        /// <summary>
        /// Unlock security on the device (cleanup/premium).
        /// </summary>
        /// <returns>true: unlocked, false: failed to unlock.</returns>
        public bool UnlockSecurity()
        {
            // Writes the unlock payload to SECURITY_LOCK_I under a temporary timeout of 60000 with
            // 1: the ASCII administration code on SF, the GenerateSecurityMessage login message
            // elsewhere. After restoring the timeout, WC2 switches to 120000 with 1 and leaves
            // that setting in place, so later WC2 calls run with it until the next restore.
            LogWriter.LogDebug("UnlockSecurity() called...");

            setTimeoutSettings(60000, 1);
            bool result;
            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.SF)
            {
                result = SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(Parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
            }
            else
            {
                byte[] message = GenerateSecurityMessage(Parent.adaptorParams.AdaptorLoginParams.UserAccessLoginForAccounting,
                                                                          Parent.adaptorParams.AdaptorLoginParams.UserAccessPasswordForAccounting,
                                                                            Parent.adaptorParams.AdaptorLoginParams.IsLocalAuthentication);
                result = SendSetMessage(SECURITY_LOCK_I, message);
            }
            restoreTimeoutSettings();


            if (accountModel.DeviceGeneration == AccountModel.DeviceGenerations.WC2)
            {
                setTimeoutSettings(120000, 1);
            }

            // The write result is returned without throwing; the callers in this class do not
            // check it.
            return result;
        }

        /// <summary>
        /// Lock security on the device (cleanup/premium).
        /// </summary>
        /// <returns>true: locked, false: failed to lock.</returns>
        public bool LockSecurity()
        {
            // Sends fifteen 'F' characters to SECURITY_LOCK_I after restoring the timeout settings
            // and returns the write result, so any WC2 timeout left by UnlockSecurity is reset
            // first.
            LogWriter.LogDebug("LockSecurity() called...");

            byte[] message = new byte[15] { (byte)'F', (byte)'F', (byte)'F', (byte)'F', (byte)'F', (byte)'F'
            , (byte)'F', (byte)'F', (byte)'F', (byte)'F', (byte)'F', (byte)'F', (byte)'F', (byte)'F', (byte)'F' };

            restoreTimeoutSettings();
            return SendSetMessage(SECURITY_LOCK_I, message);
        }

        /// <summary>
        /// Checks current state of the device security (cleanup/premium).
        /// </summary>
        /// <returns>true: unlocked, false: locked.</returns>
        public bool IsSecurityUnlocked()
        {
            // Reads SECURITY_LOCK_I as a string and reports unlocked only when it equals "F" under
            // ordinal equality; any other reply, including a longer run of the same character,
            // counts as locked, and a null reply throws at Equals.
            LogWriter.LogDebug("IsSecurityUnlocked() called...");

            bool result = false;

            if (SendGetMessage(SECURITY_LOCK_I).Equals(SECURITY_UNLOCK))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Sets to -1 every counter, item and limit the device configuration rules out: total
        /// fields under MultiaFunctionPeripheral, copy and printer fields under
        /// NonMultiaFunctionPeripheral, scan fields without a scanner, fax fields with no fax port,
        /// the port restriction with fewer than two ports, and media counters for "NONE" slots.
        /// BalItemValue and BalLimitValue must be non-null.
        /// </summary>
        public AccountsValue counteradjust(AccountsValue value, balancePatterns pattern, int faxNum, List<string> mediaSizeList, bool scanInstalled)
        {
            // An unknown pattern of -1 matches neither branch, so both the total and the copy and
            // printer fields are kept.
            if (pattern == balancePatterns.MultiaFunctionPeripheral)
            {
                value.Count_TotalBlackWhite = -1;
                value.Count_TotalFullColorPrint = -1;
                value.Count_TotalMonoColorPrint = -1;
                value.Count_TotalPrint = -1;

                value.BalItemValue.BalItem_TotalFullColorPrint = -1;
                value.BalItemValue.BalItem_TotalMonoColorPrint = -1;
                value.BalItemValue.BalItem_TotalPrint = -1;


                value.BalLimitValue.BalLim_TotalFullColorPrint = (balanceLimits)(-1);
                value.BalLimitValue.BalLim_TotalMonoColorPrint = (balanceLimits)(-1);
                value.BalLimitValue.BalLim_TotalPrint = (balanceLimits)(-1);

            }
            else if (pattern == balancePatterns.NonMultiaFunctionPeripheral)
            {
                // Copy full-colour counters 1 to 3 are cleared here too, although no reader in
                // this class fills them.
                value.Count_CopyTotal = -1;
                value.Count_CopyBlackWhite = -1;
                value.Count_CopyFullColor = -1;
                value.Count_CopyFullColor1 = -1;
                value.Count_CopyFullColor2 = -1;
                value.Count_CopyFullColor3 = -1;
                value.Count_CopyMonoColor = -1;

                value.Count_PrinterBlackWhite = -1;
                value.Count_PrinterFullColor = -1;
                value.Count_PrinterTotal = -1;

                value.BalItemValue.BalItem_CopyFullColor = -1;
                value.BalItemValue.BalItem_CopyMonoColor = -1;
                value.BalItemValue.BalItem_CopyTotal = -1;

                value.BalItemValue.BalItem_PrinterColor = -1;
                value.BalItemValue.BalItem_PrinterTotal = -1;


                value.BalLimitValue.BalLim_CopyFullColor = (balanceLimits)(-1);
                value.BalLimitValue.BalLim_CopyMonoColor = (balanceLimits)(-1);
                value.BalLimitValue.BalLim_CopyTotal = (balanceLimits)(-1);

                value.BalLimitValue.BalLim_PrinterFullColor = (balanceLimits)(-1);
                value.BalLimitValue.BalLim_PrinterTotal = (balanceLimits)(-1);

            }

            if (!scanInstalled)
            {
                // Without a scanner, the scan counters, both scan items and both scan limits are
                // cleared.
                value.Count_ScanOther = value.Count_ScanFax = value.Count_ScanTotal = -1;
                int temp;
                value.BalItemValue.BalItem_ScanOther = value.BalItemValue.BalItem_ScanOther = temp = -1;
                value.BalItemValue.BalItem_ScanTotal = temp;
                value.BalLimitValue.BalLim_ScanTotal = value.BalLimitValue.BalLim_ScanOther = (balanceLimits)(-1);
            }

            // A fax port count of 0 or less clears fax counters, send time, item and limit; a
            // count of 1 keeps them and only loses the port restriction in the next check.
            if (faxNum <= 0)
            {
                value.Count_FaxReceivePrint = value.Count_FaxSend = value.FaxSendTime = -1;
                value.BalItemValue.BalItem_FaxSend = -1;
                value.BalLimitValue.BalLim_FaxSend = (balanceLimits)(-1);
            }

            // The port restriction is meaningful only with two or more ports, matching the check
            // setAccountBalanceLimit_WC2 uses before writing it.
            if (faxNum < 2)
            {
                value.FaxPortRestriction = (faxPortRestrictions)(-1);
            }

            if (mediaSizeList != null)
            {
                // Positions 0 to 4 of the size list map to Count_Media1 through Count_Media5, and
                // entries beyond the fifth are ignored. With "A4" followed by four "NONE" entries,
                // only Count_Media1 survives, so Count_MediaOther survives too.
                for (int i = 0; i < mediaSizeList.Count; i++)
                {
                    if (mediaSizeList[i] == "NONE")
                    {
                        switch (i)
                        {
                            case 0:
                                value.Count_Media1 = -1;
                                break;
                            case 1:
                                value.Count_Media2 = -1;
                                break;
                            case 2:
                                value.Count_Media3 = -1;
                                break;
                            case 3:
                                value.Count_Media4 = -1;
                                break;
                            case 4:
                                value.Count_Media5 = -1;
                                break;
                        }
                    }
                }
                // Count_MediaOther is cleared only when all five slot counters are -1, whether a
                // "NONE" entry or the device left them at -1.
                if (value.Count_Media1 == -1 &&
                           value.Count_Media2 == -1 &&
                            value.Count_Media3 == -1 &&
                             value.Count_Media4 == -1 &&
                              value.Count_Media5 == -1)
                {
                    value.Count_MediaOther = -1;
                }
            }
            return value;
        }

        /// <summary>
        /// Generates the binary encoding to use when locking/unlocking the SNMP device (cleanup/premium).
        /// </summary>
        /// <param name="loginString">Login name.</param>
        /// <param name="passwordString">Password.</param>
        /// <param name="isLocalAuth">The local authentication value from the adapter layer.</param>
        /// <returns>Binary encoded information.</returns>
        public static byte[] GenerateSecurityMessage(string loginString, string passwordString, bool isLocalAuth)
        {
            // Packs login and password as length-prefixed UTF-8 fields and, for local
            // authentication, adds RESET_ALL_SECURITY_KIND as a trailing byte. For login "ab",
            // password "xyz" and local authentication the result is 2, 'a', 'b', 3, 'x', 'y', 'z',
            // 1: eight bytes.
            LogWriter.LogDebug("GenerateSecurityMessage() called...");

            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
            byte[] login;
            byte[] password;
            byte[] result;


            // A null password becomes an empty field with length byte 0; a null login reaches
            // GetBytes, which throws ArgumentNullException.
            passwordString = passwordString ?? "";

            login = utf8.GetBytes(loginString);
            password = utf8.GetBytes(passwordString);


            // Each length is stored in one byte, so each field is limited to 255 UTF-8 bytes; a
            // 100-character login needing two bytes per character uses 200.
            byte loginlength = (byte)login.Length;
            byte passwordlength = (byte)password.Length;

            if (isLocalAuth)
            {
                // The extra byte at the end holds the authentication kind, set after the fields
                // are copied in.
                result = new byte[1 + loginlength + 1 + passwordlength + 1];
            }
            else
            {
                result = new byte[1 + loginlength + 1 + passwordlength]; //1 length byte + login string + 1 length byte + password string
            }

            // Field order is fixed: length at offset 0, login from offset 1, password length at 1
            // + login length, and the password right after it.
            new byte[] { loginlength }.CopyTo(result, 0);
            login.CopyTo(result, 1);

            new byte[] { passwordlength }.CopyTo(result, 1 + loginlength);
            password.CopyTo(result, 1 + loginlength + 1);

            if (isLocalAuth)
            {
                result[result.Length - 1] = RESET_ALL_SECURITY_KIND;
            }

            return result;
        }

        /// <summary>
        /// Retrieves the Counter Item ID assigned to the index specified.
        /// </summary>
        /// <param name="index">Index to retrieve the Counter Item ID for.</param>
        /// <returns>Counter Item ID for index specified.</returns>
        public byte[] GetCounterItemID(int index)
        {
            // Reads COUNTER_ITEM_REF_ARRAY at the index with one retry after 10 seconds and
            // returns null when both reads fail, leaving callers to turn that into
            // exc_obtain_counter_base. Each 4-byte word is byte-reversed before returning, so
            // callers pass the array straight to BitConverter.ToUInt32 without reversing it again.
            LogWriter.LogDebug("GetCounterItemID() called...");

            byte[] result = SendGetBytesMessage(COUNTER_ITEM_REF_ARRAY, index);
            if (result == null)
            {
                Thread.Sleep(waitForAWhileConst);
                result = SendGetBytesMessage(COUNTER_ITEM_REF_ARRAY, index);
            }

            if (result != null)
            {
                // num is fixed from the initial length, so any trailing bytes beyond the last
                // whole word are left as received.
                for (int i = 0, num = result.Length / 4; i < num; i++)
                {
                    System.Array.Reverse(result, i * 4, 4);
                }
            }

            return result;
        }
        #endregion

    }
}
