using System;
using Microsoft.Extensions.Logging;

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
            builder.AddProvider(new SerilogLoggerProvider());
        });

        public static ILogger<T> Create<T>()
        {
            return Factory.CreateLogger<T>();
        }

        public static ILogger Create(string categoryName)
        {
            return Factory.CreateLogger(categoryName);
        }

        /// <summary>
        /// Writes the message to the console and logs it as information.
        /// </summary>
        public static void ConsoleLogInformation<T>(string methodName, string message)
        {
            Console.WriteLine($"{typeof(T).Name}.{methodName}: {message}");
            Create<T>().LogInformation("{Method}: {Message}", methodName, message);
        }

        /// <summary>
        /// Writes the message and the exception, if any, to the console and logs them as an error.
        /// </summary>
        public static void ConsoleLogError<T>(string methodName, string message, Exception exception = null)
        {
            Console.WriteLine(exception == null
                ? $"{typeof(T).Name}.{methodName}: {message}"
                : $"{typeof(T).Name}.{methodName}: {message}{Environment.NewLine}{exception}");
            Create<T>().LogError(exception, "{Method}: {Message}", methodName, message);
        }
    }
}
