namespace VELRITIX.AccessDevice.DeviceRegistration.Models;

/// <summary>
/// How a sign-in to the device's web interface is attempted: without login, as a local user or
/// as a network user.
/// </summary>
public enum LoginType
{
    Off,
    Local,
    Network,
}
