/*
 * Declares through IModelPropertyAccessor that the value it deals with is a TaskTrigger held by a
 * FirmwareUpgradeRequest model.
 */
using System;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.FirmwareUpgrade
{
    public class FirmwareUpgradeRequestScheduleAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(TaskTrigger);
        public Type ExpectedModelType => typeof(FirmwareUpgradeRequest);
    }
}
