using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Helpers;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.OptionalFunctionsController.Data;
using VELRITIX.AccessDevice.OptionalFunctionsController.Exceptions;
using VELRITIX.AccessDevice.OptionalFunctionsController.Snmp;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using SoapServiceFactory = VELRITIX.AccessDevice.OptionalFunctionsController.Soap.SoapServiceFactory;

namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    /// <summary>
    /// Abstract generalizing device controller class
    /// </summary>
    public abstract class BaseOptionalFunctionsController : IOptionalFunctionsController
    {
        /// <summary>
        /// The polling interval default.
        /// </summary>
        public const int DefaultPollingInterval = 5;

        /// <summary>
        /// The device polling timeout default value in seconds (1 min)
        /// </summary>
        public const int DefaultPolingTimeout = 60;

        /// <summary>
        /// The status check timeout default value in seconds (30 sec)
        /// </summary>
        public const int DefaultStatusCheckTimeout = 30;

        /// <summary>
        /// Indicates whether cancellation is pending.
        /// </summary>
        protected bool IsCancelationPending;

        /// <summary>
        /// The controller logger.
        /// </summary>
        private readonly ILogger Log;

        /// <summary>
        /// The SNMP operator instance.
        /// </summary>
        private readonly DeviceStatusOp snmpOperator;

        /// <summary>
        /// The device controller.
        /// </summary>
        private IDeviceController controller;

        /// <summary>
        /// Gets the optional functions controller service parameters.
        /// </summary>
        /// <value>
        /// The service parameters.
        /// </value>
        protected readonly ServiceParams ServiceParams = ServiceParams.GetNewParams(
            string.Empty,
            null,
            DefaultPollingInterval,
            DefaultPolingTimeout,
            DefaultStatusCheckTimeout,
            true);

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseOptionalFunctionsController"/> class.
        /// </summary>
        /// <param name="log">
        /// The device controller logger.
        /// </param>
        public BaseOptionalFunctionsController(
            ILogger log)
        {
            // Only the logger is set here, so Controller and the SNMP operator stay null; a
            // subclass using this constructor must not poll status or query properties.
            Log = log;
        }


        #region Properties


        /// <summary>
        /// Gets or sets the device controller.
        /// </summary>
        /// <value>
        /// The device controller.
        /// </value>
        protected IDeviceController Controller
        {
            get => controller;
            private set => controller = value;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="modelName"> The device model.</param>
        /// <param name="adaptorParams">The adaptor parameters.</param>
        /// <param name="pollingInterval">
        /// The polling interval.
        /// </param>
        /// <param name="pollingTimeout">
        /// The polling timeout.
        /// </param>
        /// <param name="log">Logger.</param>
        protected BaseOptionalFunctionsController(
            string modelName,
            AdaptorParams adaptorParams,
            int pollingInterval,
            int pollingTimeout,
            ILogger log)
            : this(
                ServiceParams.GetNewParams(
                    modelName,
                    adaptorParams,
                    pollingInterval,
                    pollingTimeout,
                    DefaultStatusCheckTimeout,
                    true),
                log)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceParams">the service parameters.</param>
        /// <param name="log">Logger.</param>
        protected BaseOptionalFunctionsController(ServiceParams serviceParams, ILogger log)
        {
            // Values are copied field by field into the instance's own params, so later changes to
            // the caller's object do not reach this controller.
            this.ServiceParams.ModelName = serviceParams.ModelName;
            this.ServiceParams.AdaptorParams = serviceParams.AdaptorParams;
            this.ServiceParams.PollingInterval = serviceParams.PollingInterval;
            this.ServiceParams.PollingTimeout = serviceParams.PollingTimeout;
            this.ServiceParams.StatusCheckTimeout = serviceParams.StatusCheckTimeout;
            this.ServiceParams.UseSSL = serviceParams.UseSSL;

            Log = log;

            // Maps each status property to its standard Host Resources MIB OID; the operator reads
            // these three to derive a device status.
            var propNameToOid = new Dictionary<string, string>
            {
                { "hrPrinterDetectedErrorState", "1.3.6.1.2.1.25.3.5.1.2" },
                { "hrPrinterStatus", "1.3.6.1.2.1.25.3.5.1.1" },
                { "hrDeviceStatus", "1.3.6.1.2.1.25.3.2.1.5" }
            };
            this.snmpOperator = new DeviceStatusOp(propNameToOid);

            // The controller is created before InitOperator, and both read the adaptor parameters,
            // so a null AdaptorParams fails here rather than during polling.
            this.Controller = DeviceController.DeviceController.GetController(serviceParams.ModelName, serviceParams.AdaptorParams);
            // Binding the SNMP target in the constructor means a missing adaptor factory fails
            // construction instead of the first status read.
            InitOperator(this.snmpOperator);
        }

        /// <summary>
        /// Gets the device controller.
        /// </summary>
        /// <param name="modelName"> The device model.</param>
        /// <param name="adaptorParams">The adaptor parameters.</param>
        /// <param name="log">The logger instance.</param>
        /// <returns>
        /// The device controller.
        /// </returns>
        public static IOptionalFunctionsController GetController(string modelName, AdaptorParams adaptorParams, ILogger log)
        {
            // Polling interval and timeout are both fixed at 10000 here; the SSL flag comes from
            // the SOAP adaptor parameters, so AdaptorSoapParams must be set.
            return GetController(ServiceParams.GetNewParams(
                modelName,
                adaptorParams,
                10000,
                10000,
                DefaultStatusCheckTimeout,
            adaptorParams.AdaptorSoapParams.IsUseSSL),
                log);
        }

        /// <summary>
        /// Gets the device controller.
        /// </summary>
        /// <param name="serviceParams">the service parameters.</param>
        /// <param name="log">The logger instance.</param>
        /// <returns>
        /// The device controller.
        /// </returns>
        public static IOptionalFunctionsController GetController(ServiceParams serviceParams, ILogger log)
        {
            if (serviceParams == null)
            {
                throw new ArgumentNullException(nameof(serviceParams));
            }

            if (serviceParams.AdaptorParams == null)
            {
                // Checked before construction because the constructor dereferences AdaptorParams
                // for both the device controller and the SNMP target.
                throw new ArgumentNullException("serviceParams.AdaptorParams");
            }

            return new OptionalFunctionsController(serviceParams, new SoapServiceFactory(), log);
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Performs login.
        /// </summary>
        public abstract void Login();

        /// <summary>
        /// Performs logout.
        /// </summary>
        public abstract void Logout();

        /// <summary>
        /// Gets the optional function types.
        /// </summary>
        /// <returns>The list of option functions.</returns>
        public abstract IEnumerable<OptionalFunctionType> GetSupportedOptionKitTypes();

        /// <summary>
        /// Gets optional function.
        /// </summary>
        /// <returns>The list of option functions.</returns>
        public abstract IEnumerable<OptionalFunction> GetOptionKits();

        /// <summary>
        /// Gets the optional function kit types.
        /// </summary>
        /// <param name="type">The optional function kit type.</param>
        /// <returns>The requested option kit function.</returns>
        public abstract OptionalFunction GetOptionKit(OptionalFunctionType type);

        /// <summary>
        /// Activates the option kit.
        /// </summary>
        /// <param name="type">The option kit to activate.</param>
        /// <returns>
        /// The result object with result of operation.
        /// </returns>
        public abstract ResultObject ActivateOptionKit(OptionalFunctionType type);

        /// <summary>
        /// Activate the option kit with device activation code.
        /// </summary>
        /// <param name="type">The optional function kit type.</param>
        /// <param name="code">The activation code.</param>
        /// <returns>The result object with result of operation.</returns>
        public abstract ResultObject ActivateOptionKit(OptionalFunctionType type, string code);

        /// <summary>
        /// Execute restart device.
        /// </summary>
        /// <returns>The result object with result of execution.</returns>
        public abstract ResultObject RestartDevice();

        /// <summary>
        /// Execute restart network interface device.
        /// </summary>
        /// <returns>The result object with result of execution.</returns>
        public abstract ResultObject RestartNetwork();

        /// <summary>
        /// Execute reset factory default on device.
        /// </summary>
        /// <returns>The result object with result of execution.</returns>
        public abstract ResultObject ResetFactoryDefault();

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Initializes SNMP operator.
        /// </summary>
        /// <param name="snmpOperator">The SNMP operator object.</param>
        protected void InitOperator(BaseOperator snmpOperator)
        {
            if (AdaptorFactory.Instance == null)
            {
                Log.LogError($"{nameof(InitOperator)}(): Adaptor factory is null");
                throw new OptionalFunctionException("Cannot acquire instance of AdaptorFactory");
            }

            // The target is built from the SNMP part of the adaptor parameters only; SOAP settings
            // play no part in status polling.
            snmpOperator.Target = AdaptorFactory.Instance.GetTarget(
                AdaptorFactory.ADAPTOR_TYPES.Snmp.ToString(),
                this.ServiceParams.AdaptorParams.AdaptorSnmpParams.ToHashtable());
        }

        /// <summary>
        /// Checks preconditions.
        /// </summary>
        /// <returns>
        /// The result object with value of check preconditions result.
        /// </returns>
        public ResultObject CheckPreconditions()
        {
            var result = new ResultObject();
            result.SetSuccess();

            // This may block for up to about StatusCheckTimeout seconds while the device keeps
            // reporting Printing.
            string deviceStatus = this.GetDeviceStatus();

            // A null or empty status counts as not ready, so an unreadable device is reported as a
            // status error rather than a success.
            if (!DeviceStatusConstant.IsStatusCategoryReady(deviceStatus))
            {
                this.Log.LogError($"{nameof(CheckPreconditions)}(): {deviceStatus} device status category is NOT ready");
                result.SetDeviceStatusError(deviceStatus);
            }

            return result;
        }

        /// <summary>
        /// Gets the device status.
        /// </summary>
        /// <returns>The device status with result of operation.</returns>
        public virtual string GetDeviceStatus()
        {
            string deviceStatus;
            // Counts reads, one per second of sleep, so the count stands in for elapsed seconds.
            var checkedTime = 0u;

            do
            {
                deviceStatus = this.snmpOperator.GetStatus();
                checkedTime++;

                // Only Printing is waited out; any other status, or null, is returned at once.
                // Example: Ready on the first read returns after one read with no sleep.
                if (deviceStatus == null || !deviceStatus.Equals(DeviceStatusConstant.StatusPrinting))
                {
                    break;
                }

                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
            } while (checkedTime <= this.ServiceParams.StatusCheckTimeout);

            return deviceStatus;
        }

        /// <summary>
        /// Cancels the operation.
        /// </summary>
        public void CancelOperation()
        {
            // This only sets the flag; any running operation stops only where a subclass checks
            // IsCancelationPending.
            this.IsCancelationPending = true;
        }

        /// <summary>
        /// Determines whether the secured protocol is enabled.
        /// </summary>
        /// <returns>True if the secured protocol is enabled.</returns>
        public bool IsSecuredProtocolEnabled()
        {
            try
            {
                // Both property reads must return ON, compared without case; an error result or a
                // null value counts as off.
                var getEwsdOverSslIsEnabledResult = (RequestResult)this.Controller.GetProperty(10234);

                var isEnhancedWsdOverSslEnabled = !getEwsdOverSslIsEnabledResult.isError()
                    && getEwsdOverSslIsEnabledResult.getValue() != null
                    && string.Compare("ON", getEwsdOverSslIsEnabledResult.getValue().ToString(), StringComparison.OrdinalIgnoreCase) == 0;

                this.Log.LogDebug($"{nameof(IsSecuredProtocolEnabled)}: Is Enhanced WSD over SSL enabled: {isEnhancedWsdOverSslEnabled}");

                if (isEnhancedWsdOverSslEnabled)
                {
                    // The second property is read only when the first is ON, which saves a device
                    // round trip when the answer is already false.
                    var getSslIsEnabledResult = (RequestResult)this.Controller.GetProperty(10200);
                    isEnhancedWsdOverSslEnabled = !getSslIsEnabledResult.isError()
                        && getSslIsEnabledResult.getValue() != null
                        && string.Compare("ON", getSslIsEnabledResult.getValue().ToString(), StringComparison.OrdinalIgnoreCase) == 0;

                    this.Log.LogDebug($"{nameof(IsSecuredProtocolEnabled)}: Is SSL enabled: {isEnhancedWsdOverSslEnabled}");
                }

                return isEnhancedWsdOverSslEnabled;
            }
            catch (DeviceControllerAuthenticationException)
            {
                throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_AUTH_ERROR");
            }
            catch (DeviceControllerException)
            {
                throw new OptionalFunctionException("exc_communication_error");
            }
        }

        #endregion Protected methods
    }
}
