/*
 * Turns an automatic configuration template into one scheduled task request and passes it to the
 * task manager service. ProcessAutomaticConfigurationRequest starts from the template's task
 * definition and clears its operation list. It then checks each feature section of the template in
 * a fixed order and, for each section that is present, appends the operations returned by that
 * section's helper method. A device restart is added last. The finished request is scheduled as a
 * new task, resubmitted, or used to replace the parameters of an existing task, and the integer
 * returned by the task manager is passed back to the caller.
 */
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Manager.Restart.Service.Abstract;
using VELRITIX.Service.Device.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.DataModels;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.CloudAccess;
using VELRITIX.Utility.DomainModel.DataModels.TemplateModels;
using VELRITIX.Utility.DomainModel.DeviceProfile;
using VELRITIX.Utility.DomainModel.DeviceRegistration;
using VELRITIX.Utility.DomainModel.DeviceSettings.DataModel;
using VELRITIX.Utility.DomainModel.Documents;
using VELRITIX.Utility.DomainModel.Firmware;
using VELRITIX.Utility.DomainModel.Firmware.DataModels;
using VELRITIX.Utility.DomainModel.HyPAS;
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.MessageBoard;
using VELRITIX.Utility.DomainModel.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using VELRITIX.Utility.DomainModel.TcpSendData;
using VELRITIX.Utility.DomainModel.UserManagement.DataModels;
using Microsoft.Extensions.Primitives;
using Quartz;
using OBROVIK.Utility.Common.Cryptography;
using OBROVIK.Utility.Communication.Models;
using OBROVIK.Utility.DomainModel.Authentication;
using OBROVIK.Utility.DomainModel.DeviceTask;
using OBROVIK.Utility.DomainModel.DeviceTask.DataModels;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.GlobalSettings;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.DataModels;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.NotifyLogger;
using ExceptionDispatchInfo = System.Runtime.ExceptionServices.ExceptionDispatchInfo;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    public partial class AutomaticConfigurationService : IAutomaticConfigurationService
    {
        /// <summary>
        /// When resubmitTaskId is null, a new task is scheduled. When it has a value, the task with
        /// that id is either resubmitted or has its parameters replaced, depending on its current
        /// status.
        /// </summary>
        public async Task<int> ProcessAutomaticConfigurationRequest(AutomaticConfigurationTemplate automaticConfigurationTemplate, string createdBy, int? resubmitTaskId = null)
        {
            ScheduleTaskRequest scheduleTaskRequest = automaticConfigurationTemplate.TaskDefinitionInfo.TaskDefinition;
            // Any operations already in the template's definition are discarded here. Every block
            // below only appends, so the order of these blocks is the order of operations in the
            // task. If the template has no feature sections, the task is still submitted, with an
            // empty operation list.
            scheduleTaskRequest.Operations = new List<Operation>();
            // These fixed values are written onto the request for every call, whatever the
            // template's task definition held before.
            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.TaskType = TaskType.Manual;
            scheduleTaskRequest.CreatedBy = createdBy;

            // This stays null unless device settings are present. It is used only as a fallback
            // restart near the end, when the template has no explicit restart section.
            RestartType? deviceModelRestartType = null;

            // Only this section and some later ones are checked for null at the top level. Others,
            // such as device settings and the address book, also need an inner member before their
            // helper runs.
            if (automaticConfigurationTemplate.FirmwareUpgradeInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddFirmwareFeatureOperations(automaticConfigurationTemplate.FirmwareUpgradeInfo));
            }

            if (automaticConfigurationTemplate.DeviceSettingsInfo?.DeviceSetting != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddDeviceSettingsFeatureOperations(automaticConfigurationTemplate.DeviceSettingsInfo, resubmitTaskId, automaticConfigurationTemplate.TaskDefinitionInfo.ReplicateDeviceId));
                // The helper's return value becomes the fallback restart type. This call sits
                // inside the device settings block, so a template without device settings never
                // gets an implied restart.
                deviceModelRestartType = await AddDeviceProfileSettingsFeatureOperations(automaticConfigurationTemplate.TaskDefinitionInfo, automaticConfigurationTemplate.DeviceSettingsInfo);
            }

            if (automaticConfigurationTemplate.AddressBookInfo?.AddressBook != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddAddressBookFeatureOperations(automaticConfigurationTemplate.AddressBookInfo));
            }

            if (automaticConfigurationTemplate.HyPASInfo?.HyPASModel != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddHyPASFeatureOperations(automaticConfigurationTemplate.HyPASInfo));
            }

            if (automaticConfigurationTemplate.OptionalFunctionsInfo?.ActivationInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddOptionalFunctionsOperations(automaticConfigurationTemplate.OptionalFunctionsInfo));
            }

            if (automaticConfigurationTemplate.CertificateInfo != null)
            {
                // The certificate helper is the only helper here that also receives the request
                // being built. Its operations are appended after that call returns.
                var certificateOperations = await AddCertificateFeatureOperations(automaticConfigurationTemplate.CertificateInfo,scheduleTaskRequest);
                scheduleTaskRequest.Operations.AddRange(certificateOperations);
            }

            if (automaticConfigurationTemplate.MessageBoardInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddMessageBoardOperations(automaticConfigurationTemplate.MessageBoardInfo));
            }

            if (automaticConfigurationTemplate.DocumentBoxInfo != null)
            {
                // Like device settings and device users, the document box helper gets the resubmit
                // id and the replicate device id from the task definition.
                scheduleTaskRequest.Operations.AddRange(await AddDocumentBoxFeatureOperations(automaticConfigurationTemplate.DocumentBoxInfo, resubmitTaskId,automaticConfigurationTemplate.TaskDefinitionInfo.ReplicateDeviceId));
            }

            if (automaticConfigurationTemplate.DeviceRegistrationInfo != null)
            {
                // IsDirect chooses between the two registration helpers. Only the direct path
                // receives resubmitTaskId.
                if (automaticConfigurationTemplate.DeviceRegistrationInfo.IsDirect)
                {
                    scheduleTaskRequest.Operations.AddRange(await AddDirectDeviceRegistrationFeatureOperations(automaticConfigurationTemplate.DeviceRegistrationInfo, resubmitTaskId));
                }
                else
                {
                    scheduleTaskRequest.Operations.AddRange(await AddAgentLessDeviceRegistrationFeatureOperations(automaticConfigurationTemplate.DeviceRegistrationInfo));
                }
            }

            if (automaticConfigurationTemplate.DeviceUsersConfigurationInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddDeviceUsersFeatureOperations(automaticConfigurationTemplate.DeviceUsersConfigurationInfo, resubmitTaskId,automaticConfigurationTemplate.TaskDefinitionInfo.ReplicateDeviceId));
            }

            if (automaticConfigurationTemplate.TcpSendDataInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddTcpSendDataOperations(automaticConfigurationTemplate.TcpSendDataInfo));
            }

            if (automaticConfigurationTemplate.RemoteServicesSettings != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddRemoteServiceSettingsOperations(automaticConfigurationTemplate.RemoteServicesSettings));
            }

            if (automaticConfigurationTemplate.CloudAccessInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddCloudAccessOperations(automaticConfigurationTemplate.CloudAccessInfo));
            }

            if (automaticConfigurationTemplate.JobAccountingInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddJobAccountingOperations(automaticConfigurationTemplate.JobAccountingInfo));
            }

            if (automaticConfigurationTemplate.MediaCatalogInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddMediaCatalogOperations(automaticConfigurationTemplate.MediaCatalogInfo));
            }

            // A departmental address book section without an AddressBookIndividual adds nothing.
            if (automaticConfigurationTemplate.DepartmentalAddressBookInfo?.AddressBookIndividual != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddDepartmentalAddressBookOperations(automaticConfigurationTemplate.DepartmentalAddressBookInfo));
            }

            // An explicit restart section always takes precedence. For example, if the template
            // has no DeviceRestartInfo but the device profile helper returned a restart type, a
            // DeviceRestartConfigurationInfo holding that type is built and processed by the same
            // restart helper. If both are null, no restart operations are added.
            if (automaticConfigurationTemplate.DeviceRestartInfo != null)
            {
                scheduleTaskRequest.Operations.AddRange(await AddDeviceRestartOperations(automaticConfigurationTemplate.DeviceRestartInfo));
            }
            else if (deviceModelRestartType != null)
            {
                var deviceRestartInfo = new DeviceRestartConfigurationInfo { DeviceRestart = deviceModelRestartType.Value };
                scheduleTaskRequest.Operations.AddRange(await AddDeviceRestartOperations(deviceRestartInfo));
            }

            // On resubmission, a task that has finished (completed, failed or completed with
            // errors) is submitted again with the new operations as a new task. Any other state,
            // such as scheduled or running, only has its parameters replaced.
            if (resubmitTaskId != null)
            {
                // The status of the existing task is read only after all operations are assembled,
                // so the decision below uses its status at submission time.
                var taskDetails = await _taskManagerService.GetTaskDetails(resubmitTaskId.Value);

                // For example, a task whose StatusId equals Status.Failed goes to ResubmitTask. A
                // task in any status not listed here goes to EditTaskParameters.
                if (taskDetails.TaskDetails.StatusId == (int)Status.Completed
                    || taskDetails.TaskDetails.StatusId == (int)Status.Failed
                    || taskDetails.TaskDetails.StatusId == (int)Status.CompletedWithErrors)
                {
                    // The integer returned by ResubmitTask is passed straight back to the caller.
                    return await _taskManagerService.ResubmitTask(resubmitTaskId.Value, scheduleTaskRequest);
                }

                return await _taskManagerService.EditTaskParameters(resubmitTaskId.Value, scheduleTaskRequest);
            }

            // Without a resubmit id, the request is scheduled as a new task, and the task
            // manager's return value becomes this method's result.
            return await _taskManagerService.ScheduleTask(scheduleTaskRequest);
        }
    }
}
