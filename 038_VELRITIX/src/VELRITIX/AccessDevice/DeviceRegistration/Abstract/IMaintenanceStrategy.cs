/*
 * Contract for checking registration support and switching a device into maintenance mode.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

interface IMaintenanceStrategy
{
    bool IsRegistrationSupported();

    bool TryEnableMaintenanceMode();
}
