/*
 * Reduces collected smart discovery jobs to three summary figures and returns them as JSON. When
 * the input is null or holds no jobs, all three figures stay at zero and no averaging is
 * attempted.
 */
using System.Linq;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using VELRITIX.Analytics.DataModel.SmartDiscovery;
using Newtonsoft.Json;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.SmartDiscoveryMaintenanceInformation)]
    internal class SmartDiscoveryDataProcessor : BaseDataProcessor<SmartDiscoveryInformation>
    {
        public SmartDiscoveryDataProcessor() : base(DataModelType.SmartDiscoveryMaintenanceInformation) { }

        protected override string GetSerializedDataModel(SmartDiscoveryInformation collectorModel)
        {
            SmartDiscoveryMaintenanceInformation maintenanceInformation = new SmartDiscoveryMaintenanceInformation()
            {
                TotalDevicesRediscovered = 0,
                AverageDevicesRediscovered = 0,
                AverageSmartDiscoveryRuntime = 0
            };

            // This guard matters because LINQ Average throws on an empty sequence; the zero
            // defaults set above are the result for that case.
            if (collectorModel != null && collectorModel.SmartDiscoveryJobs.Count() != 0)
            {
                // Sums the devices connected after each job, not the net gain; for example, jobs
                // going from 5 to 8 and from 2 to 4 devices give 12.
                maintenanceInformation.TotalDevicesRediscovered =
                    collectorModel.SmartDiscoveryJobs.Sum(x => x.ConnectedDevicesAfterSmartDiscovery);

                // Averages the net gain per job; for the same two jobs that is (3 + 2) / 2 = 2.5,
                // and a job that lost devices pulls the average down.
                maintenanceInformation.AverageDevicesRediscovered =
                    collectorModel.SmartDiscoveryJobs.Average(x => x.ConnectedDevicesAfterSmartDiscovery - x.ConnectedDevicesBeforeSmartDiscovery);

                // Runtime is averaged in seconds, including fractions, and an end time earlier
                // than its start time adds a negative duration.
                maintenanceInformation.AverageSmartDiscoveryRuntime =
                    collectorModel.SmartDiscoveryJobs.Average(x => (x.SmartDiscoveryEndTime - x.SmartDiscoveryStartTime).TotalSeconds);
            }

            return JsonConvert.SerializeObject(maintenanceInformation);
        }
    }
}
