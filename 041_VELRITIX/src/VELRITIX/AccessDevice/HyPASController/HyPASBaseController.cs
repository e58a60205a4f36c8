/*
 * Provides the shared core for HyPAS application controllers: model-specific subclasses supply
 * install, upgrade, activation and uninstall logic, and this class supplies validation, device
 * status polling, package info extraction and progress reporting. The constructor checks its
 * arguments and falls back to default polling values. It then loads the OID map, binds a
 * DeviceStatusOp to an SNMP target through InitOperator2, and obtains the device controller for
 * the model. Install and Upgrade both route to the subclass's InitOperator2-independent
 * InstallOrUpgrade, differing only by a flag. The static GetController chooses between the SOAP
 * and legacy subclasses using the shared model registry.
 */
using Common;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.HyPASController.Exceptions;
using VELRITIX.AccessDevice.HyPASController.Helpers;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Operators;
using VELRITIX.AccessDevice.HyPASController.Types;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BaseOperator = VELRITIX.AccessDevice.OptionalFunctionsController.Snmp.BaseOperator;

namespace VELRITIX.AccessDevice.HyPASController
{
    public abstract class HyPASBaseController : IHyPASController
    {
        #region Constants
        public const int DEFAULT_POLLING_INTERVAL = 5;
        public const int DEFAULT_POLING_TIMEOUT = 60;
        /// <summary>
        /// Used in GetDeviceStatus as the number of extra status reads, with one second of sleep
        /// after each read that still says "Printing".
        /// </summary>
        public const int DEFAULT_STATUS_CHECK_TIMEOUT = 5;
        #endregion

        #region Fields
        private int _pollingInterval = DEFAULT_POLLING_INTERVAL;
        private int _pollingTimeout = DEFAULT_POLING_TIMEOUT;
        private int _statusCheckTimeout = DEFAULT_STATUS_CHECK_TIMEOUT;
        protected AdaptorParams _adaptorParams;
        protected UserValue UserValue;
        private bool _isCancelationPending;
        private readonly IDeviceController _deviceControllerInstance;
        private readonly string _modelName;
        /// <summary>
        /// Backing delegate for ProgressChanged; it is replaced atomically by the event accessors
        /// and read once per raise in OnProgressChanged.
        /// </summary>
        private Action<uint> _progressChanged;
        protected readonly ILogger Logger;
        private readonly Dictionary<string, string> _mibDictionary;
        private readonly DeviceStatusOp _deviceStatusOp;
        /// <summary>
        /// Static, so a single registry serves every controller instance and the static
        /// IsBravaLiaSupportModel check.
        /// </summary>
        private static readonly SupportedModelRegistry _supportedModelRegistry = new SupportedModelRegistry();
        #endregion

        #region Properties
        public int PollingInterval { get { return _pollingInterval; } set { _pollingInterval = value; } }
        public int PollingTimeout { get { return _pollingTimeout; } set { _pollingTimeout = value; } }
        public int StatusCheckTimeout { get { return _statusCheckTimeout; } set { _statusCheckTimeout = value; } }
        public AdaptorParams AdaptorParams { get => _adaptorParams; protected set => _adaptorParams = value; }
        protected bool IsCancelationPending { get => _isCancelationPending; set => _isCancelationPending = value; }
        protected IDeviceController DeviceControllerInstance => _deviceControllerInstance;
        protected string ModelName => _modelName;
        protected IDictionary<string, string> MibDictionary => _mibDictionary;
        #endregion

        #region Constructor
        /// <summary>
        /// If argument validation throws, Logger has not been assigned yet, so the catch logs
        /// nothing for those cases and only rethrows.
        /// </summary>
        protected HyPASBaseController(string modelName, UserValue user, AdaptorParams adaptorParams, int pollingInterval, int pollingTimeout, ILogger logger)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(modelName))
                {
                    throw new ArgumentException($"{nameof(modelName)}");
                }
                if (adaptorParams == null)
                {
                    throw new ArgumentException($"{nameof(adaptorParams)}");
                }
                if (logger == null)
                {
                    throw new ArgumentException($"{nameof(logger)}");
                }

