/*
 * Returns the AutomaticDiscovery settings of a DiscoveryDetails model, not a TaskTrigger like the
 * schedule accessors.
 */
using System;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace VELRITIX.Utility.FeatureSupport.PropertyAccessor.ScheduleAutomaticDiscovery
{
    public class ScheduleAutomaticDiscoveryRequestAccessor : IModelPropertyAccessor
    {
        public Type ExtractedPropertyType => typeof(AutomaticDiscovery);
        public Type ExpectedModelType => typeof(DiscoveryDetails);

        public object ExtractPropertyValue(object theModelObject)
        {
            var request = (DiscoveryDetails)theModelObject;

            // The result may be null, and ScheduleAutomaticDiscoveryAccessAttribute reads null as
            // a request that schedules no discovery.
            return request.AutomaticDiscovery;
        }
    }
}
