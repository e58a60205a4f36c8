using System;
using System.Globalization;
using System.IO;
using Serilog.Core;
using Serilog.Events;

namespace OBROVIK.Utility.Common.Log
{
    /// <summary>
    /// Appends each event as one line (time, level, source, message, exception) to a file; the
    /// folder is created on first use. Writes are serialized, and a failing write is dropped so
    /// that logging never breaks the caller.
    /// </summary>
    public sealed class LogFileSink : ILogEventSink, IDisposable
    {
        private readonly string _path;
        private readonly object _sync = new object();
        private StreamWriter _writer;

        public LogFileSink(string path)
        {
            _path = path ?? throw new ArgumentNullException(nameof(path));
        }

        public void Emit(LogEvent logEvent)
        {
            string source = logEvent.Properties.TryGetValue("SourceContext", out var value) && value is ScalarValue scalar
                ? scalar.Value?.ToString()
                : null;

            string line = string.Format(
                CultureInfo.InvariantCulture,
                "{0:yyyy-MM-dd HH:mm:ss.fff zzz} [{1}] {2}: {3}",
                logEvent.Timestamp,
                logEvent.Level,
                source,
                logEvent.RenderMessage(CultureInfo.InvariantCulture));

            lock (_sync)
            {
                try
                {
                    if (_writer == null)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(_path));
                        _writer = new StreamWriter(new FileStream(_path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
                    }

                    _writer.WriteLine(line);

                    if (logEvent.Exception != null)
                    {
                        _writer.WriteLine(logEvent.Exception);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        public void Dispose()
        {
            lock (_sync)
            {
                _writer?.Dispose();
                _writer = null;
            }
        }
    }
}
