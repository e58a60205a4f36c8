/*
 * Wraps HttpProxyStrategy so that a caller holding a RegistrationDevice can push the proxy setting
 * with one Apply call. The constructor builds the strategy once from the device, the proxy and the
 * secure-channel flag.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Proxy;

/// <summary>
/// Writes the registration proxy through the device's web interface.
/// </summary>
internal class HttpProxyConfigurationManager : DeviceBase
{
    private readonly HttpProxyStrategy strategy;

    public HttpProxyConfigurationManager(RegistrationDevice registrationDevice, RegistrationProxy proxy, bool useSecureChannel)
        : base(registrationDevice)
    {
        this.strategy = new HttpProxyStrategy(registrationDevice, proxy, useSecureChannel);
    }

    public void Apply() => this.strategy.SetProxy();
}
