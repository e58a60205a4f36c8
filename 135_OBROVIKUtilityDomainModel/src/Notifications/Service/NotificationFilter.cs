/*
 * Groups the search, sort and page settings used to query notifications; each part is null when it
 * is absent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// Notification filter.
    /// </summary>
    [DataContract(Name = "notificationFilter")]
    public class NotificationFilter
    {
        [DataMember(Name = "search")]
        public NotificationSearchFilter Search { get; set; }

        [DataMember(Name = "sort")]
        public NotificationSortFilter Sort { get; set; }

        [DataMember(Name = "page")]
        public NotificationPageFilter Page { get; set; }
    }
}
