/*
 * Defines a rule that asks the device settings service to turn a single preset setting into task
 * operations, and supplies a disabled, persistent device task request with a manual schedule to
 * carry them. Every remote step in GetOperations blocks on .Result, so the method returns only
 * after the registry lookup, the post and the body read have finished. GetTaskRequst only builds a
 * request object, apart from two localizer lookups.
 */
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Newtonsoft.Json;
using OBROVIK.Manager.Rule.Rules;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;

namespace VELRITIX.Manager.Rule.Rules
{
    /// <summary>
    /// Represents the Enhanced WSD Rule 
    /// </summary>
    public class EnhancedWSDRule : BaseRule
    {
        /// <summary>
        /// Returns the Operations
        /// </summary>
        /// <returns></returns>
        protected override List<Operation> GetOperations()
        {
            // Resolves the registry client from the container and waits on its lookup of the
            // DeviceSettings service; the endpoint's string form is the base address for the
            // route.
            var serviceBaseURI = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DeviceSettings).Result.ServiceEndpoint.ToString();
            var deviceSettingRoute = DeviceSettingsRoutes.DeviceSettingRouteHelper(serviceBaseURI, "settings/operations");

            // The one setting sent is id 10233 with the string value "On".
            var sleepTimerTaskModel = new DeviceSettingsConfigurationInfo
            {
                DeviceSetting = new DeviceSettingsValues()
                {
                    { 10233,"On"},
                }
            };

            // The response body is read in full and deserialized into operations; a JSON null body
            // makes taskOperations null, and that null is returned as is.
            var taskOperations = JsonConvert.DeserializeObject<List<Operation>>(PostHelper.PostRequest(deviceSettingRoute, sleepTimerTaskModel, postContent => JsonConvert.SerializeObject(postContent)).Result.Content.ReadAsStringAsync().Result);

            return taskOperations;
        }
        /// <summary>
        /// Returns the Task Settings
        /// </summary>
        /// <returns></returns>
        protected override ScheduleTaskRequest GetTaskRequst()
        {
            // The trigger uses TriggerEventType.Device with the EnterPlaceholder setting.
            // Localized name and description keys are specific to this rule, and RetryInterval is
            // 1800 with one retry.
            var ruleTask = new ScheduleTaskRequest()
            {
                TaskName = _localizer.Localize("LBL_TASK-NAME_ENHANCEDWSDRULE"),
                Description = _localizer.Localize("LBL_TASK-DESCRIPTION_ENHANCEDWSDRULE"),
                Persistent = true,
                Schedule = TaskTrigger.Manual,
                Retries = 1,
                RetryInterval = 1800,
                IsEnabled = false,
                TaskType = TaskType.Device,
                CreatedBy = "admin",
                TriggerDefinition = new TriggerDefinition
                {
                    TriggerEvent = TriggerEventType.Device,
                    TriggerSetting = TriggerSettings.EnterPlaceholder
                },
                Targets = new List<OperationTarget> { new OperationTarget {TargetType = TargetType.FixedDevice, Target ="1" } }
            };

            return ruleTask;
        }
    }
}
