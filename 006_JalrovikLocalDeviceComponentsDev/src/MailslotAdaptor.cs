/*
 * Talks to a printer language monitor over Windows mailslots. It creates its own read slot and
 * sends an initialization packet naming that slot to the monitor's fixed slot. It then waits for
 * the reply that names the slot that later writes must go to. A dedicated thread issues
 * asynchronous reads on the read slot, and ReadCallback decodes each message: it collects response
 * text until a form feed, hands a matching reply to the waiter on sendReceiveLocker, and passes
 * status messages to UpdateStatus. Writes open, write and close the current write slot under
 * writeLocker, and renaming that slot wakes Init through initializationTimer.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.ComponentModel;
using Microsoft.Win32.SafeHandles;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    /// <summary>
    /// Device adaptor that communicates with the language monitor through mailslots.
    /// Writing, reading and the initialization handshake are serialized by dedicated lockers.
    /// </summary>
    class MailslotAdaptor : BaseAdaptor
    {
        /// <summary>
        /// Read timeout passed to CreateMailslot, so a read on the slot blocks until a message
        /// arrives rather than timing out.
        /// </summary>
        private const UInt32 MAILSLOT_WAIT_FOREVER = 0xFFFFFFFF;

        /// <summary>
        /// Every slot this class creates or writes to lies under this root in the local mailslot
        /// namespace, including the monitor's slot and the name the monitor replies with.
        /// </summary>
        private const string MAILSLOT_ROOT = "\\\\.\\mailslot\\jalrovik\\caldaza\\";

        private const string MAIN_TO_MONITOR_MAILSLOT_MASK = "utility\\";

        /// <summary>
        /// Response text collected across RESPONSESTRING packets until a form feed or a truncated
        /// packet completes it; it is only touched inside ReadCallback under readLocker.
        /// </summary>
        private string partialResponse = "";

        /// <summary>
        /// Fixed slot of the monitor; it is the write target only until RenameWriteSlot replaces
        /// it.
        /// </summary>
        private const string MONITOR_TO_MAIN_MAILSLOT_MASK = MAILSLOT_ROOT + "langmonitor\\rx";

        private SafeFileHandle hReadSlot;

        private Thread readThread;

        /// <summary>
        /// Slot used for the initialization and reading the commands
        /// </summary>
        private string readSlotName;

        /// <summary>
        /// Slot used for writing the commands. Initially it is the language monitor's slot.
        /// It is renamed when the language monitor replies to the initialization
        /// with the name of its own slot.
        /// </summary>
        private string writeSlotName;

        /// <summary>
        /// Timer used for initialization timer.
        /// </summary>
        private readonly Object initializationTimer = new Object();

        /// <summary>
        /// Set under initializationTimer once the write slot has been renamed.
        /// </summary>
        private bool writeSlotRenamed;

        /// <summary>
        /// Locker to prevent concurrent access to the same slot
        /// </summary>
        private readonly Object writeLocker = new Object();

        /// <summary>
        /// Locker to prevent concurrent access to the resources being accessed by read thread routine.
        /// </summary>
        private readonly Object readLocker = new Object();

        
        public MailslotAdaptor(string printerName, string portName) : base(printerName, portName)
        {
        }
        
        private MailslotAdaptor()
        {
        }

        /// <summary>
        /// For unit test only. It creates instance without calling Init.
        /// </summary>
        /// <returns></returns>
        public static MailslotAdaptor getTestInstance()
        {
            return new MailslotAdaptor();
        }

        /// <summary>
        /// Performs an initialization. It is the part of constructor processing. Can throws exception on error.
        /// </summary>
        /// <param name="printerName">The name of the printer.</param>
        /// <param name="portName">Computer name on which the printer is connected.</param>
        protected override void Init(string printerName, string portName)
        {
            // The suffix is the tick count as eight lowercase hex digits, e.g. a tick count of
            // 305419896 gives "utility\12345678". A negative tick count prints its
            // two's-complement form, so the suffix is still eight digits.
            string masterMailslotFileName = MAIN_TO_MONITOR_MAILSLOT_MASK +
                                            Environment.TickCount.ToString("X8").ToLower();
            // Creating mailslot to read the responses
            readSlotName = MAILSLOT_ROOT + masterMailslotFileName;

            Debug("CONSTRUCTOR(): Creating mailslot");
            // The slot is created with a maximum message size of 0, and ReadThreadRoutine reads
            // from this handle with a 64 KiB buffer.
            hReadSlot = CreateMailslot(readSlotName,
                0,
                MAILSLOT_WAIT_FOREVER,
                IntPtr.Zero);

            // An invalid handle here ends Init before any thread is started or any packet is sent.
            if (hReadSlot.IsInvalid)
            {
                throw new MailslotAdaptorException(readSlotName);
            }
            Debug("CONSTRUCTOR(): Mailslot created succesfully");
            
            // IsConnected must be true before the thread starts, because ReadThreadRoutine checks
            // it at the top of every pass and would leave at once otherwise.
            lock (connectionLocker)
            {
                IsConnected = true;
            }
            Debug("CONSTRUCTOR(): Starting read thread");
            // The reader is started before the initialization packet is written, so the monitor's
            // reply cannot arrive before anyone is reading the slot.
            readThread = new Thread(ReadThreadRoutine);
            readThread.Start();
            
            Debug("CONSTRUCTOR(): Read thread started");

            writeSlotName = MONITOR_TO_MAIN_MAILSLOT_MASK;

            // The packet carries the port, the relative read slot name and the printer as
            // NUL-terminated UTF-16 strings, each preceded by its byte length. The monitor answers
            // with a type 1 message that RenameWriteSlot handles.
            WriteSlot(new MailslotPacket(printerName, portName, masterMailslotFileName));

            Debug("CONSTRUCTOR(): After writing initialization command. Waiting for response");
            // Monitor.Wait gives up the lock while waiting, so RenameWriteSlot can take it and
            // pulse. A rename that comes before this lock is taken is seen through writeSlotRenamed.
            lock (initializationTimer)
            {
                // Monitor.Wait returns false when the 5000 ms run out without a pulse, which is
                // the only case that fails initialization here.
                if (!writeSlotRenamed && !Monitor.Wait(initializationTimer, 5000)) // IF maslot was not renamed
                {
                    // Dispose runs before the throw, so the read slot and thread set up above are
                    // released on the timeout path before the caller sees the exception.
                    Dispose();
                    Debug("CONSTRUCTOR(): After writing initialization command. Throwing timout exception");
                    throw new MailslotTimeoutException(readSlotName);
                }
            }
            Debug("CONSTRUCTOR(): After writing initialization command. Initialization successful.");
        }

         /// <summary>
        /// Disconnects from the device and releases all resources.
        /// No methods can be called after this one.
        /// </summary>
        protected override void DisconnectAdaptor()
        {
            try
            {
                // The packet is 8 bytes: type 4 followed by a zero length, written to whatever
                // slot is current. A failure is logged and not rethrown, so disconnecting never
                // throws from here.
                WriteSlot(new MailslotPacket(MailslotPacket.PacketType.Disconnect));
            }
            catch (Exception exc)
            {
                Debug("Disconnect(): CAUGHT EXCEPTION: ", exc);
            }
        }

        private string PreprocessCommand(string command)
        {
            string processedCommand = command;
            
            // Only commands starting with "@" are wrapped. Any other command passes through
            // unchanged, and a null command throws from StartsWith.
            if (command.StartsWith("@"))
            {
                // The command is framed between two PJL Universal Exit Language sequences. For
                // example, "@PJL INFO STATUS" becomes ESC%-12345X@PJL INFO STATUS CR LF
                // ESC%-12345X.
                processedCommand = "\x1B%-12345X" + command + "\r\n" + "\x1B%-12345X";
            }
            return processedCommand;
        }

        protected override void Send(string command)
        {
            try
            {
                Debug("Send(): Command is " + command);
                // The packet is type 2 with the UTF-8 byte count and the UTF-8 bytes. After
                // logging, the exception is rethrown to the caller of Send.
                WriteSlot(new MailslotPacket(PreprocessCommand(command)));
                Debug("Send(): Done. Command was " + command);
            }
            catch (Exception exc)
            {
                Debug("Send(): CAUGHT EXCEPTION: ", exc);
                throw;
            }
        }

        /// <summary>
        /// Serial writing operations
        /// </summary>
        /// <param name="packet"></param>
        private void WriteSlot(MailslotPacket packet)
        {
            try
            {
                // Holding writeLocker across open, write and close also keeps RenameWriteSlot from
                // switching writeSlotName in the middle of a write.
                lock (writeLocker)
                {
                    Debug("WriteSlot(): STARTED. Packet is " + Encoding.UTF8.GetString(packet.Bytes));

                    // The slot is opened afresh on each write and closed in the finally block
                    // below, so a rename takes effect on the next write without any handle to
                    // replace.
                    SafeFileHandle hWriteSlot = CreateFile(writeSlotName,
                        BaseAdaptor.EFileAccess.GenericWrite,
                        BaseAdaptor.EFileShare.Read,
                        IntPtr.Zero,
                        BaseAdaptor.ECreationDisposition.OpenExisting,
                        BaseAdaptor.EFileAttributes.Normal,
                        IntPtr.Zero);

                    // Failures to open or to write both surface as MailslotAdaptorException
                    // carrying the slot name and a Win32Exception.
                    if (hWriteSlot.IsInvalid)
                    {
                        throw new MailslotAdaptorException(writeSlotName, new Win32Exception());
                    }
                    Debug("WriteSlot(): Slot opened successfully");
                    try
                    {
                        uint dwWritten;
                        Debug("WriteSlot(): Writing data");
                        if (!WriteFile(hWriteSlot,
                            packet.Bytes,
                            (uint)(packet.Bytes.Length),
                            out dwWritten,
                            IntPtr.Zero))
                        {
                            throw new MailslotAdaptorException(writeSlotName, new Win32Exception());
                        }
                    }
                    finally
                    {
                        Debug("WriteSlot(): Closing slot");
                        hWriteSlot.Close();
                        Debug("WriteSlot(): FINISHED");
                    }
                }
            }
            catch (Exception exc)
            {
                Debug("WriteSlot(): CAUGHT EXCEPTION: ", exc);
                throw;
            }
        }

        /// <summary>
        /// Reading operations
        /// </summary>
        private void ReadThreadRoutine()
        {
            try
            {
                Debug("ReadThreadRoutine(): STARTED");
                // One stream wraps the read handle for the whole life of the thread, and every
                // BeginRead below uses it.
                FileStream readStream = new FileStream(hReadSlot, FileAccess.Read);
                Debug("ReadThreadRoutine(): Stream opened");
                while (true)
                {
                    // Disconnection is checked only between reads, so a read already pending is
                    // not cut short by it.
                    lock (connectionLocker)
                    {
                        if (!IsConnected)
                        {
                            Debug("ReadThreadRoutine(): DISCONNECTED. break;");
                            break;
                        }
                    }

                    // A new buffer is allocated for each read, because ReadCallback reads the
                    // previous buffer through its ReadState while the next read may already be
                    // posted.
                    byte[] buffer = new byte[65536];

                    Debug("ReadThreadRoutine(): Waiting for data");
                    ReadState state = new ReadState { Buffer = buffer, Stream = readStream };
                    // ReadCallback runs when a message arrives. It sets state.IsCompleted once it
                    // has copied the bytes, and parses the message after that.
                    readStream.BeginRead(buffer, 0, buffer.Length, ReadCallback, state);

                    // wait until we have some data
                    Debug("ReadThreadRoutine(): Data is available");
                    // Polls every 64 ms. Thread.Interrupt from CleanupUnmanagedResources raises
                    // ThreadInterruptedException in this Sleep, which ends the routine through the
                    // first catch.
                    while (!state.IsCompleted)
                    {
                        Thread.Sleep(64);
                    }
                    Debug("ReadThreadRoutine(): asyncResult is completed.");
                }
            }
            catch (ThreadInterruptedException exception)
            {
                Debug("ReadThreadRoutine(): CAUGHT ThreadInterruptedException: ", exception);
            }
            catch (Exception exc)
            {
                Debug("ReadThreadRoutine(): CAUGHT EXCEPTION: ", exc);
            }
        }

        private void ReadCallback(IAsyncResult asyncResult)
        {
            try
            {
                Debug("ReadCallback(): STARTED. Obtaining the lock");
                // readLocker makes callbacks run one after another, so partialResponse is built in
                // arrival order even when the next read completes while this one is still parsing.
                lock(readLocker)
                {
                    Debug("ReadCallback(): Lock obtained");
                    ReadState state = (ReadState)asyncResult.AsyncState;
                    Stream stream = state.Stream;
                    state.BytesRead = stream.EndRead(asyncResult);
                    Debug("ReadCallback(): state.BytesRead is " + state.BytesRead);
                    // Copying only BytesRead bytes means buffer.Length below is the message
                    // length, not 65536.
                    byte[] buffer = new byte[state.BytesRead];

                    for (int i = 0; i < state.BytesRead; i++)
                    {
                        buffer[i] = state.Buffer[i];
                    }

                    Debug("ReadCallback(): raw data is [" + Encoding.UTF8.GetString(buffer) + "]");

                    // Setting this releases the polling loop to post the next read while parsing
                    // continues under the lock.
                    state.IsCompleted = true;

                    // Header layout: bytes 0 to 3 hold the data type, 4 to 7 the packet state, 8
                    // to 11 the payload length, and the payload starts at byte 12.
                    UInt32 dataType = BitConverter.ToUInt32(buffer, 0);
                    UInt32 packetState = BitConverter.ToUInt32(buffer, 4);

                    Debug("ReadCallback(): dataType is " + dataType + "; packetState is " + packetState);

                    // A message with a nonzero state is dropped without touching partialResponse.
                    if (packetState != 0)
                    {
                        Debug("ReadCallback(): (state != 0) return;");
                        return;
                    }

                    if (dataType == 0 /*INIT*/)
                    {
                        Debug("ReadCallback(): (dataType == 0) return;");
                        return;
                    }

                    // Type 0 messages have already returned, so only types 1, 3 and others reach
                    // here.
                    UInt32 dataLength = BitConverter.ToUInt32(buffer, 8);
                    Debug("ReadCallback(): dataLength is " + dataLength);

                    // The payload is clipped to the bytes actually received. For example, 100
                    // bytes read with a dataLength of 200 gives an 88-byte payload and makes
                    // isTruncated true.
                    byte[] data = new byte[Math.Min(dataLength, (uint)(buffer.Length - 12))];

                    for (int i = 0; i < dataLength && i < buffer.Length - 12; i++)
                    {
                        data[i] = buffer[12 + i];
                    }

                    bool isTruncated = buffer.Length - 12 < dataLength;
                    
                    if (isTruncated)
                    {
                        Debug("ReadCallback(): Response is truncated.");
                    }

                    // A type 1 payload is the monitor's own slot name in UTF-16. Trailing NULs are
                    // trimmed before it is appended to MAILSLOT_ROOT.
                    if (dataType == 1 /*REPLYSTATUS*/)
                    {
                        Debug("ReadCallback(): Renaming write slot");
                        RenameWriteSlot(Encoding.Unicode.GetString(data).Trim('\x0000'));
                    }
                    else
                        if (dataType == 3 /*RESPONSESTRING*/)
                        {
                            // @PJL command
                            
                            var responsePart = Encoding.UTF8.GetString(data);

                            // The decoded part is appended to partialResponse before any
                            // completeness test, so fragments build up across packets.
                            Debug("ReadCallback(): responsePart is " + responsePart);

                            partialResponse += responsePart;

                            // @PJL USTATUS\f will come at the end or will come separately
                            if (!responsePart.Contains("\x0C") && !isTruncated)
                            {
                                // Returning here skips the reset of partialResponse, so the next
                                // RESPONSESTRING packet continues the same response.
                                Debug("ReadCallback(): Response is incomplete");
                                // Checking whether the message is print job related message
                                CheckForJobMarker(data);
                                return;
                            }

                            // A complete response is matched against recentCommand before being
                            // handed to a waiter. A response that matches nothing still reaches
                            // the status or job check below.
                            if (!String.IsNullOrEmpty(recentCommand))
                            {
                                // The KSETOBJ rule applies only when KSETOBJ occurs after position
                                // 0.
                                var indexOf = recentCommand.IndexOf("KSETOBJ");
                                if (indexOf > 0)
                                {
                                    Debug("ReadCallback(): response to KSETOBJ");
                                    var beforeKsetObj = recentCommand.Substring(0, indexOf);
                                    // Only the text before KSETOBJ must begin the response. For
                                    // example, with recentCommand "@PJL KSETOBJ X", any response
                                    // beginning "@PJL " is accepted.
                                    if (beforeKsetObj.Length > 0 && partialResponse.StartsWith(beforeKsetObj))
                                    {
                                        Debug("ReadCallback(): Response is matching recent KSETOBJ request");
                                        lock (sendReceiveLocker)
                                        {
                                            Debug("ReadCallback(): Setting recentResponse to " + partialResponse);
                                            recentResponse = partialResponse;
                                            // Marking truncated responses
                                            if (isTruncated)
                                            {
                                                // A complete response always contains a form feed,
                                                // so appending one gives a truncated response the
                                                // same terminator.
                                                recentResponse += "\x0C";
                                            }
                                            Debug("ReadCallback(): Pulsing sendReceiveLocker");
                                            // recentResponse is set and the waiters are pulsed
                                            // under sendReceiveLocker, so a waiter woken by the
                                            // pulse sees the new value.
                                            Monitor.PulseAll(sendReceiveLocker);
                                        }
                                    }
                                }
                                else if (partialResponse.StartsWith(recentCommand))
                                {
                                    // Outside the KSETOBJ case, the response must begin with the
                                    // whole of recentCommand.
                                    Debug("ReadCallback(): Response is matching recent request");
                                    lock (sendReceiveLocker)
                                    {
                                        Debug("ReadCallback(): Setting recentResponse to " + partialResponse);
                                        recentResponse = partialResponse;
                                        // Marking truncated responses
                                        if (isTruncated)
                                        {
                                            recentResponse += "\x0C";
                                        }
                                        Debug("ReadCallback(): Pulsing sendReceiveLocker");
                                        Monitor.PulseAll(sendReceiveLocker);
                                    }
                                }
                            }

                            // The status update gets the whole collected response; the job check
                            // looks only at the latest packet's bytes.
                            if (partialResponse.StartsWith("@PJL USTATUS"))
                            {
                                // Status parsing runs on a pool thread with its own copy of the
                                // bytes, so it does not hold readLocker or depend on
                                // partialResponse after the reset.
                                Debug("ReadCallback(): Updating status");
                                ThreadPool.QueueUserWorkItem(UpdateStatus, Encoding.UTF8.GetBytes(partialResponse));
                            }
                            else
                            {
                                // Checking whether the message is print job related message
                                CheckForJobMarker(data);
                            }

                            // Every complete or truncated response clears the collected text,
                            // whether or not it matched a request.
                            partialResponse = "";

                            Debug("ReadCallback(): FINISHED");
                        }
                        else
                        {
                            // Types other than 1 and 3 are logged and ignored.
                            Debug("ReadCallback(): Wrong data type");
                        }
                }
            }
            catch (Exception exc)
            {
                Debug("ReadCallback(): CAUGHT EXCEPTION: ", exc);
            }
        }

        private void RenameWriteSlot(string slotName)
        {
            try
            {
                Debug("RenameWriteSlot(): STARTED");
                // Lock order is writeLocker and then initializationTimer. Taking writeLocker first
                // makes the rename wait for any write in progress.
                lock (writeLocker)
                {
                    writeSlotName = MAILSLOT_ROOT + slotName;
                    // The flag is set before the pulse so that Init, if it has not yet started
                    // waiting, sees the rename without calling Monitor.Wait.
                    lock (initializationTimer)
                    {
                        writeSlotRenamed = true;
                        Debug("RenameWriteSlot(): Pulsing initializationTimer");
                        Monitor.PulseAll(initializationTimer);
                    }
                }
                Debug("RenameWriteSlot(): RETURNING. WriteSlot renamed to " + writeSlotName);
            }
            catch (Exception exc)
            {
                Debug("RenameWriteSlot(): CAUGHT EXCEPTION: ", exc);
                throw;
            }
        }

        protected override void CleanupUnmanagedResources()
        {
            try
            {
                Debug("CleanupUnmanagedResources(): STARTED");
                // The interrupt takes effect at the read thread's next Sleep in its polling loop.
                readThread.Interrupt();
                Debug("CleanupUnmanagedResources(): After interrupting read thread");
                // Disconnect and the handle disposal below run only after this fixed 6000 ms
                // pause.
                Thread.Sleep(6000);
                Debug("CleanupUnmanagedResources(): Disconnecting");
                Disconnect();
                // Threads waiting on timeoutDetectionLocker are woken so they do not keep waiting
                // once the adaptor is torn down.
                lock (timeoutDetectionLocker)
                {
                    Monitor.PulseAll(timeoutDetectionLocker);
                }
                // The read slot handle is released last, after the disconnect packet has been
                // sent.
                hReadSlot.Dispose();
                Debug("CleanupUnmanagedResources(): FINISHED");
            }
            catch (Exception exc)
            {
                Debug("CleanupUnmanagedResources(): CAUGHT EXCEPTION: ", exc);
            }
        }

        /// <summary>
        /// Checks whether the mailslot can be created.
        /// Caution: the check operation leaves confuguration that means:
        /// if an app has the mailslot and performsread operation on it, it hangs.
        /// Therefore this method should be called by the process that has mail slot.
        /// </summary>
        /// <returns>True if the mailslot was created.</returns>
        public static bool isMailSlotExists()
        {
            // Probes whether a mailslot under MAILSLOT_ROOT can be created, by creating one with
            // the same naming scheme as Init and closing it again at once.
            Log.Debug("MailslotAdaptor isMailSlotExists() start check");
            bool status = false;
            String masterMailslotFileName = MAIN_TO_MONITOR_MAILSLOT_MASK +
                                            Environment.TickCount.ToString("X8").ToLower();
            // Creating mailslot to read the responses
            String readSlotName = MAILSLOT_ROOT + masterMailslotFileName;
            SafeFileHandle hReadSlot = null;
            try
            {
                hReadSlot = CreateMailslot(readSlotName,
                    0,
                    MAILSLOT_WAIT_FOREVER,
                    IntPtr.Zero);
                // The result is true only for a non-null handle that is neither invalid nor
                // closed. An exception from CreateMailslot yields false.
                status = (hReadSlot != null && !(hReadSlot.IsInvalid) && !(hReadSlot.IsClosed));
            }
            catch (Exception exc)
            {
                Log.Debug("MailslotAdaptor isMailSlotExists() Exception Caught: ", exc);
                status = false;
            }

            finally
            {
                // The probe slot is closed whatever the outcome, so no handle outlives this
                // method.
                if(hReadSlot != null)
                {
                    if (!hReadSlot.IsClosed)
                    {
                        hReadSlot.Close();
                        hReadSlot.Dispose();
                    }
                }

            }
            Log.Debug("MailslotAdaptor isMailSlotExists() result = " + status);

            return status;
        }
    }

    /// <summary>
    /// Represents exceptions generated by mailslot
    /// </summary>
    public class MailslotAdaptorException : Exception
    {
        /// <summary>
        /// Name of the slot involved in the failure: the read slot for creation errors and
        /// timeouts, the write slot for open and write errors.
        /// </summary>
        public string SlotName { get; private set; }

        public MailslotAdaptorException(string slotName)
        {
            SlotName = slotName;
        }

        public MailslotAdaptorException(string slotName, Exception cause) : base("WIN32 ERROR", cause)
        {
            SlotName = slotName;
        }

        public MailslotAdaptorException(string slotName, string message) : base(message)
        {
            SlotName = slotName;
        }

        public override string ToString()
        {
            // The slot name is put in brackets in front of the base text, e.g. "[\\.\mailslot\...]
            // " followed by the usual exception dump.
            return String.Format("[{0}] {1}", SlotName, base.ToString());
        }
    }

    /// <summary>
    /// Thrown by Init when no rename reply arrives within 5000 ms. SlotName is then the read slot
    /// name.
    /// </summary>
    public class MailslotTimeoutException : MailslotAdaptorException
    {
        public MailslotTimeoutException(string slotName) : base(slotName)
        {
        }

        public MailslotTimeoutException(string slotName, string message) : base(slotName, message)
        {
        }
    }
}
