/*
 * Converts collected restart data into a restart maintenance model and returns it as JSON. Each
 * key/value entry of the collector's device collection becomes one device record holding the
 * device key and its restart count.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using VELRITIX.Analytics.DataModel.Restart;
using VELRITIX.Analytics.DataModel.Restart.Chunks;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using System.Linq;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    /// <summary>
    /// Restart Information Processor
    /// </summary>
    [ProcessorType(DataModelType.RestartMaintenanceInfromation)]
    internal class RestartInformationProcessor : BaseDataProcessor<RestartInformation>
    {
        /// <summary>
        /// Passes the same model type as the ProcessorType attribute, so the base class and the
        /// attribute agree on what this processor produces.
        /// </summary>
        public RestartInformationProcessor() : base(DataModelType.RestartMaintenanceInfromation) { }

        protected override string GetSerializedDataModel(RestartInformation collectorModel)
        {
            // With no devices the output is an empty model, its device list empty.
            if (!collectorModel.DevicesInfo.Any())
            {
                return JsonConvert.SerializeObject(new RestartMaintenanceInformation());
            }

            // Select is deferred, so the projection of Key to DeviceId and Value to RestartsCount
            // runs only when the serializer enumerates the list.
            return JsonConvert.SerializeObject(new RestartMaintenanceInformation()
            {
                DeviceInformation = collectorModel.DevicesInfo.Select(info => new DeviceInformation()
                {
                    DeviceId = info.Key,
                    RestartsCount = info.Value
                })
            });
        }
    }
}
