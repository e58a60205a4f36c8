/*
 * Declares how callers log in to and out of a device. The login overloads take a LoginLevel, an
 * optional wsdlLoginLevel, optional user name and password, and a useLocalAuthentication switch.
 * Logout takes a user token, and further members report the login style, login errors and the
 * authentication type.
 */
namespace VELRITIX.AccessDevice.DeviceController.LoginController
{
    using System.Collections.Generic;
    using VELRITIX.AccessDevice.DeviceController.Core.Services;
    using static VELRITIX.AccessDevice.DeviceController.LoginController.LoginController;
    using DeviceAuth = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using LogoutUserToken = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY;
    
    public interface ILoginController
    {
        /// <summary>
        /// This is the only login that returns a LoginResult; ignoreLocalAuthOff is false unless
        /// passed.
        /// </summary>
        LoginResult Login(bool ignoreLocalAuthOff = false);

        void Logout(LogoutUserToken userToken);

        DirectLoginResult LoginDirect();

        /// <summary>
        /// This and the seven overloads below return bool and combine wsdlLoginLevel, userName with
        /// password, and useLocalAuthentication.
        /// </summary>
        bool Login(LoginLevel loginLevel);

        bool Login(LoginLevel loginLevel, string userName, string password);


        bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel);

        bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, string userName, string password);


        bool Login(LoginLevel loginLevel, bool useLocalAuthentication);

        bool Login(LoginLevel loginLevel, string userName, string password, bool useLocalAuthentication);

        bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, bool useLocalAuthentication);

        bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, string userName, string password, bool useLocalAuthentication);

        LoginStyle DeviceLoginStyle { get; }

        List<string> LoginErrors { get; }

        /// <summary>
        /// Takes the NIC firmware version together with the new password.
        /// </summary>
        void ChangeCommandCenterPassword(string newPassword, string nicFirmwareVersion);

        bool IsCCPasswordNotSupported();

        DeviceAuth.AUTHENTICATION_STATUS_TYPE GetAuthenticationTypeByWSDL();
    }
}
