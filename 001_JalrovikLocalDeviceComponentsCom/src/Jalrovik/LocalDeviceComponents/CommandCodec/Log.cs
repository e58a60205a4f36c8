using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace Jalrovik.LocalDeviceComponents.CommandCodec
{
	/// <summary>
	/// All write methods serialize through one lock, so messages from several threads never
	/// interleave within a file.
	/// </summary>
	public static class Log
	{
		/// <summary>
		/// Levels of severity of log records
		/// </summary>
		[Flags]
		public enum LevelType { Off = 0, Info = 1, Debug = 2 };


		/// <summary>
		/// Level of diagnostic log.
		/// </summary>
		public static LevelType Level { get; set; }

		/// <summary>
		/// Assembly name
		/// </summary>
		private static string AssemblyName { get; set; }

		/// <summary>
		/// Path to log file
		/// </summary>
		public static string Path { get; set; }

		/// <summary>
		/// Maximum size of individual log file in bytes.
		/// </summary>
		public static long MaxFileSize { get; set; }

		/// <summary>
		/// An int value that defines how many log files will be kept before file “shift” will occur and old logs will be deleted. 
		/// </summary>
		public static int MaxFiles { get; set; }

		/// <summary>
		/// if debug and info messages should be written into Windows Event Log or not
		/// </summary>
		private static bool writeEventLog { get; set; }

		private static readonly object locker;

		/// <summary>
		/// Settings come from CommandCodecConfiguration.xml in the current working directory;
		/// without it, logging stays Off.
		/// </summary>
		static Log()
		{
			locker = new object();
			Level = LevelType.Off;
			writeEventLog = false;

			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				AssemblyName = assembly.ToString();

				FileInfo f = new FileInfo("CommandCodecConfiguration.xml");
				if (!f.Exists) return;

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(f.FullName);
				if (xmlDoc.DocumentElement == null) return;

				XmlNodeList logList = xmlDoc.SelectNodes("/CommandCodecConfiguration/Log");
				if (logList == null || logList.Count <= 0) return;

				XmlNode node = logList[0];
				if (node == null) return;
				if (node.Attributes == null) return;

				// A missing Path, Level, MaxFileSize or MaxFiles attribute throws here, leaving
				// the settings read so far and reporting to the event log.
				Path = node.Attributes["Path"].Value;

				string s = node.Attributes["Level"].Value;
				// Level is a '+'-joined list, e.g. "Info+Debug" gives Info|Debug = 3; unknown or
				// mis-cased names are ignored.
				string[] parts = s.Split('+');
				foreach (string s1 in parts)
				{
					if (Enum.IsDefined(typeof(LevelType), s1))
						Level |= (LevelType)Enum.Parse(typeof(LevelType), s1);
				}
				MaxFileSize = long.Parse(node.Attributes["MaxFileSize"].Value);
				MaxFiles = int.Parse(node.Attributes["MaxFiles"].Value);
				// At least two rotated files are always kept.
				if (MaxFiles < 2) MaxFiles = 2;

				PutVersion();
			}
			catch (Exception exception)
			{
				WriteWindowsLog("Log() caught exception: ", exception, EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Puts current version of assembly into the debug log and into the info log,
		/// each only if its level is ON.
		/// </summary>
		internal static void PutVersion()
		{
			if ((Level & LevelType.Debug) == LevelType.Debug)
			{
				Debug(AssemblyName);
			}
			if ((Level & LevelType.Info) == LevelType.Info)
			{
				Info(AssemblyName);
			}
		}

		/// <summary>
		/// Writes message and exception to Windows Event Log
		/// </summary>
		public static void WriteWindowsLog(string message, Exception e, EventLogEntryType entryType)
		{
			string sSource = "JALROVIK Net Admin Local Device Agent";
			string sLog = "Application";
			string result = message;
			if (e != null) result += e;
			try
			{
				// Creating an event source needs administrative rights; any failure is swallowed
				// so logging never throws.
				if (!EventLog.SourceExists(sSource)) EventLog.CreateEventSource(sSource, sLog);
				EventLog.WriteEntry(sSource, result, entryType);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes debug log
		/// </summary>
		public static void Debug(string message)
		{
			if ((Level & LevelType.Debug) != LevelType.Debug) return;


			lock (locker)
			{
				message = Now + "DBUG:THRD" + Thread.CurrentThread.ManagedThreadId + ": " + message;
				if (writeEventLog)
					WriteWindowsLog(message, null, EventLogEntryType.Warning);
				// A message is dropped when there is no Path or the file checks fail.
				if (!AreFilesOk(message.Length)) return;
				try
				{
					// The file is reopened for every message so rotation can rename it between
					// writes.
					StreamWriter stream = new StreamWriter(Path, true);
					stream.Write(Encode(message + Environment.NewLine));
					stream.Close();
				}
				catch (Exception exception)
				{
					WriteWindowsLog("Log.Debug() caught exception: ", exception, EventLogEntryType.Error);
				}
			}
		}

		/// <summary>
		/// Writes debug log
		/// </summary>
		public static void Debug(string message, Exception e)
		{
			if ((Level & LevelType.Debug) != LevelType.Debug) return;

			lock (locker)
			{
				message = Now + "DBUG:THRD" + Thread.CurrentThread.ManagedThreadId + ": " + message + Environment.NewLine + e;
				if (writeEventLog)
					WriteWindowsLog(message, e, EventLogEntryType.Warning);
				if (!AreFilesOk(message.Length)) return;
				try
				{
					StreamWriter stream = new StreamWriter(Path, true);
					stream.Write(Encode(message + Environment.NewLine));
					stream.Close();
				}
				catch (Exception exception)
				{
					WriteWindowsLog("Log.Debug() caught exception: ", exception, EventLogEntryType.Error);
				}
			}
		}

		/// <summary>
		/// Writes informational log
		/// </summary>
		/// <param name="message"></param>
		public static void Info(string message)
		{
			if ((Level & LevelType.Info) != LevelType.Info) return;

			lock (locker)
			{
				message = Now + "INFO:THRD" + Thread.CurrentThread.ManagedThreadId + ": " + message;
				if (writeEventLog)
					WriteWindowsLog(message, null, EventLogEntryType.Information);
				if (!AreFilesOk(message.Length)) return;
				try
				{
					StreamWriter stream = new StreamWriter(Path, true);
					stream.Write(Encode(message + Environment.NewLine));
					stream.Close();
				}
				catch (Exception exception)
				{
					WriteWindowsLog("Log.Info() caught exception: ", exception, EventLogEntryType.Error);
				}
			}
		}

		/// <summary>
		/// Writes informational log
		/// </summary>
		/// <param name="message"></param>
		/// <param name="e"></param>
		public static void Info(string message, Exception e)
		{
			if ((Level & LevelType.Info) != LevelType.Info) return;

			lock (locker)
			{
				message = Now + "INFO:THRD" + Thread.CurrentThread.ManagedThreadId + ": " + message + Environment.NewLine + e;
				// The exception is already in the message text, so it is not passed again to the
				// event log.
				if (writeEventLog)
					WriteWindowsLog(message, null, EventLogEntryType.Information);
				if (!AreFilesOk(message.Length)) return;
				try
				{
					StreamWriter stream = new StreamWriter(Path, true);
					stream.Write(Encode(message + Environment.NewLine));
					stream.Close();
				}
				catch (Exception exception)
				{
					WriteWindowsLog("Log.Info() caught exception: ", exception, EventLogEntryType.Error);
				}
			}
		}

		/// <summary>
		/// Gets current date and time
		/// </summary>
		private static string Now
		{
			get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,ffffff "); }
		}


		/// <summary>
		/// Checks the log files before writing into them.
		/// Creates new file if created file does not exist yet.
		/// Shifts files if current file is overfilled (MaxFileSize).
		/// </summary>
		/// <returns></returns>
		private static bool AreFilesOk(int length)
		{
			try
			{
				if (string.IsNullOrEmpty(Path)) return false;
				FileInfo f = new FileInfo(Path);
				// After creating the directories the file itself is created by the following
				// StreamWriter.
				if (!f.Exists) return CreateSubfolders(f);
				// Rotates before the write when it would exceed MaxFileSize; length counts
				// characters, not encoded bytes.
				if (f.Length + length > MaxFileSize) return ShiftFiles();
				return true;
			}
			catch (Exception exception)
			{
				WriteWindowsLog("Log.AreFilesOk() caught exception: ", exception, EventLogEntryType.Error);
				return false;
			}
		}

		/// <summary>
		/// Createa subfolders for new file if there is no subfolders yet. E.g. "c:\ALogs\Tmp" => Create folder "Tmp" if there is only "ALogs" folder yet
		/// </summary>
		/// <param name="fileInfo"></param>
		/// <returns></returns>
		private static bool CreateSubfolders(FileInfo fileInfo)
		{
			// Splitting on backslash assumes a Windows path with a drive root such as "c:".
			string[] parts = fileInfo.FullName.Split('\\');
			if (parts.Length < 1) return false;
			DirectoryInfo d = new DirectoryInfo(parts[0] + "\\");
			for (int i = 1; i < parts.Length - 1; i++)
			{
				d = new DirectoryInfo(System.IO.Path.Combine(d.FullName, parts[i]));
				d.Create();
			}
			return true;
		}

		/// <summary>
		/// Shifts log files. I.E. Log => Log.1, Log.1 => Log.2, etc. So Log will be written anew. <br/>
		/// MaxFiles defines max number of *.log+Number to keep; the oldest one is deleted when all exist.
		/// </summary>
		/// <returns></returns>
		private static bool ShiftFiles()
		{
			int i = -1;

			// Finds the first free slot; e.g. with Log.1 and Log.2 present, i = 3, then Log.2 to
			// Log.3, Log.1 to Log.2, Log to Log.1.
			for (int k = 1; k <= MaxFiles; k++)
			{
				FileInfo t = new FileInfo(Path + "." + k);
				if (t.Exists) continue;
				i = k;
				break;
			}

			// All slots full: drop the oldest so the chain can shift by one.
			if (i == -1)
			{
				i = MaxFiles;
				FileInfo last = new FileInfo(Path + "." + MaxFiles);
				last.Delete();
			}

			// Moves run from the highest number down so no move targets an existing file.
			for (int j = i; j > 1; j--)
			{
				string oldFilePath = Path + "." + (j - 1);
				string newFilePath = Path + "." + j;
				FileInfo oldFile = new FileInfo(oldFilePath);
				oldFile.MoveTo(newFilePath);
			}

			FileInfo file = new FileInfo(Path);
			file.MoveTo(Path + ".1");
			return true;
		}

		private static string Encode(string message)
		{
			return message;
		}

		/// <summary>
		/// Turns on or off Windows Event Logging
		/// </summary>
		public static void SetWindowsEventLogging(bool enabled)
		{
			lock (locker)
			{
				writeEventLog = enabled;
				if (writeEventLog)
				{
					// Turning event logging on also enables both levels; turning it off disables
					// all logging, including files.
					Level = LevelType.Info | LevelType.Debug;
				}
				else
				{
					Level = LevelType.Off;
				}
			}
		}

		/// <summary>
		/// Sets level of logging.
		/// </summary>
		public static void SetLogLevel(LevelType[] levelTypes)
		{
			lock (locker)
			{
				foreach (LevelType levelType in levelTypes)
				{
					// Levels are only added; passing an empty array leaves the current level
					// unchanged.
					Level |= levelType;
				}
			}
		}

	}
}
