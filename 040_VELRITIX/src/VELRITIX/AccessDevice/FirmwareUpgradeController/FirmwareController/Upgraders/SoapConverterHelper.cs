/*
 * Maps the authentication status a device reports to the authentication type a login request
 * carries, for use by LoginSystem.
 */
using AUTHENTICATION_STATUS_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.AUTHENTICATION_STATUS_TYPE;
using AUTHENTICATION_TYPE =
    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.AUTHENTICATION_TYPE;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public sealed class SoapConverterHelper
    {
        /// <summary>
        /// Only the external-server status yields the external type. Not-configured,
        /// internal-database and any unlisted value all fall back to the internal database.
        /// </summary>
        public static AUTHENTICATION_TYPE ToAuthenticationType(AUTHENTICATION_STATUS_TYPE authenticationStatusType)
        {
            switch (authenticationStatusType)
            {
                case AUTHENTICATION_STATUS_TYPE.AUTHENTICATION_STATUS_NOT_CONFIGURED:
                case AUTHENTICATION_STATUS_TYPE.AUTHENTICATION_STATUS_CONFIGURED_FOR_INTERNAL_DATABASE:
                    return AUTHENTICATION_TYPE.AUTHENTICATION_TYPE_INTERNAL_DATABASE;

                case AUTHENTICATION_STATUS_TYPE.AUTHENTICATION_STATUS_CONFIGURED_FOR_EXTERNAL_AUTHENTCATION_SERVER:
                    return AUTHENTICATION_TYPE.AUTHENTICATION_TYPE_EXTERNAL_AUTHENTICATION_SERVER;

                default:
                    return AUTHENTICATION_TYPE.AUTHENTICATION_TYPE_INTERNAL_DATABASE;
            }
        }
    }
}
