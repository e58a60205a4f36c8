namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Notification.
    /// </summary>
    public class Notification
    {
    }
}
