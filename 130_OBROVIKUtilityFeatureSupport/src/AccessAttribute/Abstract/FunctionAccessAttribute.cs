using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract
{
    /// <summary>
    /// Base of the filters that refuse an action when the configuration disables a function.
    /// </summary>
    public abstract class FunctionAccessAttribute : ActionFilterAttribute
    {
        protected bool IsFunctionEnabled(Function function)
        {
            return IoC.Instance().Get<IFeatureStateProvider>().IsFunctionEnabled(function);
        }
    }
}
