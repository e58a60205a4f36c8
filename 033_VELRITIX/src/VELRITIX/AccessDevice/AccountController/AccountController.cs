using AccountControllerLegacy;
namespace VELRITIX.AccessDevice.AccountController
{
    using System;
    using VELRITIX.AccessDevice.AccountController.Exceptions;
    using VELRITIX.AccessDevice.AccountController.SNMP;
    using VELRITIX.AccessDevice.AccountController.BRAVALIA;
    using VELRITIX.AccessDevice.AccountController.ModelHandling;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.Utility.DomainModel.JobAccounting.Values;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    /// <summary>
    /// Abstract class to represent account control
    /// </summary>
    public abstract class AccountController : IAccountController
    {
        /// <summary>
        /// Flag which indicates that original device configuration
        /// with bitfield in Fixed transmission page will
        /// be overrided by accountMdoel configuration.
        /// </summary>
        public const int FLAG_PARAM = 0x00200000;

        //!< Device account model
        protected AccountModel accountMdoel;

        //!< Adaptor params are used for initialize AccountControllers operators
        public AdaptorParams adaptorParams;

        //!< Account model acquired on initialization
        private AccountModel originalAccountModel;

        /// <summary>
        /// Initialize base account controller
        /// </summary>
        /// <param name="adaptorParams">Device adaptor params object</param>
        /// <param name="modelName">Device model name</param>
        protected AccountController(AdaptorParams adaptorParams, string modelName)
        {
            // The adaptor params are kept public so that subclasses and callers can read the SNMP,
            // SOAP and TCP settings used to build the operators.
            this.adaptorParams = adaptorParams;

            // Loads model handler and acquire account model by device model name
            var modelHandler = ModelHandler.GetModelHandler();
            // Both fields start as the same model object. Code that later assigns a different
            // model to accountMdoel still has the one acquired here in originalAccountModel.
            this.accountMdoel = this.originalAccountModel =
                modelHandler.AccountGroupModelHandler.GetAcconutModel(modelName);
        }

        /// <summary>
        /// Creates necessary controller by device adaptor params
        /// </summary>
        /// <param name="deviceId">Device identifier string</param>
        /// <param name="deviceAdaptorParams">Device adaptor params object</param>
        /// <param name="adaptorParams">Adaptor params</param>
        /// <returns>Necessary account controller</returns>
        public static IAccountController GetNecessaryController(
            VELRITIX.Utility.DomainModel.Device.DeviceAdaptorParams deviceAdaptorParams,
            AdaptorParams adaptorParams,
            string deviceId)
        {
            // Acquires necessary device model name
            string modelName = deviceAdaptorParams.BaseModelName;
            // The base model name is used rather than the model name, so any variant of a base
            // model resolves to that base model's account model.
            return GetController(adaptorParams, modelName, deviceId);
        }

        /// <summary>
        /// Get device account controller by device SNMP params and model name
        /// </summary>
        /// <param name="adaptorParams">Device adaptor params object</param>
        /// <param name="modelName">Model name string</param>
        /// <returns>Returns device account controller</returns>
        public static IAccountController GetController(AdaptorParams adaptorParams, string modelName, string deviceId)
        {
            // If SNMP arguments there is no SNMP params object
            if (adaptorParams == null)
            {
                // Thows appropriate exception
                throw new ArgumentNullException("snmpParams");
            }

            // If no model was acquired
            if (modelName == null || modelName.Equals(string.Empty))
            {
                // Throws appropriate exception
                throw new AccountControllerException(string.Format(
                    "Error acquiring device model from {0}.",
                    adaptorParams.AdaptorSnmpParams.Address),
                    OperationStatusInfo.ESS_DEVICE_ACQUIRING_ERROR);
            }

            // Every path below assigns this before it is returned, so the null initialiser is
            // never what gets returned.
            IAccountController necessaryController = null;

            // Loads account model by model name
            ModelHandling.ModelHandler.GetModelHandler().AccountGroupModelHandler.GetAcconutModel(modelName);

            // The system version is checked before IsUseSoap is read, so this call runs even when
            // SOAP is turned off.
            bool isSoapFeatureSupported = adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.Accounts);

