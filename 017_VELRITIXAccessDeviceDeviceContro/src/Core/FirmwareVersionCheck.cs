/*
 * Decides whether given or configured credentials can log in to a device, using the parameters
 * held by the SnmpDeviceController passed to the constructor. CheckAuthentication reads a device
 * property through the controller. An error reply or the value "SF" leads to an FTP login as
 * "admin". "WC1", or a web adaptor type other than WebAdaptorTypeNone, leads to an SNMP login, and
 * any other case counts as success. An SNMP login writes a length-prefixed request to EraFlagOid
 * and reads that object back, treating AdminModeValue as logged in. SNMP connection problems raise
 * DeviceControllerTimeoutException, and failed FTP connects or missing settings raise
 * DeviceControllerAuthenticationException through ThrowException.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core
{
    using System;
    using Microsoft.Extensions.Logging;

    /// <summary>
    /// A class for validating the login to a device over SNMP or FTP
    /// </summary>
    internal class FirmwareVersionCheck
    {
        /// <summary>
        /// The object that login requests are written to and read back from. Reading AdminModeValue
        /// from it means admin mode is on, and StoreAdminModeStatus writes a fixed value to it.
        /// </summary>
        private const string EraFlagOid = "1.3.6.1.4.1.1347.42.24.1.6.0";
        private const string AdminModeValue = "F";
        /// <summary>
        /// Both CheckWebAdaptorType overloads query this. GetInteger gives -1 on an SNMP error or a
        /// missing value, which differs from WebAdaptorTypeNone (4), so such a reply counts as a
        /// web adaptor being present.
        /// </summary>
        private const string WebAdaptorTypeOid = ".1.3.6.1.4.1.1347.42.23.1.8.0";
        /// <summary>
        /// Source of all connection parameters. The FTP paths write user and password into its
        /// AdaptorFtpParams, so those values stay on the controller afterwards.
        /// </summary>
        private VELRITIX.AccessDevice.DeviceController.SnmpDeviceController deviceController;
        private const int WebAdaptorTypeNone = 4;

        public FirmwareVersionCheck(VELRITIX.AccessDevice.DeviceController.SnmpDeviceController instance)
        {
            deviceController = instance;
        }

        /// <summary>
        /// With isvalidatemfp true, an SNMP login is tried only when a web adaptor is reported, and
        /// the result is true otherwise. With false, the SNMP login is always tried. Any exception,
        /// including timeouts and ArgumentNullException, is logged and gives false.
        /// </summary>
        public bool ValidateAsMfp(string aloginUser, string aloginPassword, bool isvalidatemfp)
        {
            bool result = false;
            if (isvalidatemfp)
            {
                try
                {
                    if (CheckWebAdaptorType())
                    {
                        result = ValidateWc(aloginUser, aloginPassword); //test validate via WC
                    }
                    else
                    {
                        result = true;
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("ValidateAsMFP: checkAuthentication: Exception caught:", new object[] { e });
                    result = false;
                }
            }
            else
            {
                try
                {
                    result = ValidateWc(aloginUser, aloginPassword); //test validate via WC
                }
                catch (Exception e)
                {
                    logger.LogError("ValidateAsMFP: ValidateWC: Exception caught:", new object[] { e });
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// A null userLogin or userPassword falls back to the configured login parameters.
        /// DeviceControllerAuthenticationException is thrown when AdaptorLoginParams is missing or
        /// the chosen path lacks a needed login or password.
        /// </summary>
        public bool CheckAuthentication(string userLogin, string userPassword)
        {
            bool result = false;
            if (deviceController.AllParams.AdaptorLoginParams == null)
            {
                ThrowException(typeof(VELRITIX.AccessDevice.DeviceController.DeviceControllerAuthenticationException), "Authentication fail. Authentication parameters are not set.");
            }

            string eraFlg = "";

            {
                // An error reply selects the FTP path through the "SF" flag. Otherwise the first
                // element of VectorValue, as a string, becomes the flag.
                VELRITIX.AccessDevice.DeviceController.RequestResult requestResult = (VELRITIX.AccessDevice.DeviceController.RequestResult)deviceController.GetProperty(2105152, null);

                if (requestResult.isError())
                {
                    eraFlg = "SF";
                }
                else
                {
                    eraFlg = requestResult.VectorValue[0].ToString();
                }
            }

            {
                VELRITIX.AccessDevice.DeviceController.RequestResult requestResult = (VELRITIX.AccessDevice.DeviceController.RequestResult)deviceController.GetProperty(2104325, null);
                if (requestResult.isError() == false)
                {
                    bool result_ERA_CENTER_GET;
                    if (requestResult.getValue() != null)
                    {
                        result_ERA_CENTER_GET = (string.Compare("yes", requestResult.getValue().ToString(), true) == 0);
                    }
                    else
                    {
                        result_ERA_CENTER_GET = false;
                    }
                }
            }

            // The FTP path needs CommandCenterPassword to be set even when a password was passed
            // in, because that check comes before the null fallback.
            if (eraFlg == "SF")
            {
                if (deviceController.AllParams.AdaptorLoginParams.CommandCenterPassword == null)
                {
                    ThrowException(typeof(VELRITIX.AccessDevice.DeviceController.DeviceControllerAuthenticationException), "Authentication fail. Command center is not set.");
                }
                if (userPassword == null)
                {
                    userPassword = deviceController.AllParams.AdaptorLoginParams.CommandCenterPassword;
                }
                deviceController.AllParams.AdaptorFtpParams.User = "admin";
                deviceController.AllParams.AdaptorFtpParams.Pass = userPassword;

                result = LoginByFtp(deviceController.AllParams.AdaptorFtpParams);
            }
            else
            {
                VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget snmpTarget = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget(deviceController.AllParams.AdaptorSnmpParams.ToHashtable());

                // The "WC1" flag short-circuits the SNMP query of the web adaptor type.
                if (eraFlg == "WC1" || CheckWebAdaptorType(snmpTarget))
                {
                    if (userLogin == null)
                    {
                        userLogin = deviceController.AllParams.AdaptorLoginParams.UserAccessLogin;
                    }
                    if (userPassword == null)
                    {
                        userPassword = deviceController.AllParams.AdaptorLoginParams.UserAccessPassword;
                    }
                    if (userLogin == null)
                    {
                        ThrowException(typeof(VELRITIX.AccessDevice.DeviceController.DeviceControllerAuthenticationException), "Authentication fail. User login is not set.");
                    }
                    if (userPassword == null)
                    {
                        ThrowException(typeof(VELRITIX.AccessDevice.DeviceController.DeviceControllerAuthenticationException), "Authentication fail. User password is not set.");
                    }
                    result = LoginBySnmp(deviceController.AllParams.AdaptorSnmpParams, userLogin, userPassword);
                }
                else
                {
                    // No web adaptor reported: the login counts as successful without sending any
                    // request.
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike CheckAuthentication, there is no fallback to configured credentials: a null login
        /// or password throws ArgumentNullException.
        /// </summary>
        public bool ValidateWc(string aloginUser, string aloginPassword)
        {
            if (aloginUser == null || aloginPassword == null)
            {
                throw new ArgumentNullException();
            }
            return LoginBySnmp(deviceController.AllParams.AdaptorSnmpParams, aloginUser, aloginPassword);
        }

        /// <summary>
        /// Builds a fresh SNMP target from the controller's SNMP parameters. A connection problem
        /// propagates as DeviceControllerTimeoutException.
        /// </summary>
        public bool CheckWebAdaptorType()
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget snmpTarget = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget(deviceController.AllParams.AdaptorSnmpParams.ToHashtable());
            return GetInteger(snmpTarget, WebAdaptorTypeOid) != WebAdaptorTypeNone;
        }

        /// <summary>
        /// Stores "admin" and the given password on the controller's FTP parameters, then connects.
        /// A failed connection throws, so this never returns false.
        /// </summary>
        public bool ValidateFtpPassword(string userPassword)
        {
            deviceController.AllParams.AdaptorFtpParams.User = "admin";
            deviceController.AllParams.AdaptorFtpParams.Pass = userPassword;
            return LoginByFtp(deviceController.AllParams.AdaptorFtpParams);
        }

        /// <summary>
        /// Reads the admin state before and after sending the login. If the device was not in admin
        /// mode before and is now, the fixed admin value is written back. If it already was, the
        /// request is still sent, and true is returned without storing. The result is the state
        /// after the login.
        /// </summary>
        private bool LoginBySnmp(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpParams sp, string userLogin, string userPassword)
        {
            // Make snmp target
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget snmpTarget = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget(sp.ToHashtable());

            bool adminModeStatus = IsAdminMode(snmpTarget);
            SendLoginRequest(snmpTarget, userLogin, userPassword);
            bool adminLoginStatus = IsAdminMode(snmpTarget);

            if (!(adminModeStatus) && adminLoginStatus)
            {
                // Store Admin Mode status.
                StoreAdminModeStatus(snmpTarget);
            }

            return adminLoginStatus;
        }

        private bool LoginByFtp(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp.FtpParams ftpParams)
        {
            // Make FTP adaptor
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces.IFtpAdaptor ftpAdp =
                VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorFactory.Instance.GetFtpAdaptor();

            // A timeout below 1000 is taken as seconds and scaled in place on the shared
            // parameters: 30 becomes 30000, while 1000 or more stays unchanged.
            if (ftpParams.Timeout < 1000L)
            {
                ftpParams.Timeout *= 1000L;
            }

            // On failure ThrowException raises DeviceControllerAuthenticationException, so a
            // returned value is always true.
            bool res = ftpAdp.TryConnect(ftpParams);
            if (!res)
            {
                ThrowException(typeof(VELRITIX.AccessDevice.DeviceController.DeviceControllerAuthenticationException), "Authentication fail.");
            }

            return res;
        }

        /// <summary>
        /// Picks the exception by the type's Name string; an unmatched name gives the base
        /// DeviceControllerException. It always throws, so no caller runs past a call to it.
        /// </summary>
        private void ThrowException(System.Type exception, string message)
        {
            VELRITIX.AccessDevice.DeviceController.DeviceControllerException ex;
            if (exception.Name.Equals("DeviceControllerAuthenticationException"))
            {
                ex = new VELRITIX.AccessDevice.DeviceController.DeviceControllerAuthenticationException(message, OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.AuthenticationFail);
            }
            else if (exception.Name.Equals("DeviceControllerSystemErrorException"))
            {
                ex = new VELRITIX.AccessDevice.DeviceController.DeviceControllerSystemErrorException(message);
            }
            else if (exception.Name.Equals("DeviceControllerTimeoutException"))
            {
                ex = new VELRITIX.AccessDevice.DeviceController.DeviceControllerTimeoutException(message);
            }
            else
            {
                ex = new VELRITIX.AccessDevice.DeviceController.DeviceControllerException(message);
            }
            throw ex;
        }

        /// <summary>
        /// Writes a fixed 15-byte value to EraFlagOid once a login has just switched the device
        /// into admin mode.
        /// </summary>
        private void StoreAdminModeStatus(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget st)
        {
            // Store Admin Mode status
            byte[] VALUE_FFFFFFFFFFFFFFF = new byte[] {
                0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46
            };
            SetOctet(st, EraFlagOid, VALUE_FFFFFFFFFFFFFFF);
        }

        /// <summary>
        /// First sends the request without the trailing flag byte. If the device still does not
        /// report admin mode, it resends with the trailing 0x01 byte.
        /// </summary>
        private void SendLoginRequest(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget st, string userLogin, string userPassword)
        {
            byte[] loginReq = MakeLoginRequest(userLogin, userPassword, false);
            SetOctet(st, EraFlagOid, loginReq);
            if (!IsAdminMode(st))
            {
                loginReq = MakeLoginRequest(userLogin, userPassword, true);
                SetOctet(st, EraFlagOid, loginReq);
            }
        }

        private bool IsAdminMode(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget st)
        {
            bool adminModeStatus = false;
            if (GetOctetString(st, EraFlagOid).Equals(AdminModeValue))
            {
                adminModeStatus = true;
            }
            return adminModeStatus;
        }

        private bool CheckWebAdaptorType(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget st)
        {
            return GetInteger(st, WebAdaptorTypeOid) != WebAdaptorTypeNone;
        }

        /// <summary>
        /// Layout: login byte count, login UTF-8 bytes, password byte count, password UTF-8 bytes,
        /// then an optional 0x01. Counts are UTF-8 byte counts, not char counts. "ab" and "xyz"
        /// give {2, 0x61, 0x62, 3, 0x78, 0x79, 0x7A}, 7 bytes, or 8 with the flag byte.
        /// </summary>
        private static byte[] MakeLoginRequest(string userLogin, string userPassword, bool loginFlag)
        {
            System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
            byte[] loginReq;
            byte[] userLoginBuf = ue.GetBytes(userLogin);
            byte[] userPasswordBuf = ue.GetBytes(userPassword);
            byte idCount = (byte)userLoginBuf.Length;
            byte pwCount = (byte)userPasswordBuf.Length;
            if (loginFlag)
            {
                loginReq = new byte[1 + idCount + 1 + pwCount + 1];
            }
            else
            {
                loginReq = new byte[1 + idCount + 1 + pwCount];
            }

            byte[] tmp;
            tmp = new byte[] { idCount };
            tmp.CopyTo(loginReq, 0);
            userLoginBuf.CopyTo(loginReq, 1);
            tmp = new byte[] { pwCount };
            tmp.CopyTo(loginReq, 1 + idCount);
            userPasswordBuf.CopyTo(loginReq, 1 + idCount + 1);

            if (loginFlag)
            {
                loginReq[loginReq.Length - 1] = 0x01;
            }
            return loginReq;
        }

        /// <summary>
        /// A connection problem throws DeviceControllerTimeoutException. A nonzero ErrorStatus, a
        /// missing value or a missing octet gives an empty string, which never equals
        /// AdminModeValue, so IsAdminMode reads false.
        /// </summary>
        private string GetOctetString(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget st, string oid)
        {
            string valStr = string.Empty;
            System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpData sd = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(st, oid);
            if (sd.OpStatus == VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus.ConnectionProblem)
            {
                throw new VELRITIX.AccessDevice.DeviceController.DeviceControllerTimeoutException("Timeout was expired.");
            }

            if (sd.ErrorStatus == 0)
            {
                VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpValue sv = sd.ToValue(0);
                if (sv != null)
                {
                    byte[] b = sv.Octet;
                    if (b != null)
                    {
                        valStr = ue.GetString(b);
                    }
                }
            }
            return valStr;
        }

        private int GetInteger(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget st, string oid)
        {
            // Stays -1 when the reply has a nonzero ErrorStatus or no value.
            int retval = -1;

            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpData sd =
                VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(st, oid);
            if (sd.OpStatus == VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus.ConnectionProblem)
            {
                throw new VELRITIX.AccessDevice.DeviceController.DeviceControllerTimeoutException("Timeout was expired.");
            }

            if (sd.ErrorStatus == 0)
            {
                VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpValue sv = sd.ToValue(0);
                if (sv != null)
                {
                    retval = (int)sv.Num;
                }
            }

            return retval;
        }

        /// <summary>
        /// Sends the bytes as the value of the given object. A connection problem throws
        /// DeviceControllerTimeoutException, and any other outcome is reported as true only when
        /// ErrorStatus is 0.
        /// </summary>
        private bool SetOctet(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget st, string oid, byte[] val)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpValue setValue = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpValue();
            setValue.Type = 4;
            setValue.SetValue(val);
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpData sd = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorFactory.Instance.GetSnmpAdaptor().SendSet(st, oid, setValue);
            if (sd.OpStatus == VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus.ConnectionProblem)
            {
                throw new VELRITIX.AccessDevice.DeviceController.DeviceControllerTimeoutException("Timeout was expired.");
            }
            return sd.ErrorStatus == 0;
        }

        /// <summary>
        /// Shared by all instances. Only ValidateAsMfp uses it, to record exceptions it catches.
        /// </summary>
        private static readonly Microsoft.Extensions.Logging.ILogger<FirmwareVersionCheck> logger = OBROVIK.Utility.Common.Log.Logger.Create<FirmwareVersionCheck>();

    }
}
