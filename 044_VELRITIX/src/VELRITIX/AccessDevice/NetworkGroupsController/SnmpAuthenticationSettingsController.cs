/*
 * Builds and runs an SNMP-based controller for a device's authentication settings. The static
 * GetController checks its inputs, turns the SNMP parameters into a hashtable and, based on the
 * catalog model's protocol type, constructs either this class or the WSDL controller. The
 * constructor looks up the security model and may replace it with a reduced copy. It then creates
 * the security, wakeup and settings operators, gives two of them SNMP targets built from the same
 * parameters, and proves the credentials with an unlock, check and lock round. Each later read or
 * write wakes the device, unlocks the user table, calls the settings operator only if the unlock
 * is confirmed, and relocks the table in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using AuthSettings;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.AccessDevice.NetworkGroupsController.Operators;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

#nullable  enable

namespace VELRITIX.AccessDevice.NetworkGroupsController
{
    /// <summary>
    /// Holds the operators for one device; the public calls depend on the constructor having
    /// confirmed the credentials and built all three operators.
    /// </summary>
    public sealed class SnmpAuthenticationSettingsController : IAuthenticationSettingsController
    {
        /// <summary>
        /// Describes which settings the device allows; it may be a changed clone rather than the
        /// catalog's own instance, so callers should not assume they share the catalog object.
        /// </summary>
        internal SecurityModel CurrentModel;

        /// <summary>
        /// Performs the actual settings reads and writes; it is given the security operator and
        /// this controller, and gets its own SNMP target from the same parameters.
        /// </summary>
        private readonly PACOperator _adanvancedSecurityOperatorSnmp;
        /// <summary>
        /// Used by the constructor and by every public call to unlock, query and lock the user
        /// table.
        /// </summary>
        private readonly SecurityOperator _securityOperator;
        private readonly WakeupOperator _wakeupOperator;

        /// <summary>
        /// Resolved from the IoC container when the field is initialized, before the constructor
        /// body runs, so the constructor's first debug line can already use it.
        /// </summary>
        private readonly ILogger<SnmpAuthenticationSettingsController> _logger = IoC.Instance().Get<ILogger<SnmpAuthenticationSettingsController>>();

        public SnmpAuthenticationSettingsController(Hashtable parameters, string realModelName, string[] credentials, bool isBravaliaVersion11, AdaptorParams adaptorParams)
        {
            _logger.LogDebug($"SNMPAuthSettingsController(parameters, {realModelName}, credentials, {isBravaliaVersion11}, adaptorParams) started");
            // A null result means the real model name is absent from the configuration, which is
            // reported as AuthenticationSettingsNotSupported rather than left to fail later.
            CurrentModel = ModelRegistry.GetInstance().GetSettingsCatalog().GetModel(realModelName);
            if (CurrentModel == null)
            {
                _logger.LogError($"SNMPAuthSettingsController(): Cannot find {realModelName} model in configuration file.", (object)realModelName, (object)realModelName);
                throw new PACControllerException(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, string.Format("Device {0} does not support Authentication Settings.", (object)realModelName));
            }

            // When the model asks for a Bravalia version check and the device is not version 11,
            // the model is cloned before being changed so the catalog's shared instance keeps its
            // flags; the copy turns off LDAP encryption, LDAP port, network user property and
            // search timeout, and clears the server and name field names.
            if (CurrentModel.CheckBRAVALIAVersion && !isBravaliaVersion11)
            {
                CurrentModel = (SecurityModel)CurrentModel.Clone();
                _logger.LogDebug("SnmpAuthenticationSettingsController(): Network Groups are not supported");

                CurrentModel.AllowLdapEncryption = false;
                CurrentModel.AllowLdapPortNumber = false;
                CurrentModel.AllowObtainNetworkUserProperty = false;
                CurrentModel.AllowSearchTimeout = false;
                CurrentModel.LdapServerName = null;
                CurrentModel.Name1Name = null;
                CurrentModel.Name2Name = null;
                CurrentModel.EmailName = null;
            }

            // The target is assigned right after construction and before any table call, since
            // every lock query goes through this operator.
            _securityOperator = new SecurityOperator(credentials, adaptorParams.AdaptorLoginParams.IsLocalAuthentication, null);

            AssignTarget(_securityOperator, parameters);
            _wakeupOperator = new WakeupOperator(realModelName, adaptorParams);

            // Only logs whether the table already reports unlocked before this controller unlocks
            // it; the result does not stop construction.
            IsUsersAlreadyUsingByOtherUser();

            // Credential check: unlock, then ask whether the table is unlocked. If so it is locked
            // again at once; if not, the credentials are taken as rejected and
            // AuthenticationFailed is thrown, so no controller is returned for wrong user list
            // credentials.
            _securityOperator.UnLockUsersSecurity();
            if (IsUsersSecurityUnlocked())
                _securityOperator.LockUsersSecurity();
            else

            {
                throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed,
                    "Authentication failed. Verify the User list user name and password in Communication Settings and try again.");
            }

            // Built only after the credential check passes, so a failed check leaves no settings
            // operator or second target behind.
            _adanvancedSecurityOperatorSnmp = new PACOperator(_securityOperator, null, this, _logger);
            AssignTarget(_adanvancedSecurityOperatorSnmp, parameters);
            _logger.LogDebug("SnmpAuthenticationSettingsController() finished");
        }

        /// <summary>
        /// Creates a settings controller object using the parameters.
        /// </summary>
        /// <param name="snmpParams">Adaptor parameters.</param>
        /// <param name="modelName">Model name of the device.</param>
        /// <param name="realModelName">Real model name of the device.</param>
        /// <param name="credentials">User list credential.</param>
        /// <param name="isBravaLiaVersion11">Flag for bravaLia version check.</param>
        /// <param name="adaptorParamss">Adaptor parameters.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PACControllerException"></exception>
        public static IAuthenticationSettingsController GetController(
            SnmpParams snmpParams,
            string modelName,
            string realModelName,            
            string[] credentials,
            bool isBravaLiaVersion11,
            AdaptorParams adaptorParamss)
        {
            // Checks run in order: a null snmpParams throws ArgumentNullException, an empty real
            // model name throws InvalidParameter naming the device address, and credentials must
            // hold exactly two entries, so a null array or one with one or three entries throws
            // InvalidCredentialsToAccessAuthenticationSettings.
            if (snmpParams == null) throw new ArgumentNullException(nameof(snmpParams));
            if (string.IsNullOrEmpty(realModelName)) throw new PACControllerException(NetworkGroupErrorCode.InvalidParameter, string.Format("Invalid parameter for {0}.", (object)snmpParams.Address));
            if (credentials == null || credentials.Length != 2) throw new PACControllerException(NetworkGroupErrorCode.InvalidCredentialsToAccessAuthenticationSettings);

            Hashtable parameters = snmpParams.ToHashtable();

            IAuthenticationSettingsController settingsController;
            // The choice uses the real model name: only models whose protocol type is Snmp get
            // this class, and every other protocol type goes to the WSDL controller, which alone
            // also receives modelName.
            if (ModelRegistry.GetInstance().GetSettingsCatalog().GetModel(realModelName).ProtocolType == PACControllerType.Snmp)
            {
                settingsController = new SnmpAuthenticationSettingsController(parameters, realModelName, credentials, isBravaLiaVersion11, adaptorParamss);
            }
            else
            {
                settingsController = new WsdlAuthenticationSettingsController(parameters, modelName, realModelName, credentials, adaptorParamss);
            }
            return settingsController;
        }

        /// <summary>
        /// Assigns an SNMP target created by the AdaptorFactory to the operator.
        /// Throws PACControllerException if the AdaptorFactory is not available.
        /// </summary>
        internal static void AssignTarget(BaseOperator accessDeviceOperator, Hashtable parameters)
        {
            AdaptorFactory adaptorFactory = AdaptorFactory.Instance;
            if ((object)adaptorFactory == null)
            {
                throw new PACControllerException(NetworkGroupErrorCode.InternalError);
            }

            // The adaptor type is always the Snmp name, so every operator passed here gets an SNMP
            // target from the same parameter hashtable; each call asks the factory for a separate
            // target.
            string adaptorType = AdaptorFactory.ADAPTOR_TYPES.Snmp.ToString();
            Target target = adaptorFactory.GetTarget(adaptorType, parameters);
            accessDeviceOperator.Target = target;
        }

        public static bool CheckSupportedModel(string modelName)
        {
            ModelRegistry instance = ModelRegistry.GetInstance();
            // A missing registry reports the model as unsupported instead of throwing.
            if (null == instance)
            {
                return false;
            }

            return instance.GetSettingsCatalog().HasModel(modelName);
        }

        public static SecurityModel GetSecurityModel(string modelName)
        {
            // Unlike CheckSupportedModel there is no registry check here; the catalog result is
            // returned as is and can be null for an unknown model, as the constructor's own check
            // shows.
            return ModelRegistry.GetInstance().GetSettingsCatalog().GetModel(modelName);
        }

        private void IsUsersAlreadyUsingByOtherUser()
        {
            _logger.LogDebug("IsUsersAlreadyUsing(): SCheck is user's table already using by other user");
            if (IsUsersSecurityUnlocked())
            {
                _logger.LogDebug("IsUsersAlreadyUsing(): SUser's table already used by other user");
            }
            else
            {
                _logger.LogDebug("IsUsersAlreadyUsing(): SUser's table is currently unused");
            }
        }

        private bool IsUsersSecurityUnlocked()
        {
            _logger.LogDebug("IsUsersSecurityUnlocked(): SCheck is security unlocked...");
            // Both the constructor's credential check and the public calls rely on this returning
            // true right after UnLockUsersSecurity.
            bool isUnlocked = _securityOperator.IsUsersSecurityUnlocked();
            _logger.LogDebug($"IsUsersSecurityUnlocked(): SIs security unlocked = {isUnlocked}");
            return isUnlocked;
        }

        private void UnLockUsersSecurity()
        {
            _logger.LogDebug("UnlockUsersSecurity(): Unlock user's table");
            this._securityOperator.UnLockUsersSecurity();
        }

        private void LockUsersSecurity()
        {
            _logger.LogDebug("LockUsersSecurity(): Lock user's table");
            _securityOperator.LockUsersSecurity();
        }

        /// <summary>
        /// Maps wakeup failures to PACControllerException codes: cannot-wake-up becomes
        /// SystemIsBusy, timeout becomes TimeoutError and any other exception becomes UnknownError;
        /// the original exception appears only in the log, and the specific catches must stay ahead
        /// of the general one.
        /// </summary>
        private void EnsureDeviceIsReady()
        {
            _logger.LogDebug("EnsureDeviceIsReady() started");
            try
            {
                _wakeupOperator.Wakeup();
            }
            catch (DeviceControllerCannotWakeUpException ex)
            {
                _logger.LogError($"EnsureDeviceIsReady() has failed. Exception details: {ex}");
                throw new PACControllerException(NetworkGroupErrorCode.SystemIsBusy);
            }
            catch (DeviceControllerTimeoutException ex)
            {
                _logger.LogError($"EnsureDeviceIsReady() has failed. DeviceControllerTimeoutException details: {ex}");
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError, "No response from device. Timeout expired.");
            }
            catch (Exception ex)
            {
                _logger.LogError($"EnsureDeviceIsReady() has failed. Exception details: {ex}");
                throw new PACControllerException(NetworkGroupErrorCode.UnknownError);
            }
            _logger.LogDebug("EnsureDeviceIsReady() finished");
        }

        #region Public implementation for PAC controller

        /// <summary>
        /// Gets Current device group setting model
        /// </summary>
        /// <returns>Current Network Group Object</returns>
        public SecurityModel GetModel()
        {
            _logger.LogDebug("GetModel() started");
            // Returns the field's instance, possibly the reduced clone, without contacting the
            // device.
            return this.CurrentModel;
        }

        public void Reinitialize()
        {
            _logger.LogDebug("Reinitialize() started");
        }

        /// <summary>
        /// Gets Advanced Security values
        /// </summary>
        /// <exception>Read exception if user's table already in use (Device is Lock)</exception>
        /// <exception>Read exception if device out of order</exception>
        public SecurityValue GetSettingsValue()
        {
            _logger.LogDebug("GetSettingsValue() started");
            // Wakeup runs before any table access, so a busy or silent device fails early with a
            // mapped code and the table is never unlocked.
            EnsureDeviceIsReady();

            IsUsersAlreadyUsingByOtherUser();

            SecurityValue status;
            // The try begins before the unlock so the finally relocks the table on every path: a
            // successful read, a failed unlock check, or an exception from the operator.
            try
            {
                UnLockUsersSecurity();
                if (IsUsersSecurityUnlocked())
                {
                    _logger.LogDebug("GetSettingsValue(): Try to read advanced security...");
                    status = _adanvancedSecurityOperatorSnmp.GetSettingsValue();
                    _logger.LogDebug("GetSettingsValue(): Advanced security was read successfully");
                }
                else
                {
                    _logger.LogError("GetSettingsValue(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                    // Thrown inside the try, so the finally block still relocks the table before
                    // the exception leaves.
                    throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed);
                }
            }
            finally
            {
                LockUsersSecurity();
            }

            return status;
        }

        /// <summary>
        /// Sets device group setting values
        /// </summary>
        /// <param name="settingsValue">Network Settings</param>
        /// <exception cref="PACControllerException">Throws PACControllerException for SNMP Communication Error, Wsdl Communication Error, Invalid Credentials and Advanced Security User List locked</exception>
        public List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> SetSettingsValue(SecurityValue settingsValue)
        {
            _logger.LogDebug("SetSettingsValue() started");
            EnsureDeviceIsReady();

            IsUsersAlreadyUsingByOtherUser();
            // Assigned only in the success branch; every other path leaves by exception, so the
            // value returned is the operator's list.
            List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>>? deviceSettingSetResults = null;

            try
            {
                UnLockUsersSecurity();
                if (IsUsersSecurityUnlocked())
                {
                    _logger.LogDebug("SetSettingsValue(): Try to read advanced security...");
                    deviceSettingSetResults = _adanvancedSecurityOperatorSnmp.SetSettingsValue(settingsValue);
                    _logger.LogDebug("SetSettingsValue(): Advanced security was read successfully");
                }
                else
                {
                    _logger.LogError("SetSettingsValue(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                    throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed);
                }
            }
            finally
            {
                // Same relock rule as GetSettingsValue; if the lock call itself throws here, that
                // exception replaces any exception already leaving the try.
                LockUsersSecurity();
            }

            _logger.LogDebug("SetSettingsValue() finished");
            return deviceSettingSetResults;
        }

        #endregion Public implementation
    }
}
