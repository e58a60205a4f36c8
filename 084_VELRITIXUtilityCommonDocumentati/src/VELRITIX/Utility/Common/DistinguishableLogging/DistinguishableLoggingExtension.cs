/*
 * Adds ILogger extension methods that write error-level entries in a fixed bracketed layout. Each
 * entry starts with a possible-important-error marker and a category, so these entries stand out
 * and can be grouped by category. Device ids are passed through LogProtector.Hash before they are
 * written, while IP addresses, messages, troubleshooting hints and counter values are written as
 * given.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;

namespace VELRITIX.Utility.Common.DistinguishableLogging;

public static class DistinguishableLoggingExtension
{
    /// <summary>
    /// The device communication variant adds the hashed device id and the IP address to the message
    /// and troubleshooting text.
    /// </summary>
    public static void DistinguishableLogging(this ILogger logger, string deviceId, string ip, string message, string troubleshooting)
    {
        logger.LogError($@"
                    [Possible important error]
                    [Category: Device communication issue]
                    [Device id: {LogProtector.Hash(deviceId)}] 
                    [IP: {ip}] 
                    [Description: {message}]
                    [Troubleshooting: {troubleshooting}]");
    }

    /// <summary>
    /// DORDALIX problems, logged without device details.
    /// </summary>
    public static void DistinguishableDordalixLogging(this ILogger logger, string message, string troubleshooting)
    {
        logger.LogError($@"
                    [Possible important error]
                    [Category: DORDALIX communication issue]
                    [Description: {message}]
                    [Troubleshooting: {troubleshooting}]");
    }

    /// <summary>
    /// This overload has the same name as the device variant but takes no device details and logs
    /// under the general communication category.
    /// </summary>
    public static void DistinguishableLogging(this ILogger logger, string message, string troubleshooting)
    {
        logger.LogError($@"
                    [Possible important error]
                    [Category: General communication issue]
                    [Description: {message}]
                    [Troubleshooting: {troubleshooting}]");
    }

    /// <summary>
    /// Counter entries record the counter name with its old and new values, and a null value is
    /// written as empty text by the interpolated string.
    /// </summary>
    public static void DistinguishableCounterLogging(this ILogger logger, string deviceId, string counterName, long? oldValue, long? newValue, string message)
    {
        logger.LogError($@"
                    [Possible important error]
                    [Category: Counters issue]
                    [Device id: {LogProtector.Hash(deviceId)}]
                    [Counter name: {counterName}]
                    [Old value: {oldValue}]
                    [New value: {newValue}]
                    [Description: {message}]");
    }
}
