/*
 * Declares through IModelPropertyAccessor that the value it deals with is a TaskTrigger held by a
 * ModifyMessageBoardRequest model.
 */
using System;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.DeviceSettings
{
    public class ScheduleTaskModifyMessageBoardScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(ModifyMessageBoardRequest);
    }
}
