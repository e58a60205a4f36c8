/*
 * Defines a rule that posts one preset device setting to the device settings service and returns
 * the operations the service sends back, along with a task request for a persistent, initially
 * disabled device task. Unlike the two rules that use a manual schedule, this request uses the
 * OnceInValidPingStatus schedule, gives a fixed ScheduleTime, and sets no TriggerDefinition.
 * GetOperations waits synchronously on the registry lookup, the post and the body read.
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
    /// Represents the Sleep Timer Rule
    /// </summary>
    public class SleepTimerRule : BaseRule
    {
        /// <summary>
        /// Returns the Operations
        /// </summary>
        /// <returns></returns>
        protected override List<Operation> GetOperations()
        {
            var serviceBaseURI = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DeviceSettings).Result.ServiceEndpoint.ToString();
            var deviceSettingRoute = DeviceSettingsRoutes.DeviceSettingRouteHelper(serviceBaseURI, "settings/operations");

            // The setting value here is the integer 10, not a string, for setting id 5030;
            // Json.NET therefore writes it as a JSON number.
            var sleepTimerTaskModel = new DeviceSettingsConfigurationInfo
            {
                DeviceSetting = new DeviceSettingsValues()
                {
                    { 5030,10 },
                }
            };

            // Serializes, posts and parses in one chained call, so an exception from any of these
            // steps propagates to the caller of GetOperations.
            var taskOperations = JsonConvert.DeserializeObject<List<Operation>>(PostHelper.PostRequest(deviceSettingRoute, sleepTimerTaskModel, postContent => JsonConvert.SerializeObject(postContent)).Result.Content.ReadAsStringAsync().Result);

            return taskOperations;
        }
        /// <summary>
        /// Returns the Task Settings
        /// </summary>
        /// <returns></returns>
        protected override ScheduleTaskRequest GetTaskRequst()
        {
            // The ScheduleTime literal is passed through unchanged. Because no TriggerDefinition
            // is set, that property keeps whatever default ScheduleTaskRequest gives it.
            var ruleTask = new ScheduleTaskRequest()
            {
                TaskName = _localizer.Localize("LBL_TASK-NAME_SLEEPTIMERRULE"),
                Description = _localizer.Localize("LBL_TASK-DESCRIPTION_SLEEPTIMERRULE"),
                Persistent = true,
                Schedule = TaskTrigger.OnceInValidPingStatus,
                Retries = 1,
                RetryInterval = 1800,
                IsEnabled = false,
                ScheduleTime = 1599086423806,
                TaskType = TaskType.Device,
                CreatedBy = "admin",
                Targets = new List<OperationTarget> { new OperationTarget { TargetType = TargetType.FixedDevice, Target = "1" } }
            };

            return ruleTask;
        }
    }
}
