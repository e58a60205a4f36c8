/*
 * Maps a collection of device alerts to the Alert tracked property and passes the whole collection
 * through as the value, the same map CombinedAlertExtractor gives for any set but
 * ErrorNotificationEnhancementMK2.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class TrackedAlertsExtractor : TrackedPropertiesExtractor<IEnumerable<DeviceAlert>>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            { {TrackedProperty.Alert, (c)=>c} };
        }
    }
}
