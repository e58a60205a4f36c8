using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using RestartDeviceAdaptors;
using System;
using System.Diagnostics;
using System.Threading;

namespace VELRITIX.AccessDevice.RestartDeviceController
{
    /// <summary>
    /// Entry point for picking a restart controller by device type and for confirming a restart by
    /// polling sysUpTime and then the authentication service.
    /// </summary>
    public static class RestartDeviceController
    {
        /// <summary>
        /// sysUpTime is read in hundredths of a second, so 300 means the device has been up for
        /// under 3 seconds.
        /// </summary>
        private const int DEVICE_REBOOT_THRESHOLD = 300;

        // The maximum number of sysUpTime checks
        private const int MAX_RETRIES = 360;

        /// <summary>
        /// Poll interval in milliseconds between sysUpTime reads and between login attempts.
        /// </summary>
        private const int SLEEP_TIME = 500;

        /// <summary>
        /// Hard wall-clock limit of 3 minutes; with SNMP timeouts of 2 s per try, this usually ends
        /// the loop long before MAX_RETRIES is reached.
        /// </summary>
        private const int MAX_TIMEOUT_MILLISECONDS = 180000;

        /// <summary>
        /// Pause after a restart is detected, because the device's web services come up later than
        /// its SNMP agent.
        /// </summary>
        private const int WSDL_START_DELAY = 10000;

        // Number of retries to calculate network restart
        private const int NETWORK_RESTART_CHECKS = 60;

        /// <summary>
        /// Resolved once at type load; every sysUpTime read uses this OID with GetNext.
        /// </summary>
        private static readonly string s_sysUpTimeOid = DeviceController.Mib.Instance.GetOid("sysUpTime");

        /// <summary>
        /// Lazy so the logger is resolved from the container on first use, not when the class is
        /// loaded.
        /// </summary>
        private static Lazy<ILogger<IRestartDeviceController>> s_logger = IoC.Instance().GetLazy<ILogger<IRestartDeviceController>>();

        private static ILogger<IRestartDeviceController> Logger => s_logger.Value;

        /// <summary>
        /// Gets the restart device controller.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <param name="adaptorParams">The adaptor parameters.</param>
        /// <returns>
        /// IRestartDeviceController object.
        /// </returns>
        public static IRestartDeviceController GetRestartDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            LoggerExtensions.LogDebug(Logger, "GetRestartDeviceController(): Started");
            // Stays Unknown when the device does not report a generation, which leads to a null
            // result unless the SOAP check matches.
            DeviceGeneration deviceGeneration = DeviceGeneration.Unknown;
            // Callers must handle a null return here and when no controller fits the device.
            if (modelName == null || adaptorParams == null)
            {
                return null;
            }

            IMultiSetStatefulDeviceController controller = DeviceController.DeviceController.GetController(modelName);
            // Must run before the TORLELIN5 check below, because it stores the reported version
            // that CheckSystemVersion reads.
            adaptorParams.AdaptorSoapParams = GetRequestVersion(controller, adaptorParams.AdaptorSoapParams);

            var requestResult = (DeviceController.RequestResult)controller.GetProperty(2105152);

            if (requestResult != null && !requestResult.isError() && requestResult.VectorValue != null)
            {
                // Only the first element is used; a name not in DeviceGeneration leaves the
                // generation Unknown.
                string generationString = requestResult.VectorValue[0].ToString();
                deviceGeneration = Enum.TryParse(generationString, out DeviceGeneration parsedGeneration) ? parsedGeneration : DeviceGeneration.Unknown;
            }

