/*
 * Copies the fields that every notification returns from a Notification into a plain response
 * object. Unlike the data contracts, it carries no serialization attributes, so its property names
 * are used as they stand.
 */
using System;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// The fields of a notification that every kind of notification returns to the client.
    /// </summary>
    public class NotificationResponse
    {
        /// <summary>
        /// Reads n without a null check, so a null argument throws a NullReferenceException.
        /// </summary>
        public NotificationResponse(Notification n)
        {
            Id = n.Id;
            Category = n.Category;
            Title = n.Title;
            Message = n.Message;
            MessageArgs = n.MessageArgs;
            Importance = n.Importance;
            IsReaden = n.IsReaden;
            Timestamp = n.Timestamp;
        }

        public int Id { get; set; }
        public NotificationCategory Category { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public MessageArg[] MessageArgs { get; set; }
        public NotificationImportance Importance { get; set; }
        public bool IsReaden { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
