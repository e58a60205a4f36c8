using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.User
{
    /// <summary>
    /// Notifications to remove from the user's inbox.
    /// </summary>
    [DataContract(Name = "deleteUserNotificationRequest")]
    public class DeleteUserNotificationRequest
    {
        [DataMember(Name = "notificationIds")]
        public int[] NotificationIds { get; set; }
    }
}