            // The SOAP-capable path wins over the generation check, so a device matching both gets
            // the SOAP controller.
            if (adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.RestartDevice))
            {
                return RestartDeviceAdaptors.TorlelinRestartDeviceController.Create(modelName, adaptorParams);
            }
            if (deviceGeneration == DeviceGeneration.GenPT2X ||
                deviceGeneration == DeviceGeneration.GenPS2)
            {
                return new SnmpRestartDeviceController(modelName, adaptorParams);
            }
            return null;
        }

        /// <summary>
        /// Gets the reset device controller.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <param name="adaptorParams">The adaptor parameters.</param>
        /// <returns>
        /// IWifiDirectPassController object.
        /// </returns>
        public static IWifiDirectPassController GetResetDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            // The cast works because the created object implements both interfaces; the device
            // type is not checked here.
            return (IWifiDirectPassController)RestartDeviceAdaptors.TorlelinRestartDeviceController.Create(modelName, adaptorParams);
        }

        /// <summary>
        /// Checks the restart result.
        /// </summary>
        /// <param name="restartUtcTime">The restart utc time.</param>
        /// <param name="isNetworkRestart">True if network restart is checked</param>
        /// <param name="snmpParams">The SNMP parameteres.</param>
        /// <param name="deviceId">Device id for logging.</param>
        /// <returns>
        /// True if restart is sucessful
        /// </returns>
        public static bool CheckRestartResult(
            DateTime restartUtcTime,
            bool isNetworkRestart,
            SnmpParams snmpParams,
            string deviceId,
            int? wsdlStartDelay = null)
        {
            LoggerExtensions.LogDebug(Logger, "CheckRestartResult(): Started; target : " + LogProtector.Hash(deviceId));

            // Short timeout and a single retry keep each poll around 2 s, so the 3-minute limit is
            // checked often.
            snmpParams.Timeout = 2000;
            snmpParams.Retry = 1;

            // -1 marks that no reading has been taken yet, so the first reading is handled
            // differently from later ones.
            var sysUpTime = -1L;
            var isSnmpAgentStopped = false;
            var sw = Stopwatch.StartNew();

            for (var i = 0; i < MAX_RETRIES; i++)
            {
                LoggerExtensions.LogDebug(Logger, $"CheckRestartResult(): Waiting device reboot...{i} iteration");
                var response = SnmpGetSysUpTime(snmpParams);
                if (response != null)
                {
                    long _sysUpTime;
                    if (long.TryParse(response, out _sysUpTime))
                    {
                        // Only on the first reading: an uptime under 3 s means the reboot already
                        // happened before polling began.
                        if (_sysUpTime < DEVICE_REBOOT_THRESHOLD && sysUpTime == -1L)
                        {
                            LoggerExtensions.LogDebug(Logger, string.Format("CheckRestartResult(): Waiting device reboot...Device was rebooted earlier. SysUpTime is {0} . Device [{1}] . Breaking...", _sysUpTime, deviceId));
                            Thread.Sleep(wsdlStartDelay ?? WSDL_START_DELAY);
                            return true;
                        }
                        // Uptime going backwards between two readings means the counter reset, so
                        // the device rebooted between polls.
                        if (_sysUpTime < sysUpTime)
                        {
                            LoggerExtensions.LogDebug(Logger, $"CheckRestartResult(): Waiting device reboot...Device's sysUpTime is {_sysUpTime} < {sysUpTime}. Device [{deviceId}] rebooted. Breaking...");
                            Thread.Sleep(wsdlStartDelay ?? WSDL_START_DELAY);
                            return true;
                        }

                        // The agent went silent earlier and now answers again, which is taken as a
                        // completed restart.
                        if (isSnmpAgentStopped)
                        {
                            LoggerExtensions.LogDebug(Logger, string.Format("CheckRestartResult(): Waiting device reboot...Handle restart progress. SysUpTime is {0} . Device [{1}] . Breaking...", _sysUpTime, deviceId));
                            Thread.Sleep(wsdlStartDelay ?? WSDL_START_DELAY);
                            return true;
                        }

                        var timeSinceRestart = (long)(DateTime.UtcNow - restartUtcTime).TotalMilliseconds;
                        // Uptime is in hundredths of a second, so times 10 gives milliseconds.
                        // Example: uptime 4000 is 40 s; if the restart was sent 60 s ago, then
                        // 40000 < 60000 and the device must have restarted since.
                        if (_sysUpTime * 10 < timeSinceRestart)
                        {
                            LoggerExtensions.LogDebug(Logger, $"CheckRestartResult(): SysUpTime={_sysUpTime}*10 < {timeSinceRestart}  (restartUtcTime={restartUtcTime}). Device [{LogProtector.Hash(deviceId)}] . Breaking...");
                            Thread.Sleep(wsdlStartDelay ?? WSDL_START_DELAY); //WebSiteManagement не сразу готов. Ждем.
                            return true;
                        }

                        // Saved only after all checks, so the next reading is compared with this
                        // one.
                        sysUpTime = _sysUpTime;
                    }
                    LoggerExtensions.LogDebug(Logger, string.Format("CheckRestartResult(): Waiting device reboot...Device responded {0}. Waiting...", response));
                }
                else
                {
                    // No answer, a timeout or a failed status all count as the agent being down;
                    // it is not counted as success until it answers again.
                    isSnmpAgentStopped = true;
                }

                // Checked after each poll, so the real wait can pass 3 minutes by up to one SNMP
                // timeout plus one sleep.
                if (sw.ElapsedMilliseconds > MAX_TIMEOUT_MILLISECONDS)
                {
                    LoggerExtensions.LogDebug(Logger, "CheckRestartResult(): Waiting device reboot...Device did not reboot during 3 minutes. Calculated with Stopwatch");
                    return false;
                }

                Thread.Sleep(SLEEP_TIME);
            }

            LoggerExtensions.LogDebug(Logger, "CheckRestartResult(): Waiting device reboot...Device did not reboot during 3 minutes. Breaking...");
            return false;
        }

        /// <summary>
        /// Checks the restart result in cases when SNMP is not available (for example network restart in MFP/AIO)
        /// </summary>
        /// <param name="restartUtcTime">The restart utc time.</param>
        /// <param name="adaptorParams">The adaptor parameters to build SNMP parameters and check LoginInfo</param>
        /// <param name="deviceId">Device id for logging.</param>
        /// <returns>
        /// True if restart is sucessful
        /// </returns>
        public static bool CheckRestartResult(
            DateTime restartUtcTime,
            DeviceAdaptorParams adaptorParams,
            string deviceId)
        {
            LoggerExtensions.LogDebug(Logger, "CheckRestartResult(): Started; with wsdl target : " + LogProtector.Hash(deviceId));

            // SNMP settings are built from the same device parameters that the login check later
            // uses.
            SnmpParams snmpParams = new AdaptorParams(adaptorParams).AdaptorSnmpParams;

            // Passes 100 ms instead of the default 10 s delay, because the login polling below
            // already waits for services to come back.
            if (!CheckRestartResult(restartUtcTime, true, snmpParams, deviceId, 100))
            {
                return false;
            }

            // 60 attempts at 500 ms plus each login's own duration; the message below calls this
            // 30 seconds, which ignores the login time.
            for (var i = 0; i < NETWORK_RESTART_CHECKS; i++)
            {
                LoggerExtensions.LogDebug(Logger, $"CheckRestartResult(): Waiting network reboot...{i} iteration");
                // The first successful authentication-type query counts as the network being back.
                if (WsdlTryLogin(adaptorParams, deviceId))
                {
                    LoggerExtensions.LogDebug(Logger, "CheckRestartResult(): Network restarted");
                    return true;
                }
                Thread.Sleep(SLEEP_TIME);
            }

            LoggerExtensions.LogDebug(Logger, "CheckRestartResult(): Waiting networtk reboot...Device did not reboot during 30 seconds. Breaking...");
            return false;
        }

        /// <summary>
        /// Reads the SOAP request version from the device.
        /// </summary>
        /// <param name="controller">The device controller.</param>
        /// <param name="soapParams">The SOAP parameters.</param>
        /// <returns>The SOAP parameters.</returns>
        private static SoapParams GetRequestVersion(DeviceController.IDeviceController controller, SoapParams soapParams)
        {
            // The version is queried only when SOAP is in use; otherwise the parameters come back
            // unchanged.
            if (soapParams.IsUseSoap)
            {
                var requestResult = (DeviceController.RequestResult)controller.GetProperty(2108159);
                if (requestResult.VectorValue != null && requestResult.VectorValue.Count > 0)
                {
                    soapParams.SetRequestVersion(SoapParams.FeatureList.RestartDevice, (string)requestResult.VectorValue[0]);
                }
            }
            return soapParams;
        }

        private static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }

        /// <summary>
        /// Tries to reach the authentication service of the device.
        /// </summary>
        /// <param name="adaptorParams">The adaptor parameters.</param>
        /// <param name="deviceId">Device id.</param>
        /// <returns>True if the service answered.</returns>
        private static bool WsdlTryLogin(DeviceAdaptorParams adaptorParams, string deviceId)
        {
            try
            {
                // A new login controller is built on each attempt, so no connection state carries
                // over between polls.
                ILoginController loginController = LoginController.GetLoginController(new AdaptorParams(adaptorParams), adaptorParams.ModelName, deviceId);
                loginController.GetAuthenticationTypeByWSDL();
                return true;
            }
            catch (Exception e)
            {
                LoggerExtensions.LogError(Logger, "RestartDeviceController.TryWsdlLogin(): AuthenticationError. Exception caught: \n{0}", e);
                return false;
            }
        }

        /// <summary>
        /// Reads sysUpTime of the device.
        /// </summary>
        /// <param name="parameters">The SNMP parameters.</param>
        /// <returns>sysUpTime value or null if the device did not answer.</returns>
        public static string SnmpGetSysUpTime(SnmpParams parameters)
        {
            var target = new SnmpTarget(parameters.ToHashtable());
            // GetNext on the scalar OID returns its first instance, so the caller does not have to
            // add the instance suffix.
            SnmpData response = GetSnmpAdaptor().SendGetNext(target, s_sysUpTimeOid);
            if (response != null && response.OpStatus == OperationStatus.Success)
            {
                return response.ToValue(0).ToString();
            }
            return null;
        }
    }
}
