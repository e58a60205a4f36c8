/*
 * Holds the outcome of a login attempt: a code from the nested enumeration plus the user token
 * entry from the authentication service types. Both are unvalidated get/set properties.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;






namespace VELRITIX.AccessDevice.DeviceController.LoginController
{
    public class LoginResult
    {
        public enum LoginResultCodeType
        {
            /// <summary>
            /// Success is zero, so a new result reads as Success until ResultCode is set; later
            /// members count up from one in order.
            /// </summary>
            Success = 0,
            InternalError, 
            AuthenticationError,
            PasswordPolicyError,
            InvalidUserIdError,
            InvalidPasswordOrUserError,
            InvalidPasswordError,
            AccountLockoutError,
            DeepSleepNowError,
            DomainNameError,
            PasswordExpiredError,
            OutOfLoginSessionError,
            NotSupportedError,
            KerberosSkewError,
            InvalidTokenError,
            InvalidAuthenticationTypeError,
            AdministratorServiceUnavailable
        }

        /// <summary>
        /// Null until a caller assigns a token.
        /// </summary>
        private USERTOKEN_ENTRY _usertoken = null;
        private LoginResult.LoginResultCodeType _resultCode;

        public USERTOKEN_ENTRY UserToken
        {
            get { return _usertoken; }
            set { _usertoken = value; }
        }

        public LoginResult.LoginResultCodeType ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
    }
}
