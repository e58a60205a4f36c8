namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

using DeviceRegistration.Exceptions;
using DeviceRegistration.Models;
using DeviceRegistration.Registration;

/// <summary>
/// Base of the registration controllers; GetController picks the SOAP controller and falls back
/// to the web interface (HTTP) one for devices that do not support registration over SOAP.
/// </summary>
public abstract class DeviceRegistrationController
{
    protected DeviceRegistrationController(RegistrationDevice device)
    {
        Device = device;
    }

    protected RegistrationDevice Device { get; }

    public RegistrationStatus Status { get; protected set; }

    public static IDeviceRegistrationController GetController(RegistrationDevice device)
    {
        try
        {
            return new WsdlRegistrationController(device);
        }
        catch (DeviceRegistrationException e) when (e.Error == DeviceRegistrationError.Wsdl_NotSupported)
        {
            return new HttpRegistrationController(device);
        }
    }
}
