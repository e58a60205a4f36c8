using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.User
{
    /// <summary>
    /// A user notification to create: it goes to the inbox of every user.
    /// </summary>
    [DataContract(Name = "createUserNotificationRequest")]
    public class CreateUserNotificationRequest
    {
        [DataMember(Name = "subject")]
        public string Subject { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "importance")]
        public NotificationImportance Importance { get; set; }
    }
}
