/*
 * Wraps the device's SOAP user-list service: it points the service at the configured device, signs
 * in through a login controller, queries the number of registered users and signs out again, and
 * it also maps a device user entry to the domain UsersValue. The user token held on
 * userListService is the shared state: LoginUser writes it, LogoutUser sends it to the login
 * controller and clears it, and GetUsersCountNoLogin depends on it being set. InitInternal must
 * run before the other calls because it creates both loginController and userListService.
 * GetUsersCount runs the whole sequence and always ends with a logout.
 */
using System;
using System.Net;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.AddressBookIndividualController.Exceptions;
using VELRITIX.AccessDevice.AddressBookIndividualController.Helpers;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        /// <summary>
        /// Copies the device fields one to one, except the authentication kind, which is stored as
        /// the enum member's name, so AUTH_INFO_NETWORK becomes the string "AUTH_INFO_NETWORK"; any
        /// other authentication value matches no case and leaves UserAuthType as UsersValue's
        /// constructor set it.
        /// </summary>
        private UsersValue ConvertToUsersValue(USER_INFORMATION_ENTRY userInfo)
        {
            UsersValue value = new UsersValue();
            value.UserID = userInfo.id;
            value.UserEmail = userInfo.email_address;
            value.UserLogin = userInfo.login_user_name;
            value.UserName = userInfo.user_name;
            value.UserNameKana = userInfo.furigana;
            value.UserPassword = userInfo.login_user_password;
            value.UserDomainName = userInfo.domain_name;

            switch (userInfo.authentication_information)
            {
                case AUTHENTICATION_INFORMATION_TYPE.AUTH_INFO_DEVICE:
                    value.UserAuthType = Enum.GetName(typeof(UsersValue.AUTHENTICATION_TYPE), UsersValue.AUTHENTICATION_TYPE.AUTH_INFO_DEVICE);
                    break;
                case AUTHENTICATION_INFORMATION_TYPE.AUTH_INFO_NETWORK:
                    value.UserAuthType = Enum.GetName(typeof(UsersValue.AUTHENTICATION_TYPE), UsersValue.AUTHENTICATION_TYPE.AUTH_INFO_NETWORK);
                    break;
            }

            value.UserGroupID = userInfo.group_id;

            value.IsLDAPEnabled = userInfo.ldap_full_name;

            return value;
        }
        /// <summary>
        /// Queries the count using the token already set on userListService, so the caller must have signed in
        /// first. Returns -1 when the device reports an error, leaves the count unset, or throws.
        /// </summary>
        public int GetUsersCountNoLogin()
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUsersCount)}(): Started");

            try
            {
                // Take Number and check
                get_user_information_countRequest request = new get_user_information_countRequest();
                // The request carries no parameters; the device authorizes it with the token
                // already on userListService.
                get_user_information_countResponse response = this.userListService.get_user_information_count(request);

                // Checking countSpecified keeps a reply that has no count from being returned as
                // the default 0.
                if (response.result == RESULT_CODE_TYPE.CCD_OK && response.countSpecified)
                {
                    return response.count;
                }

                return -1;
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUsersCount)}(): Exception caught:", e);

                return -1;
            }
        }

        public int GetUsersCount()
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUsersCount)}(): Started");

            // InitInternal sits outside the try, so a failed first sign-in reaches the caller as a
            // UserAuthenticationException instead of -1, and the finally logout does not run for
            // it.
            InitInternal();

            try
            {
                // Ends the session from InitInternal, then signs in a second time; the token
                // this returns replaces the one from InitInternal on userListService.
                LogoutUser();
                LoginUser();

                // A failure in the second LoginUser is caught below and turned into -1.
                return this.GetUsersCountNoLogin();
            }
            catch (Exception e)
            {
                Logger.LogError($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUsersCount)}(): Exceprion caught:", e);

                return -1;
            }
            finally
            {
                // Runs after both success and failure, so the second session is always ended and
                // the token cleared.
                LogoutUser();
            }
        }

        #region DeviceUseercontroller

        /// <summary>
        /// Builds a new login controller and service on every call, so any earlier token on the old
        /// service is dropped rather than logged out.
        /// </summary>
        private void InitInternal()
        {
            this.loginController = LoginController.GetLoginController(adaptorParams, basedModelName, string.Empty);
            this.userListService = new UserListService();
            // Only the host part of the service's default address is swapped for the configured
            // URI and the path after it is kept; if the default address does not contain that
            // text, Replace leaves it unchanged.
            this.userListService.Url = this.userListService.Url.Replace("http://127.0.0.1:9090", this.adaptorSoapParams.Uri);
            this.userListService.Timeout = this.adaptorSoapParams.SoapTimeout;

            this.LoginUser();
        }

        /// <summary>
        /// On success the token is stored on userListService for the calls that follow. Every failure clears the
        /// token and becomes a UserAuthenticationException.
        /// </summary>
        private void LoginUser()
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(LoginUser)}(): Started");

            try
            {
                LoginResult loginResponse = this.loginController.Login(true);

                if (loginResponse.ResultCode == LoginResult.LoginResultCodeType.Success)
                {
                    this.userListService.UserToken = loginResponse.UserToken;
                }
                else
                {
                    Logger.LogError($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(LoginUser)}(): loginResponse.result = {{0}}",
                        loginResponse.ResultCode);

                    // Thrown inside the try, so the catch below clears the token, logs again and
                    // throws a new AuthenticationError exception in its place.
                    throw new UserAuthenticationException(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.AuthenticationError);
                }
            }
            catch (Exception ex)
            {
                this.userListService.UserToken = null;
                Logger.LogError($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(LoginUser)}(): Exception caught:", ex);

                // Only timeouts and failed connections become CommunicationError; every other
                // exception, including the one thrown above, becomes AuthenticationError.
                if (ex is WebException)
                {
                    if (((WebException)ex).Status == WebExceptionStatus.Timeout || ((WebException)ex).Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new UserAuthenticationException(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.CommunicationError);
                    }
                }

                throw new UserAuthenticationException(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.AuthenticationError);
            }

            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(LoginUser)}(): Finished");
        }

        private void LogoutUser()
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(LogoutUser)}(): Started");
            // this methods can be called as part of the exception handling.
            // In case the required fields are not set, a new unexpected exception will rise.
            if (this.userListService == null)
            {
                return;
            }

            try
            {
                // A null token means no session is open, so nothing is sent to the device.
                if (this.userListService.UserToken != null)
                {
                    // Errors from Logout are swallowed so that a logout made from a catch or
                    // finally block never replaces the result or exception already in flight.
                    this.loginController.Logout(this.userListService.UserToken);
                }
            }
            catch (Exception)
            {
            }

            // Cleared even when Logout threw, so a later LogoutUser does not send the same token
            // again.
            this.userListService.UserToken = null;

            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(LogoutUser)}(): Finished");
        }

        #endregion

        private enum AddressEntryKind : int
        {
            Personal = 1,
            Group = 2,
        }
    }
}
