using System;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.DomainModel.AspNetCore.Mvc
{
    /// <summary>
    /// Logs an exception that an action of the controller left unhandled, under the controller's
    /// name, and answers the request with 500 (Internal Server Error) and the exception message.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class UnhandledExceptionFilterAttribute : ExceptionFilterAttribute
    {
        /// <summary>
        /// Creates the filter for the given controller type (used as the log category).
        /// </summary>
        public UnhandledExceptionFilterAttribute(Type controllerType)
        {
            ControllerType = controllerType;
        }

        /// <summary>
        /// The controller type the filter logs for.
        /// </summary>
        public Type ControllerType { get; }

        /// <inheritdoc/>
        public override void OnException(ExceptionContext context)
        {
            if (context.ExceptionHandled)
            {
                return;
            }
            var loggerFactory = context.HttpContext?.RequestServices?.GetService<ILoggerFactory>();
            var logger = loggerFactory?.CreateLogger(ControllerType?.FullName ?? nameof(UnhandledExceptionFilterAttribute));
            logger?.LogError(context.Exception, "Unhandled exception in {Action}", context.ActionDescriptor?.DisplayName);

            context.Result = new ObjectResult(context.Exception.Message)
            {
                StatusCode = (int)HttpStatusCode.InternalServerError
            };
            context.ExceptionHandled = true;
        }
    }
}
