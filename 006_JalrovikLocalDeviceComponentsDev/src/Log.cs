/*
 * Writes timestamped log lines to a size-rotated text file and, on request, to the Windows
 * Application event log. The static constructor reads the file path, enabled levels and rotation
 * limits from config.xml; without that file, logging stays off until a caller sets Path and the
 * level through the public members. Each write checks the level, takes the shared lock, creates
 * missing folders or rotates the file, then appends one line. Failures inside that write path are
 * reported to the event log and the message is dropped.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.IO;
using System.Reflection;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    public static class Log
    {
        /// <summary>
        /// Levels combine as bits; Off is zero, so Info plus Debug equals 3.
        /// </summary>
        [Flags]
        public enum LevelType
        {
            Off = 0,
            Info = 1 << 0,
            Debug = 1 << 1,
        }

        /// <summary>
        /// Serializes file writes, rotation and level changes across threads.
        /// </summary>
        private static readonly object locker = new object();

        public static LevelType Level { get; set; }
        private static string AssemblyName { get; set; }

        public static string Path { get; set; }
        public static long MaxFileSize { get; set; }
        public static int MaxFiles { get; set; }

        /// <summary>
        /// When true, every line that passes the level check is also copied to the event log.
        /// </summary>
        private static bool writeEventLog { get; set; }

        static Log()
        {
            writeEventLog = false;

            // Default log levels
            Level = LevelType.Off;

            try
            {
                Assembly a = Assembly.GetExecutingAssembly();
                AssemblyName = a.ToString();

                // A relative name, resolved against the current working directory.
                FileInfo configFile = new FileInfo("config.xml");
                if (!configFile.Exists)
                {
                    return;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(configFile.FullName);

                if (xmlDoc.DocumentElement == null)
                {
                    return;
                }

                XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/DeviceAccessorConfiguration/Log");
                if (xmlNodeList == null || xmlNodeList.Count <= 0)
                {
                    return;
                }

                XmlNode xmlNode = xmlNodeList[0];
                if (xmlNode == null || xmlNode.Attributes == null)
                {
                    return;
                }

                // A missing Path, Level, MaxFileSize or MaxFiles attribute makes the indexer yield
                // null and .Value throw, which lands in the catch with any earlier settings
                // already applied.
                Path = xmlNode.Attributes["Path"].Value;
                string levels = xmlNode.Attributes["Level"].Value;
                // "Info+Debug" enables both levels; names are matched case-sensitively and unknown
                // ones are skipped, with matches OR-ed onto the Off default.
                string[] ls = levels.Split(new []{'+'});
                foreach (string l in ls)
                {
                    if (Enum.IsDefined(typeof(Log.LevelType), l))
                    {
                        Level |= (Log.LevelType)Enum.Parse(typeof(Log.LevelType), l);
                    }
                }

                MaxFileSize = long.Parse(xmlNode.Attributes["MaxFileSize"].Value);
                MaxFiles = int.Parse(xmlNode.Attributes["MaxFiles"].Value);

                // Rotation always keeps at least two numbered backups.
                if (MaxFiles < 2)
                {
                    MaxFiles = 2;
                }

                // Reached only when every setting was read.
                PutVersion();
            }
            catch (Exception e)
            {
                WriteWindowsLog("Log constructor caught exception: ", e, EventLogEntryType.Error);
            }
        }

        internal static void PutVersion()
        {
            if((Level&LevelType.Debug)==LevelType.Debug)
            {
                // Writes the assembly name once for each enabled level, so with both on it appears
                // twice.
                Debug(AssemblyName);
            }
            if ((Level & LevelType.Info) == LevelType.Info)
            {
                Info(AssemblyName);
            }
        }

        /// <summary>
        /// Only the exception's stack trace is appended to the text; the event source is created
        /// under the Application log on first use, and any failure is swallowed because this is the
        /// fallback for every other error.
        /// </summary>
        public static void WriteWindowsLog(string message, Exception e, EventLogEntryType entryType = EventLogEntryType.Error)
        {
            try
            {
                var source = "JALROVIK Net Admin Local Device Agent";
                var log = "Application";

                var m = message;
                if(e!=null)
                {
                    m = m + System.Environment.NewLine + e.StackTrace;
                }

                if (!EventLog.SourceExists(source))
                    EventLog.CreateEventSource(source, log);

                EventLog.WriteEntry(source, m, entryType);
            }
            catch (Exception)
            {
                // Do nothing since we are in the main log method
            }
        }

        public static void Debug(string message)
        {
            // The level is checked before the lock is taken, so a disabled level costs no locking
            // or file access.
            if ((Level & LevelType.Debug) != LevelType.Debug)
            {
                return;
            }

            lock (locker)
            {
                // Each line is the timestamp, "DBUG:THRD", the managed thread id, ": " and the
                // message.
                message = Now + "DBUG:THRD" + Thread.CurrentThread.ManagedThreadId + ": " + message;

                if (writeEventLog)
                {
                    WriteWindowsLog(message, null, EventLogEntryType.Warning);
                }

                try
                {
                    // If folder creation or rotation fails, the line is dropped.
                    if (!AreFilesOk(message.Length))
                    {
                        return;
                    }

                    // The file is opened in append mode and closed again for every line.
                    StreamWriter sw = new StreamWriter(Path, true);

                    sw.Write(Encode(message + Environment.NewLine));

                    sw.Close();
                }
                catch (Exception e)
                {
                    WriteWindowsLog("Log.Debug() caught exception: ", e, EventLogEntryType.Error);
                }
            }
        }

        public static void Debug(string message, Exception e)
        {
            if ((Level & LevelType.Debug) != LevelType.Debug)
            {
                return;
            }

            lock (locker)
            {
                // The exception's ToString follows a newline, so the file gets its type, message
                // and stack trace.
                message = Now + "DBUG:THRD" + Thread.CurrentThread.ManagedThreadId + ": " + message + Environment.NewLine + e;

                if (writeEventLog)
                {
                    WriteWindowsLog(message, e, EventLogEntryType.Warning);
                }

                try
                {
                    if (!AreFilesOk(message.Length))
                    {
                        return;
                    }

                    StreamWriter sw = new StreamWriter(Path, true);

                    sw.Write(Encode(message + Environment.NewLine));

                    sw.Close();
                }
                catch (Exception ex)
                {
                    WriteWindowsLog("Log.Debug() caught exception: ", ex, EventLogEntryType.Error);
                }
            }
        }

        public static void Info(string message)
        {
            if ((Level & LevelType.Info) != LevelType.Info)
            {
                return;
            }

            lock (locker)
            {
                // Same path as Debug, tagged INFO and copied to the event log as Information
                // entries.
                message = Now + "INFO:THRD" + Thread.CurrentThread.ManagedThreadId + ": " + message;

                if (writeEventLog)
                {
                    WriteWindowsLog(message, null, EventLogEntryType.Information);
                }

                try
                {
                    if (!AreFilesOk(message.Length))
                    {
                        return;
                    }

                    StreamWriter sw = new StreamWriter(Path, true);

                    sw.Write(Encode(message + Environment.NewLine));

                    sw.Close();
                }
                catch (Exception e)
                {
                    WriteWindowsLog("Log.Info() caught exception: ", e, EventLogEntryType.Error);
                }
            }
        }

        public static void Info(string message, Exception e)
        {
            if ((Level & LevelType.Info) != LevelType.Info)
            {
                return;
            }

            lock (locker)
            {
                // Both the tagged text and the exception go to the event log as Information; the
                // file receives the full exception text.
                message = Now + "INFO:THRD" + Thread.CurrentThread.ManagedThreadId + ": " + message + Environment.NewLine + e;

                if (writeEventLog)
                {
                    WriteWindowsLog(message, e, EventLogEntryType.Information);
                }

                try
                {
                    if (!AreFilesOk(message.Length))
                    {
                        return;
                    }

                    StreamWriter sw = new StreamWriter(Path, true);

                    sw.Write(Encode(message + Environment.NewLine));

                    sw.Close();
                }
                catch (Exception ex)
                {
                    WriteWindowsLog("Log.Info() caught exception: ", ex, EventLogEntryType.Error);
                }
            }
        }

        private static string Now
        {
            get
            {
                // Six fractional-second digits, with a trailing space separating the timestamp
                // from the level tag.
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,ffffff ");
            }
        }

        /// <summary>
        /// Decides whether a line may be appended; the length passed is the line's character count,
        /// compared against the file size in bytes.
        /// </summary>
        private static bool AreFilesOk(int length)
        {
            try
            {
                if (String.IsNullOrEmpty(Path))
                {
                    return false;
                }

                FileInfo fileInfo = new FileInfo(Path);
                if (!fileInfo.Exists)
                {
                    return CreateSubfolders(fileInfo);
                }

                // With MaxFileSize 1000, a 990-byte file and a 20-character line, 1010 exceeds the
                // limit, so the file is rotated and the line starts a new one.
                if (fileInfo.Length + length > MaxFileSize)
                {
                    return ShiftFiles();
                }

                return true;
            }
            catch (Exception e)
            {
                WriteWindowsLog("Log.AreFilesOk() caught exception: ", e, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// For C:\logs\app\da.log the parts are "C:", "logs", "app" and "da.log"; the loop creates
        /// C:\logs and then C:\logs\app, skipping the last part as the file name.
        /// </summary>
        private static bool CreateSubfolders(FileInfo fileInfo)
        {
            try
            {
                string[] parts = fileInfo.FullName.Split('\\');
                if (parts.Length < 1)
                {
                    return false;
                }

                DirectoryInfo directoryInfo = new DirectoryInfo(parts[0] + "\\");

                for (int i = 1; i < parts.Length - 1; i++)
                {
                    directoryInfo = new DirectoryInfo(System.IO.Path.Combine(directoryInfo.FullName, parts[i]));
                    directoryInfo.Create();
                }

                return true;
            }
            catch (Exception e)
            {
                WriteWindowsLog("Log.CreateSubfolders() caught exception: ", e, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Finds the first missing numbered backup, shifts older backups up one slot and renames
        /// the live file to ".1".
        /// </summary>
        private static bool ShiftFiles()
        {
            try
            {
                int maxCount = -1;

                // With MaxFiles 3 and only .1 and .2 present, the first gap is 3, so .2 moves to
                // .3, .1 to .2 and the live file to .1.
                for (int i = 1; i <= MaxFiles; i++)
                {
                    FileInfo fileInfo = new FileInfo(Path + "." + i);
                    if (!fileInfo.Exists)
                    {
                        maxCount = i;
                        break;
                    }
                }

                // When every slot up to MaxFiles exists, the oldest is deleted to free its slot
                // before shifting.
                if (maxCount == -1)
                {
                    maxCount = MaxFiles;
                    new FileInfo(Path + "." + MaxFiles).Delete();
                }

                for (int i = maxCount; i > 1; i--)
                {
                    string fromPath = Path + "." + (i - 1);
                    string toPath = Path + "." + i;

                    FileInfo fileInfo = new FileInfo(fromPath);
                    fileInfo.MoveTo(toPath);
                }

                FileInfo fileInfoLog = new FileInfo(Path);
                fileInfoLog.MoveTo(Path + ".1");

                return true;
            }
            catch (Exception e)
            {
                WriteWindowsLog("Log.ShiftFiles() caught exception: ", e, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Returns the text as given.
        /// </summary>
        private static string Encode(string message)
        {
            try
            {
                return message;
            }
            catch (Exception e)
            {
                WriteWindowsLog("Log.Encode() caught exception: ", e, EventLogEntryType.Error);
                return message;
            }
        }

        public static void SetWindowsEventLogging(bool enabled)
        {
            lock (locker)
            {
                // Enabling also turns on both levels, and disabling sets the level to Off, which
                // stops file logging too, whatever config.xml chose.
                writeEventLog = enabled;

                if (writeEventLog)
                {
                    Level = LevelType.Info | LevelType.Debug;
                }
                else
                {
                    Level = LevelType.Off;
                }
            }
        }

        /// <summary>
        /// Only adds levels to the current set; turning one off needs the Level setter or
        /// SetWindowsEventLogging(false).
        /// </summary>
        public static void SetLogLevel(LevelType[] levelTypes)
        {
            lock (locker)
            {
                foreach (LevelType l in levelTypes)
                {
                    Level |= l;
                }
            }
        }
     }
}
