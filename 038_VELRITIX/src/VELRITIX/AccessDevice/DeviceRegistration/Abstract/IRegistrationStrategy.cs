/*
 * Contract for strategies that register a device or undo its registration.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

interface IRegistrationStrategy
{
    void Register();
    void Unregister();
}
