using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security.Logger;

namespace NetGW.AccessDevice.Competitor
{
    /// <summary>
    /// Lets one secure debug message be written in several interpolated pieces, each with its own
    /// protection formats; the pieces are joined in order.
    /// </summary>
    internal static class FmaSecureLogExtension
    {
        public static void SecureLogDebug(this ILogger logger, params FormattableString[] parts)
        {
            if (logger == null || !logger.IsEnabled(LogLevel.Debug))
            {
                return;
            }

            logger.LogDebug("{Message}", string.Concat(parts.Select(SecureLoggerExtension.FormatAsSecureString)));
        }
    }
}
