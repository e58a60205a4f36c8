/*
 * Builds the SOAP clients for HyPAS application management and for authentication, pointing each
 * at the given device address and timeout.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

namespace VELRITIX.AccessDevice.HyPASController.Helpers;

internal sealed class SoapServiceFactory : ISoapServiceFactory
{
    public IHypasApplicationManagementService CreateHyPASManagementService(string uri, int timeout)
    {
        var service = new HypasApplicationManagementService();
        Setup(service, uri, timeout);
        return service;
    }

    public IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(string uri, int timeout)
    {
        var service = new AuthenticationAuthorizationService();
        Setup(service, uri, timeout);
        return service;
    }

    private void Setup(SoapClientService service, string uri, int timeout)
    {
        // Only the built-in local host-and-port prefix of the default Url is swapped for uri,
        // keeping the service path; a Url lacking that prefix is left unchanged.
        service.Url = service.Url.Replace("http://127.0.0.1:9090", uri);
        service.Timeout = timeout;
    }
}
