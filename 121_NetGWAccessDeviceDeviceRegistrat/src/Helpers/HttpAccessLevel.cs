namespace NetGW.AccessDevice.DeviceRegistration.Helpers
{
    /// <summary>
    /// Access level the device's web interface grants after a sign-in attempt.
    /// </summary>
    public enum HttpAccessLevel
    {
        Unknown,
        NonAuthorized,
        User,
        Administrator,
    }
}
