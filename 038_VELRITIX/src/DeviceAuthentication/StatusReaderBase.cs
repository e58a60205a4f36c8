/*
 * Abstract base for status readers: keeps the RegistrationDevice for subclasses, which implement
 * GetStatus to report its RegistrationStatus.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceRegistration.Models;

internal abstract class StatusReaderBase
{
    protected readonly RegistrationDevice device;

    protected StatusReaderBase(RegistrationDevice registrationDevice) => this.device = registrationDevice;

    public abstract RegistrationStatus GetStatus();
}
