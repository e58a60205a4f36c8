using System;
using Microsoft.Extensions.Logging;
using OBROVIK.UtilityPackage.Log.Domain.Enum;

namespace OBROVIK.UtilityPackage.Log
{
    /// <summary>
    /// Writes to the platform log (OBROVIK.Utility.Common.Log.Logger) under the category of T.
    /// </summary>
    public static class PackageLog
    {
        public static void Write<T>(LogSeverity severity, string message, params object[] args)
        {
            ILogger logger = OBROVIK.Utility.Common.Log.Logger.Create<T>();

            switch (severity)
            {
                case LogSeverity.Debug:
                    logger.LogDebug(message, args);
                    break;
                case LogSeverity.Information:
                    logger.LogInformation(message, args);
                    break;
                case LogSeverity.Warning:
                    logger.LogWarning(message, args);
                    break;
                default:
                    logger.LogError(message, args);
                    break;
            }
        }
    }
}