            // Both conditions must hold to choose SOAP: SOAP must be enabled and the device
            // firmware must report the DeviceControlKM feature. Otherwise the SNMP controller is
            // used.
            if (adaptorParams.AdaptorSoapParams.IsUseSoap && isSoapFeatureSupported)
            {
                // If no necessary creates SOAP base account controller
                LogWriter.LogDebug("AdaptorParams has BRAVALIA account controller");
                // Failures while building the controller are not caught here; they reach the
                // caller of GetController.
                necessaryController = BRAVALIAAccountController.Create(adaptorParams, modelName, deviceId);
            }
            else
            {
                LogWriter.LogDebug("AdaptorParams has SNMP account controller");
                // SNMP is the fallback whenever SOAP is disabled or the feature check fails, so
                // this branch must work for every supported model.
                necessaryController = SNMPAccountController.Create(adaptorParams, modelName, deviceId);
            }

            LogWriter.LogDebug("AccountController created.");
            return necessaryController;
        }

        /// <summary>
        /// Checks do account controller support some model
        /// </summary>
        /// <param name="modelName">Model name string</param>
        /// <returns>Is model supports counters</returns>
        public static bool CheckSupportedModel(string modelName)
        {
            // A null or empty model name is passed straight to CheckModel. Unlike GetController,
            // this method does not reject it.
            LogWriter.LogDebugWithArgs("Checks is model {0} supports users.", modelName);

            LogWriter.LogDebug("Get model handler.");
            var modelHandler = ModelHandler.GetModelHandler().GetAccountModelGroupHandler();

            // This asks the shared model handler singleton, so the answer depends on the model
            // group definitions it has loaded.
            bool isSupported = modelHandler.CheckModel(modelName);
            LogWriter.LogDebugWithArgs("Is model {0} supports users: {1}", modelName, isSupported);

            return isSupported;
        }

        /// <summary>
        /// Get user model by device model name.
        /// </summary>
        /// <param name="modelName">Model name string builder.</param>
        /// <returns>Returns user model.</returns>
        public static AccountModel GetDeviceModel(string modelName)
        {
            LogWriter.LogDebug("Load model handler.");
            var modelHandler = ModelHandler.GetModelHandler();

            LogWriter.LogDebug("Gets user model.");
            // The model is looked up again on every call, and nothing is cached in this class.
            return modelHandler.GetAccountModelGroupHandler().GetAcconutModel(modelName);
        }

        /// <summary>
        /// Checks whether the model is supported by account controller
        /// </summary>
        /// <param name="modelName">string with modelName for check is it supported by account controller</param>
        /// <returns>Is model supported</returns>
        public bool CheckSupportModel(string modelName)
        {
            LogWriter.LogDebug("CheckSupportedModel called");
            // This instance method gives the same result as the static CheckSupportedModel and
            // does not depend on this controller's own model.
            return ModelHandling.ModelHandler.GetModelHandler().GetAccountModelGroupHandler().CheckModel(modelName);
        }

        /// <summary>
        /// Gets necessary for adding accounts device account settings
        /// </summary>
        /// <returns>Device account settings</returns>
        public abstract AccountsDeviceValue GetDeviceAccountSettings();

        /// <summary>
        /// Returns list of accounts which exist on device
        /// </summary>
        /// <returns>List of accounts</returns>
        public abstract AccountsListValue GetAccountList();

        //-------------------------------------------------------------------------------
        // Accounts settings
        //-------------------------------------------------------------------------------
        /// <summary>
        /// Sets necessary for adding accounts device account settings
        /// </summary>
        /// <param name="value">Device account settings</param>
        public abstract void EditDeviceAccountSettings(AccountsDeviceValue value);

