namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Maintenance;

/// <summary>
/// Asks the device's SOAP services whether registration is supported and whether remote
/// maintenance is on.
/// </summary>
internal class SoapStatusController : DeviceBase
{
    private readonly WsdlMaintenanceStrategy strategy;

    public SoapStatusController(RegistrationDevice registrationDevice, MaintenanceService maintenanceService, DeviceSettingService deviceSettingService, bool useSecureChannel)
        : base(registrationDevice)
    {
        this.strategy = new WsdlMaintenanceStrategy(registrationDevice, maintenanceService, deviceSettingService, useSecureChannel);
    }

    public bool IsWsdlSupported() => this.strategy.IsRegistrationSupported();

    /// <summary>
    /// Switches remote maintenance on if needed; true when the device then reports it as on.
    /// </summary>
    public bool IsMaintenanceEnabled() => this.strategy.TryEnableMaintenanceMode();
}
