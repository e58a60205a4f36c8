/*
 * Pairs a SOAP login response with whether SSL was used, so callers can read the token and build
 * service URLs.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Models;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

class WsdlAuthenticationResult(login_systemResponse response, bool wasSslUsed)
{
    public login_systemResponse Response { get; } = response;
    public bool WasSslUsed { get; } = wasSslUsed;
}
