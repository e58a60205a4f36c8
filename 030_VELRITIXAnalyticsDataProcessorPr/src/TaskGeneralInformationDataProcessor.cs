/*
 * Summarizes one collected task run as JSON: device count, duration in whole seconds, an overall
 * completion status and one entry per operation giving its failure count, status and simplified
 * type. GetCompletionStatus classifies a failure count against the number of device attempts.
 * ToSimpleOperationType maps a service operation type to the analytics enum through the
 * CategoryAttribute on its enum field. A task with no operations yields an empty model.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using VELRITIX.Analytics.DataModel.Task.Chunks;
using VELRITIX.Analytics.DataModel.Task.Enums;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Service.Attributes;
using OBROVIK.Utility.DomainModel.TaskManager;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Enums = VELRITIX.Analytics.DataModel.Task.Enums;
using OperationType = OBROVIK.Utility.DomainModel.Service.OperationType;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.TaskGeneralInformation)]
    internal class TaskGeneralInformationDataProcessor : BaseDataProcessor<TaskGeneralInformation>
    {
        public TaskGeneralInformationDataProcessor() : base(DataModelType.TaskGeneralInformation) { }

        protected override string GetSerializedDataModel(TaskGeneralInformation collectorModel)
        {
            // Returning early means that neither the duration nor any status is computed, and the
            // start and finish times are never read for an empty task.
            if (collectorModel.Operations.Count == 0)
            {
                // The fully qualified name selects the analytics output model instead of the
                // collector input type with the same short name.
                return JsonConvert.SerializeObject(new VELRITIX.Analytics.DataModel.Task.TaskGeneralInformation());
            }

            // The failures of all operations are added together to give the overall status, which
            // is then compared against DeviceCount times the operation count.
            var totalFailed = collectorModel.Operations.Select(x => x.FailedCount).Sum();

            var operationTypes = new List<OperationGeneralInformation>();

            foreach (var operation in collectorModel.Operations)
            {
                // Each operation is judged on its own against DeviceCount, so totalOperations is 1
                // here.
                operationTypes.Add(new OperationGeneralInformation()
                {
                    CompletionStatus = GetCompletionStatus(collectorModel.DeviceCount, operation.FailedCount, 1),
                    DeviceErrors = operation.FailedCount,
                    OperationType = this.ToSimpleOperationType(operation.OperationType)
                });
            }

            // Both times are read with .Value, so both must be set. The cast to long drops
            // fractional seconds, so 90.7 s becomes 90.
            return JsonConvert.SerializeObject(new VELRITIX.Analytics.DataModel.Task.TaskGeneralInformation()
            {
                DeviceCount = collectorModel.DeviceCount,
                Duration = (long)(collectorModel.FinishTime.Value - collectorModel.StartTime.Value).TotalSeconds,
                CompletionStatus = this.GetCompletionStatus(collectorModel.DeviceCount, totalFailed, collectorModel.Operations.Count),
                Operations = operationTypes
            });
        }

        /// <summary>
        /// Returns Fail only when the failures equal every device attempt. For 10 devices and 3
        /// operations, 30 failures give Fail, 0 give Success and 7 give Incomplete. The equality
        /// test runs first, so zero devices with zero failures reports Fail, not Success.
        /// </summary>
        private CompletionStatus GetCompletionStatus(long totalDevices, long totalFailed, int totalOperations = 1)
        {
            if (totalDevices * totalOperations == totalFailed)
            {
                return CompletionStatus.Fail;
            }
            else if (totalFailed == 0)
            {
                return CompletionStatus.Success;
            }
            else
            {
                return CompletionStatus.Incomplete;
            }
        }

        private Enums.OperationType ToSimpleOperationType(OperationType operationType)
        {
            // The category is read from the CategoryAttribute on the enum field; a value without
            // that attribute has no category and is reported as None.
            var attribute = operationType.GetType().GetTypeInfo().
                GetField(operationType.ToString()).GetCustomAttribute(typeof(CategoryAttribute), false) as CategoryAttribute;

            // Download and Execute both collapse to DownloadExecute. A null category, from a
            // missing attribute, or any unlisted category falls through to None.
            switch (attribute?.Category)
            {
                case OperationCategory.Discovery:
                    return Enums.OperationType.Discovery;
                case OperationCategory.Download:
                case OperationCategory.Execute:
                    return Enums.OperationType.DownloadExecute;
                case OperationCategory.ZtpExecute:
                    return Enums.OperationType.ZeroConfDownloadExecute;
                case OperationCategory.ScheduleExecute:
                    return Enums.OperationType.ScheduledDownloadExecute;
                case OperationCategory.AdoptionExecute:
                    return Enums.OperationType.AdoptionDiscovery;
                case OperationCategory.Inventory:
                    return Enums.OperationType.InventoryScan;
                case OperationCategory.Firmware:
                    return Enums.OperationType.Firmware;
                default:
                    return Enums.OperationType.None;
            }
        }
    }
}
