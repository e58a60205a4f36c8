using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute
{
    /// <summary>
    /// Rejects adding and editing report templates when that is disabled in the current
    /// configuration.
    /// </summary>
    public class AddAndEditReportTemplateAccessAttribute : FunctionAccessAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (!IsFunctionEnabled(Function.AddAndEditReportTemplate))
            {
                context.Result = new BadRequestObjectResult("Adding and editing report templates is not supported in this configuration");
            }
        }
    }
}
