/*
 * Carries whether an HTTP authentication went over SSL.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Models;

class HttpAuthenticationResult(bool wasSslUsed)
{
    public bool WasSslUsed { get; private set; } = wasSslUsed;
}
