/*
 * Copies the collected task maintenance counters one to one into the analytics task maintenance
 * model and returns it as JSON. No counts are derived or checked.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.TaskMaintenanceInformation)]
    internal class TaskMaintenanceInformationDataProcessor : BaseDataProcessor<TaskMaintenanceInformation>
    {
        public TaskMaintenanceInformationDataProcessor() : base(DataModelType.TaskMaintenanceInformation) { }

        protected override string GetSerializedDataModel(TaskMaintenanceInformation collectorModel)
        {
            // The qualified name tells the output model apart from the collector input type with
            // the same short name. Note that the collector's TriggeredTaskCount feeds the output's
            // TriggeredTasksCount, while the other counters map between fields of the same name.
            return JsonConvert.SerializeObject(new VELRITIX.Analytics.DataModel.Task.TaskMaintenanceInformation()
            {
                ImmediateCreatedTasksCount = collectorModel.ImmediateCreatedTasksCount,
                ScheduledCreatedTasksCount = collectorModel.ScheduledCreatedTasksCount,
                ScheduledTasksCount = collectorModel.ScheduledTasksCount,
                TotalCreatedTasksCount = collectorModel.TotalCreatedTasksCount,
                TriggeredCreatedTasksCount = collectorModel.TriggeredCreatedTasksCount,
                TriggeredTasksCount = collectorModel.TriggeredTaskCount
            });
        }
    }
}
