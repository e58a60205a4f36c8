/*
 * Records notification use as a created count per type name, a template count, and a list of alert
 * type integers per trigger event name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Notification
{
    [DataContract(Name = "notificationMaitenanceInformation")]
    public class NotificationMaitenanceInformation
    {
        /// <summary>
        /// A public field with no initializer, so unlike TriggerEventAndAlertType it stays null
        /// until assigned. DataMember still serializes fields.
        /// </summary>
        [DataMember(Name = "notificationTypesCreated")]
        public Dictionary<string, int> NotificationTypesCreated;

        [DataMember(Name = "createdTemplatesCount")]
        public int CreatedTemplatesCount { get; set; }

        [DataMember(Name = "triggerEventAndAlertType")]
        public Dictionary<string, List<int>> TriggerEventAndAlertType { get; set; } = new Dictionary<string, List<int>>();
    }
}
