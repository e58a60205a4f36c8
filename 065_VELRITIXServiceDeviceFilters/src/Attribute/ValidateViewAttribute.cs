/*
 * Guards an action by reading a view ID from the argument named _paramName. It answers 400 when no
 * ID can be found and 404 when IViewDataAccess says the view does not exist. The ID comes either
 * directly from an int argument or from the first target of an automatic configuration template
 * whose first target is a view. A template whose first target has another type makes the filter
 * step aside without validating.
 */
using System;
using System.Linq;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Device.Filters.Attribute
{
    public class ValidateViewAttribute : ActionFilterAttribute
    {
        private readonly Lazy<ILogger<ValidateViewAttribute>> _logger = IoC.Instance().GetLazy<ILogger<ValidateViewAttribute>>();
        private readonly Lazy<IViewDataAccess> viewDataAccessLazy = IoC.Instance().GetLazy<IViewDataAccess>();

        private string _paramName;

        public ValidateViewAttribute(string paramName)
        {
            _paramName = paramName;
        }

        protected IViewDataAccess viewDataAccess
        {
            get { return viewDataAccessLazy.Value; }
        }
        
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var operationTargetType = TargetType.View;

            var viewId = GetViewIdFromRequest(context, ref operationTargetType);

            if (operationTargetType != TargetType.View)
            {
                return;
            }

            // Reached when the argument is neither an int nor a template, and when a view
            // template's first target text is not an integer.
            if (!viewId.HasValue)
            {
                var error = "ViewId are not specified";
                _logger.Value.LogError($"OnActionExecuting  {error}");
                context.Result = new BadRequestObjectResult(error);
                return;
            }

            if (!viewDataAccess.IsViewExists(viewId.Value))
            {
                var error = string.Format("View id not found", viewId.Value);
                _logger.Value.LogWarning($"OnActionExecuting(). {error}");
                // The 404 body is the parameter name, not the ID that was looked up.
                context.Result = new NotFoundObjectResult(_paramName);
                return;
            }
        }

        protected virtual int? GetViewIdFromRequest(ActionExecutingContext context, ref TargetType operationTargetType)
        {
            var paramValue = context.ActionArguments[_paramName];
            // A boxed int unboxes through this cast; any other argument type gives null.
            int? result = paramValue as int?;
            if (result.HasValue)
            {
                return result;
            }

            if (paramValue is AutomaticConfigurationTemplate)
            {
                var target = paramValue as AutomaticConfigurationTemplate;
                if (target.TaskDefinitionInfo?.TaskDefinition?.Targets != null)
                {
                    // Only the first target's type decides. A non-view type is passed back through
                    // the ref parameter, and the caller then returns without validating.
                    operationTargetType = target.TaskDefinitionInfo.TaskDefinition.Targets.FirstOrDefault().TargetType;
                    if (operationTargetType == TargetType.View)
                    {
                        // Only the first target's text is parsed. For example, "42" gives 42,
                        // while "abc" leaves result null and the caller answers 400.
                        if (int.TryParse(target.TaskDefinitionInfo.TaskDefinition.Targets.Select(a => a.Target).FirstOrDefault(), out var viewId))
                        {
                            return viewId;
                        }
                    }
                }
            }

            return result;
        }

    } 
}
