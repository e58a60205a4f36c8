/*
 * Returns the TaskTrigger schedule of a GatewayDeviceRegistrationRequest, which keeps it inside
 * its DeviceRegisterDefinition, so callers can read it through IModelPropertyAccessor.
 */
using System;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.GatewayDeviceRegistration
{
    public class GatewayDeviceRegistrationRequestScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(GatewayDeviceRegistrationRequest);

        public object ExtractPropertyValue(object theModelObject)
        {
            var request = (GatewayDeviceRegistrationRequest)theModelObject;

            // A null DeviceRegisterDefinition throws NullReferenceException here, not a null
            // result.
            return request.DeviceRegisterDefinition.Schedule;
        }
    }
}
