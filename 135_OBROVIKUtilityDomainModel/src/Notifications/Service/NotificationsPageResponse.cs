/*
 * Returns one page of notifications together with a total count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Notifications;

namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Notifications page response.
    /// </summary>
    [DataContract(Name = "notificationsPageResponse")]
    public class NotificationsPageResponse
    {
        /// <summary>
        /// The total counts all matching notifications, so it can exceed the number of items in
        /// this page.
        /// </summary>
        [DataMember(Name = "totalCount")]
        public int TotalCount { get; set; }

        [DataMember(Name = "notifications")]
        public IReadOnlyList<NotificationResponse> Notifications { get; set; }
    }
}
