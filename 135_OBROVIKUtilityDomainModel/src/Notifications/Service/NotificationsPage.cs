using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service
{
    /// <summary>
    /// One page of notifications and the total count it was cut from.
    /// </summary>
    [DataContract(Name = "notificationsPage")]
    public class NotificationsPage<T> where T : Notification
    {
        public NotificationsPage(IEnumerable<T> notifications, int totalCount)
        {
            Notifications = notifications?.ToList() ?? new List<T>();
            TotalCount = totalCount;
        }

        [DataMember(Name = "notifications")]
        public IReadOnlyCollection<T> Notifications { get; }

        [DataMember(Name = "totalCount")]
        public int TotalCount { get; }
    }
}