                _modelName = modelName;
                IsCancelationPending = false;
                UserValue = user;
                AdaptorParams = adaptorParams;
                // A non-positive value such as 0 or -3 becomes 5 here, and the timeout likewise
                // becomes 60; StatusCheckTimeout is not a constructor argument and keeps its
                // default.
                PollingInterval =  pollingInterval > 0 ? pollingInterval : DEFAULT_POLLING_INTERVAL;
                PollingTimeout =  pollingTimeout > 0 ? pollingTimeout : DEFAULT_POLING_TIMEOUT;
                Logger = logger;

                MibDictionaryFactory instance = MibDictionaryFactory.GetInstance();
                _mibDictionary = instance.OidMap();

                // This must run after AdaptorParams and Logger are assigned, because InitOperator2
                // reads the SNMP parameters and logs through Logger on failure.
                _deviceStatusOp = new DeviceStatusOp(_mibDictionary);
                InitOperator2(_deviceStatusOp);

                _deviceControllerInstance = DeviceController.DeviceController.GetController(_modelName, _adaptorParams);
            }
            catch (Exception ex)
            {
                Logger?.LogError($"{nameof(HyPASBaseController)}() has failed. Exception: {ex}");
                throw;
            }
        }
        #endregion Constructor

        #region IHyPASController
        /// <summary>
        /// Subscriptions use a compare-and-swap loop. It reads the current delegate, builds the
        /// combined one, and swaps it in only if the field still holds what was read. Otherwise it
        /// retries with the value another thread stored, so no concurrent subscription is lost.
        /// </summary>
        public event Action<uint> ProgressChanged
        {
            add
            {
                Action<uint> handler = _progressChanged;
                Action<uint> expectedHandler;
                do
                {
                    expectedHandler = handler;
                    Action<uint> newHandler = (Action<uint>)Delegate.Combine(expectedHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _progressChanged, newHandler, expectedHandler);
                }
                while (handler != expectedHandler);
            }
            // Removal uses the same retry loop as add, but with Delegate.Remove.
            remove
            {
                Action<uint> handler = _progressChanged;
                Action<uint> expectedHandler;
                do
                {
                    expectedHandler = handler;
                    Action<uint> newHandler = (Action<uint>)Delegate.Remove(expectedHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _progressChanged, newHandler, expectedHandler);
                }
                while (handler != expectedHandler);
            }
        }

        public HyPasResult Install(byte[] package, string ippPath)
        {
            return InstallOrUpgrade(package, ippPath, true);
        }

        public HyPasResult Upgrade(byte[] package, string ippPath)
        {
            return InstallOrUpgrade(package, ippPath, false);
        }

        /// <summary>
        /// Install validates the whole package info, while upgrade checks only the application ID.
        /// packageInfo must therefore be non-null on both paths, since the upgrade path
        /// dereferences it too.
        /// </summary>
        protected HyPasResult ValidateOperationPackage(PackageInfo packageInfo, bool isInstall)
        {
            return isInstall ? ValidateInstallPackage(packageInfo) : ValidateUpgradePackage(packageInfo.ApplicationID);
        }

        protected abstract HyPasResult ValidateInstallPackage(PackageInfo packageInfo);
        protected abstract HyPasResult ValidateUpgradePackage(string applicationId);
        protected abstract HyPasResult InstallOrUpgrade(byte[] package, string ippPath, bool isInstall);

        public abstract HyPasResult Activate(string srialNumber, string applicationId, string activationCode, ApplicationValue.EState activationType, string ippPath, bool isAfterInstall);
        public abstract HyPasResult Deactivate(string serialNumber, string applicationId, string ippPath);

        public abstract Dictionary<string, HyPasResult> Uninstall(
            string serialNumber,
            IEnumerable<string> applicationIds,
            string ippPath,
            bool deactivate,
            bool uninstall = true);

        public abstract HyPasResult Uninstall(string applicationId, string ippPath);

        public abstract List<ApplicationValue> GetApplications();

        /// <summary>
        /// The base version ignores the token and returns the token-less list; subclasses may
        /// override it to use the token.
        /// </summary>
        public virtual List<ApplicationValue> GetApplications(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userToken)
        {
            return GetApplications();
        }

        public abstract void CleanUp();

        /// <summary>
        /// Returns null when the package header is invalid, unless ignoreHeaderValidation is set. A
        /// non-null uiLocale selects the localized application name instead of the default one.
        /// </summary>
        public PackageInfo GetPackageInfo(PackageHelper helper, bool ignoreHeaderValidation = false, string uiLocale = null)
        {
            PackageInfo packageInfo = null;
            if (helper.IsPeckageValid || ignoreHeaderValidation)
            {
                packageInfo = new PackageInfo();
                packageInfo.ApplicationID = helper.ApplicationID;
                if (uiLocale != null)
                {
                    packageInfo.ApplicationName = helper.GetLocalizedApplicationName(uiLocale);
                }
                else
                {
                    packageInfo.ApplicationName = helper.ApplicationName;
                }
                packageInfo.ApplicationVersion = helper.ApplicationVersion;
                packageInfo.IsActivationRequired = helper.IsActivationRequired;
                packageInfo.IsMobile = helper.IsMobile;
            }
            return packageInfo;
        }

        /// <summary>
        /// Reads the status once. If it is "Printing", it re-reads up to StatusCheckTimeout times
        /// and stops early when the status becomes null or anything else. Any exception is
        /// swallowed, and the last value read is kept. Null or empty becomes "Not Connected", so
        /// callers never receive null.
        /// </summary>
        public string GetDeviceStatus()
        {
            string deviceStatus = null;
            try
            {
                deviceStatus = _deviceStatusOp.GetStatus();
                if (deviceStatus != null && deviceStatus.Equals("Printing"))
                {
                    Logger.LogDebug($"{nameof(GetDeviceStatus)}(): Device is in Printing Status. Check status every second for 5 seconds.");
                    // With StatusCheckTimeout at 0 the loop is skipped and "Printing" is returned
                    // as is; at the default 5, up to five reads and five one-second sleeps follow.
                    for (int i = 0; i < StatusCheckTimeout; i++)       // wait for 5 sec
                    {
                        deviceStatus = _deviceStatusOp.GetStatus();
                        if (deviceStatus == null)
                        {
                            break;
                        }
                        Logger.LogDebug($"{nameof(GetDeviceStatus)}(): device status: \"{deviceStatus}\"");
                        if (!deviceStatus.Equals("Printing"))
                        {
                            break;
                        }
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even after a swallowed exception. A failure before any read therefore
                // yields "Not Connected", while a failure after a "Printing" read still returns
                // "Printing".
                if (string.IsNullOrEmpty(deviceStatus))
                {
                    deviceStatus = "Not Connected";
                }
            }

            return deviceStatus;
        }

        protected int GetMaximumApplicationCount()
        {
            int count = 0;
            // The call's return value is ignored; whatever it writes to count is logged and
            // returned.
            DeviceControllerInstance.GetIntegerFromVector(2104378, 0, out count);
            Logger.LogDebug($"{nameof(GetMaximumApplicationCount)}() returned {count} for {_modelName} model.");
            return count;
        }

        /// <summary>
        /// Only these three exact, case-sensitive strings count as installable; "Printing" and "Not
        /// Connected" from GetDeviceStatus do not.
        /// </summary>
        public bool IsInstallableStatus(string status)
        {
            return status != null &&
                (status.Equals("Ready") ||
                status.Equals("Low Toner") ||
                status.Equals("Low Paper"));
        }

        #endregion IHyPASController

        #region Helpers
        /// <summary>
        /// Convenience overload that forwards to the full overload with useSSL set to true.
        /// </summary>
        public static IHyPASController GetController(
            string modelName,
            UserValue adminValue,
            AdaptorParams adaptorParams,
            int pollingInterval,
            int pollingTimeout,
            ILogger logger,
            bool isWsdlSupportedInterface = true)
        {
            return GetController(
                modelName,
                adminValue,
                adaptorParams,
                pollingInterval,
                pollingTimeout,
                true,
                logger,
                isWsdlSupportedInterface);
        }
        /// <summary>
        /// Null or blank arguments raise ArgumentNullException here, unlike the constructor's
        /// ArgumentException. The SOAP controller is chosen only when the WSDL interface is
        /// requested and the model is in the registry's SOAP list; every other case gets the legacy
        /// controller, which never receives useSSL.
        /// </summary>
        public static IHyPASController GetController(
            string modelName,
            UserValue adminValue,
            AdaptorParams adaptorParams,
            int pollingInterval,
            int pollingTimeout,
            bool useSSL,
            ILogger logger,
            bool isWsdlSupportedInterface = true)
        {
            if (string.IsNullOrWhiteSpace(modelName))
            {
                throw new ArgumentNullException($"{nameof(modelName)}");
            }
            if (adminValue == null)
            {
                throw new ArgumentNullException($"{nameof(adminValue)}");
            }
            if (adaptorParams == null)
            {
                throw new ArgumentNullException($"{nameof(adaptorParams)}");
            }

            IHyPASController controller = null;
            if (isWsdlSupportedInterface && IsBravaLiaSupportModel(modelName))
            {
                controller = HyPasSoapController.Create(
                    adminValue,
                    adaptorParams,
                    modelName,
                    pollingInterval,
                    pollingTimeout,
                    useSSL,
                    logger);

                logger.LogDebug($"{nameof(GetController)}(): Created SOAP controller for \"{modelName}\" device model");
            }
            else
            {
                controller = HyPasLegacyController.Create(
                    adminValue,
                    adaptorParams,
                    modelName,
                    pollingInterval,
                    pollingTimeout,
                    logger);

                logger.LogDebug($"{nameof(GetController)}(): Created legacy controller for \"{modelName}\" device model");
            }
            return controller;
        }

        public static bool IsBravaLiaSupportModel(string modelName)
        {
            // Membership test against the registry's SOAP-supported model list, comparing the
            // model name as given.
            return _supportedModelRegistry.GetSoapSupportedModels().Contains(modelName);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Asks the adaptor factory for an SNMP target, built from the SNMP adaptor parameters
        /// converted to a hashtable, and attaches it to the operator. Failures are logged and
        /// rethrown, so a failure during construction aborts the constructor and is logged again
        /// there.
        /// </summary>
        internal void InitOperator2(BaseOperator newOperator)
        {
            try
            {
                AdaptorFactory adaptorFactory = AdaptorFactory.Instance;
                if (adaptorFactory == null)
                {
                    throw new HyPASControllerException("adaptorFactory is null");
                }

                string key = AdaptorFactory.ADAPTOR_TYPES.Snmp.ToString();

                Target target = adaptorFactory.GetTarget(key, AdaptorParams.AdaptorSnmpParams.ToHashtable());
                newOperator.Target = target;
            }
            catch (Exception ex)
            {
                Logger.LogError($"InitOperator() has failed. Exception: {ex}");
                throw;
            }
        }


        /// <summary>
        /// Copies the delegate to a local first, so a concurrent unsubscribe cannot leave it null
        /// between the check and the call. The optional condition is evaluated only when handlers
        /// exist, and a null condition always raises the event.
        /// </summary>
        protected void OnProgressChanged(uint completed, Func<bool> condition = null)
        {
            var handler = _progressChanged;
            if (handler != null)
            {
                if (condition == null || condition())
                {
                    handler(completed);
                }
            }
        }
        #endregion
    }
}
