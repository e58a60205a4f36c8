/*
 * Talks to a device over SOAP to read the card-reader option kit status, and checks a TWN4 .bix
 * firmware file before it is sent to the Elatec card reader. The two-argument constructor builds a
 * DeviceControlService that points at the configured URI and carries the caller's user token, and
 * GetICcardStatus depends on that service. VerifyBixFile reads header values from the file through
 * Twn4BixFuncsWrapper and caches the firmware and application versions, which the two read-only
 * properties then expose. upgradeResult polls on a fixed one-second delay and returns a failed
 * result once its attempt count runs out.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.Utility.Ioc;
using System;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    public class ElatecFirmwareController : IElatecFirmwareController
    {
        /// <summary>
        /// Created by SetSoapConnectorParam; it stays null when the parameterless constructor is
        /// used.
        /// </summary>
        private DeviceControlService _deviceService;
        private readonly SoapParams _soapParams;
        private USERTOKEN_ENTRY _userToken;
        /// <summary>
        /// Holds the last status read by GetICcardStatus and has meaning only after a successful
        /// call.
        /// </summary>
        private OPTION_KIT_STATUS_TYPE _option_Kit_StatusType;
        
        private readonly Lazy<ILogger<SoapAuthenticationAuthorizationCommunicator>> _log = IoC.Instance().GetLazy<ILogger<SoapAuthenticationAuthorizationCommunicator>>();
        public ILogger<SoapAuthenticationAuthorizationCommunicator> Log { get { return _log.Value; } }

        private VELRITIX.AccessDevice.DeviceController.LoginController.ILoginController loginController;
        /// <summary>
        /// Filled by VerifyBixFile as "major.minor"; it is empty until a file has been read.
        /// </summary>
        private string _ElatecCardReaderFirmwareVersion = string.Empty;
        private string _ElatecCardReaderApplicationVersion = string.Empty;
        /// <summary>
        /// Both arguments are stored before SetSoapConnectorParam runs, because that method reads
        /// them to configure the service.
        /// </summary>
        public ElatecFirmwareController(SoapParams soapParams, USERTOKEN_ENTRY userToken) {
            _userToken = userToken;
            _soapParams = soapParams;
            Log.LogDebug("ElatecFirmwareController.ElatecFirmwareController(): Started");
            SetSoapConnectorParam();
            Log.LogDebug("ElatecFirmwareController.ElatecFirmwareController(): Finished");

        }

        public ElatecFirmwareController()
        {
        }

        /// <summary>
        /// Get IC Card Status 
        /// </summary>
        /// <returns></returns>
        public OPTION_KIT_STATUS_TYPE GetICcardStatus()
        {
            Log.LogDebug("ElatecFirmwareController.GetICcardStatus(): Started");
            // Any exception is logged and reported as NOT_INSTALLED, so callers get a status
            // instead of an exception. This covers a null _deviceService left by the parameterless
            // constructor and a response without information.
            try
            {
                get_option_kit_informationRequest request = new get_option_kit_informationRequest()
                {
                    type = OPTION_KIT_TYPE.CARD_READER
                };
                get_option_kit_informationResponse response = _deviceService.get_option_kit_information(request);
                _option_Kit_StatusType = response.information.status;
            }
            catch (Exception ex)
            {
                Log.LogError("ElatecFirmwareController.LoginToGetICcardInfo(): Exceprion caught:", ex);
                return OPTION_KIT_STATUS_TYPE.NOT_INSTALLED;
            }            
            return _option_Kit_StatusType;
        }

        public UpgradeResult upgradeResult(UpgradeTarget target)
        {
            int checkCount = 0;
            UpgradeResult upgradeResult = new UpgradeResult();
            string msg = "Reason:  Cannot verify installed version.";
            int sleepDelay = 1000;
            
            string version = "test";

            // Each pass sleeps sleepDelay (1000 ms) before it counts an attempt. On the 76th pass
            // checkCount becomes 76, which exceeds 75 and breaks the loop, so polling lasts about
            // 76 seconds.
            while(true)
            {
                try {
                    System.Threading.Thread.Sleep(sleepDelay);
                } catch (System.Threading.ThreadInterruptedException iex) {
                    upgradeResult.Result = OperationStatusInfo.FAILED_REJECTED;
                    upgradeResult.Message = iex.Message;
                    return upgradeResult;
                }
                
                Log.LogError(target + " checkResult: Attempt:" + checkCount);
                if (version != null)
                {
                    checkCount += 1;
                    if (checkCount > 75)
                    {
                        break;
                    }
                }
            }

            // Reaching this point means the attempt limit ran out, so the result is FAILED with
            // "No Response" and the current version value.
            msg = "No Response";
            Log.LogError(target + "checkResult failed. Reason: " + msg);
            upgradeResult.Result = OperationStatusInfo.FAILED;
            upgradeResult.Message = msg;
            upgradeResult.DeviceVersion = version;
            return upgradeResult;
        }

        /// <summary>
        /// Logout
        /// </summary>
        private void Logout()
        {
            Log.LogDebug("ElatecFirmwareController.Logout(): Started");
            if (_deviceService == null)
                return;

            try
            {
                if (_deviceService.UserToken != null)
                {
                    loginController.Logout(_deviceService.UserToken);
                }
            }
            catch (Exception ex)
            {
                Log.LogError("ElatecFirmwareController.Logout(): Exception caught:", ex);
            }
            _deviceService.UserToken = null;
            Log.LogDebug("ElatecFirmwareController.Logout(): Finished");
        }
        /// <summary>
        /// Setups soap connection with device
        /// </summary>
        private void SetSoapConnectorParam()
        {
                        _deviceService = new DeviceControlService();
            // The generated service URL carries a default local endpoint. Replace swaps that
            // prefix for the configured URI and leaves the URL unchanged if the prefix is not
            // present.
            _deviceService.Url = _deviceService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            _deviceService.Timeout = _soapParams.SoapTimeout;
            // The caller's token is attached so that later requests are made under that login.
            _deviceService.UserToken = _userToken;
        }

        /// <summary>
        /// verify the Downloaded bix file before update to Elatec Card Reader
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>True as a valid file</returns>
        public bool VerifyBixFile(string path)
        {
            bool BIxFlag = false; ;
            string firmwaretype = string.Empty;
            string firmwarecompatibility = string.Empty;
            string applicationcompatibility = string.Empty;

            try
            {
                Twn4BixWrapper.Twn4BixFuncsWrapper twn4BixWrapper = new Twn4BixWrapper.Twn4BixFuncsWrapper();
                twn4BixWrapper.loadFile(path);
                firmwaretype = twn4BixWrapper.getFirmwareType().ToString();                
                firmwarecompatibility = twn4BixWrapper.getFWCompatibility().ToString();
                applicationcompatibility = twn4BixWrapper.getAPPCompatibility().ToString();
                // Versions are cached before the acceptance check, so a rejected file still
                // updates both properties. For example, major 4 and minor 80 give "4.80". If
                // loading throws first, the previous values stay.
                _ElatecCardReaderFirmwareVersion = twn4BixWrapper.getMajorVersion() + "." + twn4BixWrapper.getMinorVersion();
                _ElatecCardReaderApplicationVersion = twn4BixWrapper.getAppMajorVersion() + "." + twn4BixWrapper.getAppMinorVersion();
                Log.LogInformation("VerifyBixFile.Firmware type:" + firmwaretype);
                Log.LogInformation("VerifyBixFile.Firmware compatibility:" + firmwarecompatibility);
                Log.LogInformation("VerifyBixFile.AppCompatibility:" + applicationcompatibility);
                // Values are compared as strings after ToString, so the file is accepted only when
                // the type reads "3" and both compatibility values read "128".
                if (firmwaretype.Equals("3") && firmwarecompatibility.Equals("128") && applicationcompatibility.Equals("128"))
                {
                    BIxFlag = true;
                    Log.LogInformation("VerifyBixFile:" + BIxFlag.ToString());
                    return BIxFlag;
                }
			}
            catch (Exception ex) 
            {
                // A file that cannot be loaded or read is logged at information level and treated
                // as invalid.
                Log.LogInformation("Verifying Bix file msg" + ex.Message);
            }
            Log.LogDebug("VerifyBixFile:" + BIxFlag.ToString());
            return BIxFlag;

        }
        /// <summary>
        /// returns Eletec Firmware version
        /// </summary>
        public string ElatecCardReaderFirmwareVersion
        {
            // Reflects the last VerifyBixFile call, including one that rejected its file.
            get { return _ElatecCardReaderFirmwareVersion; }
        }

        /// <summary>
        /// returns Eletec Firmware Application version
        /// </summary>
        public string ElatecCardReaderApplicationVersion
        {
            get { return _ElatecCardReaderApplicationVersion; }
        }
    }
}
