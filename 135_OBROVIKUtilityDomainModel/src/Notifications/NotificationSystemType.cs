namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// NotificationSystemType values used across the services and workers.
    /// </summary>
    public enum NotificationSystemType
    {
        SUCCESS,
        SCEP_CONNECTION_FAIL,
        SCEPServerConnectionError,
        NotifyScepValidationFailed,
        LicenseStatusUpdate,
    }
}
