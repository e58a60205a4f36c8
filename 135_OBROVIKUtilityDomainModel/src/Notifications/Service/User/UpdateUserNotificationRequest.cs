using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.User
{
    /// <summary>
    /// Marks notifications of the user's inbox read or unread and/or gives them another
    /// importance; what is null stays.
    /// </summary>
    [DataContract(Name = "updateUserNotificationRequest")]
    public class UpdateUserNotificationRequest
    {
        [DataMember(Name = "notificationIds")]
        public int[] NotificationIds { get; set; }

        [DataMember(Name = "read")]
        public bool? Read { get; set; }

        [DataMember(Name = "importance")]
        public NotificationImportance? Importance { get; set; }
    }
}
