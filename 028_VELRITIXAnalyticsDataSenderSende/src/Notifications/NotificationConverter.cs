/*
 * Turns a notification maintenance model into a lazily enumerated sequence of analytics events,
 * every one under the NotificationTemplates category and NotificationTemplatesCreated action. The
 * total template count comes first, then the trigger entries, then the notification-type entries,
 * each in the order its collection enumerates. Nothing runs until the caller iterates, so the
 * model is read at that point and not when the method is called.
 */
using VELRITIX.Analytics.DataModel.Notification;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Notifications
{
    /// <summary>
    /// Notifications information data model converter for Google Analytics
    /// </summary>
    internal class NotificationConverter : BaseDataModelConverter<NotificationMaitenanceInformation>
    {
        /// <summary>
        /// The model type passed to the base constructor is the only setup; the converter holds no
        /// state of its own.
        /// </summary>
        public NotificationConverter() : base(DataModelType.NotificationsMaintenance)
        {

        }

        /// <summary>
        /// Converts to event model internally.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>
        /// Collection of Google Analytics event models
        /// </returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(NotificationMaitenanceInformation dataModel)
        {
            // The template count is converted to long before it becomes the event value.
            yield return EventModel.Create
               (
                   eventCategory: EventCategory.NotificationTemplates,
                   eventAction: EventAction.NotificationTemplatesCreated,
                   eventLabel: EventLabel.TotalTemplatesCreated,
                   value: (long)dataModel.CreatedTemplatesCount
                 );

            // Each trigger entry yields either one event or one per element of its value, so an
            // entry with three elements gives three events and an empty one gives one.
            foreach (var trigger in dataModel.TriggerEventAndAlertType)
            {
                if (trigger.Value.Any() == false)
                {
                    // An empty entry is still reported, as a value-less event labelled with its
                    // key.
                    yield return
                        EventModel.Create
                            (
                                eventCategory: EventCategory.NotificationTemplates,
                                eventAction: EventAction.NotificationTemplatesCreated,
                                eventLabel: trigger.Key
                            );
                }
                else
                {
                    // Every element becomes the value of its own event, and all of them share the
                    // entry's key as label.
                    foreach (var triggerEventsAndAlertsType in trigger.Value)
                    {
                        yield return
                        EventModel.Create
                            (
                                eventCategory: EventCategory.NotificationTemplates,
                                eventAction: EventAction.NotificationTemplatesCreated,
                                eventLabel: trigger.Key,
                                value: triggerEventsAndAlertsType
                        );
                    }
                }
            }

            // Each notification-type entry gives exactly one event, with its key as label and its
            // value as the event value.
            foreach (var notificationTypesCreated in dataModel.NotificationTypesCreated)
            {
                yield return
                    EventModel.Create
                        (
                            eventCategory: EventCategory.NotificationTemplates,
                            eventAction: EventAction.NotificationTemplatesCreated,
                            eventLabel: notificationTypesCreated.Key,
                            value: notificationTypesCreated.Value
                    );
            }
        }
    }
}
