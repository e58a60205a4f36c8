namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// Mode switching choices of remote service.
    /// </summary>
    public enum ConnectionModeType
    {
        Manage,
        Monitor,
        // Members 107's worker names; the device's connect modes are Manage and Monitor only.
        Automatic,
        Manual
    }
}
