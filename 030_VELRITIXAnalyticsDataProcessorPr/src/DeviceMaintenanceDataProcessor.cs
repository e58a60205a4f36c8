/*
 * Summarizes the collected device model entries into a count per model name. It serializes those
 * counts together with the total device count as the JSON DeviceMaintenance record. The collector
 * and output types share a name, so both are written fully qualified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using VELRITIX.Analytics.DataModel.Device.Chunks;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.Device;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.DeviceMaintenance)]
    internal class DeviceMaintenanceDataProcessor : BaseDataProcessor<VELRITIX.Analytics.DataCollector.Models.DeviceMaintenanceInformation>
    {
        public DeviceMaintenanceDataProcessor() : base(DataModelType.DeviceMaintenance) { }

        protected override string GetSerializedDataModel(VELRITIX.Analytics.DataCollector.Models.DeviceMaintenanceInformation collectorModel)
        {
            // An empty model list yields a default record, so TotalDevicesCount is not written
            // even if the collector holds a nonzero total.
            if (collectorModel.DeviceModelsInformation.Count == 0)
            {
                return JsonConvert.SerializeObject(new VELRITIX.Analytics.DataModel.Device.DeviceMaintenanceInformation());
            }
            // Distinct keeps the order of first appearance, so the output list follows the order
            // in which each model name first occurs.
            var models = collectorModel.DeviceModelsInformation.Select(x => x.ModelName).Distinct();
            var modelInformation = new List<DeviceModelInformation>();
            foreach (var model in models)
            {
                // Each distinct name rescans the whole list, so entries named A, B, A give A with
                // count 2 and B with count 1.
                var count = collectorModel.DeviceModelsInformation.Where(thisModel => thisModel.ModelName == model).Count();
                modelInformation.Add(
                    new DeviceModelInformation
                    {
                        ModelName = model,
                        Count = count
                    });
            }

            return JsonConvert.SerializeObject(new VELRITIX.Analytics.DataModel.Device.DeviceMaintenanceInformation
            {
                TotalDevicesCount = collectorModel.TotalDevicesCount,
                DeviceModelsInformation = modelInformation

            });
        }
    }
}
