using System;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// The requested notification does not exist or is not visible to the asking user.
    /// </summary>
    public class NotificationNotFoundException : Exception
    {
        public NotificationNotFoundException()
            : base("Notification not found.")
        {
        }
    }
}
