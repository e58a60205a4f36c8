/*
 * Finds local printers on USB ports, opens a DeviceAccessor and a CommandCodec for each reachable
 * one, and answers property queries by sending codec-built commands through the matching accessor.
 * One instance, created lazily under classLocker, keeps three dictionaries keyed by a device
 * serial number: printer name, accessor and codec. The scan, lookup and removal paths touch them
 * under instanceLocker. Initialize must run first: it does one synchronous ScanDevices pass, then
 * queues a thread-pool loop that sleeps 120000 ms (two minutes) between rescans until Dispose sets
 * isDisposed. GetProperty drops a device from all three dictionaries when a command shows it is
 * gone, and records a per-printer error code that GetLastError returns.
 */
namespace LDAService
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using Jalrovik.LocalDeviceComponents.DeviceAccessor;
    using Jalrovik.LocalDeviceComponents.CommandCodec;
    using System.Threading;
    using System.Management;

    /// <summary>
    /// Main agent class
    /// </summary>
    class LocalDeviceAgent
    {
        #region Private NamseSpace Scope Constants and var 名前空間スコープのプライベートな定数、変数

        /// <summary>
        /// Guards only the lazy creation of the single instance in the Instance getter. It is kept
        /// apart from instanceLocker, so getting the instance never waits on a scan or a property
        /// query.
        /// </summary>
        private static readonly object classLocker = new object();
        /// <summary>
        /// Guards the three device dictionaries and isDisposed. ScanDevices and GetProperty hold it
        /// only while they read or change the dictionaries, never while a device command runs.
        /// </summary>
        private static readonly object instanceLocker = new object();
        /// <summary>
        /// Contains all devices available now
        /// </summary>
        private readonly Dictionary<string, string> availableDevices = 
            new Dictionary<string, string>();
        /// <summary>
        /// Accessor for each registered device, keyed by the same serial number used in
        /// availableDevices and codecs. ScanDevices adds an entry to all three at once, and
        /// GetProperty and RemoveDevice take it out of all three.
        /// </summary>
        private readonly Dictionary<string, DeviceAccessor> accessors = 
            new Dictionary<string, DeviceAccessor>();
        /// <summary>
        /// Codec for each registered device, keyed by serial number. A device counts as usable only
        /// when both this map and accessors hold its key.
        /// </summary>
        private readonly Dictionary<string, CommandCodec> codecs =
            new Dictionary<string, CommandCodec>();
        /// <summary>
        /// Last error code per printer id, reset to 0 at the start of each GetProperty call and
        /// overwritten by its catch blocks. GetLastError reports 0 for an id that was never
        /// queried.
        /// </summary>
        private readonly Dictionary<string, int> lastErrorCodes = new Dictionary<string, int>();
        /// <summary>
        /// Win32 error that EnumPrinters reports when the buffer passed in is too small.
        /// enumPrinters expects it after its first, zero-sized call.
        /// </summary>
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        /// <summary>
        /// Sleep in milliseconds between background scans: 120000 ms is two minutes.
        /// </summary>
        private const int pollingInterval = 120000;
        /// <summary>
        /// Set once by the Instance getter and never cleared, so Dispose leaves the same object in
        /// place.
        /// </summary>
        private static LocalDeviceAgent instance;
        /// <summary>
        /// Set by Dispose under instanceLocker. DoPolling checks it only at the top of its loop.
        /// </summary>
        private bool isDisposed;
        #endregion

        #region Import native windows API call プリント情報、ステータスの定数シグネチャ
        /// <summary>
        /// printer info structure 
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PRINTER_INFO_2
        {
            /// <summary>
            /// Fields must keep the native PRINTER_INFO_2 order and sizes, because enumPrinters
            /// reads each entry with PtrToStructure at a fixed stride. With CharSet.Auto the LPTStr
            /// strings marshal as Unicode on current Windows, matching the EnumPrinters variant
            /// that the import selects.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pServerName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pPrinterName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pShareName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pPortName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDriverName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pComment;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pLocation;
            /// <summary>
            /// Raw pointers into the enumeration buffer. They are not followed anywhere and are not
            /// valid once enumPrinters frees that buffer.
            /// </summary>
            public IntPtr pDevMode;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pSepFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pPrintProcessor;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDatatype;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            /// <summary>
            /// Status is the only numeric field read here; ScanDevices casts it to
            /// PrinterStatusFlags.
            /// </summary>
            public UInt32 Attributes;
            public UInt32 Priority;
            public UInt32 DefaultPriority;
            public UInt32 StartTime;
            public UInt32 UntilTime;
            public UInt32 Status;
            public UInt32 cJobs;
            public UInt32 AveragePPM;
        }

        /// <summary>
        /// Values for the Flags argument of EnumPrinters. ScanDevices passes only
        /// PRINTER_ENUM_LOCAL.
        /// </summary>
        [Flags]
        public enum PrinterEnumFlags
        {
            PRINTER_ENUM_DEFAULT = 0x00000001,
            PRINTER_ENUM_LOCAL = 0x00000002,
            PRINTER_ENUM_CONNECTIONS = 0x00000004,
            /// <summary>
            /// Shares the value 0x4 with PRINTER_ENUM_CONNECTIONS, so the two names are
            /// interchangeable.
            /// </summary>
            PRINTER_ENUM_FAVORITE = 0x00000004,
            PRINTER_ENUM_NAME = 0x00000008,
            PRINTER_ENUM_REMOTE = 0x00000010,
            PRINTER_ENUM_SHARED = 0x00000020,
            PRINTER_ENUM_NETWORK = 0x00000040,
            PRINTER_ENUM_EXPAND = 0x00004000,
            PRINTER_ENUM_CONTAINER = 0x00008000,
            /// <summary>
            /// Mask covering the eight ICON bits that follow, from 0x00010000 to 0x00800000.
            /// </summary>
            PRINTER_ENUM_ICONMASK = 0x00ff0000,
            PRINTER_ENUM_ICON1 = 0x00010000,
            PRINTER_ENUM_ICON2 = 0x00020000,
            PRINTER_ENUM_ICON3 = 0x00040000,
            PRINTER_ENUM_ICON4 = 0x00080000,
            PRINTER_ENUM_ICON5 = 0x00100000,
            PRINTER_ENUM_ICON6 = 0x00200000,
            PRINTER_ENUM_ICON7 = 0x00400000,
            PRINTER_ENUM_ICON8 = 0x00800000,
            PRINTER_ENUM_HIDE = 0x01000000
        }

        /// <summary>
        /// One bit per spooler status condition. A printer's Status word can hold several of these
        /// bits at once.
        /// </summary>
        [Flags]
        public enum PrinterStatusFlags
        {
            PRINTER_STATUS_PAUSED = 0x00000001,
            PRINTER_STATUS_ERROR = 0x00000002,
            PRINTER_STATUS_PENDING_DELETION = 0x00000004,
            PRINTER_STATUS_PAPER_JAM = 0x00000008,
            PRINTER_STATUS_PAPER_OUT = 0x00000010,
            PRINTER_STATUS_MANUAL_FEED = 0x00000020,
            PRINTER_STATUS_PAPER_PROBLEM = 0x00000040,
            PRINTER_STATUS_OFFLINE = 0x00000080,
            PRINTER_STATUS_IO_ACTIVE = 0x00000100,
            PRINTER_STATUS_BUSY = 0x00000200,
            PRINTER_STATUS_PRINTING = 0x00000400,
            PRINTER_STATUS_OUTPUT_BIN_FULL = 0x00000800,
            PRINTER_STATUS_NOT_AVAILABLE = 0x00001000,
            PRINTER_STATUS_WAITING = 0x00002000,
            PRINTER_STATUS_PROCESSING = 0x00004000,
            PRINTER_STATUS_INITIALIZING = 0x00008000,
            PRINTER_STATUS_WARMING_UP = 0x00010000,
            PRINTER_STATUS_TONER_LOW = 0x00020000,
            PRINTER_STATUS_NO_TONER = 0x00040000,
            PRINTER_STATUS_PAGE_PUNT = 0x00080000,
            PRINTER_STATUS_USER_INTERVENTION = 0x00100000,
            PRINTER_STATUS_OUT_OF_MEMORY = 0x00200000,
            PRINTER_STATUS_DOOR_OPEN = 0x00400000,
            PRINTER_STATUS_SERVER_UNKNOWN = 0x00800000,
            PRINTER_STATUS_POWER_SAVE = 0x01000000,
            PRINTER_STATUS_SERVER_OFFLINE = 0x02000000,
            PRINTER_STATUS_DRIVER_UPDATE_NEEDED = 0x04000000
        }
        /// <summary>
        /// SetLastError = true is what lets enumPrinters read the failure code with
        /// Marshal.GetLastWin32Error after each call. CharSet.Auto binds to the wide-character
        /// entry point.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool EnumPrinters(PrinterEnumFlags Flags, string Name, uint Level, IntPtr pPrinterEnum, uint cbBuf, ref uint pcbNeeded, ref uint pcReturned);

        /// <summary>
        /// Enumerate Window's printers.
        /// </summary>
        /// <param name="Flags">window spooler flags</param>
        /// <returns>Array of PRINTER_INFO_2</returns>
        /// <exception cref="Win32Exception"></exception>
        public static PRINTER_INFO_2[] enumPrinters(PrinterEnumFlags Flags)
        {
            //
            // Call the native method with empty buffer to get contain size we need
            uint cbNeeded = 0;
            // Level 2 in both calls below asks for PRINTER_INFO_2 records. cbNeeded receives the
            // byte count required and cReturned the number of records.
            uint cReturned = 0;
            // The first call passes no buffer and a size of zero, so that it fails and fills
            // cbNeeded. If it succeeds instead, there is nothing to read and the method returns
            // null rather than an array.
            if (EnumPrinters(Flags, null, 2, IntPtr.Zero, 0, ref cbNeeded, ref cReturned))
                return null;
            // Must be read right after the native call, before any other call that could overwrite
            // the thread's last Win32 error.
            int lastError = Marshal.GetLastWin32Error();
            // Any error other than insufficient buffer skips the second call and is thrown as a
            // Win32Exception at the end.
            if (lastError == ERROR_INSUFFICIENT_BUFFER)
            {
                //
                // Retrive list of printers
                //
                // Allocate buffer
                IntPtr pPrinterEnum = Marshal.AllocHGlobal((int)cbNeeded);
                // Second call with a buffer of exactly cbNeeded bytes. On success the records sit
                // one after another at the start of the buffer, and the strings they point to lie
                // later in the same block.
                if (EnumPrinters(Flags, null, 2, pPrinterEnum, cbNeeded, ref cbNeeded, ref cReturned))
                {
                    // Sized from cReturned, so zero printers gives an empty array rather than
                    // null.
                    PRINTER_INFO_2[] printerInfo2 = new PRINTER_INFO_2[cReturned];
                    // PRINTER_INFO_2 is nested in a container struct, so we need to set a pointer to the first element
                    Int64 printerInfoIter = pPrinterEnum.ToInt64();
                    // The stride is the managed size of the struct. For example, on a 64-bit
                    // process each step moves the pointer by that size to reach the next native
                    // record.
                    Type printerType = typeof(PRINTER_INFO_2);
                    // The 64-bit pointer arithmetic on printerInfoIter keeps addresses correct in
                    // both 32-bit and 64-bit processes.
                    int structSize = Marshal.SizeOf(printerType);
                    // Iterate elements of the result
                    for (int i = 0; i < cReturned; i++)
                    {
                        // Pack complex structure item with Marshal API
                        printerInfo2[i] = (PRINTER_INFO_2)Marshal.PtrToStructure(new IntPtr(printerInfoIter), printerType);
                        // Moves to the next record, which starts immediately after the current
                        // one.
                        printerInfoIter += structSize;
                    }
                    // PtrToStructure has already copied each LPTStr field into a managed string,
                    // so the buffer can be freed before the array is returned.
                    Marshal.FreeHGlobal(pPrinterEnum);
                    // Returns one managed copy per installed printer matching the flags.
                    return printerInfo2;
                }
                // The second call failed, so its own error code replaces the earlier
                // ERROR_INSUFFICIENT_BUFFER before the exception is thrown.
                lastError = Marshal.GetLastWin32Error();
            }
            // Reached when either call fails for a reason other than a too-small buffer on the
            // first call.
            throw new System.ComponentModel.Win32Exception(lastError);
        }
        #endregion

        #region Static Factory method インスタンスの取得
        /// <summary>
        /// In haste we use singleton pattern.
        /// </summary>
        public static LocalDeviceAgent Instance
        {
            // The lock makes the null check and the assignment one step, so concurrent first calls
            // still create only one agent.
            get
            {
                lock (classLocker)
                {
                    // Creates the agent on first access and returns the stored one afterwards. The
                    // constructor does no work, so Initialize still has to be called separately.
                    return instance ?? (instance = new LocalDeviceAgent());
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns a new snapshot dictionary, so callers can enumerate it without holding
        /// instanceLocker. Later scans or removals do not change a snapshot already returned.
        /// </summary>
        public Dictionary<string, string> AvailableDevices
        {
            get
            {
                // Takes the instance lock, so a read waits while a scan or GetProperty is
                // registering or removing a device.
                lock (instanceLocker)
                {
                    var devices = new Dictionary<string, string>();
                    foreach (var item in availableDevices)
                    {

                        // Lists an entry only if both a codec and an accessor exist for that
                        // serial number. After Dispose clears those two maps, this property
                        // returns an empty result even though availableDevices still holds
                        // entries.
                        if (!codecs.ContainsKey(item.Key) || !accessors.ContainsKey(item.Key))
                        {
                            continue;
                        }
                        // Keys are serial numbers and values are printer names, copied as stored.
                        devices[item.Key] = item.Value;
                        // Logs every listed device on every read of the property.
                        Log.Append("LocalDeviceAgent.AvailableDevices: " + item.Key + " -> " + item.Value);
                    }
                    // Returns an empty dictionary, never null, when nothing is registered.
                    return devices;
                }
            }
        }

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Private, so the only way to get an agent is the Instance property.
        /// </summary>
        private LocalDeviceAgent()
        {
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Polling available devices. Initialize() must be called before calling this function.
        /// </summary>
        private void DoPolling(object o)
        {
            // Runs on a thread-pool thread queued by Initialize, and leaves the loop only when it
            // sees isDisposed.
            while (true)
            {
                Log.Append("LocalDeviceAgent.DoPolling() checking if is disposed.");
                // Reads the flag under the same lock that Dispose writes it under.
                lock (instanceLocker)
                {
                    // The check happens before the sleep, so a Dispose that lands during the
                    // two-minute sleep still lets one more ScanDevices pass run before the loop
                    // ends.
                    if (isDisposed)
                    {
                        Log.Append("LocalDeviceAgent.DoPolling() is disposed. returning.");
                        break;
                    }
                }
                Log.Append("LocalDeviceAgent.DoPolling() Sleeping for " + pollingInterval + "ms");
                // Blocks the pool thread for the whole interval, so the first background scan runs
                // two minutes after Initialize's own scan.
                Thread.Sleep(pollingInterval);
                Log.Append("LocalDeviceAgent.DoPolling() Before ScanDevices()");

                // ScanDevices logs and swallows its own exceptions, so a failed scan does not end
                // this loop.
                ScanDevices();
            }
        }

        #endregion

        #region Public functions
        /// <summary>
        /// Initialize device database. This sould be called before calling
        /// other functions, otherwise these functions may return unexpected result.
        /// </summary>
        public void Initialize()
        {
            //Check USB device exist.
            Log.Append("LocalDeviceAgent.Initialize() started");

            // Runs synchronously, so devices present at startup are registered before Initialize
            // returns.
            ScanDevices();
            Log.Append("LocalDeviceAgent.Initialize() after ScanDevices();");

            // Each call to Initialize queues one more polling loop, so calling it twice starts two
            // loops that scan independently.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoPolling));

            Log.Append("LocalDeviceAgent.Initialize() finished");
        }

        /// <summary>
        /// Release resources
        /// </summary>
        public void Dispose()
        {
            // Disposes all accessors and codecs under one lock hold, so no scan or lookup sees a
            // half-cleared state.
            Log.Append("LocalDeviceAgent.Dispose() started");
            // GetProperty and ClearCache may still hold accessor or codec references taken
            // earlier. GetProperty treats the resulting ObjectDisposedException as a lost device.
            lock (instanceLocker)
            {

                // Disposes every accessor before clearing the map, so each handle is released
                // once.
                foreach (var accessor in accessors)
                {
                    accessor.Value.Dispose();
                }
                // availableDevices is left as is. The AvailableDevices property hides its entries
                // because the accessor and codec maps are now empty.
                this.accessors.Clear();

                foreach (var codec in codecs)
                {
                    codec.Value.Dispose();
                }
                this.codecs.Clear();

                // Tells DoPolling to stop at the start of its next loop pass.
                this.isDisposed = true;
            }
            Log.Append("LocalDeviceAgent.Dispose() finished");

        }
        /// <summary>
        /// check if printer if offline by query the command
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool IsPrinterOnline(string printerName)
        {
            // Queries WMI Win32_Printer on each call and walks the whole result until the name
            // matches. ScanDevices calls this once for each USB candidate.
            ManagementScope scope = new ManagementScope(@"\root\cimv2");
            // Connects the scope explicitly. The searcher below is built without this scope.
            scope.Connect();
            // Selects all printers rather than filtering by name in WQL, so printer names are
            // never placed inside the query text.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer");
            ManagementObjectCollection collection = searcher.Get();

            // The first printer whose Name equals printerName exactly, including case, decides the
            // result.
            foreach (ManagementObject printer in collection)
            {
                // String equality with the case kept, so the name must match the spooler name
                // given by enumPrinters.
                if (printer["Name"].ToString() == printerName)
                {
                    // WorkOffline is compared as text after lowercasing. Any value other than
                    // "true" counts as online.
                    return (!printer["WorkOffline"].ToString().ToLower().Equals("true"));
                }
            }

            // A printer that WMI does not list counts as offline, and ScanDevices then skips it
            // and removes any entry it had.
            return false;
        }
        /// <summary>
        /// Removes one device by printer name. The caller passes a name, but the dictionaries are
        /// keyed by serial number, so the serial is first found by searching the values.
        /// </summary>
        public void RemoveDevice(string printerName)
        {
            // Any failure, including an exception thrown by a Dispose call, is logged and
            // swallowed, so a ScanDevices pass keeps going.
            try
            {
                Log.Append("LocalDeviceAgent.RemoveDevice():" + printerName);
                lock (instanceLocker)
                {
                    // Stays null when no registered device carries this name, and then nothing is
                    // removed.
                    string printerPort = null;
                    // Linear search over the values. If the name appears more than once, only the
                    // first match is removed.
                    foreach (var pair in availableDevices)
                    {
                        if (pair.Value == printerName)
                        {
                            printerPort = pair.Key;
                            break;
                        }
                    }
                    // The map entry is removed first, then the codec and the accessor are each
                    // disposed before removal from their maps.
                    if (printerPort != null)
                    {
                        // Removing from availableDevices first makes the device disappear from the
                        // AvailableDevices property even if a later Dispose throws.
                        availableDevices.Remove(printerPort);

                        // Checks both maps separately, because a device can be present in one and
                        // missing from the other.
                        if (codecs.ContainsKey(printerPort))
                        {
                            codecs[printerPort].Dispose();
                            codecs.Remove(printerPort);
                        }
                        if (accessors.ContainsKey(printerPort))
                        {
                            accessors[printerPort].Dispose();
                            accessors.Remove(printerPort);
                        }
                    }
                    Log.Append("LocalDeviceAgent.RemoveDevice(): DONE");
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so callers cannot tell whether the removal finished.
                Log.Append("LocalDeviceAgent.RemoveDevice(): Exception caught: " + ex);
            }
        }
        /// <summary>
        /// Reports whether any registered accessor already uses this port name, compared exactly
        /// with case kept. ScanDevices uses it to avoid opening a second accessor on one port.
        /// </summary>
        private bool isAccessorForThePortExists(string port)
        {
            // Holds the lock during the scan of accessor values, so the map cannot change while it
            // is enumerated.
            lock (instanceLocker)
            {
                foreach (var accessor in accessors.Values)
                {
                    // PortName comes from DeviceAccessor, which ScanDevices builds with the
                    // candidate's port name.
                    if (accessor.PortName.Equals(port))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        ///  ドライバを調べて取得し、プリンタを認識する
        ///  availableDevicesに
        /// </summary>
        private void ScanDevices()
        {
            // The whole pass sits in one try, so an exception outside the inner catches ends the
            // pass for all remaining candidates and is only logged.
            try
            {
                Log.Append("LocalDeviceAgent.ScanDevices() started. Searching candidates.");
                // Maps printer name to port name. It is built without the lock and only registers
                // devices in the second loop.
                var candidates = new Dictionary<string, string>();
                // Gets local printers only. enumPrinters can throw Win32Exception or return null,
                // and both end up in the outer catch.
                var printers = enumPrinters(PrinterEnumFlags.PRINTER_ENUM_LOCAL);
                foreach (var printer in printers)
                {
                    var printerName = printer.pPrinterName;
                    var portName = printer.pPortName;
                    var currentStatus = (PrinterStatusFlags)printer.Status;
                    // Only ports whose names start with "USB", with case kept, are considered.
                    // Other local printers are left out without logging.
                    if (portName.StartsWith("USB"))
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Candidate found: " + printerName + " -> " + portName);
                        // The status tests compare the whole status word with one flag at a time,
                        // so a word with two bits set matches none of them. The WMI WorkOffline
                        // check runs first and short-circuits the rest.
                        if (!IsPrinterOnline(printerName) ||
                            currentStatus == PrinterStatusFlags.PRINTER_STATUS_NOT_AVAILABLE ||
                            currentStatus == PrinterStatusFlags.PRINTER_STATUS_OFFLINE ||
                            currentStatus == PrinterStatusFlags.PRINTER_STATUS_PENDING_DELETION ||
                            currentStatus == PrinterStatusFlags.PRINTER_STATUS_SERVER_UNKNOWN)

                        {
                            Log.Append("LocalDeviceAgent.ScanDevices(): Candidate is offline, skipping. Status is " + currentStatus);
                            // A candidate that now looks offline is removed by name, which
                            // disposes its accessor and codec if it had been registered.
                            RemoveDevice(printerName);
                        }
                        else
                        {
                            // A later printer with the same name would overwrite the port, but
                            // spooler names are unique on one machine.
                            candidates[printerName] = portName;
                        }
                    }
                }

                Log.Append("LocalDeviceAgent.ScanDevices(): Processing candidates.");
                // Each candidate goes through these steps: already registered check, port check,
                // accessor, handle parse, codec, serial number, then registration. Any skip
                // disposes or leaves the objects created so far as the branch shows.
                foreach (var candidate in candidates)
                {
                    Log.Append("LocalDeviceAgent.ScanDevices(): Processing candidate: " + candidate.Key + " -> " + candidate.Value);

                    {
                        // Monitor.Enter with lockTaken, released in finally, behaves like a lock
                        // statement. The inner braces keep this lockTaken apart from the one used
                        // at registration.
                        bool lockTaken = false;
                        try
                        {
                            // The lock covers only the lookup. Accessor creation and device
                            // commands below run without it.
                            Monitor.Enter(instanceLocker, ref lockTaken);
                            // if we already scanned
                            if (this.availableDevices.ContainsValue(candidate.Key))
                            {
                                Log.Append("LocalDeviceAgent.ScanDevices(): " + candidate.Key + " -> " + candidate.Value + " already available. Skipping.");
                                // The continue leaves the try block, so the finally still releases
                                // the lock before the next candidate.
                                continue;
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(instanceLocker);
                            }
                        }
                    }

                    // This check takes the lock again on its own. It blocks a second accessor for
                    // a port already claimed, even one registered under a different printer name.
                    if (isAccessorForThePortExists(candidate.Value))
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): " + candidate.Key + " -> " + candidate.Value + " device accessor for the port already exists. Skipping.");
                        continue;
                    }

                    DeviceAccessor accessor;
                    try
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Creating device accessor.");
                        // Opens the device with its printer name and port. A constructor failure
                        // skips only this candidate.
                        accessor = new DeviceAccessor(candidate.Key, candidate.Value);
                        Log.Append("LocalDeviceAgent.ScanDevices(): Accessor created.");
                    }
                    catch (Exception ex)
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Exception caught while creating DeviceAccessor: ");
                        Log.Append(ex.ToString());
                        continue;
                    }
                    // Handle is expected to hold at least two fields separated by ';'. The first
                    // two are passed to the CommandCodec constructor.
                    var handle = accessor.Handle;
                    // A null handle means the accessor could not identify the device, so it is
                    // released and the candidate skipped.
                    if (handle == null)
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): handle is null. Skipping");
                        accessor.Dispose();
                        continue;
                    }
                    Log.Append("LocalDeviceAgent.ScanDevices(): handle is: " + handle);

                    // For example, a handle of "a;b;c" splits into three tokens and the codec gets
                    // "a" and "b". A handle with no ';' gives one token and is rejected.
                    var token = handle.Split(new char[] { ';' });
                    // Fewer than two tokens cannot build a codec, so the accessor is released
                    // here.
                    if (token.Length < 2)
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Initialize command is invalid. Skipping");
                        accessor.Dispose();
                        continue;
                    }

                    CommandCodec codec;
                    try
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Creating Command Codec");
                        // The constructor throws ModelNotSupportedException for a model it cannot
                        // handle. That catch and the CommandCodecException catch both release the
                        // accessor before skipping.
                        codec = new CommandCodec(token[0], token[1]);
                        Log.Append("LocalDeviceAgent.ScanDevices(): Initializing Command Codec");
                    }
                    catch (ModelNotSupportedException ex)
                    {
                        // The codec was never created, so only the accessor needs releasing.
                        accessor.Dispose();
                        Log.Append(String.Format("LocalDeviceAgent.ScanDevices(): Initializing Command Codec: {0} is not supported. Skipping.", ex.ModelName));
                        continue;
                    }
                    catch (CommandCodecException ex)
                    {
                        // The codec was never created, so only the accessor needs releasing.
                        accessor.Dispose();
                        Log.Append(String.Format("LocalDeviceAgent.ScanDevices(): Initializing Command Codec failed. Skipping.\r\n{0}", ex));
                        continue;
                    }

                    string command, response;
                    string serial_number;
                    try
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Getting serial number");
                        // Some properties need a preparing command first. Any failure here is
                        // treated as having no such command.
                        command = codec.GetInitializeCommand((int)CommandCodec.PropertySet.PRODUCT_SERIAL_N);
                    }
                    catch (Exception)
                    {
                        // An empty command makes the next step skip the device call and pass an
                        // empty response to GetPropertyCommand.
                        command = "";
                    }
                    try
                    {
                        // Sends the init command only when there is one, then asks the codec for
                        // the actual property command built from its response.
                        response = String.IsNullOrEmpty(command) ? "" : accessor.ExecuteCommand(command);
                        // serial_number receives the command text returned by GetPropertyCommand,
                        // not the serial itself. It is executed below.
                        serial_number = codec.GetPropertyCommand(response, (int)CommandCodec.PropertySet.PRODUCT_SERIAL_N);
                    }
                    catch (Exception ex)
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Exception caught while getting serial number: ");
                        Log.Append(ex.ToString());
                        continue;
                    }
                    // A null command means the codec has no way to read the serial, so both
                    // objects are released.
                    if (serial_number == null)
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Getting serial number. Command is invalid. Skipping.");
                        accessor.Dispose();
                        codec.Dispose();
                        continue;
                    }
                    Log.Append("LocalDeviceAgent.ScanDevices(): Getting serial number. Command is: " + serial_number);

                    try
                    {
                        // Runs the serial-number read command on the device. Its response is
                        // parsed by the codec below.
                        response = accessor.ExecuteCommand(serial_number);
                    }
                    catch (Exception ex)
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Exception caught while getting serial number: ");
                        Log.Append(ex.ToString());
                        continue;
                    }

                    // A null response is treated as an invalid result, and both objects are
                    // released.
                    if (response == null)
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Getting serial number. Result is invalid. Skipping.");
                        accessor.Dispose();
                        codec.Dispose();
                        continue;
                    }

                    // Starts empty so that a failed or empty parse leads into the generated-serial
                    // branch below.
                    string value = "";
                    try
                    {
                        // Turns the raw response into the serial string. With OptionSet.NONE the
                        // value is used as returned.
                        value = codec.GetPropertyValue(response, (int)CommandCodec.PropertySet.PRODUCT_SERIAL_N, (int)CommandCodec.OptionSet.NONE);
                    }
                    catch (Exception ex)
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Exception caught while getting property value for serial number: ");
                        Log.Append(ex.ToString());
                        // Rethrows into the outer catch, which ends the scan for every remaining
                        // candidate, not just this one.
                        throw;
                    }

                    Log.Append("LocalDeviceAgent.ScanDevices(): Getting serial number. Value is " + (value ?? "<null>"));

                    // Serial number is empty.SN=PrinterURL + MACアドレスの下4桁
                    if (String.IsNullOrEmpty(value))
                    {
                        // The generated serial joins the port name with the last four characters
                        // of the MAC string from GetMacAddress. For example, port USB001 and a MAC
                        // string ending in 1B2C give USB0011B2C.
                        try
                        {
                            Log.Append("LocalDeviceAgent.ScanDevices(): Serial number is empty. Generating...");
                            // GetMacAddress always returns a string, at least twelve characters
                            // long when it comes from its fallback.
                            var mac = GetMacAddress();
                            // Substring throws for a string shorter than four characters. That is
                            // caught below and leaves value null.
                            value = candidate.Value + mac.Substring(mac.Length - 4, 4);
                            Log.Append("LocalDeviceAgent.ScanDevices(): Generated SN is " + value);
                        }
                        catch (Exception ex)
                        {
                            Log.Append("LocalDeviceAgent.ScanDevices(): Exception caught while generating SN: " + ex);
                            // A null value sends the candidate to the else branch, which releases
                            // both objects.
                            value = null;
                        }
                    }

                    // Only a non-empty serial registers the device. The serial becomes the
                    // printerId that GetProperty, ClearCache and GetLastError take.
                    if (!String.IsNullOrEmpty(value))
                    {
                        Log.Append("LocalDeviceAgent.ScanDevices(): Getting serial number. Before lock (instanceLocker)");
                        bool lockTaken = false;
                        try
                        {
                            // The three maps are written together under one lock hold, so no
                            // reader sees a device in one map without the others.
                            Monitor.Enter(instanceLocker, ref lockTaken);
                            Log.Append("LocalDeviceAgent.ScanDevices(): Getting serial number. Inside lock (instanceLocker)");
                            // Key is the serial and value is the printer name. A repeated serial
                            // replaces the earlier entry's maps without disposing the old accessor
                            // or codec.
                            availableDevices[value] = candidate.Key;
                            accessors[value] = accessor;
                            codecs[value] = codec;
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(instanceLocker);
                            }
                        }
                    }
                    else
                    {
                        // Without a serial the device cannot be keyed, so both objects are
                        // released.
                        accessor.Dispose();
                        codec.Dispose();
                    }

                }
                Log.Append("LocalDeviceAgent.ScanDevices(): Finished.");
            }
            catch (Exception ex)
            {
                // Logs and swallows, so callers such as Initialize and DoPolling never see a scan
                // failure.
                Log.Append("LocalDeviceAgent.ScanDevices(): Exception caught: " + ex);
            }
        }

        /// <summary>
        /// execute a property get command
        /// </summary>
        /// <param name="printerId"></param>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public string GetProperty(string printerId, int propertyId)
        {
            // printerId is the serial-number key set by ScanDevices. The result is the property
            // value, or a string starting with "ERROR: " while the code is kept in lastErrorCodes.
            Log.Append("LocalDeviceAgent.GetProperty(): Started: " + printerId + ": " + propertyId);
            //Simulate PFAでのスキャン終了後(JOB_END=5426=0x1532)はDocumentエラーの有無をチェックしているので6015=0x177Fでなく5401=0x1519(ALL_ERR)で代用する
            if(propertyId == (int)CommandCodec.PropertySet.JOB_END_NOTICE)
            {
                // Recursive call with a different property id. It returns whatever the ALL_ERRORS
                // query returns, including its error handling.
                return GetProperty(printerId,(int)CommandCodec.PropertySet.ALL_ERRORS);
            }
            // The MAC query never reaches the device and does not check whether printerId is
            // registered. It returns this host's adapter address from WMI.
            if (propertyId == (int)CommandCodec.PropertySet.PRODUCT_MAC_ADDR)
            {
                // Written without instanceLocker, unlike the write under the lock a few lines
                // below.
                lastErrorCodes[printerId] = 0;
                // Returns the same string GetMacAddress uses when generating serial numbers.
                return GetMacAddress();
            }
            Log.Append("LocalDeviceAgent.GetProperty(): Before lock (instanceLocker)");
            // The first lock hold checks registration only. The codec and accessor are fetched in
            // a second hold further down.
            lock (instanceLocker)
            {
                // Clears the previous call's code before any new error is recorded.
                lastErrorCodes[printerId] = 0;
                Log.Append("LocalDeviceAgent.GetProperty(): Inside lock (instanceLocker)");
                // Both maps must hold the id, matching the rule the AvailableDevices property
                // applies.
                if (!codecs.ContainsKey(printerId) || !accessors.ContainsKey(printerId))
                {
                    Log.Append("LocalDeviceAgent.GetProperty(): ERROR: Specified printer is unavailable.");
                    // Records the unavailable-device code for GetLastError and returns a fixed
                    // error text instead of throwing.
                    lastErrorCodes[printerId] = 0x300004;
                    return "ERROR: Specified printer is unavailable.";
                }
            }

            // The map key is the serial number itself, so this property is answered from printerId
            // without sending any command.
            if (propertyId == (int)CommandCodec.PropertySet.PRODUCT_SERIAL_N)
            {
                lastErrorCodes[printerId] = 0;
                // Returns the serial without contacting the device.
                return printerId;
            }

            CommandCodec codec;
            DeviceAccessor accessor;
            // The references are copied out and the lock released, so the slow device commands
            // below do not block other callers. Another thread may remove or dispose these objects
            // in the meantime.
            lock (instanceLocker)
            {
                // The indexers throw KeyNotFoundException if the device was removed between the
                // two lock holds. That exception reaches the caller.
                codec = codecs[printerId];
                accessor = accessors[printerId];
            }

            // Stays null if any codec step throws, which routes to the error branch below.
            String command = null;
            string errorString = "";
            try
            {
                Log.Append("LocalDeviceAgent.GetProperty(): Before GetInitializeCommand()");
                // Same two-step pattern as ScanDevices: an optional preparing command, then a
                // property command built from its response.
                var initCommand = codec.GetInitializeCommand(propertyId);
                Log.Append("LocalDeviceAgent.GetProperty(): After GetInitializeCommand(): " + (initCommand ?? "<null>"));
                var initResponse = "";
                try
                {
                    // An empty or null init command skips the device call and leaves the response
                    // empty.
                    initResponse = String.IsNullOrEmpty(initCommand) ? "" : accessor.ExecuteCommand(initCommand);
                }
                catch (Exception ex)
                {
                    // A failure of the preparing command is logged only. GetPropertyCommand still
                    // runs, with an empty response.
                    Log.Append("LocalDeviceAgent.GetProperty(): Exception caught while executing initialize command: ");
                    Log.Append(ex.ToString());
                }

                Log.Append("LocalDeviceAgent.GetProperty(): Before GetPropertyCommand()");
                // Returns the command text to send. Null here, or an exception, makes the method
                // return an error.
                command = codec.GetPropertyCommand(initResponse, propertyId);
                Log.Append("LocalDeviceAgent.GetProperty(): After GetPropertyCommand(): " + (command ?? "<null>"));
            }
            catch (PropertyNotSupportedException ex)
            {
                // Unlike UnexpectedResponseException, this catch keeps the exception message for
                // the returned text.
                lastErrorCodes[printerId] = 0x100002;
                errorString = ex.Message;

                Log.Append("LocalDeviceAgent.GetProperty(): PropertyNotSupportedException caught while executing initialize command: ");
                Log.Append(ex.ToString());
            }
            catch (UnexpectedResponseException ex)
            {
                // No message is kept here, so the caller's text becomes "ERROR: " with nothing
                // after it.
                lastErrorCodes[printerId] = 0x200032;
                Log.Append("LocalDeviceAgent.GetProperty(): CommandCodecException caught while executing initialize command: ");
                Log.Append(ex.ToString());
            }
            catch (CommandCodecException ex)
            {
                // This code is one of the three that trigger device removal in the block below.
                lastErrorCodes[printerId] = 0x200008;
                errorString = ex.Message;

                Log.Append("LocalDeviceAgent.GetProperty(): CommandCodecException caught while executing initialize command: ");
                Log.Append(ex.ToString());
            }
            // Reached after any codec exception above, or when GetPropertyCommand returns null
            // without throwing. In the second case the code stays 0.
            if (command == null)
            {
                Log.Append("LocalDeviceAgent.GetProperty(): command is null. Last error code is " + lastErrorCodes[printerId]);
                var lastError = errorString;
                Log.Append("LocalDeviceAgent.GetProperty(): command is null. Last error message is " + lastError);
                // Only these three codes mean the device is gone and remove it. With the catches
                // above, only a CommandCodecException that is not one of the more specific kinds
                // can produce one of them here.
                if (lastErrorCodes[printerId] == 0x200016 ||
                    lastErrorCodes[printerId] == 0x200008 ||
                    lastErrorCodes[printerId] == 0x200002
                    )
                {
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(instanceLocker, ref lockTaken);
                        Log.Append("LocalDeviceAgent.GetProperty(): Device is not longer available: " + printerId);
                        // All three entries are removed under the lock so readers never see a
                        // partial entry. The objects are disposed after the lock is released.
                        codecs.Remove(printerId);
                        accessors.Remove(printerId);
                        availableDevices.Remove(printerId);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(instanceLocker);
                        }
                    }
                    // Disposal happens outside the lock. Another thread that copied these
                    // references earlier will hit ObjectDisposedException and take the removal
                    // path itself.
                    accessor.Dispose();
                    codec.Dispose();
                }

                // Returns the error text, empty for the UnexpectedResponseException case.
                return "ERROR: " + lastError;
            }

            // Stays null if ExecuteCommand throws, which makes the method return an error below.
            String response = null;
            // Set only by the three catches that mean the connection is gone: disposed object,
            // connection failure and timeout.
            bool deviceIsNotAvailable = false;
            errorString = null;
            try
            {
                Log.Append("LocalDeviceAgent.GetProperty(): Before ExecuteCommand()");
                // Runs the command outside the lock. On success the error code is cleared again.
                response = accessor.ExecuteCommand(command);
                lastErrorCodes[printerId] = 0;
                Log.Append("LocalDeviceAgent.GetProperty(): After ExecuteCommand(): " + (response ?? "<null>"));
            }
            catch (System.ObjectDisposedException ex)
            {
                // Another thread disposed this accessor after the references were copied. It is
                // treated like a lost connection.
                errorString = ex.Message;
                deviceIsNotAvailable = true;
                lastErrorCodes[printerId] = 0x200008;
            }
            catch (ConnectionFailureException ex)
            {
                // A failed connection counts as the device being gone, and the device is removed
                // below.
                errorString = ex.Message;
                deviceIsNotAvailable = true;
                lastErrorCodes[printerId] = 0x200008;
            }
            catch (ConnectionTimeoutException ex)
            {
                // A timeout has its own error code but also removes the device.
                errorString = ex.Message;
                deviceIsNotAvailable = true;
                lastErrorCodes[printerId] = 0x200016;
            }
            catch (NoSuchNameException ex)
            {
                // The device answered but the name was unknown. The device stays registered.
                errorString = ex.Message;
                lastErrorCodes[printerId] = 0x200032;
            }
            catch (DeviceAccessorException ex)
            {
                // Any other accessor error records a code but keeps the device. This catch is
                // tested after the more specific accessor exceptions above.
                errorString = ex.Message;
                lastErrorCodes[printerId] = 0x200008;
            }
            Log.Append("LocalDeviceAgent.GetProperty(): After ExecuteCommand(): Last error code is " + lastErrorCodes[printerId]);
            Log.Append("LocalDeviceAgent.GetProperty(): After ExecuteCommand(): Last error message is " + errorString);
            // Removes the device from all three maps, then disposes its objects outside the lock.
            // Removing a key that is already gone does nothing.
            if (deviceIsNotAvailable)
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(instanceLocker, ref lockTaken);
                    Log.Append("LocalDeviceAgent.GetProperty(): Device is not longer available: " + printerId);
                    codecs.Remove(printerId);
                    accessors.Remove(printerId);
                    availableDevices.Remove(printerId);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(instanceLocker);
                    }
                }
                // Disposing again after a concurrent removal depends on DeviceAccessor and
                // CommandCodec allowing repeated Dispose calls.
                accessor.Dispose();
                codec.Dispose();
            }

            // Null after any caught exception, and also if ExecuteCommand returned null without
            // throwing. In that case errorString is null and the text is just "ERROR: ".
            if (response == null)
            {
                return "ERROR: " + errorString;
            }

            String value;
            try
            {
                Log.Append("LocalDeviceAgent.GetProperty(): Before GetPropertyValue()");
                // Parses the device response into the value returned to the caller. Parse failures
                // below return error text and never remove the device.
                value = codec.GetPropertyValue(response, propertyId, (int)(CommandCodec.OptionSet.NONE));
                Log.Append("LocalDeviceAgent.GetProperty(): After GetPropertyValue(): " + (value ?? "<null>"));
            }
            catch (PropertyNotSupportedException ex)
            {
                // Each catch turns the failure into returned error text and sets the matching
                // code. None of them removes the device.
                lastErrorCodes[printerId] = 0x100002;
                Log.Append("LocalDeviceAgent.GetProperty(): CommandCodecException caught while executing initialize command: ");
                Log.Append(ex.ToString());
                value = "ERROR: " + ex.Message;
            }
            catch (UnexpectedResponseException ex)
            {
                lastErrorCodes[printerId] = 0x200032;
                Log.Append("LocalDeviceAgent.GetProperty(): CommandCodecException caught while executing initialize command: ");
                Log.Append(ex.ToString());
                value = "ERROR: " + ex.Message;
            }
            catch (CommandCodecException ex)
            {
                lastErrorCodes[printerId] = 0x200008;
                Log.Append("LocalDeviceAgent.GetProperty(): CommandCodecException caught while executing initialize command: ");
                Log.Append(ex.ToString());
                value = "ERROR: " + ex.Message;
            }
            Log.Append("LocalDeviceAgent.GetProperty(): After GetPropertyValue(): Last error code is " + lastErrorCodes[printerId]);
            // Either the parsed value or "ERROR: " followed by the exception message.
            return value;

        }
        /// <summary>
        /// Sends a fixed cache-clearing command to the registered accessor. Errors are logged and
        /// never returned, so callers cannot tell whether it worked.
        /// </summary>
        public void ClearCache(string printerId)
        {
            Log.Append("LocalDeviceAgent.CleanCache(): Started: " + printerId);
            try
            {
                // Reads accessors without instanceLocker, unlike the other lookups.
                if (!accessors.ContainsKey(printerId))
                {
                    Log.Append("LocalDeviceAgent.CleanCache(): ERROR: Specified printer is unavailable.");
                    return;
                }
                var accessor = accessors[printerId];
                // The response is ignored, and lastErrorCodes is not touched.
                accessor.ExecuteCommand("#KM CLEAR_CACHE");
            }
            catch (Exception ex)
            {
                Log.Append("LocalDeviceAgent.CleanCache(): Exception was caught during clean cache process: " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            Log.Append("LocalDeviceAgent.CleanCache(): Finished: " + printerId);
        }
        /// <summary>
        /// Returns the first adapter MAC address that WMI reports, with colons removed. GetProperty
        /// returns it, and ScanDevices takes its last four characters for generated serials.
        /// </summary>
        private static string GetMacAddress()
        {
            try
            {
                // Queries every adapter configuration, including ones without a MAC.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection nics = searcher.Get();
                foreach (ManagementObject nic in nics)
                {
                    // The first adapter with a non-null MacAddress wins, in the order WMI returns
                    // them.
                    if (nic["MacAddress"] != null)
                    {
                        // Removes colons, so "AA:BB:CC:DD:EE:FF" becomes "AABBCCDDEEFF", twelve
                        // characters long.
                        return nic["MacAddress"].ToString().Replace(":", "");
                    }
                }
            }
            catch (Exception)
            {
                // Any WMI failure returns the same twelve-character string as the no-adapter case
                // below, so callers always get a string.
                return "000000000000";

            }
            return "000000000000";

        }
        /// <summary>
        /// Set printer property
        /// </summary>
        /// <param name="printerId">String that specifies the target printer.</param>
        /// <param name="propertyId">Code for the property for which you want to get the value.</param>
        /// <param name="value">Value of the property to be set.</param>
        /// <param name="additionalParameters">Additional parameters.</param>
        /// <returns></returns>
        public string SetProperty(string printerId, int propertyId, string value, string additionalParameters)
        {
            // Logs the call and returns the fixed text "Set". The arguments are not used, and the
            // device and lastErrorCodes are untouched.
            Log.Append("LocalDeviceAgent.SetProperty() called");
            return "Set";
        }
        /// <summary>
        /// Retrieve last error code of the specified printer.
        /// </summary>
        /// <param name="printerId">String that specifies the target printer.</param>
        /// <returns></returns>
        public int GetLastError(string printerId)
        {
            // Reads without instanceLocker. An id never passed to GetProperty reports 0.
            var result = lastErrorCodes.ContainsKey(printerId) ? lastErrorCodes[printerId] : 0;
            Log.Append("GetLastError(): [" + printerId + "] : " + result);
            return result;
        }
        #endregion

        /// <summary>
        /// Gets supported property IDs.
        /// </summary>
        /// <returns></returns>
        internal List<int> GetSupportedProperties()
        {
            // Delegates to the static CommandCodec list. The result does not depend on which
            // devices are registered.
            return CommandCodec.GetSupportedProperties();
        }
    }
}
