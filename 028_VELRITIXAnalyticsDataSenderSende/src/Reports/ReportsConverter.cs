/*
 * Converts a reports maintenance model into analytics events under the ReportsMaintenance category
 * and ReportCreated action. One event carries the generated report count, then each selected file
 * format and each selected template yields one value-less event whose label is that element, so
 * two formats and one template produce four events in total. Events are produced only as the
 * caller iterates.
 */
using System.Collections.Generic;
using VELRITIX.Analytics.DataModel.Polling;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataModel.Reports;
using VELRITIX.Analytics.DataModel.Reports.Chunks;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Reports
{
    /// <summary>
    /// Reports maintenance information data model converter for Google Analytics
    /// </summary>
    /// <seealso cref="BaseDataModelConverter{ReportsMaitenanceInformation}" />
    internal class ReportsConverter : BaseDataModelConverter<ReportsMaitenanceInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsConverter"/> class.
        /// </summary>
        public ReportsConverter() : base(DataModelType.ReportsMaintenance)
        {
        }

        /// <summary>
        /// Converts to event model internally.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        /// <returns>
        /// Collection of Google Analytics event models
        /// </returns>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(ReportsMaitenanceInformation dataModel)
        {
            // The count is converted to long before it is used as the event value.
            yield return EventModel.Create
                (
                    eventCategory: EventCategory.ReportsMaintenance,
                    eventAction: EventAction.ReportCreated,
                    eventLabel: EventLabel.ReportGeneratedCount,
                    value: (long)dataModel.ReportGeneratedCount
                );

            // A format that appears twice is sent as two events; nothing here merges duplicates.
            foreach (var fileFormatSelected in dataModel.FileFormatSelected)
            {
                // No value is passed, so only the label identifies the chosen format.
                yield return EventModel.Create
                    (
                        eventCategory: EventCategory.ReportsMaintenance,
                        eventAction: EventAction.ReportCreated,
                        eventLabel: fileFormatSelected
                    );
            }

            // Templates follow formats, so their events always come last in the sequence.
            foreach (var selectedTemplate in dataModel.SelectedTemplates)
            {
                yield return EventModel.Create
                   (
                       eventCategory: EventCategory.ReportsMaintenance,
                       eventAction: EventAction.ReportCreated,
                       eventLabel: selectedTemplate
                   );
            }
        }
    }
}
