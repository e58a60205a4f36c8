namespace VELRITIX.AccessDevice.DeviceRegistration.Abstract;

using DeviceRegistration.Models;
using DeviceRegistration.Models.Options;

/// <summary>
/// Registers or unregisters one device on the remote maintenance server.
/// </summary>
public interface IDeviceRegistrationController
{
    /// <summary>
    /// Registration status read when the controller was created and after each operation.
    /// </summary>
    RegistrationStatus Status { get; }

    void Register(RegistrationOptions options);

    void Unregister(RegistrationOptions options);

    void Logout();
}
