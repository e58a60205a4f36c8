namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Columns notifications can be searched by.
    /// </summary>
    public enum NotificationSearchColumn
    {
        Username,
        Name,
    }
}
