/*
 * Records certificate-list property changes and dispatches the matching trigger settings for the
 * device's views, using the tracked log id. Both the old and the new value are parsed as
 * DeviceCertificate lists, but only to test that at least one side is present.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Newtonsoft.Json;
using OBROVIK.Manager.Rule.EventHandler;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class CertificateDeletedEventHander : PropertyChangedEventHandler
    {
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            var logId = ruleService.TrackPropertyChangedEventData(model.Property, model.DeviceId, JsonConvert.SerializeObject(model), model.Timestamp);
            // A JSON parse error in either value throws before any trigger is looked up.
            var newValue = model.NewValue == null ? null : JsonConvert.DeserializeObject<IEnumerable<DeviceCertificate>>(model.NewValue);
            var oldValue = model.OldValue == null ? null : JsonConvert.DeserializeObject<IEnumerable<DeviceCertificate>>(model.OldValue);
            // When both sides are absent no trigger runs, but the event has already been tracked
            // above.
            if (newValue == null && oldValue == null)
                return;

            var viewIds = GetViewIds(model.DeviceId);
            var triggerDatas = ruleService.GetTriggerSettingForPropertyChangedEvent((int)model.Property, model.DeviceId, viewIds);
            foreach (var triggerData in triggerDatas)
            {
                this.FindAndExecuteTrigger((TriggerSettings)triggerData.triggerSettingId, model, ruleService, triggerData, logId);
            }
        }
    }
}
