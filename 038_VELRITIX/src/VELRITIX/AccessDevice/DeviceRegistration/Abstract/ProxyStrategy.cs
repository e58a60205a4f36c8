/*
 * Base for proxy strategies that pair a device with the proxy settings to apply; subclasses define
 * how SetProxy writes them.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

using DeviceRegistration.Models;
using DeviceRegistration.Models.Options;

abstract class ProxyStrategy : IProxyStrategy
{
    protected readonly RegistrationDevice Device;
    protected readonly RegistrationProxy Proxy;

    public abstract void SetProxy();

    protected ProxyStrategy(RegistrationDevice device, RegistrationProxy proxy)
    {
        Device = device;
        Proxy = proxy;
    }
}
