/*
 * Chooses which single tracked property a collection of device alerts feeds, depending on the
 * feature set passed in at construction. The stored set is read each time the property map is
 * requested. In both cases the alerts collection itself is the extracted value.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    using FeatureSupport = OBROVIK.Utility.DomainModel.FeatureSupport;

    public class CombinedAlertExtractor : TrackedPropertiesExtractor<IEnumerable<DeviceAlert>>
    {
        private FeatureSupport.FeatureSet _set;

        public CombinedAlertExtractor(FeatureSupport.FeatureSet set)
        {
            _set = set;
        }
        
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // Only the ErrorNotificationEnhancementMK2 set maps to CombinedAlert; every other
            // feature set falls back to Alert.
            if (_set == FeatureSupport.FeatureSet.ErrorNotificationEnhancementMK2)
            {
                return new Dictionary<TrackedProperty, PropertyValueExtractor>()
                { {TrackedProperty.CombinedAlert, (c)=>c} };
            }
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            { {TrackedProperty.Alert, (c)=>c} };
        }
    }
}
