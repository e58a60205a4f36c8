/*
 * Appends timestamped lines to a text file named after the executing assembly plus ".log", but
 * only when the app setting "LDA Service log" equals ON in any letter case; otherwise the path
 * stays empty and every append returns at once.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace LDAService
{
    static class Log
    {
        static readonly string logFilePath;

        static Log()
        {
            var logVolume = ConfigurationManager.AppSettings.Get("LDA Service log");
            logFilePath = "";
            if (logVolume != null && logVolume.Equals("ON", StringComparison.InvariantCultureIgnoreCase)) {
                logFilePath = Assembly.GetExecutingAssembly().Location + ".log";
            }
            Append("Log initialized");
        }

        public static void Append(string message)
        {
            if (string.IsNullOrEmpty(logFilePath)) {
                return;
            }
            var dt = DateTime.Now;
            if (!File.Exists(logFilePath)) {
                // Create a file to write to.
                var fs = File.Create(logFilePath);
                fs.Close();
            }
            try {
                var sw = File.AppendText(logFilePath);
                // Each line is local time, a bar, then the message; write failures inside this try
                // are swallowed.
                sw.WriteLine(dt.ToString("yyyy'-'MM'-'dd HH:mm:ss:fffffff") + "|" + message);
                sw.Flush();
                sw.Close();
            } catch (Exception) {
            }
        }
    }
}