        /// <summary>
        /// Adds necessary account on device
        /// </summary>
        /// <param name="account">Account which should be added</param>
        public abstract void AddAccount(AccountsValue account);

        /// <summary>
        /// Edits settings for account on device
        /// </summary>
        /// <param name="account">Account value object which should be edited</param>
        public abstract void EditAccount(AccountsValue account);

        /// <summary>
        /// Removes accounts which belong to account list
        /// </summary>
        /// <param name="account">Account which should be removed</param>
        public abstract void RemoveAccount(AccountsValue account);

        /// <summary>
        /// Removes all accounts which belong to account list
        /// </summary>
        /// <param name="accounts">Accounts which should be removed</param>
        public abstract void RemoveAccounts(AccountsValue[] accounts);

        /// <summary>
        /// Gets account with corresponding AccountCode
        /// </summary>
        /// <param name="AccountCode"> String with account code which account to be returned</param>
        /// <returns> Account with corresponding account code</returns>
        public abstract AccountsValue GetAccount(string AccountCode);

        /// <summary>
        /// Add all accounts from account list
        /// </summary>
        /// <param name="accounts">Array with accounts values objects</param>
        public abstract void AddAccounts(AccountsValue[] accounts);

        /// <summary>
        /// Edits all accounts from account list
        /// </summary>
        /// <param name="accounts">Array with accounts values objects</param>
        public abstract void EditAccounts(AccountsValue[] accounts);

        /// <summary>
        /// Removes all accounts
        /// </summary>
        public abstract void RemoveAllAccounts();

        /// <summary>
        /// Reset account total counts.
        /// </summary>
        /// <param name="account">Account which counters should be resetted</param>
        public abstract void ResetAccountCounter(AccountsValue account);

        /// <summary>
        /// Reset all account total counts.
        /// </summary>
        public abstract void ResetAllAccountCounters();

        /// <summary>
        /// Change old administrator code to new
        /// </summary>
        /// <param name="oldAdminCode">String with adminCode which should be changed</param>
        /// <param name="newAdminCode">String with a new adminCode</param>
        public abstract void ChangeAdministratorCode(string oldAdminCode, string newAdminCode);

        /// <summary>
        /// Returns number of accounts on GET4 or GDI 3 devices
        /// </summary>
        /// <returns> Number of accounts on GET4 devices</returns>
        public abstract int GetAccountCount();

        /// <summary>
        /// It is important operator because it unlocks account list and give access
        /// to edit it for the next five minutes.
        /// </summary>        
        /// <returns>Security unlock indication</returns>
        public abstract bool UnlockSecurity();

        /// <summary>
        /// Locks any account settings. It is useful when necessary to stay account list unchanged.
        /// </summary>        
        /// <returns>Security lock indication</returns>
        public abstract bool LockSecurity();

        /// <summary>
        /// Get account model which should be supported by device
        /// </summary>        
        /// <returns>Device account model</returns>
        public abstract AccountModel GetModelInfo();

        /// <summary>
        /// SNMP or SOAP adaptor generation
        /// </summary>
        public enum DeviceGenerations
        {
            /// <summary>
            /// Device adaptor generation is not known
            /// </summary>
            Unknown,

            /// <summary>
            /// Is SF generation adaptor
            /// </summary>
            SF,

            /// <summary>
            /// Is Watchcat 1 generation adaptor
            /// </summary>
            WC1,

            /// <summary>
            /// Is Watchcat 2 generation adaptor
            /// </summary>
            WC2,

            /// <summary>
            /// Is Watchcat 3 generation adaptor
            /// </summary>
            WC3,

            /// <summary>
            /// Is Green device
            /// </summary>
            GDI3,

            /// <summary>
            /// Is BRAVALIA test device
            /// </summary>
            WC4 = 7
        }
    }
}
