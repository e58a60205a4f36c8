/*
 * Exposes starting and stopping registration as Start and Stop. Both forward, to Register and
 * Unregister, on a single WsdlRegistrationStrategy that the constructor builds from the options,
 * the device and the maintenance service, so the two calls share that strategy instance.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Registration;

/// <summary>
/// Starts or stops the registration through the device's maintenance service.
/// </summary>
internal class RegistrationHandler : DeviceBase
{
    private readonly WsdlRegistrationStrategy strategy;

    public RegistrationHandler(RegistrationOptions options, RegistrationDevice registrationDevice, MaintenanceService maintenanceService)
        : base(registrationDevice)
    {
        this.strategy = new WsdlRegistrationStrategy(options, registrationDevice, maintenanceService);
    }

    public void Start() => this.strategy.Register();

    public void Stop() => this.strategy.Unregister();
}
