using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.Common.DistinguishableLogging
{
    /// <summary>
    /// Error logging in one fixed, tagged layout, so these entries can be told apart and searched
    /// in logs.
    /// </summary>
    public static class DistinguishableLoggingExtension
    {
        /// <summary>
        /// DORDALIX communication problems, logged without device details; the status is written
        /// when given.
        /// </summary>
        public static void DistinguishableDordalixLogging(this ILogger logger, string message, LogStatus? status = null)
        {
            var statusLine = status.HasValue ? $@"
                    [Status: {status.Value}]" : string.Empty;
            logger.LogError($@"
                    [Possible important error]
                    [Category: DORDALIX communication issue]{statusLine}
                    [Description: {message}]");
        }

        /// <summary>
        /// DORDALIX problems with a hint for troubleshooting.
        /// </summary>
        public static void DistinguishableDordalixLogging(this ILogger logger, string message, string troubleshooting)
        {
            logger.LogError($@"
                    [Possible important error]
                    [Category: DORDALIX communication issue]
                    [Description: {message}]
                    [Troubleshooting: {troubleshooting}]");
        }
    }
}
