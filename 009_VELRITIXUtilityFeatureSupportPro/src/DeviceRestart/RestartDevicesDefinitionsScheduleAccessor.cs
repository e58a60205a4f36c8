/*
 * Returns the TaskTrigger schedule of a RestartDevicesDefinitions model, which holds the schedule
 * inside its nested RestartDefinitions.
 */
using System;
using VELRITIX.Utility.DomainModel.Restart;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.DeviceRestart
{
    public sealed class RestartDevicesDefinitionsScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(RestartDevicesDefinitions);

        public object ExtractPropertyValue(object theModelObject)
        {
            var request = (RestartDevicesDefinitions)theModelObject;

            // Unlike RestartDefinitionsScheduleAccessor, this goes one level deeper, so a null
            // RestartDefinitions throws NullReferenceException.
            return request.RestartDefinitions.Schedule;
        }
    }
}
