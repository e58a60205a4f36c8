namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Device
{
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
    using VELRITIX.Analytics.DataModel.Device;
    using System.Collections.Generic;

    /// <summary>
    /// Contains logic for transforming data model to event model.
    /// </summary>
    internal class DeviceSystemSettingsConverter : BaseDataModelConverter<DeviceSystemSettingsMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSystemSettingsConverter" /> class.
        /// </summary>
        public DeviceSystemSettingsConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.HyperSDKDeviceSystemSettingsMaintenance)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(DeviceSystemSettingsMaintenanceInformation dataModel)
        {
            // Produces a single event with the system settings group's changed count. It uses the
            // same category and action as the default and network converters, so only the label
            // separates them.
            yield return EventModel.Create(EventCategory.DeviceSettings, EventAction.Maintenance, EventLabel.DeviceSystemSettingsGroupChangedCount, dataModel.ChangedCount);
        }
    }
}
