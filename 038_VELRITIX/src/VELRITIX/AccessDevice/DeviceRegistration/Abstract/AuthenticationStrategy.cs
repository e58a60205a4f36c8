/*
 * Base for authentication strategies, holding the registration device that subclasses act on.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

using DeviceRegistration.Models;

abstract class AuthenticationStrategy
{
    protected readonly RegistrationDevice Device;

    protected AuthenticationStrategy(RegistrationDevice device)
    {
        Device = device;
    }
}
