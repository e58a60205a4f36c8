/*
 * Turns a list of retrievable features into a task-manager request that reads those settings from
 * one device. CreateRetrievingFeaturesTask looks each feature up in the static mapping, logs and
 * skips any feature that is absent, and merges the resulting operation types without duplicates.
 * It then sends a one-time, immediate task targeting the device through the injected
 * ITaskManagerClient and passes the returned integer back unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.DomainModel.Concerns.Aggregation;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.Enums;
using OBROVIK.Utility.Ioc.Abstract;
using OBROVIK.Utility.Service;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    public class AutomaticConfigurationRetrievingService : IAutomaticConfigurationRetrievingService
    {
        /// <summary>
        /// Each feature maps to an array so that one feature could request several operations; in
        /// this table every entry lists exactly one. The dictionary is static, shared by all
        /// instances and only read. A feature value that is absent here is skipped at run time with
        /// a warning rather than failing the request.
        /// </summary>
        private static readonly IDictionary<RetrieveMultisetFeature, IEnumerable<OperationType>> _retrieveFeatureToOperationMapping =
            new Dictionary<RetrieveMultisetFeature, IEnumerable<OperationType>>
            {
                { RetrieveMultisetFeature.DeviceCopy , new [] { OperationType.RetrieveCopyDataMultiSet}},

                { RetrieveMultisetFeature.DeviceFax , new [] { OperationType.RetrieveFaxDataMultiSet }},

                { RetrieveMultisetFeature.DevicePrinter , new [] { OperationType.RetrievePrinterDataMultiSet}},

                { RetrieveMultisetFeature.DeviceScan , new [] { OperationType.RetrieveScanDataMultiSet}},

                { RetrieveMultisetFeature.DeviceScanRedirect , new [] { OperationType.RetrieveScanRedirectDataMultiSet}},

                { RetrieveMultisetFeature.DeviceSendMail , new [] { OperationType.RetrieveSendMailDataMultiSet } },

                { RetrieveMultisetFeature.DeviceSendFile , new [] { OperationType.RetrieveSendFileDataMultiSet } },

                { RetrieveMultisetFeature.DeviceJobHold , new [] { OperationType.RetrieveJobHoldDataMultiSet } },

                { RetrieveMultisetFeature.DeviceReportPrint , new [] { OperationType.RetrieveReportPrintDataMultiSet } },

                { RetrieveMultisetFeature.AddressBook , new [] { OperationType.RetrieveAddressBookMultiSet } },

                { RetrieveMultisetFeature.AddressBookIndividual , new [] { OperationType.RetrieveAddressBookIndividualMultiSet } },

                { RetrieveMultisetFeature.DeviceSettings , new [] { OperationType.RetrieveDeviceSettingsMultiSet } },

                { RetrieveMultisetFeature.DeviceTonerLevel , new [] { OperationType.RetrieveTonerLevelConfiguration } },

                { RetrieveMultisetFeature.TaskDefinition , new [] { OperationType.RetrieveTaskDefinitionMultiSet } },

                { RetrieveMultisetFeature.DocumentBox , new [] { OperationType.RetrieveDocumentBoxMultiSet } },

                { RetrieveMultisetFeature.UserManagement , new [] { OperationType.RetrieveUserMngConfiguration } },

                { RetrieveMultisetFeature.DeviceRemoteSettings , new [] { OperationType.RetrieveDeviceRemoteSettings } },

                { RetrieveMultisetFeature.DeviceCloudAccess , new [] { OperationType.RetrieveCloudAccessConfiguration } },

                { RetrieveMultisetFeature.DeviceAccountsList , new [] { OperationType.RetrieveAccountsList } },

                { RetrieveMultisetFeature.DeviceAccountingValue , new [] { OperationType.RetrieveAccountingValue } },

                { RetrieveMultisetFeature.DeviceSDP , new [] { OperationType.RetrieveSDPConfiguration } },

                { RetrieveMultisetFeature.DeviceMediaCatalog , new [] { OperationType.RetrieveMediaCatalogConfiguration } },
            };

        #region Fields
        private ITaskManagerClient taskManagerClient;
        private ILogger<AutomaticConfigurationRetrievingService> _logger;
        #endregion

        public AutomaticConfigurationRetrievingService(ILogger<AutomaticConfigurationRetrievingService> logger, ITaskManagerClient taskManagerClient)
        {
            this.taskManagerClient = taskManagerClient;
            this._logger = logger;
        }

        #region IAutomaticConfigurationRetrievingService implementation
        /// <summary>
        /// retrievingFeatures must not be null, since foreach would throw NullReferenceException.
        /// An empty or entirely unmapped sequence still schedules a task, with an empty Operations
        /// list.
        /// </summary>
        public async Task<int> CreateRetrievingFeaturesTask(string deviceId, string createdBy, IEnumerable<RetrieveMultisetFeature> retrievingFeatures)
        {
            // The request is built before the operations are known; Operations is filled in after
            // the loop.
            var scheduleTaskRequest = new ScheduleTaskRequest
            {
                TaskName = "AutomaticConfigurationRetrievingFeaturesTask",
                TaskType = TaskType.OneTime,
                Schedule = TaskTrigger.Immediate,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        Target = deviceId,
                        TargetType = TargetType.Device
                    }
                },
                CreatedBy = createdBy
            };

            var operationsList = new List<OperationType>();

            foreach (var feature in retrievingFeatures)
            {
                if (!_retrieveFeatureToOperationMapping.TryGetValue(feature, out var operations))
                {
                    _logger.LogWarning($"RetrievingFeature {feature} is absent in mapping");
                    continue;
                }

                foreach (var retrieveOperation in operations)
                {
                    // Duplicates are removed while keeping first-seen order. For example, features
                    // [DeviceCopy, DeviceFax, DeviceCopy] give [RetrieveCopyDataMultiSet,
                    // RetrieveFaxDataMultiSet].
                    if (!operationsList.Contains(retrieveOperation)) operationsList.Add(retrieveOperation);
                }
            }

            // Each operation type becomes its own Operation with only Type set.
            scheduleTaskRequest.Operations = operationsList.Select(o => new Operation { Type = o }).ToList();

            // Nothing here catches errors, so exceptions from ScheduleTask propagate to the
            // caller.
            return await this.taskManagerClient.ScheduleTask(scheduleTaskRequest);
        }
        #endregion
    }
}
