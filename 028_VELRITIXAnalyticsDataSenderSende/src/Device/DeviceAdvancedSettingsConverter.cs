namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Device
{
    using System.Linq;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
    using VELRITIX.Analytics.DataModel.Device;
    using System.Collections.Generic;

    /// <summary>
    /// Contains logic for transforming data model to event model.
    /// </summary>
    internal class DeviceAdvancedSettingsConverter:BaseDataModelConverter<DeviceAdvancedSettingsMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceAdvancedSettingsConverter" /> class.
        /// </summary>
        public DeviceAdvancedSettingsConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.HyperSDKDeviceAdvancedSettingsMaintenance)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(DeviceAdvancedSettingsMaintenanceInformation dataModel)
        {
            // The changed count is emitted even when no property names follow, so a zero count
            // still produces one event.
            yield return EventModel.Create(EventCategory.DeviceSettings, EventAction.Maintenance, EventLabel.ChangedCount, dataModel.ChangedCount);

            // A null or empty property list adds no events. Only the count above is sent.
            if (dataModel.ChangedProperties != null && dataModel.ChangedProperties.Any())
            {
                foreach (var changedPropertyValue in dataModel.ChangedProperties)
                {
                    // Each changed property becomes a label-only event whose label is the
                    // property's ToString() text and which carries no value. Renaming the
                    // property's members therefore changes the labels that reach analytics.
                    yield return EventModel.Create(EventCategory.DeviceSettings, EventAction.Maintenance, changedPropertyValue.ToString());
                }
            }
        }
    }
}
