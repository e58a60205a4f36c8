namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// NotificationSearchColumn values used across the services and workers.
    /// </summary>
    public enum NotificationSearchColumn
    {
        Username,
        Name,
    }
}
