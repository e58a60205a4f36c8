/*
 * Rejects requests that schedule automatic discovery while the AddAutomaticDiscovery function is
 * off. Before the action runs, it reads the request's AutomaticDiscovery value through the base
 * class. If a value is present and the function is disabled, it ends the request with a 400
 * response.
 */
using System;
using VELRITIX.Utility.DomainModel.Discovery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace VELRITIX.Utility.FeatureSupport.AccessAttribute
{
    public class ScheduleAutomaticDiscoveryAccessAttribute : ValueDependentFunctionAccessAttribute
    {
        protected override Type ExpectedPropertyType => typeof(AutomaticDiscovery);

        public ScheduleAutomaticDiscoveryAccessAttribute(Type scheduleAutoDiscoverAccessor) :
            base(scheduleAutoDiscoverAccessor)
        { }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var deviceGroupRestartPropertyAccessor = ExtractPropertyValue<AutomaticDiscovery>(context);

            // With no AutomaticDiscovery value, the action runs unchanged, whatever the function
            // setting.
            if (deviceGroupRestartPropertyAccessor != null)
            {
                if (!IsFunctionEnabled(Function.AddAutomaticDiscovery))
                {
                    // Setting context.Result in OnActionExecuting stops the action from running,
                    // and MVC returns this message as an HTTP 400 body.
                    context.Result = new BadRequestObjectResult("Scheduling automatic discovery tasks are not supported in this configuration");
                    return;
                }
            }
        }
    }
}
