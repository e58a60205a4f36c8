/*
 * Analytics payload tagged DataModelType.Notifications, holding a count of created templates and a
 * map from trigger event type to a list of ints. It also has a public field, not a property, that
 * maps notification types to int values.
 */
using System.Collections.Generic;
using VELRITIX.Analytics.DataCollector.Models.Enum;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class NotificationsInformation : CollectorInfo
    {
        public Dictionary<NotificationType, int> NotificationTypesCreated;

        public NotificationsInformation() : base(DataModelType.Notifications)
        {
        }

        public int CreatedTemplatesCount { get; set; }

        public Dictionary<TriggerEventType, List<int>> TriggerEventAndAlertType { get; set; }
    }
}
