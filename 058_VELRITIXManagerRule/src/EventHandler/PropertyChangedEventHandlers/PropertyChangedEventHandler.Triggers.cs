using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Rule.Model;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors;

namespace VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public partial class PropertyChangedEventHandler
    {
        /// <summary>
        /// Execute if property changed event configured with the after-X-times-a-day trigger option:
        /// fires once the change qualifies and, over the past day, more than uiOccurence tracked
        /// events of the property qualified too.
        /// </summary>
        protected virtual void ExecuteAfterXtimesDay(PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData, int eventTrackingId)
        {
            ITrackedPropertyDescriptorFactory descriptorFactory = DescriptorFactory();
            if (!descriptorFactory.IsDescriptorDefined(model.Property))
            {
                return;
            }
            var descriptor = descriptorFactory.GetPropertyDescriptor(model.Property);
            var triggerValue = descriptor.ConvertFromString(triggerData.triggerEventValue);
            var ruleChecker = new TrackedPropertyRuleCheckerFactory().GetRuleChecker(model.Property);
            if (!ruleChecker.IsQualifed(descriptor.ConvertFromString(model.OldValue), descriptor.ConvertFromString(model.NewValue), triggerValue))
            {
                return;
            }

            var counter = 0;
            foreach (var pastEvent in service.GetPastOneDayEvents(model.Property, model.DeviceId, eventTrackingId))
            {
                var pastModel = JsonConvert.DeserializeObject<PropertyChangedModel>(pastEvent.jsonValue);
                if (pastModel != null
                    && ruleChecker.IsQualifed(descriptor.ConvertFromString(pastModel.OldValue), descriptor.ConvertFromString(pastModel.NewValue), triggerValue)
                    && ++counter > (int)triggerData.uiOccurence)
                {
                    logger.LogDebug($"ExecuteAfterXtimesDay(): Fire task {triggerData.taskId} for device {LogProtector.Hash(model.DeviceId)}");
                    IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(triggerData.taskId, CreateTargets(model.DeviceId));
                    break;
                }
            }
        }

        /// <summary>
        /// Execute if property changed event configured with the after-Y-hours trigger option. The
        /// event itself fires nothing: the rule job (CheckUnresolvedAlertInXHrsDys) fires these tasks
        /// once the condition has lasted the configured time.
        /// </summary>
        protected virtual void ExecuteAfterYHoursDay(PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData)
        {
            logger.LogDebug($"ExecuteAfterYHoursDay(): task {triggerData.taskId} is left to the rule job for device {LogProtector.Hash(model.DeviceId)}");
        }
    }
}
