/*
 * Turns a collected MapViewInformation into a JSON string of a MapViewMaintenanceInformation that
 * holds its user, map and device counts. It overrides GetSerializedDataModel from
 * BaseDataProcessor, and the same DataModelType.MapView value is given both in its ProcessorType
 * attribute and to the base constructor.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataModel.MapView;
using VELRITIX.Analytics.DataProcessor.Processors;
using VELRITIX.DataAccess.Data;
using VELRITIX.Utility.Extensions;
using Newtonsoft.Json;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.MapView)]
    class MapViewDataProcessor : BaseDataProcessor<MapViewInformation>
    {
        public MapViewDataProcessor()
            : base(DataModelType.MapView)
        {
        }

        protected override string GetSerializedDataModel(MapViewInformation collectorModel)
        {
            // Only these three counts are copied, so any other data on the collector model does
            // not reach the serialized output.
            return JsonConvert.SerializeObject(
                            new MapViewMaintenanceInformation
                            {
                                NumberOfUserWhoUseMap = collectorModel.NumberOfUserWhoUseMap,
                                NumberOfMaps = collectorModel.NumberOfMaps,
                                NumberOfDevicesInTheMaps = collectorModel.NumberOfDevicesInTheMaps
                            });
        }
    }
}
