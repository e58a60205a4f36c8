/*
 * Builds the JSON polling maintenance record for the PollingMaintenance type from three collected
 * inputs. It reads the configured interval for each polling category and computes the average task
 * duration in seconds for each polling operation. It also works out the mean and standard
 * deviation of device activity ratings. If any of the three inputs is empty, an empty default
 * record is written instead.
 */
using VELRITIX.Analytics.DataCollector.Models;
using System;
using System.Linq;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.Polling;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.PollingMaintenance)]
    internal class PollingDataProcessor : BaseDataProcessor<PollingInformation>
    {
        public PollingDataProcessor() : base(DataModelType.PollingMaintenance)
        {
        }

        protected override string GetSerializedDataModel(PollingInformation collectorModel)
        {
            // All three collections must be non-empty, which also keeps Average and the division
            // by the rating count from running on empty input.
            if (collectorModel.DeviceActivityRating.Count == 0 || collectorModel.PollingSettings.Count == 0 || collectorModel.PollingTasks.Count == 0)
            {
                return JsonConvert.SerializeObject(new PollingMaintenanceInformation());
            }


            // The mean is truncated to long before it is used in the deviation below, so the
            // deviation is measured from the truncated value.
            var activityRatingAverage = (long)collectorModel.DeviceActivityRating.Average(x => x.activity_rating);

            // This is the population standard deviation, divided by the count rather than the
            // count minus one, and truncated to long. For ratings 2, 4, 6 and 8, the mean is 5,
            // the squared differences 9, 1, 1 and 9 sum to 20, and 20 divided by 4 is 5, whose
            // square root 2.236 is stored as 2.
            var standardDeviation = (long)Math.Sqrt(
                                   collectorModel.DeviceActivityRating.Select(x => (x.activity_rating - activityRatingAverage) *
                                                                                   (x.activity_rating - activityRatingAverage)).Sum() /
                                                                                   collectorModel.DeviceActivityRating.Count);

            // The four intervals are read from the settings by category key. Each duration is the
            // mean of finish minus start in seconds over tasks of one operation type, cast to
            // long. It is null when no task of that type exists. Every matching task needs both
            // StartTime and FinishTime set, because Value is read directly. For example, tasks
            // taking 10 and 15 seconds average 12.5, which is stored as 12.
            var pollingInfoModel = new PollingMaintenanceInformation
            {
                AlertsInterval = collectorModel.PollingSettings[PollingCategory.Alerts],
                CountersInterval = collectorModel.PollingSettings[PollingCategory.Counters],
                TonerInterval = collectorModel.PollingSettings[PollingCategory.Toner],
                InformationInterval = collectorModel.PollingSettings[PollingCategory.Information],
                AlertsTaskDuration = (collectorModel.PollingTasks.Where(y => y.Operation == OperationType.PollingAlerts).Count() <= 0) ? null :
                                                                                (long?)collectorModel.PollingTasks.Where(y =>y.Operation == OperationType.PollingAlerts)
                                                                                .Average(x => (new TimeSpan(x.FinishTime.Value.Ticks - x.StartTime.Value.Ticks)).TotalSeconds),
                CountersTaskDuration = (collectorModel.PollingTasks.Where(y => y.Operation == OperationType.PollingCounters).Count() <= 0) ? null :
                                                                                 (long?)collectorModel.PollingTasks.Where(y => y.Operation == OperationType.PollingCounters)
                                                                                .Average(x => (new TimeSpan(x.FinishTime.Value.Ticks - x.StartTime.Value.Ticks)).TotalSeconds),
                InformationTaskDuration = (collectorModel.PollingTasks.Where(y => y.Operation == OperationType.PollingInformation).Count() <= 0) ? null :
                                                                               (long?)collectorModel.PollingTasks.Where(y => y.Operation == OperationType.PollingInformation)
                                                                              .Average(x => (new TimeSpan(x.FinishTime.Value.Ticks - x.StartTime.Value.Ticks)).TotalSeconds),
                TonerTaskDuration = (collectorModel.PollingTasks.Where(y => y.Operation == OperationType.PollingToner).Count() <= 0) ? null :
                                                                                 (long?)collectorModel.PollingTasks.Where(y => y.Operation == OperationType.PollingToner)
                                                                                .Average(x => (new TimeSpan(x.FinishTime.Value.Ticks - x.StartTime.Value.Ticks)).TotalSeconds),

                AverageActivityRating = activityRatingAverage,
                AverageActivityRatingDelta = standardDeviation
            };

            // The averages and the deviation are stored under AverageActivityRating and
            // AverageActivityRatingDelta.
            return JsonConvert.SerializeObject(pollingInfoModel);
        }
    }
}
