/*
 * Wraps the rest of the pipeline in a try block and maps any escaping exception to a status code.
 * Each error is logged through a logger taken from the request services. A database error is
 * recognised anywhere in the inner-exception chain.
 */
using System;
using System.Data.Common;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Turns a database error that escapes a request into 406 Not Acceptable, telling the client
    /// the database cannot be used now; other errors are logged and end in 500.
    /// </summary>
    public class CustomExceptionHandlerMiddleware
    {
        private readonly RequestDelegate _next;

        public CustomExceptionHandlerMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            try
            {
                await _next(context);
            }
            catch (Exception ex) when (IsDatabaseException(ex))
            {
                // Database errors log only the message, while other errors log the full exception.
                GetLogger(context)?.LogError($"Database error on {context.Request.Path}: {ex.Message}");

                // Once headers are sent the status can no longer change, so the exception is
                // rethrown with its stack intact.
                if (context.Response.HasStarted)
                {
                    throw;
                }

                // Clear drops headers and any buffered body before the status and the fixed text
                // body are written.
                context.Response.Clear();
                context.Response.StatusCode = (int)HttpStatusCode.NotAcceptable;
                await context.Response.WriteAsync("DatabaseNotAvailable");
            }
            catch (Exception ex)
            {
                GetLogger(context)?.LogError($"Unhandled error on {context.Request.Path}: {ex}");

                if (context.Response.HasStarted)
                {
                    throw;
                }

                context.Response.Clear();
                // The 500 response carries no body.
                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
        }

        private static bool IsDatabaseException(Exception ex)
        {
            // Walks the inner exceptions, so a DbException wrapped by other layers still counts.
            // For example, an InvalidOperationException with a DbException inside gives 406.
            for (var current = ex; current != null; current = current.InnerException)
            {
                if (current is DbException)
                {
                    return true;
                }
            }

            return false;
        }

        private static ILogger GetLogger(HttpContext context)
        {
            // When RequestServices is null, no logger is found and nothing is logged.
            return context.RequestServices?.GetService<ILogger<CustomExceptionHandlerMiddleware>>();
        }
    }
}
