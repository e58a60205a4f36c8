namespace VELRITIX.AccessDevice.DeviceRegistration.Models;

/// <summary>
/// Registration state of a device on the remote maintenance server.
/// </summary>
public enum RegistrationStatus
{
    Unknown,
    NotRegistered,
    Registered,

    /// <summary>
    /// Registration is established; same value as Registered.
    /// </summary>
    Enabled = Registered,
}
