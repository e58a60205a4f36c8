/*
 * Processes a device property change by recording it, finding the trigger settings that apply to
 * the device and its views, and running each setting's task when its trigger condition holds.
 * HandleEvent stores the event, asks the view service which views hold the device, fetches the
 * matching settings and hands each one to FindAndExecuteTrigger, which picks a strategy by trigger
 * kind. The every-time strategy converts values through a property descriptor, asks a rule checker
 * whether the change qualifies and sends the task to the task manager aimed at the device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.DataAccess.Data.Rule.Model;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using VELRITIX.Manager.Rule.EventHandler.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;
using VELRITIX.Utility.Communication.Routes;


namespace VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    /// <summary>
    /// Handle the event when a device property changes
    /// </summary>
    public partial class PropertyChangedEventHandler :IEventHandler<PropertyChangedModel>
    {
        /// <summary>
        /// Handle the event when a property changes
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ruleService"></param>
        public virtual void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            //1. Record event into DB
            int eventTrackingID = ruleService.TrackPropertyChangedEventData(model.Property, model.DeviceId, JsonConvert.SerializeObject(model), model.Timestamp);
            // The tracking id is needed only by the after-X-times strategy, the one branch of
            // FindAndExecuteTrigger that receives it.
            logger.LogDebug($"HandlerEvent(): successfully create event track ID = {eventTrackingID}");


           
            // The view ids go into the settings query together with the device id, so this remote
            // lookup has to run first, on every event.
            var viewids = GetViewIds(model.DeviceId);
            
            // The property enum is sent as its integer value; each returned row carries the task
            // id and the trigger kind used below.
            var rulesets = ruleService.GetTriggerSettingForPropertyChangedEvent((int)model.Property, model.DeviceId,viewids);
            //2. Find Trigger setting data with properties calculate from Device Id in view service
            logger.LogDebug($"HandlerEvent(): Trigger tasks found = {string.Join(",", rulesets.Select(r => r.taskId))}");

            // Settings run one after another; an exception from one, such as an unknown trigger
            // kind, ends the loop and the remaining settings are skipped.
            foreach (var t in rulesets)
            {
                FindAndExecuteTrigger((TriggerSettings)t.triggerSettingId, model, ruleService, t, eventTrackingID);
            }
        }

        /// <summary>
        /// Get EventHandler based on trigger event name speicified by client
        /// </summary>
        /// <param name="type"></param>
        /// <param name="model"></param>
        /// <param name="service"></param>
        /// <param name="triggerData"></param>
        protected void FindAndExecuteTrigger(TriggerSettings type, PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData, int eventTrackingId)
        {
            // The stored integer triggerSettingId was cast to TriggerSettings by the caller, so
            // any value without a case here falls into default and throws.
            switch (type)
            {
                case TriggerSettings.Everytime:
                    ExecuteEverytime(model, service, triggerData);
                    break;
                case TriggerSettings.AfterXtimesDay:
                    ExecuteAfterXtimesDay(model, service, triggerData, eventTrackingId);
                    break;
                case TriggerSettings.AfterYhoursDay:
                    ExecuteAfterYHoursDay(model, service, triggerData);
                    break;
                default:
                    throw new Exception(string.Format($"No suitable event handler found for {type}"));
            }
        }

        /// <summary>
        /// Execute if property changed event configured with everytime trigger option.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="service"></param>
        /// <param name="triggerData"></param>
        protected virtual void ExecuteEverytime(PropertyChangedModel model, IRuleService service, TriggerSettingData triggerData)
        {
            ITrackedPropertyDescriptorFactory descriptorFactory = DescriptorFactory();
            // Properties without a descriptor are skipped silently, since their strings cannot be
            // converted for comparison.
            if (!descriptorFactory.IsDescriptorDefined(model.Property))
            {
                return;
            }
            var descriptor = descriptorFactory.GetPropertyDescriptor(model.Property);
            var oldValue = descriptor.ConvertFromString(model.OldValue);
            var newValue = descriptor.ConvertFromString(model.NewValue);
            // The configured trigger value goes through the same descriptor as the old and new
            // values, so the rule checker compares values of the same type.
            var triggerValue = descriptor.ConvertFromString(triggerData.triggerEventValue);
            var factory = new TrackedPropertyRuleCheckerFactory();
            var ruleChecker = factory.GetRuleChecker(model.Property);
            // Whether the change qualifies is decided entirely by the property's rule checker; the
            // task fires only when it returns true.
            if (ruleChecker.IsQualifed(oldValue, newValue, triggerValue))
            {
                logger.LogDebug($"ExecuteEverytime(): Fire task {triggerData.taskId} while old value = {oldValue}, new value = {newValue} and trigger value = {triggerValue} for device {LogProtector.Hash(model.DeviceId)}");
                var targets = CreateTargets(model.DeviceId);
                IoC.Instance().Get<ITaskManagerClient>().ExecuteTriggeredTask(triggerData.taskId, targets);
            }
        }

        /// <summary>
        /// Virtual so a subclass can supply a different descriptor factory; ExecuteEverytime calls
        /// it on each invocation rather than keeping one.
        /// </summary>
        internal virtual ITrackedPropertyDescriptorFactory DescriptorFactory()
        {
            return new TrackedPropertyDescriptorFactory();
        }

        /// <summary>
        /// Create targets of the given device.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        protected List<OperationTarget> CreateTargets(string deviceId)
        {
            // A single target of type Device, keyed by the device id, is all the task manager
            // receives for a triggered task.
            var operationTarget = new List<OperationTarget>()
            {
                new OperationTarget()
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                }
            };
            return operationTarget;
        }

        /// <summary>
        /// Get the view ids containing the device.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        protected IEnumerable<Int32> GetViewIds(string deviceId)
        {
            // Each call resolves the view service endpoint from the registry and then issues a
            // GET; both waits use Result, which blocks the calling thread and wraps any failure in
            // AggregateException.
            var registrySerivceSet = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.Views).Result;
            var viewServiceEndPoint = registrySerivceSet.ServiceEndpoint;
            var viewServiceBaseUrl = viewServiceEndPoint.ToString();
            var viewServiceUrl = ViewRoutes.ViewRouteHelper(viewServiceBaseUrl, "views/containing-device/{deviceId}", deviceId);
            var viewIds = PostHelper.GetRequest<IEnumerable<Int32>>(viewServiceUrl);
            return viewIds.Result;
        }

        /// <summary>
        /// Resolved from the IoC container when the handler is constructed, so the container must
        /// be configured before any handler instance is created.
        /// </summary>
        private readonly ILogger<PropertyChangedEventHandler>  logger = IoC.Instance().Get<ILogger<PropertyChangedEventHandler>>();
    }
}
