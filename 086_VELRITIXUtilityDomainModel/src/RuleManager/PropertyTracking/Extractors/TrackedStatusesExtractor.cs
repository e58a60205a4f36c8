/*
 * Maps a DeviceStatus value to the single Status tracked property and hands the status back
 * unchanged as the value, which the factory then judges with StatusRuleChecker.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class TrackedStatusesExtractor : TrackedPropertiesExtractor<DeviceStatus>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            { {TrackedProperty.Status, (c)=>c} };
        }
    }
}
