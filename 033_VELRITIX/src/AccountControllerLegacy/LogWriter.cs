/*
 * Sends account-controller log messages to a logger that is resolved lazily from the IoC
 * container, with plain debug and error helpers and two dump helpers. LogDebugTable and
 * LogDebugObject build one multi-line message, passing each value through LogProtector.Protect
 * before it is logged.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;

using VELRITIX.AccessDevice.AccountController;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;

namespace AccountControllerLegacy
{
    /// <summary>
    ///     Note: Logger for AccountController because of using log for AccountController
    /// </summary>
    internal class LogWriter
    {
        /// <summary>
        /// Lazy defers resolving the logger from IoC until the first log call, rather than when the
        /// class is first touched.
        /// </summary>
        private static readonly Lazy<Microsoft.Extensions.Logging.ILogger<VELRITIX.AccessDevice.AccountController.AccountController>>
            _logger = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<VELRITIX.AccessDevice.AccountController.AccountController>>();
        private static Microsoft.Extensions.Logging.ILogger<VELRITIX.AccessDevice.AccountController.AccountController> GetLogger() => _logger.Value;

        public static void LogDebug(string c)
        {
            // An empty argument array makes c a message template with no placeholder values.
            Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(GetLogger(), c, Array.Empty<object>());
        }

        public static void LogDebugWithArgs(string c, params object[] args)
        {
            Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(GetLogger(), c, args);
        }

        public static void LogError(string c)
        {
            Microsoft.Extensions.Logging.LoggerExtensions.LogError(GetLogger(), c, Array.Empty<object>());
        }

        public static void LogErrorWithArgs(string c, params object[] args)
        {
            Microsoft.Extensions.Logging.LoggerExtensions.LogError(GetLogger(), c, args);
        }

        public static void LogDebugTable(string c, Hashtable d)
        {
            var msg = new StringBuilder(c);

            foreach (DictionaryEntry pair in d)
            {
                // A null value reaches Protect as null through the ?. operator; each entry starts
                // on its own line.
                msg.AppendLine().AppendFormat("Key: {0}, Value: {1}", pair.Key, LogProtector.Protect(pair.Value?.ToString()));
            }

            Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(GetLogger(), msg.ToString(), Array.Empty<object>());
        }

        public static void LogDebugObject(string c, object d)
        {
            var msg = new StringBuilder(c);

            // Nothing separates c from this text, so c "X" gives "XDebug object: ..."; d must be
            // non-null or GetType throws.
            msg.AppendLine("Debug object: " + d.GetType());
            msg.Append("Properties:");

            foreach (PropertyInfo prop in d.GetType().GetProperties())
            {
                try
                {
                    // Indexed properties and throwing getters fail in GetValue; the catch below
                    // logs that property and the loop goes on.
                    msg.AppendLine().AppendFormat("Property {0} has value {1}.", prop.Name, LogProtector.Protect(prop.GetValue(d, null)?.ToString()));
                }
                catch (Exception e)
                {
                    msg.AppendLine().AppendFormat("Cannot get value for property {0}. Exception: {1}", prop.Name, e.ToString());
                }
            }

            Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(GetLogger(), msg.ToString(), Array.Empty<object>());
        }
    }
}
