using System.Linq;
using System.Globalization;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.Common.Security.Logger
{
    /// <summary>
    /// Logs interpolated messages whose holes may carry a protection format: {value:secure} and
    /// {value:protect} write the value protected, {value:hash} its log hash, and {value:csv} the
    /// value with its quotes doubled for a quoted CSV field. Other formats are applied as usual.
    /// </summary>
    public static class SecureLoggerExtension
    {
        public static void SecureLogDebug(this ILogger logger, FormattableString message)
        {
            Log(logger, LogLevel.Debug, null, message);
        }

        public static void SecureLogInformation(this ILogger logger, FormattableString message)
        {
            Log(logger, LogLevel.Information, null, message);
        }

        public static void SecureLogWarning(this ILogger logger, FormattableString message)
        {
            Log(logger, LogLevel.Warning, null, message);
        }

        public static void SecureLogError(this ILogger logger, FormattableString message)
        {
            Log(logger, LogLevel.Error, null, message);
        }

        public static void SecureLogError(this ILogger logger, Exception exception, FormattableString message)
        {
            Log(logger, LogLevel.Error, exception, message);
        }

        /// <summary>
        /// One debug message written in several pieces, one line each.
        /// </summary>
        public static void SecureLogDebug(this ILogger logger, params FormattableString[] parts)
        {
            LogLines(logger, LogLevel.Debug, parts);
        }

        /// <summary>
        /// One error message written in several pieces, one line each.
        /// </summary>
        public static void SecureLogError(this ILogger logger, params FormattableString[] parts)
        {
            LogLines(logger, LogLevel.Error, parts);
        }

        public static string FormatAsSecureString(FormattableString message)
        {
            return message?.ToString(SecureFormatProvider.Instance);
        }

        private static void LogLines(ILogger logger, LogLevel level, FormattableString[] parts)
        {
            if (logger == null || !logger.IsEnabled(level) || parts == null)
            {
                return;
            }

            logger.Log(level, null, "{Message}", string.Join(Environment.NewLine, parts.Select(FormatAsSecureString)));
        }

        private static void Log(ILogger logger, LogLevel level, Exception exception, FormattableString message)
        {
            if (logger == null || !logger.IsEnabled(level))
            {
                return;
            }

            // The text is already formatted, so it is passed as an argument rather than as a
            // template that would read its braces again.
            logger.Log(level, exception, "{Message}", FormatAsSecureString(message));
        }

        private sealed class SecureFormatProvider : IFormatProvider, ICustomFormatter
        {
            public static readonly SecureFormatProvider Instance = new SecureFormatProvider();

            public object GetFormat(Type formatType)
            {
                return formatType == typeof(ICustomFormatter) ? this : null;
            }

            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                switch (format)
                {
                    case "secure":
                        return arg == null ? string.Empty : SensitiveValuesProtection.GetProtectedValue(arg.ToString());
                    case "protect":
                        return arg == null ? string.Empty : LogProtector.Protect(arg.ToString());
                    case "hash":
                        return LogProtector.Hash(arg);
                    case "csv":
                        return (arg?.ToString() ?? string.Empty).Replace("\"", "\"\"");
                }

                if (arg is IFormattable formattable)
                {
                    return formattable.ToString(format, CultureInfo.CurrentCulture);
                }

                return arg?.ToString() ?? string.Empty;
            }
        }
    }
}
