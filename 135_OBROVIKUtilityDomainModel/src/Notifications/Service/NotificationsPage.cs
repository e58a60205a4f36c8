namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// NotificationsPage.
    /// </summary>
    public class NotificationsPage
    {
    }
}
