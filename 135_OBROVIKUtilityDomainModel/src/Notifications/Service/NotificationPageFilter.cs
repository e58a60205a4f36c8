/*
 * Gives a page number and the items per page as plain ints, both zero when absent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Notification page filter.
    /// </summary>
    [DataContract(Name = "notificationPageFilter")]
    public class NotificationPageFilter
    {
        [DataMember(Name = "number")]
        public int Number { get; set; }

        [DataMember(Name = "items")]
        public int Items { get; set; }
    }
}
