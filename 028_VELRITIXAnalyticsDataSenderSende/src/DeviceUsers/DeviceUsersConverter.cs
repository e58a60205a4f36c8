namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.DeviceUsers
{
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
    using VELRITIX.Analytics.DataModel.DeviceUsers;
    using System.Collections.Generic;

    /// <summary>
    /// Contains logic for transforming data model to event model.
    /// </summary>
    internal class DeviceUsersConverter:BaseDataModelConverter<DeviceUsersMaitenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUsersConverter" /> class.
        /// </summary>
        public DeviceUsersConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.DeviceUsers)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(DeviceUsersMaitenanceInformation dataModel)
        {
            // The used count is always emitted first, even when the user has no preference chunks.
            yield return EventModel.Create(EventCategory.DeviceUsers, EventAction.Maintenance, EventLabel.DeviceUsersStatistics_DeviceUsersUsedCount, dataModel.DeviceUsersUsedCount);

            // Preferences is enumerated without a null check. Each chunk becomes a separate event
            // under the Preferences label, in collection order.
            foreach (var preferenceChunk in dataModel.Preferences)
            {
                // The chunk is cast to long for the event's numeric value.
                yield return EventModel.Create(EventCategory.DeviceUsers, EventAction.Maintenance, EventLabel.Preferences, (long)preferenceChunk);
            }
        }
    }
}
