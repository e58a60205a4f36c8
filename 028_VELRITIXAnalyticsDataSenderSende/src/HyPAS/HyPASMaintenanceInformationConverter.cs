namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.HyPAS
{
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
    using VELRITIX.Analytics.DataModel.HyPAS;

    using System.Collections.Generic;

    /// <summary>
    /// Contains logic for transforming data model to event model.
    /// </summary>
    internal class HyPASMaintenanceInformationConverter : BaseDataModelConverter<HyPASMaintenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HyPASMaintenanceInformationConverter" /> class.
        /// </summary>
        public HyPASMaintenanceInformationConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.HyperSDKHyPASMaintenance)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(HyPASMaintenanceInformation dataModel)
        {
            // Emits the four platform counters as separate events in a fixed order: installations,
            // activations, combined install-and-activate, deactivations. All share the HyPAS
            // category and Maintenance action, so only the label tells them apart; a new counter
            // needs its own label or it merges with an existing one downstream.
            yield return EventModel.Create(EventCategory.HyPAS, EventAction.Maintenance, EventLabel.HyPASStatistics_InstallationCount, dataModel.InstallationCount);
            // Activation count is sent as its own event, separate from the combined
            // install-and-activate figure below.
            yield return EventModel.Create(EventCategory.HyPAS, EventAction.Maintenance, EventLabel.HyPASStatistics_ActivationCount, dataModel.ActivationCount);
            yield return EventModel.Create(EventCategory.HyPAS, EventAction.Maintenance, EventLabel.HyPASStatistics_InstallAndActivateCount, dataModel.InstallAndActivateCount);
            yield return EventModel.Create(EventCategory.HyPAS, EventAction.Maintenance, EventLabel.HyPASStatistics_DeactivationCount, dataModel.DeactivationCount);
        }
    }
}
