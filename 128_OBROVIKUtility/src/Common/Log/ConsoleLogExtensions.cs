using System;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.Common.Log
{
    /// <summary>
    /// Writes a message both to the console and to the logger, for steps an operator watches in
    /// the console window (start-up, database checks).
    /// </summary>
    public static class ConsoleLogExtensions
    {
        public static void ConsoleLogDebug(this ILogger logger, string methodName, string message)
        {
            Console.WriteLine($"{methodName}: {message}");
            logger.LogDebug("{Method}: {Message}", methodName, message);
        }

        public static void ConsoleLogInformation(this ILogger logger, string methodName, string message)
        {
            Console.WriteLine($"{methodName}: {message}");
            logger.LogInformation("{Method}: {Message}", methodName, message);
        }

        public static void ConsoleLogError(this ILogger logger, string methodName, string message, Exception exception = null)
        {
            Console.WriteLine(exception == null
                ? $"{methodName}: {message}"
                : $"{methodName}: {message}{Environment.NewLine}{exception}");
            logger.LogError(exception, "{Method}: {Message}", methodName, message);
        }
    }
}
