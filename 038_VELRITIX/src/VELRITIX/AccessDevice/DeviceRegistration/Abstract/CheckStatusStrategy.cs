/*
 * Base for status strategies: each subclass reads the given device's registration state through
 * GetStatus.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

using DeviceRegistration.Models;

abstract class CheckStatusStrategy
{
    protected readonly RegistrationDevice Device;

    public abstract RegistrationStatus GetStatus();

    protected CheckStatusStrategy(RegistrationDevice device)
    {
        Device = device;
    }
}
