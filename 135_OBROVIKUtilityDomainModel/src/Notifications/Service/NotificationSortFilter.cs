/*
 * Names the sort column as a free string, unlike the enum used for search, and sets the sort
 * direction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Notification sort filter.
    /// </summary>
    [DataContract(Name = "notificationSortFilter")]
    public class NotificationSortFilter
    {
        [DataMember(Name = "column")]
        public string Column { get; set; }

        [DataMember(Name = "isDescending")]
        public bool IsDescending { get; set; }
    }
}
