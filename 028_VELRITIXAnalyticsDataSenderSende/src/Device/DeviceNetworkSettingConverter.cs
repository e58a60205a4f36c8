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
    internal class DeviceNetworkSettingConverter : BaseDataModelConverter<DeviceNetworkSettingsMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceNetworkSettingConverter" /> class.
        /// </summary>
        public DeviceNetworkSettingConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.HyperSDKDeviceNetworkSettingsMaintenance)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(DeviceNetworkSettingsMaintenanceInformation dataModel)
        {
            // Produces a single event with the network settings group's changed count. The
            // category and action match the other settings converters, so the label must stay
            // distinct.
            yield return EventModel.Create(EventCategory.DeviceSettings, EventAction.Maintenance, EventLabel.DeviceNetworkSettingsGroupChangedCount, dataModel.ChangedCount);
        }
    }
}
