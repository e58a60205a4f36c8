/*
 * Serializes collected HyPAS counters into a JSON maintenance record for the HyPASMaintenance type
 * by copying the four counts unchanged.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.HyPAS;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    /// <summary>
    /// HyPASDataProcess
    /// </summary>
    [ProcessorType(DataModelType.HyPASMaintenance)]
    internal class HyPASDataProcessor : BaseDataProcessor<HyPASInformation>
    {
        public HyPASDataProcessor():base(DataModelType.HyPASMaintenance)
        {   
        }

        protected override string GetSerializedDataModel(HyPASInformation collectorModel)
        {          
            // There is no empty or zero check, so a record with all four counters is written on
            // every call.
            return JsonConvert.SerializeObject(new HyPASMaintenanceInformation
            {
                ActivationCount = collectorModel.ActivationCount,
                DeactivationCount = collectorModel.DeactivationCount,
                InstallAndActivateCount = collectorModel.InstallAndActivateCount,
                InstallationCount = collectorModel.InstallationCount
            });
        }       
    }
}
