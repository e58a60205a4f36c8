namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.DocumentBox
{
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
    using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
    using System.Collections.Generic;
    using VELRITIX.Analytics.DataModel.DocumentBox;

    /// <summary>
    /// Contains logic for transforming data model to event model.
    /// </summary>
    internal class DocumentBoxConverter : BaseDataModelConverter<DocumentBoxMaitenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentBoxConverter" /> class.
        /// </summary>
        public DocumentBoxConverter()
            : base(OBROVIK.Analytics.DataModel.DataModelType.DocumentBox)
        {
        }

        /// <summary>
        /// Converts to event model internal.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>list of events models</returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(DocumentBoxMaitenanceInformation dataModel)
        {
            // The used count is always emitted first, even when there are no preference chunks.
            yield return EventModel.Create(EventCategory.DocumentBox, EventAction.Maintenance, EventLabel.DocumentBoxStatistics_DocumentBoxUsedCount, dataModel.DocumentBoxUsedCount);

            // Preferences is enumerated without a null check, unlike the changed properties in the
            // advanced settings converter. Each chunk becomes its own event under the same
            // Preferences label, so chunk order is the only thing that tells them apart.
            foreach (var preferenceChunk in dataModel.Preferences)
            {
                // The chunk is cast to long so it can travel as the event's numeric value.
                yield return EventModel.Create(EventCategory.DocumentBox, EventAction.Maintenance, EventLabel.Preferences, (long)preferenceChunk);
            }
        }
    }
}
