namespace VELRITIX.AccessDevice.AccountController.SNMP
{
    using System.Collections;
    using System.Collections.Generic;
    using AccountControllerLegacy;
    using VELRITIX.AccessDevice.AccountController.Exceptions;
    using VELRITIX.AccessDevice.AccountController.SNMP.Operators;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
    using VELRITIX.Utility.DomainModel.JobAccounting.Values;
    using VELRITIX.AccessDevice.AccountController.ModelHandling;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    /// <summary>
    /// SNMP implementation of AccountController
    /// </summary>
    public class SNMPAccountController : AccountController
    {
        //!< AccountCodes SNMP operator 
        private AccountCodesOp accountCodesOp;

        //!< DeviceSetting SNMP operator
        private DeviceSettingOp deviceSettingOp;

        //!< Applied MIB Table
        private Dictionary<string, string> mibDictionary;

        //!< SNMP parameters
        private Hashtable parameters;

        /// <summary>
        /// Creates a new instance of the <see cref="SNMPAccountController"/> class
        /// </summary>
        /// <param name="adaptorParams">Adaptors objects</param>
        /// <param name="modelName">Device model name</param>
        /// <param name="deviceId">Device identifier string</param>
        /// <returns>SNMP account controller</returns>
        internal static SNMPAccountController Create(AdaptorParams adaptorParams, string modelName, string deviceId)
        {
            return new SNMPAccountController(adaptorParams, modelName, deviceId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SNMPAccountController"/> class
        /// </summary>
        /// <param name="adaptorParams">Adaptors objects</param>
        /// <param name="modelName">Device model name</param>
        /// <param name="deviceId">Device identifier string</param>
        private SNMPAccountController(AdaptorParams adaptorParams, string modelName, string deviceId) : base(adaptorParams, modelName)
        {
            // Loads model handler and acquire MIB table
            var modelHandler = ModelHandler.GetModelHandler();

            // The MIB dictionary is shared by both operators, so OID lookups must be set up before
            // the operators are built.
            this.mibDictionary = modelHandler.GetMibDictionary();

            // The device setting operator is created first because the account codes operator
            // takes it as a constructor argument.
            this.deviceSettingOp = new DeviceSettingOp(this, mibDictionary, accountMdoel, deviceId);
            this.accountCodesOp = new AccountCodesOp(deviceSettingOp, this, mibDictionary, accountMdoel, deviceId);
            // The SNMP params are turned into a hashtable once, and that same table builds the
            // target for both operators.
            this.parameters = adaptorParams.AdaptorSnmpParams.ToHashtable();

            // Each operator gets its own target from the factory, even though both use the same
            // parameters and TCP params.
            InitOperator(this.accountCodesOp, this.parameters, adaptorParams.AdaptorTcpParams);
            InitOperator(this.deviceSettingOp, this.parameters, adaptorParams.AdaptorTcpParams);
        }

        /// <summary>
        /// Initializes operator with necessary parameters
        /// </summary>
        /// <param name="oper">Operator which should be initialized</param>
        /// <param name="parameters">Hashtable of parameters</param>
        /// <param name="tcpParams">Target and Rules provider instance</param>
        public static void InitOperator(AccountOperator oper, Hashtable parameters, TcpParams tcpParams)
        {
            // The factory target type is always SNMP, so this helper cannot give an operator a
            // SOAP target.
            LogWriter.LogDebug("InitOperator called");

            // Initializes new instance of AdaptorFactory
            var adaptorFactory = AdaptorFactory.Instance;

            // If no adaptor exception instance of AdaptorFactory
            if (adaptorFactory == null)
            {
                // Throws appropriate exception
                throw new AccountControllerException(
                    "Cannot acquire instance of AdaptorFactory",
                    OperationStatusInfo.ESS_OTHER);
            }

            // Acquires requestor generation type to serach suitable operator
            string targetType = AdaptorFactory.ADAPTOR_TYPES.Snmp.ToString();

            // Gets necessary Requestor
            var target = adaptorFactory.GetTarget(targetType, parameters);

            // Sets recieved Target
            oper.TcpParams = tcpParams;

            // Sets recieved Target
            oper.Target = target;

            LogWriter.LogDebug("Operator successfully inited.");
        }

        /// <summary>
        /// Whether the device is a MFP model or not
        /// </summary>
        /// <returns>Whether it is a MFP</returns>
        public bool IsMfpModel()
        {
            // The settings calls below all go to the device setting operator. The account calls
            // further down go to the account codes operator.
            return this.deviceSettingOp.IsMfpModel();
        }

        /// <summary>
        /// Get FAX port from MFP device
        /// </summary>
        /// <returns>Get the port required for FAX</returns>
        public int GetFaxPortNum()
        {
            return this.deviceSettingOp.GetFaxPortNum();
        }

        /// <summary>
        /// Get whether or not is Japan metric in original device value
        /// </summary>
        /// <returns>Whether it is a Japan Metric device value</returns>
        public bool GetJapanMetric()
        {
            // This returns the device's original value as read, before any conversion.
            return this.deviceSettingOp.getJapan_Metric();
        }

        /// <summary>
        /// Get the count limit of the device value (before conversion)
        /// </summary>
        /// <returns>Count limit (Base)</returns>
        public int CountLimitBase()
        {
            // These are raw device values; callers convert them where needed.
            return this.deviceSettingOp.CountLimit_Base();
        }

        /// <summary>
        /// Get the maximum count limit of the device value (before conversion)
        /// </summary>
        /// <returns>Count limit (Max)</returns>
        public int CountLimitMax()
        {
            return this.deviceSettingOp.CountLimit_Max();
        }

        /// <summary>
        /// Get a list of media names
        /// </summary>
        /// <returns>List of media names</returns>
        public List<string> GetMediaNameList()
        {
            return this.deviceSettingOp.GetMediaNameList();
        }

        /// <summary>
        /// Get a list of media types
        /// </summary>
        /// <returns>List of media types</returns>
        public List<string> GetMediaTypeList()
        {
            return this.deviceSettingOp.GetMediaTypeList();
        }

        /// <summary>
        /// Returns an account with counters adjusted based on the parameters passed
        /// </summary>
        /// <returns>Adjusted Account</returns>
        public AccountsValue Counteradjust(AccountsValue value, balancePatterns pattern, int faxNum,
                                       List<string> mediaSizeList, bool scanInstalled)
        {
            // The pattern, fax port count, media sizes and scan flag all come from the caller.
            // Nothing is read from the device here to fill them in.
            return this.accountCodesOp.counteradjust(value, pattern, faxNum, mediaSizeList, scanInstalled);
        }

        /// <summary>
        /// Gets necessary for adding accounts device account settings
        /// </summary>
        /// <returns>Device account settings</returns>
        public override AccountsDeviceValue GetDeviceAccountSettings()
        {
            return this.deviceSettingOp.GetDeviceAccountSettings();
        }

        /// <summary>
        /// Sets necessary for adding accounts device account settings
        /// </summary>
        /// <param name="value">Device account settings</param>
        public override void EditDeviceAccountSettings(AccountsDeviceValue value)
        {
            this.deviceSettingOp.EditDeviceAccountSettings(value);
        }

        /// <summary>
        /// Adds necessary account on device
        /// </summary>
        /// <param name="account">Account which should be added</param>
        public override void AddAccount(AccountsValue account)
        {
            // Validating and writing the account is left entirely to the account codes operator.
            this.accountCodesOp.AddAccount(account);
        }

        /// <summary>
        /// Edits account on device
        /// </summary>
        /// <param name="account">Account which should be edited</param>
        public override void EditAccount(AccountsValue account)
        {
            this.accountCodesOp.EditAccount(account);
        }

        /// <summary>
        /// Removes account from device
        /// </summary>
        /// <param name="account">Account which should be removed</param>
        public override void RemoveAccount(AccountsValue account)
        {
            this.accountCodesOp.RemoveAccount(account);
        }

        /// <summary>
        /// Removes accounts from device
        /// </summary>
        /// <param name="accounts">Accounts which should be removed</param>
        public override void RemoveAccounts(AccountsValue[] accounts)
        {
            this.accountCodesOp.RemoveAccounts(accounts);
        }

        /// <summary>
        /// Change old administrator code to new
        /// </summary>
        /// <param name="oldAdminCode">String with adminCode which should be changed</param>
        /// <param name="newAdminCode">String with a new adminCode</param>
        public override void ChangeAdministratorCode(string oldAdminCode, string newAdminCode)
        {
            // The admin code change goes through the device setting operator, not the account
            // codes operator.
            this.deviceSettingOp.ChangeAdministratorCode(oldAdminCode, newAdminCode);
        }

        /// <summary>
        /// Add all accounts from account list
        /// </summary>
        /// <param name="accounts">Array with accounts values objects</param>
        public override void AddAccounts(AccountsValue[] accounts)
        {
            this.accountCodesOp.AddAccounts(accounts);
        }

        /// <summary>
        /// Edits all accounts from account list
        /// </summary>
        /// <param name="accounts">Array with accounts values objects</param>
        public override void EditAccounts(AccountsValue[] accounts)
        {
            this.accountCodesOp.EditAccounts(accounts);
        }

        /// <summary>
        /// Removes all accounts
        /// </summary>
        public override void RemoveAllAccounts()
        {
            this.accountCodesOp.RemoveAllAccounts();
        }

        /// <summary>
        /// Reset all account total counts.
        /// </summary>
        public override void ResetAllAccountCounters()
        {
            this.accountCodesOp.ResetAllAccountCounters();
        }

        /// <summary>
        /// Reset account total counts.
        /// </summary>
        /// <param name="account">Account which counters should be resetted</param>
        public override void ResetAccountCounter(AccountsValue account)
        {
            this.accountCodesOp.ResetAccountCounter(account);
        }

        /// <summary>
        /// Returns number of existing accounts
        /// </summary>
        /// <returns>Number of accounts</returns>
        public override int GetAccountCount()
        {
            return this.accountCodesOp.GetAccountCount();
        }

        /// <summary>
        /// Gets account with corresponding AccountCode
        /// </summary>
        /// <param name="AccountCode">String with account code which account to be returned</param>
        /// <returns> Account with corresponding account code</returns>
        public override AccountsValue GetAccount(string AccountCode)
        {
            return this.accountCodesOp.GetAccount(AccountCode);
        }

        /// <summary>
        /// Returns list of accounts which exist on device
        /// </summary>
        /// <returns>List of accounts</returns>
        public override AccountsListValue GetAccountList()
        {
            return this.accountCodesOp.GetAccountList();
        }

        /// <summary>
        /// It is important operator because it unlocks account list and give access
        /// to edit it for the next five minutes.
        /// </summary>       
        /// <returns>Security unlock indication</returns>
        public override bool UnlockSecurity()
        {
            // Unlocking opens a limited edit window. Calls that change accounts are expected to
            // run while it is open.
            return this.accountCodesOp.UnlockSecurity();
        }

        /// <summary>
        /// Locks any account settings. It is useful when necessary to stay account list unchanged.
        /// </summary>        
        /// <returns>Security lock indication</returns>
        public override bool LockSecurity()
        {
            return this.accountCodesOp.LockSecurity();
        }

        /// <summary>
        /// Get account model which should be supported by device
        /// </summary>
        /// <returns>Device account model</returns>
        public override AccountModel GetModelInfo()
        {
            // This returns the current model field, which may differ from the model first loaded
            // in the base constructor if it is reassigned.
            return this.accountMdoel;
        }
    }
}
