namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// Mode switching choices of remote service.
    /// </summary>
    public enum ConnectionModeType
    {
        Manage,
        Monitor
    }
}
