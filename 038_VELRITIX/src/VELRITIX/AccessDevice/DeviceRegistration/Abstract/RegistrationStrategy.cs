/*
 * Base for registration strategies, holding the registration options and target device given at
 * construction; subclasses implement Register and Unregister against them.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

using DeviceRegistration.Models;
using DeviceRegistration.Models.Options;

abstract class RegistrationStrategy : IRegistrationStrategy
{
    protected readonly RegistrationOptions Options;
    protected readonly RegistrationDevice Device;

    public abstract void Register();
    public abstract void Unregister();

    protected RegistrationStrategy(RegistrationOptions options, RegistrationDevice device)
    {
        Options = options;
        Device = device;
    }
}
