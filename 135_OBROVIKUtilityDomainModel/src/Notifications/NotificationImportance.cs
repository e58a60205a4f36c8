namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// How important a notification is.
    /// </summary>
    public enum NotificationImportance
    {
        Important,
        High,
        Info,
        HIGH,
        System,
        Medium,
        // Members the callers use.
        Critical,
        Unknown,
    }
}
