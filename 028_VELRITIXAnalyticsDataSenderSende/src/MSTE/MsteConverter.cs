/*
 * Turns an MSTE maintenance record into one analytics event that carries its download count, with
 * the converter tied to the MSTE maintenance model type through the base constructor.
 */
using System.Collections.Generic;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using VELRITIX.Analytics.DataModel.Mste;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.MSTE
{
    internal class MsteConverter : BaseDataModelConverter<MsteMaintenanceInformation>
    {
        public MsteConverter() : base(DataModelType.MsteMaintenance)
        {
        }

        protected override IEnumerable<EventModel> ConvertToEventModelInternal(MsteMaintenanceInformation dataModel)
        {
            // This event uses the same category and action as the map-view events, so only its
            // label tells it apart.
            yield return EventModel.Create(EventCategory.ExternalReport, EventAction.MapView, EventLabel.MsteNumberOfDownload, dataModel.CountOfDownload);
        }
    }
}
