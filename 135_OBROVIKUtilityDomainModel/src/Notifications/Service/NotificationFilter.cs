namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// NotificationFilter.
    /// </summary>
    public class NotificationFilter
    {
    }
}
