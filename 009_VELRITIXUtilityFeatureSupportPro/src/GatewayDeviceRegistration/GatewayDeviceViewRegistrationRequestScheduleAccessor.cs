/*
 * Declares through IModelPropertyAccessor that the value it deals with is a TaskTrigger held by a
 * GatewayDeviceViewRegistrationRequest model.
 */
using System;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.GatewayDeviceRegistration
{
    public class GatewayDeviceViewRegistrationRequestScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(GatewayDeviceViewRegistrationRequest);
    }
}
