/*
 * Builds the two SOAP service clients used to talk to a device, points each at the caller's
 * address and timeout, and returns it behind its interface. Both getters share ConfigureService,
 * so a new client type needs only the same construct, configure and return steps.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;

namespace Common
{
    internal sealed class ServiceClientFactory : IServiceFactory
    {
        public IHypasApplicationManagementService GetHypasApplicationManagementService(string Address, int Timeout)
        {
            var hypasApplicationManagementService = new HypasApplicationManagementService();

            ConfigureService(hypasApplicationManagementService, Address, Timeout);

            return hypasApplicationManagementService;
        }

        public IAuthenticationAuthorizationService GetAuthenticationAuthorizationService(string Address, int Timeout)
        {
            var authenticationAuthorizationService = new AuthenticationAuthorizationService();

            ConfigureService(authenticationAuthorizationService, Address, Timeout);

            return authenticationAuthorizationService;
        }

        private void ConfigureService(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapClientService soapClientService, string Address, int Timeout)
        {
            soapClientService.Url = soapClientService.Url.Replace("http://127.0.0.1:9090", Address);
            soapClientService.Timeout = Timeout;
        }
    }
}
