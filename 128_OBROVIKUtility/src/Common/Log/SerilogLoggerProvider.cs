using System;
using Microsoft.Extensions.Logging;
using Serilog.Events;

namespace OBROVIK.Utility.Common.Log
{
    /// <summary>
    /// Hands Microsoft.Extensions.Logging calls to the current Serilog.Log.Logger, which is read on
    /// every write so that a later LogConfigurator.Configure takes effect everywhere.
    /// </summary>
    public sealed class SerilogLoggerProvider : ILoggerProvider
    {
        public ILogger CreateLogger(string categoryName)
        {
            return new SerilogLogger(categoryName);
        }

        public void Dispose()
        {
        }

        private sealed class SerilogLogger : ILogger
        {
            private readonly string _categoryName;

            public SerilogLogger(string categoryName)
            {
                _categoryName = categoryName;
            }

            public IDisposable BeginScope<TState>(TState state) where TState : notnull
            {
                return null;
            }

            public bool IsEnabled(LogLevel logLevel)
            {
                return logLevel != LogLevel.None && Serilog.Log.Logger.IsEnabled(ToSerilogLevel(logLevel));
            }

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                if (!IsEnabled(logLevel))
                {
                    return;
                }

                string message = formatter != null ? formatter(state, exception) : state?.ToString();

                Serilog.Log.Logger
                    .ForContext("SourceContext", _categoryName)
                    .Write(ToSerilogLevel(logLevel), exception, "{Message:l}", message);
            }

            private static LogEventLevel ToSerilogLevel(LogLevel logLevel)
            {
                switch (logLevel)
                {
                    case LogLevel.Trace:
                        return LogEventLevel.Verbose;
                    case LogLevel.Debug:
                        return LogEventLevel.Debug;
                    case LogLevel.Information:
                        return LogEventLevel.Information;
                    case LogLevel.Warning:
                        return LogEventLevel.Warning;
                    case LogLevel.Error:
                        return LogEventLevel.Error;
                    default:
                        return LogEventLevel.Fatal;
                }
            }
        }
    }
}
