/*
 * Holds command-center and device-user credentials plus accounting logon settings for a device
 * connection. ToHashtable writes the login, password and auth-mode values under the key constants.
 * Clone gives an independent copy because every field is a string or a bool.
 */
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors
{
    public class LoginParams
    {
        #region Constants

        /// <summary>
        /// Keys written by ToHashtable. The accounting and administration-code values have no key
        /// here and are not exported.
        /// </summary>
        public const string COMMAND_CENTER_LOGIN = "command-center-login";
        public const string COMMAND_CENTER_PASSWORD = "command-center-password";
        public const string DEVICE_USER_LOGIN = "device-user-login";
        public const string DEVICE_USER_PASSWORD = "device-user-password";
        public const string AUTHENTICATION_MODE = "auth-mode";

        #endregion

        #region Attributes

        private bool isUseDeviceUserInformation = false;
        private string commandCenterLogin = "admin";
        private string commandCenterPassword = string.Empty;
        private string userAccessLogin = string.Empty;
        private string userAccessPassword = string.Empty;
        private string logonAuthenticationForAccounting = "DeviceSetting";
        private string userAccessLoginForAccounting = string.Empty;
        private string userAccessPasswordForAccounting = string.Empty;
        private string accountAdministrationCode = string.Empty;

        #endregion

        #region Constructors

        public LoginParams()
        { 
        }

        /// <summary>
        /// Reads nothing from targetinfo, so the result equals the parameterless constructor's
        /// defaults.
        /// </summary>
        public LoginParams(Hashtable targetinfo)
        { 
        }
        #endregion

        #region Methods

        public string CommandCenterLogin
        {
            get => commandCenterLogin;
            set => commandCenterLogin = value;
        }

        public string CommandCenterPassword
        {
            get => commandCenterPassword;
            set => commandCenterPassword = value;
        }

        public string UserAccessLogin
        {
            get => userAccessLogin;
            set => userAccessLogin = value;
        }

        public string UserAccessPassword
        {
            get => userAccessPassword;
            set => userAccessPassword = value;
        }

        /// <summary>
        /// Backs logonAuthenticationForAccounting, which defaults to "DeviceSetting" and is
        /// exported under auth-mode.
        /// </summary>
        public string AuthenticationMode
        {
            get => logonAuthenticationForAccounting;
            set => logonAuthenticationForAccounting = value;
        }

        /// <summary>
        /// True only for the exact, case-sensitive string "LocalAuthentication"; the default
        /// "DeviceSetting" gives false.
        /// </summary>
        public bool IsLocalAuthentication
        {
            get => logonAuthenticationForAccounting == "LocalAuthentication";
        }

        /// <summary>
        /// Write-only switch. When true, the two accounting getters return the device-user login
        /// and password instead of their own fields.
        /// </summary>
        public bool IsUseDeviceUserInformation
        {
            set => isUseDeviceUserInformation = value;
        }

        public string AccountAdministrationCode
        {
            get => accountAdministrationCode;
            set => accountAdministrationCode = value;
        }

        public string UserAccessLoginForAccounting
        {
            get => isUseDeviceUserInformation ? userAccessLogin : userAccessLoginForAccounting;
            set => userAccessLoginForAccounting = value;
        }

        public string UserAccessPasswordForAccounting
        {
            get => isUseDeviceUserInformation ? userAccessPassword : userAccessPasswordForAccounting;
            set => userAccessPasswordForAccounting = value;
        }

        public Hashtable ToHashtable()
        {
            var cacheParams = new Hashtable();
            this.ToHashtable(cacheParams);
            return cacheParams;
        }

        /// <summary>
        /// Writes into and returns the given table, overwriting existing entries under the same
        /// keys. A null table throws NullReferenceException.
        /// </summary>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            otherParams[COMMAND_CENTER_LOGIN] = commandCenterLogin;
            otherParams[COMMAND_CENTER_PASSWORD] = commandCenterPassword;
            otherParams[DEVICE_USER_LOGIN] = userAccessLogin;
            otherParams[DEVICE_USER_PASSWORD] = userAccessPassword;
            otherParams[AUTHENTICATION_MODE] = logonAuthenticationForAccounting;
            return otherParams;
        }

        public LoginParams Clone()
        {
            return (LoginParams)MemberwiseClone();
        }
        #endregion
    }
}
