using System;
using System.IO;
using Serilog;

namespace OBROVIK.Utility.Common.Log
{
    /// <summary>
    /// Sets up the process log: one file per process id under the logs folder of the current
    /// directory, every event tagged with the process id.
    /// </summary>
    public static class LogConfigurator
    {
        public const string LogFolder = "logs";

        public static void Configure(string procId)
        {
            string processId = string.IsNullOrWhiteSpace(procId) ? "process" : procId;
            string path = Path.Combine(Directory.GetCurrentDirectory(), LogFolder, processId + ".log");

            var previous = Serilog.Log.Logger;

            Serilog.Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .Enrich.WithProperty("ProcessId", processId)
                .WriteTo.File(path)
                .CreateLogger();

            (previous as IDisposable)?.Dispose();
        }
    }
}
