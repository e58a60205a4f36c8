using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute
{
    /// <summary>
    /// Rejects adding and deleting users when that is disabled in the current configuration.
    /// </summary>
    public class AddAndDeleteObrovikUsersAccessAttribute : FunctionAccessAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (!IsFunctionEnabled(Function.AddAndDeleteObrovikUsers))
            {
                context.Result = new BadRequestObjectResult("Adding and deleting users is not supported in this configuration");
            }
        }
    }
}
