/*
 * Declares the authentication and authorization SOAP operations: service information,
 * login_system, logout_system, authentication status and user information. Each takes a generated
 * request type and returns its matching response type. UserToken, Timeout and Url are instance
 * properties rather than request fields.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization
{
    public interface IAuthenticationAuthorizationService
    {
        /// <summary>
        /// USERTOKEN_ENTRY is both readable and writable, so one token can be copied to the device
        /// control service's UserToken.
        /// </summary>
        USERTOKEN_ENTRY UserToken
        {
            get;
            set;
        }

        int Timeout
        {
            get;
            set;
        }

        string Url
        {
            get;
            set;
        }

        /// <remarks/>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        /// <remarks/>
        login_systemResponse login_system(login_systemRequest login_systemRequest);

        /// <remarks/>
        logout_systemResponse logout_system(logout_systemRequest logout_systemRequest);

        /// <remarks/>
        get_authentication_statusResponse get_authentication_status(get_authentication_statusRequest get_authentication_statusRequest);

        /// <remarks/>
        get_user_informationResponse get_user_information(get_user_informationRequest get_user_informationRequest);
    }
}
