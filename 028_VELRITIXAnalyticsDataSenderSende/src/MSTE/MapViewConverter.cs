/*
 * Turns a map-view maintenance record into three analytics events. The constructor passes the
 * model type to the base converter, and the override yields one event for each count in the
 * record.
 */
using System.Collections.Generic;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using VELRITIX.Analytics.DataModel.MapView;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.MSTE
{
    internal class MapViewConverter : BaseDataModelConverter<MapViewMaintenanceInformation>
    {
        public MapViewConverter() : base(DataModelType.MapViewMaintenance)
        {
        }

        /// <summary>
        /// This is an iterator, so the record is read only when the caller enumerates the result.
        /// </summary>
        protected override IEnumerable<EventModel> ConvertToEventModelInternal(MapViewMaintenanceInformation dataModel)
        {
            // All three events share the external-report category and the map-view action, and
            // differ only in label and value.
            yield return EventModel.Create(EventCategory.ExternalReport, EventAction.MapView, EventLabel.NumberOfUserWhoUseMap, dataModel.NumberOfUserWhoUseMap);
            yield return EventModel.Create(EventCategory.ExternalReport, EventAction.MapView, EventLabel.NumberOfMaps, dataModel.NumberOfMaps);
            yield return EventModel.Create(EventCategory.ExternalReport, EventAction.MapView, EventLabel.NumberOfDevicesInTheMaps, dataModel.NumberOfDevicesInTheMaps);
        }
    }
}
