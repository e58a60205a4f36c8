/*
 * Picks which management service authenticates a request from the device's authentication status:
 * user protection selects the user management service, and anything else selects the service
 * management service.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap
{
    class SoapAuthenticationAuthorizationConverter
    {
        public static AUTHENTICATION_TYPE GetAuthenticationType(AUTHENTICATION_STATUS_TYPE authStatusType)
        {
            switch (authStatusType)
            {
                case AUTHENTICATION_STATUS_TYPE.LOGIN_PROTECT:
                case AUTHENTICATION_STATUS_TYPE.SERVICE_PROTECT:
                    return AUTHENTICATION_TYPE.SERVICE_MANAGEMENT_SERVICE;
                case AUTHENTICATION_STATUS_TYPE.USER_PROTECT:
                    return AUTHENTICATION_TYPE.USER_MANAGEMENT_SERVICE;
            }

            // Reached for every status not listed, so an unrecognised one defaults to service
            // management.
            return AUTHENTICATION_TYPE.SERVICE_MANAGEMENT_SERVICE;
        }
    }
}
