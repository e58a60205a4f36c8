/*
 * Translates a device-status property change into the alert-style values that
 * AlertChangedEventHandler works with, then lets that base handler process it. HandleEvent parses
 * the old and new status strings into DeviceStatus, maps each one to its TrackedDeviceAlert
 * counterpart, and builds a fresh PropertyChangedModel that carries the alert names in place of
 * the status names. Only the two value strings change; the device id, timestamp and property are
 * passed through unchanged.
 */
using System;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;

namespace VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    public class DeviceStatusChangedEventHandler : AlertChangedEventHandler
    {

        /// <summary>
        /// Handle the event when Device status property changed
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ruleService"></param>
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // The converted model, not the incoming one, is what the base handler receives, so any
            // comparison made there sees alert names such as DeviceStatusIdle rather than raw
            // status names.
            PropertyChangedModel eventModel = FromDeviceStatusToDeviceAlertModel(model);
            base.HandleEvent(eventModel, ruleService);
        }

        /// <summary>
        /// Convert the data from Device status to device Alert.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        PropertyChangedModel FromDeviceStatusToDeviceAlertModel(PropertyChangedModel model)
        {
            // Enum.Parse is case-sensitive here and throws for a null or unrecognized name, so a
            // bad NewValue or OldValue stops the event before the base handler runs; a numeric
            // string is also accepted and becomes that underlying value.
            var deviceStatusNew = (VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus)Enum.Parse(typeof(VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus), model.NewValue);
            var deviceStatusOld = (VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus)Enum.Parse(typeof(VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus), model.OldValue);

            // Only these five members are set, so anything else on the incoming model is not
            // carried over. Example: OldValue "Idle" and NewValue "Printing" become
            // "DeviceStatusIdle" and "DeviceStatusPrinting", the enum names produced by ToString.
            return new PropertyChangedModel()
            {
                DeviceId = model.DeviceId,
                Timestamp = model.Timestamp,
                NewValue = FromDeviceStatusToDeviceAlert(deviceStatusNew).ToString(),
                OldValue = FromDeviceStatusToDeviceAlert(deviceStatusOld).ToString(),
                Property = model.Property
            };
        }

        /// <summary>
        /// Fetch the corresponding values for device status and device alert.
        /// </summary>
        /// <param name="deviceStatusNew"></param>
        /// <returns></returns>
        TrackedDeviceAlert FromDeviceStatusToDeviceAlert(VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus deviceStatusNew)
        {
            // Maps each listed status to the alert member with the same name prefixed by
            // DeviceStatus; despite the parameter's name, it is called for both the old and the
            // new value.
            switch (deviceStatusNew)
            {
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Unknown:
                    return TrackedDeviceAlert.DeviceStatusUnknown;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Idle:
                    return TrackedDeviceAlert.DeviceStatusIdle;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Printing:
                    return TrackedDeviceAlert.DeviceStatusPrinting;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Copying:
                    return TrackedDeviceAlert.DeviceStatusCopying;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Scanning:
                    return TrackedDeviceAlert.DeviceStatusScanning;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Faxing:
                    return TrackedDeviceAlert.DeviceStatusFaxing;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Sleeping:
                    return TrackedDeviceAlert.DeviceStatusSleeping;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Deleting:
                    return TrackedDeviceAlert.DeviceStatusDeleting;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.AlertIntervening:
                    return TrackedDeviceAlert.DeviceStatusAlertIntervening;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Maintenance:
                    return TrackedDeviceAlert.DeviceStatusMaintenance;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Off:
                    return TrackedDeviceAlert.DeviceStatusOff;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.PrintAndScanning:
                    return TrackedDeviceAlert.DeviceStatusPrintAndScanning;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Receiving:
                    return TrackedDeviceAlert.DeviceStatusReceiving;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.Sending:
                    return TrackedDeviceAlert.DeviceStatusSending;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.AlertsOnDisplay:
                    return TrackedDeviceAlert.DeviceStatusAlertsOnDisplay;
                case VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.AlertAutoCleared:
                    return TrackedDeviceAlert.DeviceStatusAlertAutoCleared;
                // Reached by any status value not listed above, such as a numeric string that
                // parsed to an unnamed value, which is then passed on as "Undefined".
                default:
                    return TrackedDeviceAlert.Undefined;
            }
        }
    }
}
