namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Device
{
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
    using VELRITIX.Analytics.DataModel.Device;
    using System.Collections.Generic;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;

    /// <summary>
    /// Contains logic for transforming data model to event model.
    /// </summary>
    internal class DeviceMaintenanceInformationConverter:BaseDataModelConverter<DeviceMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceMaintenanceInformationConverter" /> class.
        /// </summary>
        public DeviceMaintenanceInformationConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.HyperSDKDeviceMaintenance)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(DeviceMaintenanceInformation dataModel)
        {
            // The total is sent under the TotalCount label, while per-model counts below use the
            // model name as the label. A model whose name equals that label's text would be
            // indistinguishable from the total.
            yield return EventModel.Create(EventCategory.Devices, EventAction.Maintenance, EventLabel.TotalCount, dataModel.TotalDevicesCount);

            // DeviceModelsInformation is enumerated without a null check. An empty list yields
            // only the total.
            foreach (var deviceModelInformation in dataModel.DeviceModelsInformation)
            {
                // Emits one event per entry with label = ModelName and value = Count. For example,
                // entries ("A", 3) and ("B", 2) produce two events, and a duplicate model name
                // produces two events with the same label.
                yield return EventModel.Create(EventCategory.Devices, EventAction.Maintenance, deviceModelInformation.ModelName, deviceModelInformation.Count);
            }
        }
    }
}
