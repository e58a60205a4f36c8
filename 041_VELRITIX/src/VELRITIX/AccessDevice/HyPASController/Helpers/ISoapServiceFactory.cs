using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

namespace VELRITIX.AccessDevice.HyPASController.Helpers
{
    /// <summary>
    /// Factory contract for creating MFP SOAP service client instances.
    /// </summary>
    internal interface ISoapServiceFactory
    {
        /// <summary>
        /// Creates a new <see cref="IHypasApplicationManagementService"/> proxy.
        /// </summary>
        /// <param name="uri">Base URI of the HyPAS application management SOAP endpoint.</param>
        /// <param name="timeout">Timeout for the service calls.</param>
        /// <returns>A service proxy ready to accept calls.</returns>
        IHypasApplicationManagementService CreateHyPASManagementService(string uri, int timeout);

        /// <summary>
        /// Creates a new <see cref="IAuthenticationAuthorizationService"/> proxy.
        /// </summary>
        /// <param name="uri">Base URI of the authentication/authorization SOAP endpoint.</param>
        /// <param name="timeout">Timeout for the service calls.</param>
        /// <returns>A service proxy ready to accept calls.</returns>
        IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(string uri, int timeout);
    }
}
