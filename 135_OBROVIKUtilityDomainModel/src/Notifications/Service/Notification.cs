using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Notifications;

namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// A notification shown to users. The category is fixed when it is created.
    /// </summary>
    [DataContract(Name = "notification")]
    public class Notification
    {
        public Notification(NotificationCategory category)
        {
            Category = category;
        }

        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "category")]
        public NotificationCategory Category { get; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Values for the placeholders of <see cref="Message"/>; each is a resource key or a
        /// plain value.
        /// </summary>
        [DataMember(Name = "messageArgs")]
        public MessageArg[] MessageArgs { get; set; }

        [DataMember(Name = "importance")]
        public NotificationImportance Importance { get; set; }

        [DataMember(Name = "isReaden")]
        public bool IsReaden { get; set; }

        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }
    }
}
