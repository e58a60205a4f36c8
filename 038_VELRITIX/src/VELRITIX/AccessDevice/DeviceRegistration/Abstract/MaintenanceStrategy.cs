/*
 * Base for maintenance strategies, keeping the device and an SSL flag set at construction so
 * subclasses can check registration support and enable maintenance mode.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

using DeviceRegistration.Models;

abstract class MaintenanceStrategy : IMaintenanceStrategy
{
    protected readonly RegistrationDevice Device;
    protected readonly bool _ssl;

    public abstract bool IsRegistrationSupported();
    public abstract bool TryEnableMaintenanceMode();

    protected MaintenanceStrategy(RegistrationDevice device, bool ssl)
    {
        Device = device;
        _ssl = ssl;
    }
}
