namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// NotificationImportance values used across the services and workers.
    /// </summary>
    public enum NotificationImportance
    {
        Important,
        High,
        Info,
        HIGH,
        System,
        Medium,
    }
}
