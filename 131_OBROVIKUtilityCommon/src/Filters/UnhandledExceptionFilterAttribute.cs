using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Turns an exception an action did not catch into a 500 response and logs it under the
    /// given controller's category.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class UnhandledExceptionFilterAttribute : ExceptionFilterAttribute
    {
        private readonly Type _loggerCategory;

        public UnhandledExceptionFilterAttribute(Type loggerCategory)
        {
            _loggerCategory = loggerCategory ?? typeof(UnhandledExceptionFilterAttribute);
        }

        public override void OnException(ExceptionContext context)
        {
            if (context.ExceptionHandled)
            {
                return;
            }

            var loggerFactory = context.HttpContext.RequestServices?.GetService<ILoggerFactory>();
            var logger = loggerFactory?.CreateLogger(_loggerCategory);
            logger?.LogError(context.Exception, $"{context.ActionDescriptor.DisplayName}: unhandled exception");

            context.Result = new ObjectResult(context.Exception.Message)
            {
                StatusCode = (int)HttpStatusCode.InternalServerError
            };
            context.ExceptionHandled = true;
        }
    }
}
