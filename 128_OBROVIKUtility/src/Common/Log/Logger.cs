using System;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Extensions.Logging;

namespace OBROVIK.Utility.Common.Log
{
    /// <summary>
    /// Creates loggers for code that has no container at hand. Every logger writes through the
    /// Serilog logger that LogConfigurator installs, including loggers created before it ran.
    /// </summary>
    public static class Logger
    {
        private static readonly ILoggerFactory Factory = LoggerFactory.Create(builder =>
        {
            builder.SetMinimumLevel(LogLevel.Trace);
            // A provider without a logger binds each logger to the Serilog logger of the moment it
            // is created; this one hands every event to the one installed when it is written.
            builder.AddProvider(new SerilogLoggerProvider(new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.Sink(new CurrentLoggerSink()).CreateLogger()));
        });

        public static ILogger<T> Create<T>()
        {
            return Factory.CreateLogger<T>();
        }

        /// <summary>
        /// Writes the message to the console and logs it as information.
        /// </summary>
        public static void ConsoleLogInformation<T>(string methodName, string message)
        {
            Create<T>().ConsoleLogInformation($"{typeof(T).Name}.{methodName}", message);
        }

        /// <summary>
        /// Writes the message and the exception, if any, to the console and logs them as an error.
        /// </summary>
        public static void ConsoleLogError<T>(string methodName, string message, Exception exception = null)
        {
            Create<T>().ConsoleLogError($"{typeof(T).Name}.{methodName}", message, exception);
        }

        private sealed class CurrentLoggerSink : ILogEventSink
        {
            public void Emit(LogEvent logEvent)
            {
                Serilog.Log.Logger.Write(logEvent);
            }
        }
    }
}
