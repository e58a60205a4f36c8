namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// NotificationPageFilter.
    /// </summary>
    public class NotificationPageFilter
    {
    }
}
