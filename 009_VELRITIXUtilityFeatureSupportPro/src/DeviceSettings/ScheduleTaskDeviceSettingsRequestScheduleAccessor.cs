/*
 * Declares through IModelPropertyAccessor that the value it deals with is a TaskTrigger held by a
 * ScheduleTaskDeviceSettingsRequest model.
 */
using System;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.DeviceSettings
{
    public sealed class ScheduleTaskDeviceSettingsRequestScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(ScheduleTaskDeviceSettingsRequest);
    }
}
