/*
 * Adapts WsdlCheckStatusStrategy to the StatusReaderBase contract. The constructor builds the
 * strategy once from the device and the maintenance service, and GetStatus forwards each call to
 * it and returns whatever status it reports.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Status;

/// <summary>
/// Reads the registration status through the device's maintenance service.
/// </summary>
internal class HttpStatusController : StatusReaderBase
{
    private readonly WsdlCheckStatusStrategy strategy;

    public HttpStatusController(RegistrationDevice registrationDevice, MaintenanceService maintenanceService) : base(registrationDevice)
    {
        this.strategy = new WsdlCheckStatusStrategy(registrationDevice, maintenanceService);
    }

    public override RegistrationStatus GetStatus() => this.strategy.GetStatus();
}
