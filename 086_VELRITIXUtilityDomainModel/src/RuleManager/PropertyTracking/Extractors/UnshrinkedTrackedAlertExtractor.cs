/*
 * Reports a change when a device's whole alert collection differs between the old and new
 * snapshots, treating the collection as one tracked value.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class UnshrinkedTrackedAlertExtractor : TrackedPropertiesExtractor<IEnumerable<DeviceAlert>>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // The identity lambda passes the entire collection to the descriptor, and a null new
            // collection produces no change record.
            return new Dictionary<TrackedProperty, PropertyValueExtractor>
                   {
                       {TrackedProperty.UnshrinkedAlert, alerts => alerts}
                   };
        }
    }
}
