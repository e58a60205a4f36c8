/*
 * Handles changes to a device's alert bit flags and fires tasks when a specific alert bit turns on
 * or off. HandleEvent first records the raw event through the rule service and keeps the returned
 * log id. It then stores the set of flipped bits as alert details and dispatches each matching
 * trigger setting with that id. The two overrides test one alert, named by the trigger setting's
 * event value: ExecuteEverytime fires on each change depending on the trigger type, and
 * ExecuteAfterXtimesDay counts the past day's matching events before firing. An empty old or new
 * value counts as no alerts set.
 */
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Manager.Rule.EventHandler;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;

namespace VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class AlertChangedEventHandler:PropertyChangedEventHandler
    {
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // Tracking happens before any parsing, so the event is logged even if a value later
            // fails to parse.
            var logId = ruleService.TrackPropertyChangedEventData(model.Property, model.DeviceId, JsonConvert.SerializeObject(model), model.Timestamp);

            var newValue = string.IsNullOrEmpty(model.NewValue) ? (TrackedDeviceAlert)0 : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.NewValue);
            var oldValue = string.IsNullOrEmpty(model.OldValue) ? (TrackedDeviceAlert)0 : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.OldValue);
            // XOR keeps only the bits that flipped: old 0b0101 and new 0b0011 give 0b0110, which
            // is saved against the log id.
            var changed = newValue ^ oldValue;
            ruleService.CreateAlertDetails(logId, (int)changed);
            var viewIds = GetViewIds(model.DeviceId);
            var triggerDatas = ruleService.GetTriggerSettingForPropertyChangedEvent((int) model.Property,model.DeviceId,viewIds);
            foreach(var triggerData in triggerDatas)
            {
                this.FindAndExecuteTrigger((TriggerSettings)triggerData.triggerSettingId, model, ruleService, triggerData, logId);
            }
        }

        protected override void ExecuteEverytime(PropertyChangedModel model, IRuleService ruleService, DataAccess.Data.Rule.Model.TriggerSettingData triggerData)
        {
            //determine which alert be tracked
            var alert = (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), triggerData.triggerEventValue);
            // The new value is widened to long so the bit tests below work on plain numbers; an
            // empty value parses as "0".
            var newValue =  (long)((TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), string.IsNullOrEmpty(model.NewValue) ? "0" : model.NewValue));
            var oldValue = string.IsNullOrEmpty(model.OldValue) ? (TrackedDeviceAlert)0 : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.OldValue);
            // Worked case with alert bit 4: old 4 and new 0 give changed true, associated false
            // and wasAssociated true, so only trigger type 14 fires. Old 0 and new 4 fire types 13
            // and 15 instead.
            var changed = ((newValue ^ (long)oldValue) & (long)alert) != 0;
            var associated = (newValue & (long)alert) != 0;
            var wasAssociated = ((long)oldValue & (long)alert) != 0;
            bool fireTask = (changed && associated == true && triggerData.triggerType == 13);

            fireTask = fireTask || (changed && wasAssociated == true && triggerData.triggerType == 14);
            fireTask = fireTask || (changed && associated == true && triggerData.triggerType == 15);

            var deviceIds = this.CreateTargets(model.DeviceId);
            if (fireTask)
            {
                var client = IoC.Instance().Get<ITaskManagerClient>();
                client.ExecuteTriggeredTask(triggerData.taskId, deviceIds);
            }
        }

        protected override void ExecuteAfterXtimesDay(PropertyChangedModel model, IRuleService ruleService, DataAccess.Data.Rule.Model.TriggerSettingData triggerData, int eventTrackingId)
        {
            // uiOccurence is the threshold. The task fires only after more matching events than
            // this have been counted, so a value of 2 needs a third match.
            var occurance = (int)(triggerData.uiOccurence);
            var alert = (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), triggerData.triggerEventValue);
            var newValue = string.IsNullOrEmpty(model.NewValue) ? (TrackedDeviceAlert)0 : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.NewValue);
            var oldValue = string.IsNullOrEmpty(model.OldValue) ? (TrackedDeviceAlert)0 : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), model.OldValue);
            var changed = ((newValue ^ oldValue) & alert) != 0;
            var associated = (newValue & alert) != 0;
            // Counting only happens when this change set the tracked alert bit; clearing that bit
            // or changing other bits does nothing.
            if (changed)
            {
                if (associated)
                {
                    var counter = 0;
                    var events = ruleService.GetPastOneDayEvents(model.Property, model.DeviceId, eventTrackingId);
                    foreach (var pastEvent in events)
                    {
                        var pastEventInfo = JsonConvert.DeserializeObject<PropertyChangedInfo>(pastEvent.jsonValue);
                        // Past events use the same empty check as the current values.
                        var pastNewValue = string.IsNullOrEmpty(pastEventInfo.NewValue) ? (TrackedDeviceAlert)0 : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), pastEventInfo.NewValue);
                        var pastOldValue = string.IsNullOrEmpty(pastEventInfo.OldValue) ? (TrackedDeviceAlert)0 : (TrackedDeviceAlert)Enum.Parse(typeof(TrackedDeviceAlert), pastEventInfo.OldValue);
                        var pastChanged = pastNewValue ^ pastOldValue;
                        // A past event counts when it flipped the tracked bit and left it set, the
                        // same test that is applied to the current event.
                        if ((pastNewValue & alert) != (TrackedDeviceAlert)0 && (pastChanged & alert) != (TrackedDeviceAlert)0)
                        {
                            counter++;
                            if (counter > occurance)
                            {
                                var deviceIds = this.CreateTargets(model.DeviceId);
                                var client = IoC.Instance().Get<ITaskManagerClient>();
                                client.ExecuteTriggeredTask(triggerData.taskId, deviceIds);
                                // The break leaves the loop after one firing, so each incoming
                                // event runs the task at most once.
                                break;
                            }
                        }

                    }

                }
            }
        }
    }
}
