namespace VELRITIX.AccessDevice.DeviceRegistration.Models;

/// <summary>
/// Access level the device's web interface grants after a sign-in attempt.
/// </summary>
public enum AccessLevel
{
    Unknown,
    NonAuthorized,
    User,
    Administrator,
}
