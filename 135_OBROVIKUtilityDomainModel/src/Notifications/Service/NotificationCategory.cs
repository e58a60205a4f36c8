namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// NotificationCategory values used across the services and workers.
    /// </summary>
    public enum NotificationCategory
    {
        System,
        User,
        Device,
        All,
        Test,
        DeviceEvents,
        SystemEvents,
        UserEvents,
        None,
    }
}
