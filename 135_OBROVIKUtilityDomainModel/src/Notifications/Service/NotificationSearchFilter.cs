/*
 * Pairs a search column, taken from an enum, with the text to search for.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Notification search filter.
    /// </summary>
    [DataContract(Name = "notificationSearchFilter")]
    public class NotificationSearchFilter
    {
        [DataMember(Name = "column")]
        public NotificationSearchColumn Column { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }
    }
}
