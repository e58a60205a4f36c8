/*
 * Abstract base that keeps the RegistrationDevice passed to its constructor in a protected field
 * for subclasses.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceRegistration.Models;

internal abstract class DeviceBase
{
    protected readonly RegistrationDevice device;

    protected DeviceBase(RegistrationDevice registrationDevice) => this.device = registrationDevice;
}
