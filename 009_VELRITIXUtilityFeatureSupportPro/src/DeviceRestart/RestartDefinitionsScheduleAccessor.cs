/*
 * Returns the TaskTrigger schedule held directly on a RestartDefinitions model, exposed through
 * the IModelPropertyAccessor type pair.
 */
using System;
using VELRITIX.Utility.DomainModel.Restart;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.DeviceRestart
{
    public sealed class RestartDefinitionsScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(RestartDefinitions);

        public object ExtractPropertyValue(object theModelObject)
        {
            // A model of another type throws InvalidCastException, and a null model passes the
            // cast but fails on the next line.
            var request = (RestartDefinitions)theModelObject;

            return request.Schedule;
        }
    }
}
