/*
 * Declares through IModelPropertyAccessor that the value it deals with is a TaskTrigger held by a
 * ScheduleTaskDeviceRegistrationRequest model.
 */
using System;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.DeviceRegistration
{
    public class ScheduleTaskDeviceRegistrationRequestScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(ScheduleTaskDeviceRegistrationRequest);
    }
}
