/*
 * Exception that carries a DeviceRegistrationError code beside its message, exposed through Error;
 * constructors without a message build one from the code's name, and the overloads taking an inner
 * exception keep the original cause.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Exceptions;

using VELRITIX.AccessDevice.DeviceRegistration.Models;

public class DeviceRegistrationException : Exception
{
    private readonly DeviceRegistrationError error;

    /// <summary>
    /// For example, Http_UnknownError gives "Registration failed due to the 'Http_UnknownError'
    /// reason."
    /// </summary>
    public DeviceRegistrationException(DeviceRegistrationError error)
        : this(error, $"Registration failed due to the '{error}' reason.")
    {
    }

    public DeviceRegistrationException(DeviceRegistrationError error, string message)
        : base(message)
    {
        this.error = error;
    }

    public DeviceRegistrationException(DeviceRegistrationError error, Exception inner)
        : this(error, $"Registration failed due to the '{error}' reason.", inner)
    {
    }

    public DeviceRegistrationException(DeviceRegistrationError error, string message, Exception inner)
        : base(message, inner)
    {
        this.error = error;
    }

    public DeviceRegistrationError Error => this.error;
}
