/*
 * Pairs a RegistrationDevice with one WsdlProxyStrategy, built in the constructor from the proxy
 * and the device setting service. Apply forwards to that strategy's SetProxy, so each Apply call
 * runs SetProxy again on the same strategy instance.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Proxy;

/// <summary>
/// Writes the registration proxy through the device's SOAP setting service.
/// </summary>
internal class ProxyConfigurationManager : DeviceBase
{
    private readonly WsdlProxyStrategy strategy;

    public ProxyConfigurationManager(RegistrationDevice registrationDevice, RegistrationProxy proxy, DeviceSettingService deviceSettingService)
        : base(registrationDevice)
    {
        this.strategy = new WsdlProxyStrategy(registrationDevice, proxy, deviceSettingService);
    }

    public void Apply() => this.strategy.SetProxy();
}
