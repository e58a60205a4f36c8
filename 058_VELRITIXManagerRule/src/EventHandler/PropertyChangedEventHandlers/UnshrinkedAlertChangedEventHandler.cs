/*
 * Handles alert-list changes by firing the configured tasks when the alerts clear or a new alert
 * appears, rather than consulting the per-property rule checkers. HandleEvent repeats the base
 * lookup of views and trigger settings but records no event, so 0 is passed as the tracking id.
 * Only the every-time strategy is replaced, by a comparison of decoded alert lists; the other
 * trigger kinds are dispatched as in the base class.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.DataAccess.Data.Rule.Model;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.Common.Security;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class UnshrinkedAlertChangedEventHandler : PropertyChangedEventHandler
    {
        /// <summary>
        /// Track the NewAlet only when the alerts changed to unshrinked State
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ruleService"></param>
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            logger.LogDebug("UnshrinkedAlertChangedEventHandler: Handling the device:" + LogProtector.Hash(model.DeviceId));
            logger.LogDebug("UnshrinkedAlertChangedEventHandler:Fetching viewIds for device:" + LogProtector.Hash(model.DeviceId));
            var viewids = GetViewIds(model.DeviceId);
            logger.LogDebug($"UnshrinkedAlertChangedEventHandler:ViewIds count fetched for device:{LogProtector.Hash(model.DeviceId)} is {viewids.ToList().Count()}");
            logger.LogDebug("UnshrinkedAlertChangedEventHandler:Fetching trigger settings data");
            var rulesets = ruleService.GetTriggerSettingForPropertyChangedEvent((int)model.Property, model.DeviceId, viewids);
            logger.LogDebug($"UnshrinkedAlertChangedEventHandler:Trigger Settings data tasks count:{rulesets.Count()}");
            foreach (var t in rulesets)
            {
                // Zero is passed because base.HandleEvent, which stores the event and produces a
                // tracking id, is not called here.
                FindAndExecuteTrigger((TriggerSettings)t.triggerSettingId, model, ruleService, t, 0);
            }
        }

        /// <summary>
        /// Execute if property changed event configured with everytime trigger option.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="service"></param>
        /// <param name="triggerData"></param>
        protected override void ExecuteEverytime(PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData)
        {
            logger.LogDebug("UnshrinkedAlertChangedEventHandler: ExecuteEverytime called for the device:" + LogProtector.Hash(model.DeviceId));
            //2. Convert values
            var descriptorFactory = new TrackedPropertyDescriptorFactory();
            // Unlike the base version, there is no IsDescriptorDefined check and no
            // DescriptorFactory() call, and neither triggerEventValue nor a rule checker is
            // consulted.
            var descriptor = descriptorFactory.GetPropertyDescriptor(model.Property);
            var oldValue = descriptor.ConvertFromString(model.OldValue) as IEnumerable<DecodedAlert>;
            var newValue = descriptor.ConvertFromString(model.NewValue) as IEnumerable<DecodedAlert>;
            // 3. When IsIsolatedNewAlert: old = 'noAlert', new = 'newAlert'
            // 4. When IsDifferentNewAlert: old = 'oldAlert', new = 'newAlert'
            if (!newValue.Any() || (newValue.Any() && newValue.Except(oldValue).Any()))
            {
                logger.LogDebug("UnshrinkedAlertChangedEventHandler: Executing triggered task for target:" + LogProtector.Hash(model.DeviceId));
                var targets = CreateTargets(model.DeviceId);
                // Builds the same single device target as the base class and sends the task once
                // for each qualifying setting.
                IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(triggerData.taskId, targets);
            }
        }
        /// <summary>
        /// Logger
        /// </summary>
        private readonly ILogger<UnshrinkedAlertChangedEventHandler> logger = IoC.Instance().Get<ILogger<UnshrinkedAlertChangedEventHandler>>();

    }
}
