using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;

namespace OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models
{
    /// <summary>
    /// One Google Analytics event: category, action, label and an optional whole-number value.
    /// </summary>
    public class EventModel
    {
        private EventModel()
        {
        }

        public string Category { get; private set; }

        public string Action { get; private set; }

        public string Label { get; private set; }

        /// <summary>
        /// The event value; null sends the event without one.
        /// </summary>
        public long? Value { get; private set; }

        /// <summary>
        /// Creates an event whose label is the name of <paramref name="eventLabel"/>.
        /// </summary>
        public static EventModel Create(EventCategory eventCategory, EventAction eventAction, EventLabel eventLabel, long? value = null)
        {
            return Create(eventCategory, eventAction, eventLabel.ToString(), value);
        }

        /// <summary>
        /// Creates an event with a free-text label.
        /// </summary>
        public static EventModel Create(EventCategory eventCategory, EventAction eventAction, string eventLabel, long? value = null)
        {
            return new EventModel
            {
                Category = eventCategory.ToString(),
                Action = eventAction.ToString(),
                Label = eventLabel,
                Value = value
            };
        }
    }
}
