/*
 * Validates device credentials in one of two ways, chosen from a device property: an FTP login as
 * admin for SF security, or, for WC security, an SNMP write of the credentials to the
 * security-lock OID whose state is then read back. Both ways read and write the
 * SnmpDeviceController's shared AllParams. They fill in missing user names or passwords from its
 * login parameters and overwrite the FTP user and password before connecting. The WC check locks,
 * unlocks and re-locks the device in a fixed order, so that the lock ends in its starting state
 * whenever the credentials are accepted. SNMP connection problems come out as
 * DeviceControllerTimeoutException, and failed SF logins as
 * DeviceControllerAuthenticationException.
 */
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Ioc;
using System;
using System.Text;
using System.IO;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Session;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Utils;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Utils.NetUtil;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.LoginController.SnmpGetSetCommandLogin;
using VELRITIX.AccessDevice.DeviceController.LoginController.HttpLogin;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.Extensions.Logging;
using OperationStatus = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Keeps no state of its own beyond the controller reference, so every check queries the device
    /// live over SNMP or FTP.
    /// </summary>
    class CheckLogin
    {
        private static readonly ILogger<CheckLogin> logger = Logger.Create<CheckLogin>();

        #region checkLogin

        /// <summary>
        /// OID that is used for controlling WC security lock
        /// </summary>
        private const String SECURITY_LOCK_OID = "1.3.6.1.4.1.1347.42.24.1.6.0";

        /// <summary>
        /// Mask defines a state when WC security is unlocked
        /// </summary>
        private const String SECURITY_UNLOCKED_MASK = "F";

        /// <summary>
        /// SNMP OID that is used for determining whether device has WC authentication turned on or off
        /// </summary>
        private const String SECURITY_AUTHENTICATION_OID = ".1.3.6.1.4.1.1347.42.23.1.8.0";

        /// <summary>
        /// SNMP value that is returned if Authentication is off.
        /// </summary>
        private const int SECURITY_AUTHENTICATION_OFF_MASK = 4;

        /// <summary>
        /// Mask defines a state when device is in Local Authentication mode
        /// </summary>
        private const byte LOCAL_AUTHENTICATION = 1;

        /// <summary>
        /// Source of all adaptor parameters; Validate and ValidateSF write into its
        /// AdaptorFtpParams, so those changes stay visible to anything else using the same
        /// controller.
        /// </summary>
        private SnmpDeviceController _controller;

        public CheckLogin(SnmpDeviceController dc)
        {
            this._controller = dc;
        }

        /// <summary>
        /// With checkAuthentication set, the authentication-mode OID is read first, and a device
        /// reporting the off value passes without any credentials being sent; otherwise the
        /// credentials are always tried. Every exception is logged and turned into false, so
        /// callers never see an exception here. That includes the timeout thrown on SNMP connection
        /// problems and the ArgumentNullException for a null name or password.
        /// </summary>
        public bool ValidateAsMFP(String userName, String userPassword, Boolean checkAuthentication)
        {
            bool result = false;

            if (checkAuthentication)
            {
                try
                {
                    if (IsWCAuthenticationOn()) // only when Authentication is on
                    {
                        result = ValidateWC(userName, userPassword);
                    }
                    else
                    {
                        result = true; // if Authentication is off
                    }
                }
                catch (Exception e)
                {
                    logger.LogError("ValidateAsMFP: checkAuthentication: Exception caught:", e);
                    result = false;
                }
            }
            else
            {
                try
                {
                    result = ValidateWC(userName, userPassword);
                }
                catch (Exception e)
                {
                    logger.LogError("ValidateAsMFP: ValidateWC: Exception caught:", e);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true or throws. The SF path throws on a failed FTP login instead of returning
        /// false. The WC path returns the read-back lock state, and a device with authentication
        /// off passes with no credentials checked.
        /// </summary>
        public bool Validate(String userName, String userPassword)
        {
            //Check is it system card.
            bool result = false;
            // Missing login parameters are rejected up front because both branches below
            // dereference them.
            if (_controller.AllParams.AdaptorLoginParams == null) ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail. Authentication parameters are not set.");
            string securityType = "";
            // A failed read of this property is treated as SF security; otherwise the string of
            // the first vector element decides the branch.
            RequestResult res = (RequestResult)this._controller.GetProperty(2105152, null);
            if (res.isError())
            {
                securityType = "SF";
            }
            else
            {
                securityType = res.VectorValue[0].ToString();
            }
            res = (RequestResult)this._controller.GetProperty(2104325, null);
            if (!(res.isError()))
            {
                bool isSystemCard;
                if (res.getValue() != null)
                    isSystemCard = string.Compare("yes", res.getValue().ToString(), true) == 0;
                else
                    isSystemCard = false;
            }
            if (securityType == "SF")
            {
                if (_controller.AllParams.AdaptorLoginParams.CommandCenterPassword == null) ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail. Command center is not set.");
                // Only a null password falls back to the command center password; an empty string
                // is used as given.
                if (userPassword == null)
                    userPassword = _controller.AllParams.AdaptorLoginParams.CommandCenterPassword;
                // Overwrites the controller's shared FTP credentials, so they remain admin and
                // this password after the call returns.
                _controller.AllParams.AdaptorFtpParams.User = "admin";
                _controller.AllParams.AdaptorFtpParams.Pass = userPassword;
                result = this.CheckSF(_controller.AllParams.AdaptorFtpParams);
            }
            else
            {
                //SNMP                        
                SnmpTarget target = new SnmpTarget(_controller.AllParams.AdaptorSnmpParams.ToHashtable());
                // A WC1 device always requires credentials, and short-circuit evaluation skips the
                // authentication-mode read for it; any other non-SF type asks the device.
                if (securityType == "WC1" || this.IsAuthenticationOn(target))
                {
                    // A null name or password falls back to the configured user access values, and
                    // the call throws only if those are null as well.
                    if (userName == null)
                        userName = _controller.AllParams.AdaptorLoginParams.UserAccessLogin;
                    if (userPassword == null)
                        userPassword = _controller.AllParams.AdaptorLoginParams.UserAccessPassword;
                    if (userName == null) ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail. User login is not set.");
                    if (userPassword == null) ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail. User password is not set.");
                    result = CheckWC(_controller.AllParams.AdaptorSnmpParams, userName, userPassword);
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike Validate, this never substitutes configured credentials: null in either argument
        /// throws ArgumentNullException before any SNMP traffic.
        /// </summary>
        public bool ValidateWC(String user, String password)
        {
            if (user == null || password == null)
            {
                throw new ArgumentNullException();
            }
            return CheckWC(_controller.AllParams.AdaptorSnmpParams, user, password);
        }

        /// <summary>
        /// Determines whether device has WC authentication set to On or Off.
        /// </summary>
        /// <remarks>
        /// This mothed does not check is SNMP connection enabled on device itself.
        /// Trhows exception is SNMP connection is not enable. 
        /// </remarks>
        /// <returns>
        /// true if Authentication is on, false if it is off.
        /// </returns>
        public bool IsWCAuthenticationOn()
        {
            SnmpTarget target = new SnmpTarget(_controller.AllParams.AdaptorSnmpParams.ToHashtable());
            // Any reply other than exactly the off value counts as on, including the -1 that
            // SendGetIntMessage returns on an SNMP error status.
            int turnedOn = this.SendGetIntMessage(target, SECURITY_AUTHENTICATION_OID);
            return !(turnedOn == SECURITY_AUTHENTICATION_OFF_MASK);
        }

        /// <summary>
        /// Same FTP login as the SF branch of Validate, but with no null-password fallback and no
        /// parameter checks; admin and this password are left in the shared FTP parameters.
        /// </summary>
        public bool ValidateSF(String password)
        {
            _controller.AllParams.AdaptorFtpParams.User = "admin";
            _controller.AllParams.AdaptorFtpParams.Pass = password;
            return this.CheckSF(_controller.AllParams.AdaptorFtpParams);
        }

        /// <summary>
        /// Used for WC validation
        /// </summary>
        /// <param name="userLogin"></param>
        /// <param name="userPassword"></param>
        /// <returns></returns>
        private bool CheckWC(SnmpParams parameters, String userLogin, String userPassword)
        {
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());
            // If the lock is already open, it is closed first so that the state read after the
            // unlock reflects these credentials and not the earlier state.
            bool initialState = IsSecurityUnlocked(target);
            if (initialState)
                LockSecurity(target);
            UnLockSecurity(target, userLogin, userPassword);
            bool currentState = IsSecurityUnlocked(target);

            // Re-locks only when this call opened the lock, so a device that started unlocked
            // stays unlocked on success. A rejected login leaves the lock closed in both cases.
            if (!initialState && currentState)
                LockSecurity(target);

            // The result comes from reading the lock back, not from the SET replies, which are
            // ignored.
            return currentState;
        }

        /// <summary>
        /// Used for SF validation
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private bool CheckSF(FtpParams parameters)
        {
            IFtpAdaptor ba = AdaptorFactory.Instance.GetFtpAdaptor();
            // Timeouts under 1000 are multiplied by 1000: 30 becomes 30000, while 5000 is kept.
            // The change is written into the passed parameters, so a second call does not scale
            // the value again.
            if (parameters.Timeout < 1000)
            {
                parameters.Timeout *= 1000;
            }

            // A failed connection throws, so this method only ever returns true.
            bool isConnect = ba.TryConnect(parameters);
            if (!isConnect)
            {
                ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail.");
            }
            return isConnect;
        }

        private void ThrowDCException(Type exType, string message)
        {
            DeviceControllerException ex;
            // Types are matched by their simple Name string, not by type identity, and any
            // unlisted type falls back to a plain DeviceControllerException. The method always
            // throws, which is why callers need no return after calling it.
            if (exType.Name.Equals((typeof(DeviceControllerAuthenticationException)).Name))
            {
                ex = new DeviceControllerAuthenticationException(message, OperationStatusInfo.AUTHENTICATION_ERROR);
            }
            else if (exType.Name.Equals((typeof(DeviceControllerSystemErrorException)).Name))
            {
                ex = new DeviceControllerSystemErrorException(message);
            }
            else if (exType.Name.Equals((typeof(DeviceControllerTimeoutException)).Name))
            {
                ex = new DeviceControllerTimeoutException(message);
            }
            else
            {
                ex = new DeviceControllerException(message);
            }
            throw ex;
        }

        /// <summary>
        /// Locks access. Access for RZU modifications will be denied until it gets unlocked
        /// </summary>
        private void LockSecurity(SnmpTarget target)
        {
            // Sends a fixed 15-byte value to the same OID the unlock writes to; the SET reply is
            // not checked.
            byte[] message = new byte[] { 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46 };
            SendSetMessage(target, SECURITY_LOCK_OID, message);
        }

        /// <summary>
        /// Unlocks the access to RZU
        /// </summary>
        /// <remarks>We should be carefull here because we should not use the UnLockSecurity if IsSecurityUnlocked(targertel) is true, i.-e there is a possibility
        /// that someone, in meantime, has changed settings. This sence of this auto-statement is to overcome unexisting feature of refreshing the credentials 
        /// in WC. </remarks>
        /// <param name="target"></param>
        private void UnLockSecurity(SnmpTarget target, String userLogin, String userPassword)
        {
            //First, standard authentification:
            byte[] message = GenerateSecurityMessage(userLogin, userPassword, false);
            // The first attempt omits the local-authentication byte. Only when the lock still
            // reads closed is the message rebuilt with that trailing byte and sent again.
            SendSetMessage(target, SECURITY_LOCK_OID, message);

            //It may be that device is in Local authentication mode, so we should take care of this:
            if (!IsSecurityUnlocked(target))
            {
                message = GenerateSecurityMessage(userLogin, userPassword, true);
                SendSetMessage(target, SECURITY_LOCK_OID, message);
            }
        }

        /// <summary>
        /// Checks whether keystone is unlocked or not. If it is locked it's not possible to do modifications in 
        /// RZU
        /// RZU must be locked after operation
        /// </summary>
        /// <returns></returns>
        private bool IsSecurityUnlocked(SnmpTarget target)
        {
            bool isUnlocked = false;

            // Only an exact match with the unlocked mask counts; the empty string returned on an
            // SNMP error status reads as locked.
            if (SendGetMessage(target, SECURITY_LOCK_OID).Equals(SECURITY_UNLOCKED_MASK))
            {
                isUnlocked = true;
            }

            return isUnlocked;
        }

        /// <summary>
        /// Same comparison as IsWCAuthenticationOn, but reuses the target that Validate has already
        /// built.
        /// </summary>
        private bool IsAuthenticationOn(SnmpTarget target)
        {
            int turnedOn = this.SendGetIntMessage(target, SECURITY_AUTHENTICATION_OID);
            return !(turnedOn == SECURITY_AUTHENTICATION_OFF_MASK);
        }

        /// <summary>
        /// Generates Hex like this:
        /// 
        ///     06 41 64 6D 69 6E 0B 4D 61 73 74 65 72 50 61 73 73 77 6F 72 64 01
        ///     LOGIN-SIZE LOGIN   PASSWORD-SIZE         PASSWORD               LOCAL-AUTHENTICATION-SWITCH(optional)
        /// 
        /// Login and password are given with strings, and each of them are encoded as a sequence of bytes using UTF-8 encoding
        /// 
        /// LOGIN-SIZE is one byte long, it tells how many bytes are taken by user login
        /// 
        /// PASSWORD-SIZE is one byte long,it tells how many bytesa are taken by user password
        /// 
        /// LOCAL-AUTHENTICATION-SWITCH is optionaly added and is one byte long.
        /// 
        /// Sample given above shows the message where Admin/MasterPassword pair is given
        /// </summary>
        /// <param name="userLogin">The user's login to put in </param>
        /// <param name="userPassword">Provided</param>
        /// <param name="isLocalAuth">If local authentication is on then, to log-in, we should give one byte at the end of the message</param>
        /// <returns></returns>
        private static byte[] GenerateSecurityMessage(String userLogin, String userPassword, bool isLocalAuth)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] login = encoding.GetBytes(userLogin);
            byte[] password = encoding.GetBytes(userPassword);

            // Lengths are cast to byte, so the login and the password must each fit in 255 UTF-8
            // bytes. A longer one wraps its size byte, the array is allocated too small, and
            // CopyTo throws ArgumentException.
            byte sizeLogin = (byte)login.Length;
            byte sizePassword = (byte)password.Length;

            byte[] message;

            if (isLocalAuth)
            {
                // For login "ab" and password "xyz" with the flag, the array is 2 + 3 + 3 = 8
                // bytes: [2, a, b, 3, x, y, z, 1]. Without the flag the last byte is absent and
                // the length is 7.
                message = new byte[sizeLogin + sizePassword + (1 + 1 + 1)];
                // added 1 byte for login size, 1 byte for password size and 1 byte for isLocalAuth flag
            }
            else
            {
                message = new byte[sizeLogin + sizePassword + (1 + 1)];
                // added 1 byte for login size and 1 byte for password size
            }

            new byte[] { sizeLogin }.CopyTo(message, 0);
            login.CopyTo(message, 1);

            // The password size byte sits right after the login bytes at index 1 + sizeLogin, and
            // the password starts one byte after it.
            new byte[] { sizePassword }.CopyTo(message, 1 + sizeLogin);
            password.CopyTo(message, 1 + sizeLogin + 1);

            if (isLocalAuth)
            {
                // Set'n' last byte to MAGIC
                message[message.Length - 1] = LOCAL_AUTHENTICATION;
            }

            return message;
        }

        /// <summary>
        /// Connection problems throw a timeout exception. A nonzero SNMP error status, a missing
        /// value or missing octets all yield an empty string rather than an error. Octets are
        /// decoded as UTF-8.
        /// </summary>
        private string SendGetMessage(SnmpTarget target, string oid)
        {
            string resultString = string.Empty;
            UTF8Encoding enc = new UTF8Encoding();
            SnmpData result = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);

            if (result.OpStatus == OperationStatus.ConnectionProblem)
                throw new DeviceControllerTimeoutException("Timeout was expired.");

            if (result.ErrorStatus == 0)
            {
                SnmpValue val = result.ToValue(0);
                if (val != null)
                {
                    byte[] _p = val.Octet;
                    if (_p != null)
                    {
                        resultString = enc.GetString(_p);
                    }
                }
            }

            return resultString;
        }

        /// <summary>
        /// Returns -1 when the reply carries an error status or no value; otherwise the numeric
        /// value is cast to int.
        /// </summary>
        private int SendGetIntMessage(SnmpTarget target, string oid)
        {
            int resultValue = -1;
            SnmpData result = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);

            if (result.OpStatus == OperationStatus.ConnectionProblem)
                throw new DeviceControllerTimeoutException("Timeout was expired.");

            if (result.ErrorStatus == 0)
            {
                SnmpValue val = result.ToValue(0);
                if (val != null)
                {
                    resultValue = (int)val.Num;
                }
            }
            return resultValue;
        }

        /// <summary>
        /// Sends the bytes as an SNMP value of type 4, and only a connection problem throws. The
        /// returned flag, true on a zero error status, is ignored by every caller in this class.
        /// </summary>
        private bool SendSetMessage(SnmpTarget target, string oid, byte[] message)
        {
            SnmpValue setValue = new SnmpValue();
            setValue.Type = 4;
            setValue.SetValue(message);
            SnmpData result = AdaptorFactory.Instance.GetSnmpAdaptor().SendSet(target, oid, setValue);

            if (result.OpStatus == OperationStatus.ConnectionProblem)
                throw new DeviceControllerTimeoutException("Timeout was expired.");

            return (result.ErrorStatus == 0);
        }
        #endregion
    }
}
