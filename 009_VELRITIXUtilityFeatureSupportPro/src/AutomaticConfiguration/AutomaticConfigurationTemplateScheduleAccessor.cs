/*
 * Reads the TaskTrigger schedule out of an AutomaticConfigurationTemplate, so code that only knows
 * IModelPropertyAccessor can get at it by matching ExpectedModelType and ExtractedPropertyType.
 */
using System;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.AutomaticConfiguration
{
    public class AutomaticConfigurationTemplateScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(AutomaticConfigurationTemplate);

        public object ExtractPropertyValue(object theModelObject)
        {
            // The hard cast throws InvalidCastException if any other model type is passed in.
            var template = (AutomaticConfigurationTemplate)theModelObject;

            // The schedule sits two objects down, so a null TaskDefinitionInfo or TaskDefinition
            // throws NullReferenceException.
            return template.TaskDefinitionInfo.TaskDefinition.Schedule;
        }
    }
}
