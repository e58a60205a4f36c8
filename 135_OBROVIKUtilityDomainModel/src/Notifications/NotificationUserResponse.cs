/*
 * Extends the common response with the creator's user id and login taken from a UserNotification.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service.User;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// A user notification as returned to the client.
    /// </summary>
    public class NotificationUserResponse : NotificationResponse
    {
        public NotificationUserResponse(UserNotification n)
            : base(n)
        {
            CreatedByUserId = n.CreatedByUserId;
            CreatedByUserLogin = n.CreatedByUserLogin;
        }

        /// <summary>
        /// Nullable, so it is null when the source notification has no creator id.
        /// </summary>
        public int? CreatedByUserId { get; set; }
        public string CreatedByUserLogin { get; set; }
    }
}
