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
    internal class DeviceDefaultSettingsConverter:BaseDataModelConverter<DeviceDefaultSettingsMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceDefaultSettingsConverter" /> class.
        /// </summary>
        public DeviceDefaultSettingsConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.HyperSDKDeviceDefaultSettingsMaintenance)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(DeviceDefaultSettingsMaintenanceInformation dataModel)
        {
            // Produces exactly one event per model. It shares the DeviceSettings category with the
            // network and system converters, so the label alone distinguishes the default group's
            // changed count.
            yield return EventModel.Create(EventCategory.DeviceSettings, EventAction.Maintenance, EventLabel.DeviceDefaultsGroupChangedCount, dataModel.ChangedCount);
        }
    }
}
