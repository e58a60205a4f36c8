namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// Kinds of system notification.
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
