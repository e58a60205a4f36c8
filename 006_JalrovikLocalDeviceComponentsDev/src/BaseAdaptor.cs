using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;


namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
	/// <summary>
	/// Abstract layer for managing access to device PJL board.
	/// Internal implementation is based on interprocess communication slots.
	/// </summary>
	public abstract class BaseAdaptor : IAdaptor, IDisposable
	{
        #region Class constants

        /// <summary>
        /// 53 s delay before a cache refresh queued by the second status-change rule.
        /// </summary>
        private const int DefaultRefreshDelay = 53000;
        /// <summary>
        /// 45 s per SendReceive wait; the retry waits twice as long.
        /// </summary>
        private const int DefaultSendReceiveTimeout = 45000;
        /// <summary>
        /// 150 s without device activity, while not printing, leads to Disconnect.
        /// </summary>
        private const int DefaultTimeoutDetectionInterval = 150000;
        private const long DefaultCacheTTL = 14400000;
        /// <summary>
        /// 3 minutes during which isRefreshing stays set after a refresh.
        /// </summary>
        private const int DefaultDelayAfterCacheRefresh = 180000;
        /// <summary>
        /// 15 minutes before the printing watchdog resets status reporting.
        /// </summary>
        private const int DefaultPrintingTimeout = 900000;
#endregion

        #region External


        /// <summary>
        /// Creates mail slot.
        /// </summary>
        /// <param name="lpName">String that specifies the name of the mailslot to be created</param>
        /// <param name="nMaxMessageSize">Message size</param>
        /// <param name="lReadTimeout">Time-out</param>
        /// <param name="lpSecurityAttributes">Security attributes</param>
        /// <returns>A handle to the mailslot</returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        protected static extern SafeFileHandle CreateMailslot(string lpName, uint nMaxMessageSize, uint lReadTimeout, IntPtr lpSecurityAttributes);

        [Flags]
        protected enum EFileAccess : uint
        {
            //
            // Generic Section
            //

            GenericRead = 0x80000000,
            GenericWrite = 0x40000000,
            GenericExecute = 0x20000000,
            GenericAll = 0x10000000
        }


        [Flags]
        protected enum EFileShare : uint
        {
            /// <summary>
            /// Prevents other processes from opening a file or device if they request delete, read, or write access.
            /// </summary>
            None = 0x00,

            /// <summary>
            /// Enables subsequent open operations on a file or device to request read access.
            /// Otherwise, other processes cannot open the file or device if they request read access.
            /// If this flag is not specified, but the file or device has been opened for read access, the function fails.
            /// </summary>
            Read = 0x01,

            /// <summary>
            /// Enables subsequent open operations on a file or device to request write access.
            /// Otherwise, other processes cannot open the file or device if they request write access.
            /// If this flag is not specified, but the file or device has been opened for write access or has a file mapping with write access, the function fails.
            /// </summary>
            Write = 0x02,

            /// <summary>
            /// Enables subsequent open operations on a file or device to request delete access.
            /// Otherwise, other processes cannot open the file or device if they request delete access.
            /// If this flag is not specified, but the file or device has been opened for delete access, the function fails.
            /// </summary>
            /// <remarks>
            /// Windows Server 2003 and Windows XP:  This flag is not supported until Windows Vista.
            /// </remarks>
            Delete = 0x04,
        }

        // Create new file only if it doesn't already exist
        // Always create new file
        // Open file only if it already exists
        // Always open file
        // Open and truncate file so size=0; file must be WRITE accessed
        protected enum ECreationDisposition : uint
        {
            /// <summary>
            /// Creates a new file. The function fails if a specified file exists.
            /// </summary>
            New = 1,

            /// <summary>
            /// Creates a new file, always.
            /// If a file exists, the function overwrites the file, clears the existing attributes, combines the specified file attributes,
            /// and flags with FILE_ATTRIBUTE_ARCHIVE, but does not set the security descriptor that the SECURITY_ATTRIBUTES structure specifies.
            /// </summary>
            CreateAlways = 2,

            /// <summary>
            /// Opens a file. The function fails if the file does not exist.
            /// </summary>
            OpenExisting = 3,

            /// <summary>
            /// Opens a file, always.
            /// If a file does not exist, the function creates a file as if dwCreationDisposition is CREATE_NEW
            /// </summary>
            OpenAlways = 4,

            /// <summary>
            /// Opens a file and truncates it so that its size is 0 (zero) bytes. The function fails if the file does not exist.
            /// The calling process must open the file with the GENERIC_WRITE access right.
            /// </summary>
            TruncateExisting = 5,
        }


        // File attributes are metadata values stored by the file system on disk and are used by the system and are available to developers via various file I/O APIs.
        [Flags]
        protected enum EFileAttributes : uint
        {
            /// <summary>
            /// A file that is read-only. Applications can read the file, but cannot write to it or delete it.
            /// This attribute is not honored on directories. For more information, see "You cannot view or change the Read-only or the System attributes of folders in Windows Server 2003, in Windows XP, in Windows Vista or in Windows 7".
            /// </summary>
            Readonly = 0x00000001,

            /// <summary>
            /// The file or directory is hidden. It is not included in an ordinary directory listing.
            /// </summary>
            Hidden = 0x00000002,

            /// <summary>
            /// A file or directory that the operating system uses a part of, or uses exclusively.
            /// </summary>
            System = 0x00000004,

            /// <summary>
            /// The handle that identifies a directory.
            /// </summary>
            Directory = 0x00000010,

            /// <summary>
            /// A file or directory that is an archive file or directory. Applications typically use this attribute to mark files for backup or removal .
            /// </summary>
            Archive = 0x00000020,

            /// <summary>
            /// This value is reserved for system use.
            /// </summary>
            Device = 0x00000040,

            /// <summary>
            /// A file that does not have other attributes set. This attribute is valid only when used alone.
            /// </summary>
            Normal = 0x00000080,

            /// <summary>
            /// A file that is being used for temporary storage.
            /// File systems avoid writing data back to mass storage if sufficient cache memory is available, because typically, an application deletes a temporary file after the handle is closed.
            /// In that scenario, the system can entirely avoid writing the data. Otherwise, the data is written after the handle is closed.
            /// </summary>
            Temporary = 0x00000100,

            /// <summary>
            /// A file that is a sparse file.
            /// </summary>
            SparseFile = 0x00000200,

            /// <summary>
            /// A file or directory that has an associated reparse point, or a file that is a symbolic link.
            /// </summary>
            ReparsePoint = 0x00000400,

            /// <summary>
            /// A file or directory that is compressed. For a file, all of the data in the file is compressed. For a directory, compression is the default for newly created files and subdirectories.
            /// </summary>
            Compressed = 0x00000800,

            /// <summary>
            /// The data of a file is not available immediately. This attribute indicates that the file data is physically moved to offline storage.
            /// This attribute is used by Remote Storage, which is the hierarchical storage management software. Applications should not arbitrarily change this attribute.
            /// </summary>
            Offline = 0x00001000,

            /// <summary>
            /// The file or directory is not to be indexed by the content indexing service.
            /// </summary>
            NotContentIndexed = 0x00002000,

            /// <summary>
            /// A file or directory that is encrypted. For a file, all data streams in the file are encrypted. For a directory, encryption is the default for newly created files and subdirectories.
            /// </summary>
            Encrypted = 0x00004000,

            /// <summary>
            /// Write operations will not go through any intermediate cache, they will go directly to disk.
            /// </summary>
            Write_Through = 0x80000000,

            /// <summary>
            /// The file or device is being opened or created for asynchronous I/O.
            /// When subsequent I/O operations are completed on this handle, the event specified in the OVERLAPPED structure will be set to the signaled state.
            /// If this flag is specified, the file can be used for simultaneous read and write operations.
            /// If this flag is not specified, then I/O operations are serialized, even if the calls to the read and write functions specify an OVERLAPPED structure.
            /// </summary>
            Overlapped = 0x40000000,


            /// <summary>
            /// The file is being opened with no system caching for data reads and writes.
            /// This flag does not affect hard disk caching or memory mapped files.
            /// There are strict requirements for successfully working with files opened with
            /// CreateFile using the FILE_FLAG_NO_BUFFERING flag, for details see File Buffering.
            /// </summary>
            NoBuffering = 0x20000000,

            /// <summary>
            /// Access is intended to be random. The system can use this as a hint to optimize file caching.
            /// This flag has no effect if the file system does not support cached I/O and FILE_FLAG_NO_BUFFERING.
            /// </summary>
            RandomAccess = 0x10000000,

            /// <summary>
            /// Access is intended to be sequential from beginning to end. The system can use this as a hint to optimize file caching.
            /// This flag should not be used if read-behind (that is, reverse scans) will be used.
            /// This flag has no effect if the file system does not support cached I/O and FILE_FLAG_NO_BUFFERING.
            /// </summary>
            SequentialScan = 0x08000000,


            /// <summary>
            /// The file is to be deleted immediately after all of its handles are closed.
            /// </summary>
            DeleteOnClose = 0x04000000,

            /// <summary>
            /// Open file for backup or restore operation.
            /// The system ensures that the calling process overrides file security checks when the process has SE_BACKUP_NAME and SE_RESTORE_NAME privileges.
            /// You must set this flag to obtain a handle to a directory.
            /// A directory handle can be passed to some functions instead of a file handle.
            /// </summary>
            BackupSemantics = 0x02000000,

            /// <summary>
            /// The file is to be accessed according to POSIX rules. This includes allowing multiple files
            /// with names differing only in case, for file systems that support that naming.
            /// Use care when using this option because files created with this flag may not be accessible by
            /// applications that are written for MS-DOS or 16-bit Windows.
            /// </summary>
            PosixSemantics = 0x01000000,

            /// <summary>
            /// Normal reparse point processing will not occur; CreateFile will attempt to open the reparse point.
            /// When a file is opened, a file handle is returned, whether or not the filter that controls the reparse point is operational.
            /// This flag cannot be used with the CREATE_ALWAYS flag.
            /// If the file is not a reparse point, then this flag is ignored.
            /// </summary>
            OpenReparsePoint = 0x00200000,

            /// <summary>
            /// The file data is requested, but it should continue to be located in remote storage.
            /// It should not be transported back to local storage. This flag is for use by remote storage systems.
            /// </summary>
            OpenNoRecall = 0x00100000,

            /// <summary>
            /// Creating the first instance of a named pipe fails if an instance of the pipe already exists.
            /// </summary>
            FirstPipeInstance = 0x00080000
        }

        /// <summary>
        /// CharSet.Auto selects the Unicode entry point CreateFileW on Windows NT-based systems.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        protected static extern SafeFileHandle CreateFile(
           string lpFileName,
           EFileAccess dwDesiredAccess,
           EFileShare dwShareMode,
           IntPtr lpSecurityAttributes,
           ECreationDisposition dwCreationDisposition,
           EFileAttributes dwFlagsAndAttributes,
           IntPtr hTemplateFile);


        /// <summary>
        /// Returns false on failure; SetLastError lets Marshal.GetLastWin32Error report the cause.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        protected static extern bool WriteFile(SafeFileHandle hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten, IntPtr lpOverlapped);


        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Fills devices list.
        /// </summary>
        static BaseAdaptor()
        {
            FillDevices();
        }

        /// <summary>
        /// Initializes adaptor, reads device handle and enables status notifications.
        /// </summary>
        /// <param name="printerName">Printer name</param>
        /// <param name="portName">Port name</param>
        protected BaseAdaptor(string printerName, string portName)
        {
            try
            {
                Debug("CONSTRUCTOR(): STARTED");
                if (printerName == null)
                {
                    throw new ArgumentNullException("printerName");
                }
                if (portName == null)
                {
                    throw new ArgumentNullException("portName");
                }
                if (printerName.Length == 0)
                {
                    throw new ArgumentException("Non-empty string is required.", "printerName");
                }
                if (portName.Length == 0)
                {
                    throw new ArgumentException("Non-empty string is required.", "portName");
                }

                // isRefreshing stays true while the adaptor is built. Status-change handling
                // therefore queues no cache refresh, and RefreshCacheRoutine exits early, until
                // the connection is set up.
                lock (instanceLocker)
                {
                    IsDisposed = false;
                    isRefreshing = true;
                }

                lock (connectionLocker)
                {
                    // SendReceive throws unless IsConnected is true. Init must therefore set it,
                    // or every query below fails.
                    IsConnected = false;
                }

                PrinterName = printerName;
                PortName = portName;
                // TotalPrintedPages = -1 marks the count as unknown, which makes
                // UpdateTotalPrintedPages query the device.
                Status = "00000";
                AlternateStatus = "0000";
                TotalPrintedPages = -1;

                Init(printerName, portName);
                // Set after Init, so any value Init assigns is replaced before the first
                // SendReceive.
                SendReceiveTimeout = DefaultSendReceiveTimeout;
                isRefreshing = false;

                Debug("CONSTRUCTOR(): Sending @PJL USTATUSOFF");
                // PJL USTATUSOFF turns off all unsolicited status. The INFO replies that follow
                // then are not interleaved with status messages.
                Send("@PJL USTATUSOFF");

                lock (instanceLocker)
                {
                    isRefreshing = false;
                }

                Thread.Sleep(500);

                Debug("CONSTRUCTOR(): Getting handle");
                // C# evaluates arguments left to right, so INFO CONFIG is sent and answered before
                // INFO KID.
                GetHandle(SendReceive("@PJL INFO CONFIG"), SendReceive("@PJL INFO KID"));
                Debug("CONSTRUCTOR(): Handle is " + Handle);

                // The count is read once here. From then on, PAGES= lines in status messages add
                // to it.
                UpdateTotalPrintedPages();

                Debug("CONSTRUCTOR(): Setting USTATUS parameters");
                Send("@PJL USTATUS DEVICE=ON");
                Send("@PJL USTATUS JOB=ON");
                Send("@PJL USTATUS PAGE=ON");
                // TIMED=5 asks the device for status every 5 seconds. Once these messages are
                // passed to UpdateStatus, each one pulses the timeout detector well inside its 150
                // s window.
                Send("@PJL USTATUS TIMED=5");

                Debug("CONSTRUCTOR(): Starting timeout detection thread");
                // A new Thread is a foreground thread by default. It keeps the process alive until
                // the loop ends through disposal or a timeout.
                timeoutDetectionThread = new Thread(TimoutDetectionRoutine);
                timeoutDetectionThread.Start();

                Debug("CONSTRUCTOR(): FINISHED");
            }
            catch (Exception e)
            {
                Debug("CONSTRUCTOR(): CAUGHT EXCEPTION: ", e);
                // The rethrow keeps the stack. getInstance relies on the exception to fall back to
                // the next channel.
                throw;
            }
        }

        /// <summary>
        /// Creates an adaptor that is not connected to any device.
        /// </summary>
        protected BaseAdaptor()
        {
            // IsConnected stays false and no thread starts, so SendReceive and CachedSendReceive
            // always throw on this instance.
            PrinterName = "PrinterName";
            PortName = "PortName";
        }

        /// <summary>
		/// Destructor.
		/// </summary>
		~BaseAdaptor()
		{
            // Runs only when Dispose was not called, since Dispose suppresses finalization.
            Debug("~MailslotAdaptor(): STARTED");
            CleanupUnmanagedResources();
            Debug("~MailslotAdaptor(): FINISHED");            
		}

        #endregion

        #region Fields

        private bool isRefreshing;
        private bool isPrinting;
        /// <summary>
        /// 14,400,000 ms × 10,000 ticks per ms = 144,000,000,000 ticks, which is 4 hours. The long
        /// constant keeps the product from overflowing int.
        /// </summary>
        private TimeSpan cacheTTL = new TimeSpan(DefaultCacheTTL * 10000);
        private readonly Dictionary<string, CacheItem> cache = new Dictionary<string, CacheItem>();
        private readonly object cacheLocker = new object();
        private readonly object instanceLocker = new object();

        protected string recentCommand;
        protected string recentResponse;
        protected readonly object sendReceiveLocker = new object();
        protected readonly object connectionLocker = new object();
        private PrintingTimeoutThread printingTimeoutThread;
        private readonly Thread timeoutDetectionThread;
        protected readonly object timeoutDetectionLocker = new object();
        private readonly object statusUpdateLocker = new object();
        /// <summary>
        /// Shared by all instances; only the keys are read, by IsPrinter.
        /// </summary>
        protected static Dictionary<string, string> _devices = new Dictionary<string, string>(); // model name : print engine

        #endregion

        #region Properties

        /// <summary>
        /// Last received @PJL INFO CONFIG FIRMWARE DATECODE
        /// </summary>
        protected string SystemFirmware { get; set; }

        /// <summary>
        /// Last received @PJL INFO KID
        /// </summary>
        protected string ModelName { get; set; }

        protected string AlternateStatus { get; private set; }

        /// <summary>
        /// Gets/sets time (in milliseconds) after which SendReceive method throws an exception. 
        /// The default value is DefaultSendReceiveTimeout. Specifies Int32.MaxValue for infinite time span.
        /// </summary>
        protected int SendReceiveTimeout { get; set; }

        /// <summary>
        /// Gets wheather this object is disposed or not.
        /// </summary>
		protected bool IsDisposed { get; private set; }

        #endregion

        #region Public interface

        /// <summary>
		/// Gets printer port used for sending data.
		/// </summary>
		public string PortName { get; private set; }

		/// <summary>
		/// Gets name of this printer.
		/// </summary>
		public string PrinterName { get; private set; }

		/// <summary>
        /// Gets handle string for the printer, e.g. "ECOSYS P6035cdn;OLHDWIH03000_000.043.003.000"
		/// </summary>
        public string Handle { get { return ModelName + ";" + SystemFirmware; } }

        /// <summary>
        /// Last received @PJL USTATUSOFF response CODE
        /// </summary>
        public string Status { get; private set; }

        /// <summary>
        /// Last received @PJL USTATUSOFF response CODE2
        /// </summary>
        public string StatusCode2 { get; private set; }

        /// <summary>
        /// Last received @PJL USTATUSOFF response DISPLAY
        /// </summary>
        public string PanelMessage { get; private set; }

        /// <summary>
        /// Get Total Print Pages
        /// </summary>
        public int TotalPrintedPages { get; private set; }

        /// <summary>
		/// Gets/sets whether adaptor is connected to the device.
		/// </summary>
        public bool IsConnected { get; set; }

        /// <summary>
        /// Returns an instance of the <c>BaseAdaptor</c> class.
        /// Call this method instead of calling a constructor directly.
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="portName"></param>
        /// <returns></returns>
        public static IAdaptor getInstance(string printerName, string portName)
        {
            Log.Debug("BaseAdaptor getInstance(): printerName = " + printerName + ", portName = " + portName);

            IAdaptor adaptor = null;

            // The named pipe is tried first. A failing constructor is only logged, and the
            // mailslot is then tried.
            if (PipeAdaptor.isPipeExists())
            {
                try
                {
                    Log.Debug("BaseAdaptor getInstance(): Connect via NamedPipe");
                    adaptor = new PipeAdaptor(printerName, portName);
                }
                catch (Exception ex)
                {
                    Log.Debug("BaseAdaptor getInstance(): Failed to connect via NamedPipe", ex);
                    adaptor = null;
                }
            }

            if (null == adaptor && MailslotAdaptor.isMailSlotExists())
            {
                try
                {
                    Log.Debug("BaseAdaptor getInstance(): Connect via MailSlot");
                    adaptor = new MailslotAdaptor(printerName, portName);
                }
                catch (Exception ex)
                {
                    Log.Debug("BaseAdaptor getInstance(): Failed to connect via MailSlot", ex);
                    adaptor = null;
                }
            }

            if (null == adaptor)
            {
                Log.Debug("BaseAdaptor getInstance(): Cannot connect to device");
                // Reached when neither channel exists or both constructors threw; the causes
                // appear only in the log.
                throw new IOException("Cannot connect to device");
            }

            return adaptor;
        }
        #endregion

        private static bool IsPrinter(string modelName)
        {
            // Exact, case-sensitive match on the name taken from INFO KID.
            return _devices.ContainsKey(modelName);
        }

        #region Service methods


        /// <summary>
        /// Writes debug message to log.
        /// </summary>
        /// <param name="message">debug message to be written</param>
        protected void Debug(string message)
        {
            // Concatenation treats a null PortName as empty, so this works before the constructor
            // assigns it.
            Log.Debug("BaseAdaptor[" + PortName + "]: " + message);
        }

        /// <summary>
        /// Writes debug message to log.
        /// </summary>
        /// <param name="message">debug message to be written</param>
        protected void Debug(string message, Exception e)
        {
            Log.Debug("BaseAdaptor[" + PortName + "]: " + message, e);
        }

        /// <summary>
        /// Writes info message to log.
        /// </summary>
        /// <param name="message">debug message to be written</param>
        protected void Info(string message)
        {
            Log.Info("BaseAdaptor[" + PortName + "]: " + message);
        }

        /// <summary>
        /// Writes info message to log.
        /// </summary>
        /// <param name="message">debug message to be written</param>
        protected void Info(string message, Exception e)
        {
            Log.Info("BaseAdaptor[" + PortName + "]: " + message, e);
        }

        /// <summary>
        /// Sends PJL command to printer and waits for response.
        /// </summary>
        /// <param name="command">PJL command</param>
        /// <returns>printer response</returns>
        public String CachedSendReceive(string command)
        {
            try
            {
                Info("CachedSendReceive(): STARTED, command is " + (command == null ? "<null>" : command));
                if (command == null)
                {
                    throw new ArgumentNullException("command");
                }

                lock (connectionLocker)
                {
                    if (!IsConnected)
                    {
                        throw new MailslotTimeoutException("STUB", "Adaptor is disconnected.");
                    }
                }
                    
                // cacheLocker stays held across SendReceive, so a lookup cannot interleave with a
                // refresh of the same entries.
                lock (cacheLocker)
                {
                    if (!cache.ContainsKey(command))
                    {
                        Debug("CachedSendReceive(): command is not found in the cache, calling SendReceive()");
                        return SendReceive(command);
                    }

                    DateTime time = DateTime.Now;
                    // Entries older than cacheTTL are fetched again, and an entry exactly at the
                    // limit is still served. With the 4-hour default, a reply aged 3 h 59 min is
                    // returned from the cache; one aged 4 h 1 min is sent again.
                    if (time - cache[command].Timestamp > cacheTTL)
                    {
                        Debug("CachedSendReceive(): cached response is too old, calling SendReceive()");
                        return SendReceive(command);
                    }

                    Info("CachedSendReceive(): RETURNING cached result: " + cache[command].Result);
                    // A cache hit does not renew Timestamp, so an entry ages from the last device
                    // reply, not from the last read.
                    return cache[command].Result;
                }
            }
            catch (Exception e)
            {
                Debug("CachedSendReceive(): CAUGHT EXCEPTION: ", e);
                throw;
            }
        }

       

        private void UpdateTotalPrintedPages(bool forceUpdate = false)
        {
            try
            {
                Debug("UpdateTotalPrintedPages(): STARTED");

                // A negative count means unknown. Without forceUpdate, the device is asked only
                // then.
                if (TotalPrintedPages >= 0 && !forceUpdate)
                {
                    Debug("UpdateTotalPrintedPages(): NOTHING TO DO, RETURNING");
                    return;
                }

                Debug("UpdateTotalPrintedPages(): BEFORE getting @PJL INFO PAGECOUNT");
                string pagecount = this.SendReceive("@PJL INFO PAGECOUNT");

                Debug("UpdateTotalPrintedPages(): AFER getting @PJL INFO PAGECOUNT");
                List<string> parts = new List<string>(pagecount.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
                // Takes the first line that begins with a digit, skipping lines such as one
                // beginning with @PJL.
                string countLine = parts.Find(line => line.Length > 0 && Char.IsDigit(line[0]));
                Debug("UpdateTotalPrintedPages(): countLine is " + (countLine == null ? "<null>" : countLine));
                int count;
                // TryParse accepts surrounding whitespace but nothing else. "123456" gives 123456,
                // while "123456 PAGES" leaves the count unchanged, still -1 if it was never read.
                if (null != countLine && Int32.TryParse(countLine, out count) && count >= 0)
                {
                    TotalPrintedPages = count;
                    Debug("UpdateTotalPrintedPages(): COUNTER UPDATED: " + count);
                }

                Debug("UpdateTotalPrintedPages(): FINISHED");
            }
            catch (Exception e)
            {
                Debug("UpdateTotalPrintedPages(): CAUGHT EXCEPTION: ", e);
                throw;
            }
        }

        /// <summary>
        /// Fills SystemFirmware and ModelName properties with appropriate values
        /// </summary>
        /// <param name="config">Response to @PJL INFO CONFIG command</param>
        /// <param name="kid">Response to @PJL INFO KID command</param>
        private void GetHandle(string config, string kid)
        {
            try
            {
                Debug("GetHandle(): config is " + (config == null ? "<null>" : config) + "; kid is " + (kid == null ? "<null>" : kid));
                if (config == null)
                {
                    throw new MailslotAdaptorException("STUB", "Cannot get INFO CONFIG.");
                }
                if (kid == null)
                {
                    throw new MailslotAdaptorException("STUB", "Cannot get INFO KID.");
                }

                // FIRMWARE DATECODE                                 
                List<string> parts = new List<string>(config.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
                // The line must start exactly with this text; leading spaces or another case do
                // not match.
                string fdcLine = parts.Find(line => line.StartsWith("FIRMWARE DATECODE="));
                if (fdcLine == null)
                {
                    throw new MailslotAdaptorException("STUB", "Cannot get system firmware.");
                }
                string systemFirmware = fdcLine.Substring("FIRMWARE DATECODE=".Length);
                // Keeps only the last 16 characters. A 20-character value keeps characters 5 to
                // 20.
                if (systemFirmware.Length > 16)
                {
                    systemFirmware = systemFirmware.Substring(systemFirmware.Length - 16);
                }
                SystemFirmware = systemFirmware;
                Debug("GetHandle(): SystemFirmware is " + SystemFirmware);

                // KID
                parts = new List<string>(kid.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
                string modelLine = parts.Find(line => line.StartsWith("\""));
                if (modelLine == null)
                {
                    throw new MailslotAdaptorException("STUB", "Cannot get model name.");
                }
                // Drops the first and last character, so "ABC" in quotes becomes ABC. A line
                // holding only a quote gives a negative length and Substring throws
                // ArgumentOutOfRangeException.
                ModelName = modelLine.Substring("\"".Length, modelLine.Length - "\"".Length - 1);
                Debug("GetHandle(): ModelName is " + ModelName);

                Debug("GetHandle(): FINISHED");
            }
            catch (Exception e)
            {
                Debug("GetHandle(): CAUGHT EXCEPTION: ", e);
                throw;
            }
        }

        public bool isStatusReady(string code)
        {
            Info(string.Format("isStatusReady(): code {0}", code));

            try
            {
                // null, empty or non-numeric codes throw here and end as false. The initial
                // "00000" parses to 0 and is not listed, so it is false too.
                int statusCode = int.Parse(code);
                switch (statusCode)
                {
                    case 10001:
                    case 17007: // Send job status to remote computer.
                    case 17008:
                    case 10003:
                    case 35078:
                    case 38001:
                    case 44025:
                    case 10012:
                    case 10013:
                        return true;
                    case 10023:
                        return true;
                }
            }
            catch (Exception e)
            {
                Debug("isStatusReady", e);
            }

            return false;
        }
        public bool isOverrideFirstCode(string command)
        {
            Info(string.Format("isOverrideFirstCode: CODE2: {0}", command));
            try
            {
                // Parsing first means a non-numeric CODE2 is rejected even if its prefix would
                // match. The prefix tests below then work on the raw string, so "41001" matches
                // and "40001" does not.
                int code2 = int.Parse(command);

                if (command.StartsWith("42") || code2 == 40022) //Abnormall temporary
                {
                    return true;
                }
                else if (command.StartsWith("44")) //Abnormal
                {
                    return true;
                }
                else if (command.StartsWith("461") || command.StartsWith("451") || code2 == 40038 || (code2 >= 46004 && code2 <= 46007))
                {
                    //Operation Button Error Toner Cartridge (461**) Invalid size.
                    //Combi Cassette Error (451**) Invalid size.
                    //Combi Cassette Error counter info (46004~46007) Invalid counter info.
                    return true;
                }
                else if (command.StartsWith("41")) //Ready
                {
                    return true;
                }
                else if (command.StartsWith("102") || code2 == 10006) //Sleeping
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Debug("isOverrideFirstCode", e);
            }

            return false;
        }

        /// <summary>
        /// Console message can contain Japanese text, so encoding conversion is done here.
        /// </summary>
        private string ConvertPanelMessage(byte[] data)
        {
            // Shift-JIS is used only for models in the device list whose name starts with "LS" or
            // contains "(J)". Everything else is decoded as UTF-8.
            if (ModelName != null && IsPrinter(ModelName))
            {
                if (ModelName.StartsWith("LS") || ModelName.Contains("(J)"))
                {
                    // On .NET Framework the "shift-jis" code page is available without registering
                    // an encoding provider.
                    return Encoding.GetEncoding("shift-jis").GetString(data);
                }
                else
                {
                    return Encoding.UTF8.GetString(data);
                }
            }
            else
            {
                return Encoding.UTF8.GetString(data);
            }
        }

        /// <summary>
        /// Extracts status information from PJL USTATUS and sets Status and Alt_Status properties.
        /// Should be called asynchronically.
        /// </summary>
        /// <param name="arg">Expected value is a byte array containing @PJL USTATUS message without prefix.</param>
        public void UpdateStatus(object arg)
        {
            // Runs on the thread pool through CheckForJobMarker. All exceptions are caught here
            // because an unhandled one on a pool thread ends the process.
            try
            {
                Debug("UpdateStatus...");

                byte[] data = arg as byte[];
                // A non-byte[] arg becomes null here. GetString then throws ArgumentNullException,
                // the catch below logs it, and the call changes nothing.
                string panelMessage = ConvertPanelMessage(data);
                if (String.IsNullOrEmpty(panelMessage))
                {
                    throw new ArgumentException("Non-null non-empty string is required.", "arg");
                }

                // Job status can only be received by BaseAdaptor.
                // So we notify timeout thread that activity is detected.
                lock (timeoutDetectionLocker)
                {
                    // Pulsed before parsing, so any decodable message counts as device activity
                    // even if parsing later throws.
                    Monitor.PulseAll(timeoutDetectionLocker);
                }

                List<string> parts = new List<string>(panelMessage.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));

                //---------- Begin locking here ----------
                lock (statusUpdateLocker)
                {
                    // We need to remember current status to handle status changes.
                    string oldStatus = Status;

                    // Status carries over when a message has no CODE= line, but StatusCode2 does
                    // not: without CODE2= it becomes empty. An empty value can itself satisfy the
                    // CODE2 rule in HandleStatusChange.
                    string newStatus = oldStatus;
                    string newStatusCode2 = "";
                    
                    // A throw anywhere in this loop aborts the rest of the message, for example
                    // Int32.Parse on a non-numeric PAGES= value. Status and StatusCode2 keep their
                    // old values and HandleStatusChange is not called. Changes made by earlier
                    // lines stay, such as PanelMessage, the page count or isPrinting.
                    foreach (string line in parts)
                    {
                        // This is a separate if, not part of the chain below. "CODE2=" does not
                        // start with "CODE=", so the two never overlap. CODE= must come before
                        // CODE2= in the message for the override test to see the new first code.
                        if (line.StartsWith("CODE="))
                        {
                            newStatus = line.Substring("CODE=".Length).Trim();
                        }
                        if (line.StartsWith("CODE2="))
                        {
                            string command = line.Substring("CODE2=".Length).Trim();
                            Info(string.Format("UpdateStatus: Status Code: {0} and Code2: {1}", newStatus, command));

                            // For example, CODE=10001 then CODE2=41001 sets Status to "41001",
                            // while StatusCode2 still records "41001".
                            if (isStatusReady(newStatus) && isOverrideFirstCode(command))
                            {
                                newStatus = command;
                            }

                            newStatusCode2 = command;
                        }
                        else if (line.StartsWith("PAGES="))
                        {
                            // Somebody started or finished print job
                            TotalPrintedPages += Int32.Parse(line.Substring("PAGES=".Length).Trim());
                            Info("UpdateStatus(): TotalPrintedPages updated: " + TotalPrintedPages);
                        }
                        else if (line.StartsWith("DISPLAY="))
                        {
                            // DISPLAY= replaces the panel text and DISPLAY2= to DISPLAY4= append
                            // with CRLF. For example, DISPLAY=Ready and DISPLAY2=Paper give
                            // "Ready\r\nPaper". A DISPLAY2= without a DISPLAY= appends to the
                            // previous message's text.
                            PanelMessage = line.Substring("DISPLAY=".Length).Trim();
                        }
                        else if (line.StartsWith("DISPLAY2="))
                        {
                            PanelMessage = PanelMessage + "\r\n" + line.Substring("DISPLAY2=".Length).Trim();
                        }
                        else if (line.StartsWith("DISPLAY3="))
                        {
                            PanelMessage = PanelMessage + "\r\n" + line.Substring("DISPLAY3=".Length).Trim();
                        }
                        else if (line.StartsWith("DISPLAY4="))
                        {
                            PanelMessage = PanelMessage + "\r\n" + line.Substring("DISPLAY4=".Length).Trim();
                        }
                        else if (line.StartsWith("START"))
                        {
                            Debug("UpdateStatus(): Print job is started");
                            // Start of print job
                            isPrinting = true;
                            lock (timeoutDetectionLocker)
                            {
                                Monitor.PulseAll(timeoutDetectionLocker);
                            }

                            // Abort only sets a flag. The old watchdog notices within about one
                            // second and exits without touching isPrinting.
                            if (printingTimeoutThread != null)
                            {
                                printingTimeoutThread.Abort();
                            }
                             printingTimeoutThread = new PrintingTimeoutThread(this);
                             new Thread(printingTimeoutThread.Run).Start();
                        }
                        else if (line.StartsWith("END"))
                        {
                            if (printingTimeoutThread != null)
                            {
                                printingTimeoutThread.Abort();
                                printingTimeoutThread = null;
                            }

                            Debug("UpdateStatus(): Print job is finished");
                            // End of print job
                            isPrinting = false;
                            Send("@PJL USTATUS TIMED=5");
                            Send("@PJL USTATUS DEVICE=ON");
                            Send("@PJL USTATUS JOB=ON");
                            Send("@PJL USTATUS PAGE=ON");
                            Debug("UpdateStatus(): Starting RefreshCacheRoutine after job finish");
                            // Cleared so the refresh queued below runs even if another refresh, or
                            // its 3-minute pause after refreshing, is under way.
                            lock (instanceLocker)
                            {
                                isRefreshing = false;
                            }
                            ThreadPool.QueueUserWorkItem(RefreshCacheRoutine);
                        }
                    }

                    // Old values are passed before they are overwritten. Swapping these lines
                    // would make every transition look like no change.
                    HandleStatusChange(Status, newStatus, StatusCode2, newStatusCode2);
                    Status = newStatus;
                    StatusCode2 = newStatusCode2;
                }
                //-----------End locking here-----------

                Info("UpdateStatus: PanelMessage: " + PanelMessage);
            }
            catch (Exception e)
            {
                Debug("UpdateStatus: EXCEPTION: ", e);
            }
        }

        /// <summary>
        /// Decide what to do on status change.
        /// </summary>
        private void HandleStatusChange(string oldStatus, string newStatus, string oldStatusCode2, string newStatusCode2)
        {
            try
            {
                Info(string.Format("HandleStatusChange: Status Code: {0} -> {1} and Code2: {2} -> {3}",
                    oldStatus, newStatus, oldStatusCode2, newStatusCode2));

                // A message can meet more than one rule below and queue several routines. The
                // isRefreshing check in RefreshCacheRoutine lets only one of them do the work.
                if (isRefreshing)
                {
                    Info("HandleStatusChange: WARNING!!! Refreshing in process");
                }

                //from Processing
                if (!isRefreshing && oldStatus == "10023")
                {
                    if (newStatus != "38001"
                        && newStatus != "35078"
                        && newStatus != "10023")
                    {
                        Log.PutVersion();
                        Debug("HandleStatusChange: CACHE refreshing... - from Processing");
                        ThreadPool.QueueUserWorkItem(RefreshCacheRoutine);
                    }
                }

                //from Sleeping or Low Power
                if (!isRefreshing && (oldStatus == "38001" || oldStatus == "35078"))
                {
                    if (newStatus != "38001"
                        && newStatus != "35078")
                    {
                        Log.PutVersion();
                        Debug("HandleStatusChange: CACHE refreshing... with DefaultRefreshDelay - from Sleeping or Low Power");
                        // The boxed 53000 reaches RefreshCacheRoutine as its arg, so this refresh
                        // starts after about 53 s.
                        ThreadPool.QueueUserWorkItem(RefreshCacheRoutine, DefaultRefreshDelay);
                    }
                }

                //from Cassette1 not loaded.
                if (!isRefreshing && oldStatusCode2 == "30502"
                    && newStatusCode2 != "30502"
                    && newStatus != "10023"
                    && newStatus != "38001"
                    && newStatus != "35078")
                {
                    Log.PutVersion();
                    Debug("HandleStatusChange: CACHE refreshing... - from Cassette1 not loaded.");
                    ThreadPool.QueueUserWorkItem(RefreshCacheRoutine);
                }
            }
            catch (Exception e)
            {
                Debug("HandleStatusChange: ERROR: ", e);
            }
        }

        /// <summary>
        /// If adaptor is not updated, disconnects adaptor.
        /// If adaptor is updated, notifies everyone and returns.
        /// Executing on a separate thread while called synchronically from destruction use-casees.
        /// </summary>
        private void TimoutDetectionRoutine()
        {
            try
            {
                Debug("TimoutDetectionRoutine(): STARTED");

                lock (timeoutDetectionLocker)
                {
                    // Monitor.Wait returns true when pulsed within 150 s. The loop ends only after
                    // one full 150 s wait with no pulse while not printing. For example, if the
                    // last status arrives at t = 0 and no job runs, Disconnect is called at about
                    // t = 150 s. While printing, a timed-out wait just loops again.
                    while (Monitor.Wait(timeoutDetectionLocker, DefaultTimeoutDetectionInterval) || isPrinting)
                    {
                        if (isPrinting) Debug("TimoutDetectionRoutine(): Print job is in progress");

                        lock (instanceLocker)
                        {
                            // IsDisposed is checked only after a wake-up. After Dispose, this
                            // thread ends at the next pulse, the next quiet timeout, or the next
                            // loop while printing.
                            if (IsDisposed)
                            {
                                Debug("TimoutDetectionRoutine(): Object disposed. EXITING");
                                return;
                            }
                        }
                        
                        Debug("TimoutDetectionRoutine(): Device is available");
                        Monitor.PulseAll(timeoutDetectionLocker);
                    }
                }

                Debug("TimoutDetectionRoutine(): Device connection timed out");
                Disconnect();
                
                Debug("TimoutDetectionRoutine(): FINISHED");
            }
            catch (Exception e)
            {
                Debug("TimoutDetectionRoutine(): CAUGHT EXCEPTION: ", e);
                throw;
            }
        }

        /// <summary>
        /// Updates all commands stored in cache. Stops on time.
        /// Makes sure only one instance of this routine is running at once.
        /// </summary>
        /// <param name="arg">int? or null. Specifies the initial delay before executing the method, in milliseconds</param>
        private void RefreshCacheRoutine(object arg)
        {
            try
            {
                Debug("RefreshCacheRoutine(): STARTED");

                lock (connectionLocker)
                {
                    if (!IsConnected)
                    {
                        throw new MailslotTimeoutException("STUB", "Adaptor is disconnected.");
                    }
                }

                // A boxed int unboxes to int?. A null or non-int arg, as passed by
                // QueueUserWorkItem without state, means no initial delay.
                int? delay = arg as int?;
                if (delay != null)
                {
                    Debug("RefreshCacheRoutine(): using initial delay: " + delay);
                    Thread.Sleep((int)delay);
                    Debug("RefreshCacheRoutine(): initial delay time passed.");
                }
                
                // Test and set under one lock, so of several queued routines only the first
                // proceeds.
                lock (instanceLocker)
                {
                    if (isRefreshing)
                    {
                        Debug("RefreshCacheRoutine(): ALREADY REFRESHING. EXITING");
                        return;
                    }

                    isRefreshing = true;
                }

                // The keys are copied first because SendReceive writes into the dictionary, which
                // would invalidate a live enumerator.
                List<string> commands = new List<string>(cache.Keys);
                foreach (string command in commands)
                {
                    Debug("RefreshCacheRoutine(): Updating cached response for the following command: " + command);
                    lock (cacheLocker)
                    {
                        // refresh = true makes a double timeout return the previously cached reply
                        // instead of disconnecting and throwing.
                        SendReceive(command, true);
                    }
                }
                
                Debug("RefreshCacheRoutine(): Sleeping after cache refresh");
                // isRefreshing stays true for these 3 minutes. Status changes in that time queue
                // no refresh, and a routine that checks the flag now exits.
                Thread.Sleep(DefaultDelayAfterCacheRefresh);
                Debug("RefreshCacheRoutine(): After sleeping");
                
                lock (instanceLocker)
                {
                    isRefreshing = false;
                }
                
                Debug("RefreshCacheRoutine(): FINIHSED");
            }
            catch (Exception e)
            {
                Debug("RefreshCacheRoutine(): CAUGHT EXCEPTION: ", e);

                // Reset on failure too, or no later refresh could ever start.
                lock (instanceLocker)
                {
                    isRefreshing = false;
                }
            }
        }

        /// <summary>
        /// Clears cache. Executed synchronically.
        /// </summary>
        public void ClearCache()
        {
            Debug("CleanCache(): Started");
            lock (cacheLocker)
            {
                cache.Clear();
            }
            Debug("CleanCache(): Finished");
        }

        protected void CheckForJobMarker(byte[] data)
        {
            // Decoded as UTF-8 only to find the ASCII marker. The raw bytes are passed on so
            // UpdateStatus can decode them by model.
            string response = Encoding.UTF8.GetString(data);
            int index = response.IndexOf("@PJL USTATUS JOB");
            if (index >= 0)
            {
                Debug("CheckForJobMarker(): Response contains @PJL USTATUS JOB");
                // Only data containing this marker reaches UpdateStatus from here. It runs on the
                // pool so the receive path is not blocked.
                ThreadPool.QueueUserWorkItem(UpdateStatus, data);
            }
        }

        /// <summary>
        /// Fills devices list.
        /// </summary>
        private static void FillDevices()
        {
            // The static constructor fills the list once per AppDomain, and this guard makes any
            // further call return early.
            if (_devices.Count > 0)
            {
                return;
            }

            string printengine = "KM Printer";

            // The indexer is used instead of Add, so a model listed twice, such as FS-1300D,
            // overwrites its entry instead of throwing.
            _devices["LS-2000D"] = printengine;
            _devices["LS-3900DN"] = printengine;
            _devices["LS-4000DN"] = printengine;
            _devices["LS-6950DN"] = printengine;
            _devices["FS-1300D"] = printengine;
            _devices["FS-1320D"] = printengine;
            _devices["LS-9500DN"] = printengine;
            _devices["LS-9550DN"] = printengine;
            _devices["LS-9520DN"] = printengine;
            _devices["FS-9130DN (J)"] = printengine;
            _devices["LS-9530DN"] = printengine;
            _devices["LS-C8026N"] = printengine;
            _devices["LS-C8100DN"] = printengine;
            _devices["LS-C8100DN+"] = printengine;

            _devices["LS-800"] = printengine;
            _devices["LS-1200"] = printengine;
            _devices["LS-1500"] = printengine;
            _devices["LS-1550"] = printengine;
            _devices["LS-1700"] = printengine;
            _devices["LS-1800"] = printengine;

            _devices["LS-3500"] = printengine;
            _devices["LS-3550"] = printengine;
            _devices["LS-3700"] = printengine;
            _devices["LS-3800"] = printengine;
            _devices["LS-1820"] = printengine;
            _devices["LS-3820N"] = printengine;
            _devices["LS-3830N"] = printengine;

            _devices["LS-6020"] = printengine;
            _devices["LS-6500"] = printengine;
            _devices["LS-6700"] = printengine;
            _devices["LS-6700S"] = printengine;
            _devices["LS-6550"] = printengine;
            _devices["LS-6800"] = printengine;
            _devices["LS-6820N"] = printengine;

            _devices["LS-7000"] = printengine;
            _devices["LS-7000+"] = printengine;
            _devices["LS-7700"] = printengine;
            _devices["LS-9000"] = printengine;

            _devices["LS-C5016N"] = printengine;
            _devices["LS-C5030N"] = printengine;
            _devices["LS-C8008N"] = printengine;


            _devices["FS-2000D"] = printengine;
            _devices["FS-3900DN"] = printengine;
            _devices["EP 370DN"] = printengine;

            _devices["FS-4000DN"] = printengine;
            _devices["EP 470DN"] = printengine;

            _devices["FS-6950DN"] = printengine;

            _devices["FS-1110"] = printengine;
            _devices["FS-1100"] = printengine;
            _devices["FS-1300D"] = printengine;
            _devices["FS-1120D"] = printengine;
            _devices["FS-1320D"] = printengine;

            _devices["FS-9100DN"] = printengine;
            _devices["FS-9500DN"] = printengine;
            _devices["FS-9120DN"] = printengine;
            _devices["FS-9520DN"] = printengine;
            _devices["FS-9130DN"] = printengine;
            _devices["FS-9530DN"] = printengine;
            _devices["EP 510DN"] = printengine;
            _devices["FS-C5000D"] = printengine;
            _devices["FS-C5010DN"] = printengine;
            _devices["FS-C8026N"] = printengine;

            _devices["FS-720"] = printengine;
            _devices["FS-820"] = printengine;
            _devices["FS-920"] = printengine;

            _devices["FS-C8100DN"] = printengine;
            _devices["EP C320DN"] = printengine;
            _devices["FS-C8100DN+"] = printengine;

            _devices["FS-400"] = printengine;

            _devices["FS-600"] = printengine;

            _devices["FS-680"] = printengine;

            _devices["FS-800"] = printengine;

            _devices["FS-850"] = printengine;

            _devices["FS-1000"] = printengine;
            _devices["FS-1000+"] = printengine;

            _devices["FS-1010"] = printengine;

            _devices["FS-1020D"] = printengine;

            _devices["FS-1030D"] = printengine;

            _devices["FS-1050"] = printengine;

            _devices["FS-1200"] = printengine;

            _devices["FS-1500"] = printengine;

            _devices["FS-1550"] = printengine;
            _devices["FS-1550+ (Network)"] = printengine;

            _devices["FS-1600"] = printengine;
            _devices["FS-1600+ (Network)"] = printengine;

            _devices["FS-1700"] = printengine;
            _devices["FS-1700+"] = printengine;

            _devices["FS-1750"] = printengine;

            _devices["FS-1800"] = printengine;
            _devices["FS-1800+"] = printengine;

            _devices["FS-1900"] = printengine;

            _devices["FS-1920"] = printengine;

            _devices["FS-3400"] = printengine;
            _devices["FS-3400+  (Network)"] = printengine;

            _devices["FS-3500"] = printengine;

            _devices["FS-3600"] = printengine;
            _devices["FS-3600+ (Network)"] = printengine;

            _devices["FS-3700"] = printengine;
            _devices["FS-3700+"] = printengine;

            _devices["FS-3750"] = printengine;

            _devices["FS-3800"] = printengine;

            _devices["FS-3820N"] = printengine;

            _devices["FS-3830N"] = printengine;

            _devices["FS-5500"] = printengine;

            _devices["FS-5800C"] = printengine;

            _devices["FS-5900C"] = printengine;

            _devices["Ci1100"] = printengine;

            _devices["FS-6020"] = printengine;
            _devices["FS-6026"] = printengine;

            _devices["FS-6300"] = printengine;

            _devices["FS-6350TW"] = printengine;

            _devices["FS-6500"] = printengine;
            _devices["FS-6500+"] = printengine;

            _devices["FS-6700"] = printengine;

            _devices["FS-6750"] = printengine;

            _devices["FS-6900"] = printengine;

            _devices["FS-6950TW"] = printengine;

            _devices["FS-6950"] = printengine;

            _devices["FS-7000"] = printengine;
            _devices["FS-7000+"] = printengine;

            _devices["FS-9000"] = printengine;

            _devices["FS-C5015N"] = printengine;
            _devices["FS-C5016N"] = printengine;
            _devices["FS-C5020N"] = printengine;
            _devices["EP C170N"] = printengine;
            _devices["FS-C5025N"] = printengine;
            _devices["EP C220N"] = printengine;
            _devices["FS-C5030N"] = printengine;
            _devices["EP C270N"] = printengine;

            _devices["FS-C8008N"] = printengine;
        }
             
		#endregion

		#region Abstraction layer

		/// <summary>
		/// Initializes adapter. Must be overriden in derived class.
		/// </summary>
		/// <param name="printerName">Printer name</param>
		/// <param name="portName">Port name</param>
		protected abstract void Init(string printerName, string portName);
        
        /// <summary>
		/// Sends data through mail slot. Must be overriden in derived class.
		/// </summary>
		/// <param name="command">PJL command to be sent to device</param>
		protected abstract void Send(string command);

        /// <summary>
        /// Disconnects the adapter. Must be overriden in derived class.
        /// </summary>
        protected abstract void DisconnectAdaptor();

		/// <summary>
		/// Performs a series of unmanaged resources clean-up actions.
		/// Called on destruction and disposal. Should be overriden in derived class.
		/// </summary>
		protected abstract void CleanupUnmanagedResources();

		#endregion

        #region Implementation

        /// <summary>
        /// Sends PJL command to printer and waits for response.
        /// Throws exception on timeout. Executed synchronically.
        /// </summary>
        /// <param name="command">PJL command</param>
        /// <returns>printer response</returns>
        public string SendReceive(string command, bool refresh = false)
        {
            try
            {
                Info("SendReceive(): STARTED. Command is " + (command == null ? "<null>" : command));

                // Lock order is instanceLocker, then connectionLocker or sendReceiveLocker, and
                // CachedSendReceive and RefreshCacheRoutine take cacheLocker before calling in.
                // Holding instanceLocker across both waits serializes every SendReceive. It also
                // makes Dispose and the isRefreshing checks wait for an exchange in progress.
                lock (instanceLocker)
                {
                    lock (connectionLocker)
                    {
                        if (!IsConnected)
                        {
                            throw new MailslotTimeoutException("STUB", "Adaptor is disconnected.");
                        }
                    }

                    if (command == null)
                    {
                        throw new MailslotAdaptorException("STUB", new ArgumentNullException("command"));
                    }

                    Debug("SendReceive(): Adaptor is connected. Formatting command.");
                    recentCommand = command;

                    lock (sendReceiveLocker)
                    {
                        Debug("SendReceive(): Writing command to mailslot");
                        // Send happens while sendReceiveLocker is held, and Monitor.Wait releases
                        // it only once waiting starts. The receiving side must set recentResponse
                        // and pulse while holding this lock, so a fast reply cannot be signalled
                        // before this thread waits for it.
                        Send(command);

                        Debug("SendReceive(): Waiting for response");
                        // With the default 45 s timeout, a silent device is waited on for 45 s,
                        // then resent and waited on for 2 × 45 = 90 s. That is up to 135 s in all
                        // before disconnecting.
                        if (Monitor.Wait(sendReceiveLocker, SendReceiveTimeout))
                        {
                            // This statement is executed only when response is recieved from Jalrovik MFP.
                            Debug("SendReceive(): Response recieved: " + recentResponse);
                            // Every successful reply is cached, even from a plain SendReceive.
                            // That is how the constructor's INFO queries become entries that
                            // RefreshCacheRoutine later renews.
                            cache[recentCommand] = new CacheItem
                            {
                                Result = recentResponse,
                                Timestamp = DateTime.Now
                            };
                            return recentResponse;
                        }
                        else
                        {
                            Debug("SendReceive(): Retry: Writing command to mailslot");
                            Send(command);

                            Debug("SendReceive(): Retry: Waiting for response");
                            if (Monitor.Wait(sendReceiveLocker, 2 * SendReceiveTimeout))
                            {
                                // This statement is executed only when response is recieved from Jalrovik MFP.
                                Debug("SendReceive(): Retry: Response recieved: " + recentResponse);
                                cache[recentCommand] = new CacheItem
                                {
                                    Result = recentResponse,
                                    Timestamp = DateTime.Now
                                };
                                return recentResponse;
                            }
                            else
                            {
                                if (refresh)
                                {
                                    Debug("SendReceive() - REFRESH: Waiting for response timed out.");
                                    // The key came from the cache snapshot, so an entry normally
                                    // exists. If ClearCache ran in between, the indexer throws
                                    // KeyNotFoundException.
                                    return cache[recentCommand].Result;
                                }

                                Debug("SendReceive(): Waiting for response timed out. Disconnecting");
                                // This runs with instanceLocker and sendReceiveLocker held.
                                // Disconnect only takes connectionLocker, which keeps to the lock
                                // order above.
                                this.Disconnect();
                                throw new MailslotTimeoutException("STUB", recentCommand);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug("SendReceive(): CAUGHT EXCEPTION: ", e);
                throw;
            }
        }

        /// <see cref="System.IDisposable" />
        /// <remarks>
        /// Releases all resources used by this instance.
        /// </remarks>
        public void Dispose()
        {
            Debug("Dispose(): STARTED");
            lock (instanceLocker)
            {
                // Set under instanceLocker, so it waits for any SendReceive in progress.
                IsDisposed = true;
            }
            lock (connectionLocker)
            {
                if (printingTimeoutThread != null)
                {
                    printingTimeoutThread.Abort();
                }
            }
            lock (timeoutDetectionLocker)
            {
                Monitor.PulseAll(timeoutDetectionLocker);
            }
            // A second Dispose runs this cleanup again, so overrides must tolerate being called
            // more than once.
            CleanupUnmanagedResources();
            // Suppressed after cleanup so the finalizer does not repeat it.
            GC.SuppressFinalize(this);
            Debug("Dispose(): FINISHED");
        }

        /// <summary>
        /// Writes "FINISH" message to mail slot.
        /// Throwing away all information about issued commands.
        /// </summary>
        /// <remarks>Executed synchronically</remarks>
        protected void Disconnect()
        {
            try
            {
                Debug("Disconnect(): STARTED");

                lock (connectionLocker)
                {
                    // isPrinting is cleared and the watchdog stopped even when already
                    // disconnected. The timeout loop can then end on its next quiet wait.
                    isPrinting = false;
                    if (printingTimeoutThread != null)
                    {
                        printingTimeoutThread.Abort();
                    }

                    if (!IsConnected)
                    {
                        Debug("Disconnect(): Already disconnected. RETURNING");
                        return;
                    }
                    // Flipped under the lock, so of concurrent callers only one reaches
                    // DisconnectAdaptor.
                    IsConnected = false;
                }

                Debug("Disconnect(): Writing finalization command");
                DisconnectAdaptor();

                Debug("Disconnect(): FINISHED");
            }
            catch (Exception e)
            {
                // Swallowed so callers on timeout paths continue. SendReceive still throws its own
                // timeout exception afterwards.
                Debug("Disconnect(): CAUGHT EXCEPTION: ", e);
            }
        }

        /// <summary>
        /// Starts refreshing of all cached responses asynchronously.
        /// </summary>
        public void RefreshCache()
        {
            ThreadPool.QueueUserWorkItem(RefreshCacheRoutine);
        }

        public void SetCacheExpiration(long milliseconds)
        {
            lock (cacheLocker)
            {
                // Milliseconds times 10,000 ticks. For example, 60000 gives 600,000,000 ticks,
                // which is one minute. Zero or a negative value makes effectively every cached
                // reply stale.
                cacheTTL = new TimeSpan(milliseconds * 10000);
            }
        }

        protected class CacheItem
        {
            public string Result { get; set; }
            public DateTime Timestamp { get; set; }
        }

        protected class ReadState
        {
            public FileStream Stream { get; set; }
            public byte[] Buffer { get; set; }
            public int BytesRead { get; set; }
            public bool IsCompleted { get; set; }
        }

        protected class PrintingTimeoutThread
        {
            private bool aborted;
            private BaseAdaptor owner;

            public PrintingTimeoutThread(BaseAdaptor adaptor)
            {
                owner = adaptor;
            }

            public void Run()
            {
                owner.Debug("PrintingTimeoutThread: STARTED");

                // The deadline is polled once a second, so Abort takes effect within about one
                // second.
                DateTime deadline = DateTime.Now.AddMilliseconds(DefaultPrintingTimeout);
                while (!aborted && DateTime.Now < deadline)
                {
                    Thread.Sleep(1000);
                }

                if (aborted)
                {
                    owner.Debug("PrintingTimeoutThread: Thread was aborted");
                }
                else
                {
                    // 900000 / 1000 = 900 seconds, by integer division.
                    owner.Debug("PrintingTimeoutThread: Device has not responded in " + DefaultPrintingTimeout/1000 + " seconds");
                    owner.Send("@PJL USTATUS TIMED=5");
                    owner.Send("@PJL USTATUS DEVICE=ON");
                    owner.Send("@PJL USTATUS JOB=ON");
                    owner.Send("@PJL USTATUS PAGE=ON");
                    owner.Debug("PrintingTimeoutThread: USTATUS commands were sent to the device");
                    owner.Debug("PrintingTimeoutThread: Sleep 10 seconds");
                    Thread.Sleep(10000);
                    // Clearing isPrinting lets TimoutDetectionRoutine end after its next 150 s
                    // wait without a pulse.
                    owner.isPrinting = false;
                }

                owner.Debug("PrintingTimeoutThread: FINISHED");
            }
            
            public void Abort()
            {
                aborted = true;
            }
        }

        #endregion

    }
}
