/*
 * Talks to a print monitor over Windows named pipes. Init connects to the fixed control pipe,
 * sends an open-port request and waits until the reader thread gets a reply naming a data pipe,
 * then moves to that pipe. From then on, Send wraps each command and writes it under writeLocker.
 * A reader thread joins message-mode chunks in partialResponse, hands a reply that matches
 * recentCommand to waiters on sendReceiveLocker, and routes the data to status or job-marker
 * handling. Disconnecting goes back to the control pipe to ask for the data pipe to be closed.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Pipes;
using System.Diagnostics;
using System.Threading;
using Jalrovik.LocalDeviceComponents.DeviceAccessor;
using Microsoft.Win32.SafeHandles;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    public class PipeAdaptor : BaseAdaptor
    {
        /// <summary>
        /// Full Win32 path of the control pipe. ConnectPipe strips the local pipe prefix before
        /// connecting, and DisconnectAdaptor compares pipeName with this value to tell whether a
        /// data pipe is in use.
        /// </summary>
        public const string CONTROL_PIPE_NAME = @"\\.\pipe\gartedor\language_monitor";

        /// <summary>
        /// Bytes per read. A pipe message longer than this arrives over several reads, which the
        /// reader thread joins through partialResponse.
        /// </summary>
        private const int BUFFER_SIZE = 12288;
        private string pipeName;
        private Thread readThread = null;
        private NamedPipeClientStream pipe = null;
        /// <summary>
        /// Monitor on which Init waits for the data pipe reply, and which swichToCommandPipe pulses
        /// once the switch is done.
        /// </summary>
        private readonly object initializationTimer = new object();
        /// <summary>
        /// Set to true by swichToCommandPipe under initializationTimer. Init reads it under the
        /// same lock before deciding whether to wait.
        /// </summary>
        private bool dataPipeOpened;
        /// <summary>
        /// Serialises writes. swichToCommandPipe also holds it for the whole switch, so no write
        /// reaches a pipe while it is being closed and reopened.
        /// </summary>
        private readonly object writeLocker = new object();

        /// <summary>
        /// Held by the reader thread for each read and for all processing of that read's data.
        /// </summary>
        private readonly object readLocker = new object() ;
        /// <summary>
        /// Text of the chunks read so far for the current message. It is cleared after each
        /// complete message and when the reader thread ends.
        /// </summary>
        private string partialResponse = "";

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="printerName">Windows printer object</param>
        /// <param name="portName">Port name</param>
        public PipeAdaptor(string printerName, string portName)
            : base(printerName, portName)
        {
        }


        /// <summary>
        /// Default ctor
        /// </summary>
        public PipeAdaptor()
            : base()
        {

        }


        /// <summary>
        /// Send serialized initialization request to the control pipe
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="portName"></param>
        private void sendInitializationCommandToControlPipe(string printerName, string portName)
        {
            WritePipe(new LnmRequestOpenPort(printerName, portName));
        }

        /// <summary>
        /// Sends serialized request to the pipe
        /// </summary>
        /// <param name="command"></param>
        private void WritePipe(SerializableRequest command)
        {
            // Serialises the request to text and sends it through the string overload, so it
            // shares that overload's locking and error handling.
            WritePipe(Serealization.serialize(command));
        }

        /// <summary>
        /// Connect to the server pipe of the pipeName
        /// </summary>
        /// <param name="pipeName">Name of the pipe to connect.</param>
        public NamedPipeClientStream ConnectPipe(string pipeName)
        {
            this.Debug("ConnectPipe() pipeName = " + pipeName);

            // Any exception, a connect timeout included, is only logged. Callers must therefore
            // check pipe.IsConnected themselves, as Init does.
            try
            {
                this.pipeName = pipeName;
                // NamedPipeClientStream takes the server "." and the bare pipe name, so the
                // \\.\pipe\ prefix is removed from the stored full name.
                pipe =  new NamedPipeClientStream(".", this.pipeName.Replace(@"\\.\pipe\", ""), PipeDirection.InOut, PipeOptions.Asynchronous);

                // Waits up to 5000 ms for a server instance. A timeout throws and lands in the
                // catch below.
                pipe.Connect(5 * 1000);
                // Message mode is set once connected. It makes IsMessageComplete meaningful, and
                // the reader thread relies on that to join long replies.
                pipe.ReadMode = PipeTransmissionMode.Message;
                this.Debug("Pipe connected");
                // Each successful connect starts its own reader thread for the pipe just opened.
                // After a switch, the old thread has already left its loop at the break following
                // swichToCommandPipe.
                readThread = new Thread(new ThreadStart(ReadThreadRoutine));
                readThread.Start();
                this.Debug("Read thread started");
            }
            catch (Exception e)
            {
                this.Debug("Cannot connect to the server", e);
            }

            // Returned even when connecting failed; the caller then sees IsConnected as false.
            return pipe;
        }

        public void DisconnectPipe()
        {
            this.Debug("DisconnectPipe() started");
            try
            {
                if (pipe != null)
                {
                    pipe.Close();
                    pipe.Dispose();

                    this.Debug("Disconnected");
                }
            }
            catch(Exception e)
            {
                this.Debug("DisconnectPipe(): Exception caught: " + e.Message, e);
            }
            
            this.Debug("DisconnectPipe() completed");
        }


        private void ReadThreadRoutine()
        {

            try
            {
                this.Debug("ReadThreadRoutine() started");

                // One buffer is reused for every read. Bytes that must outlive the next read are
                // copied into truncatedBytes.
                byte[] messageBuffer = new byte[BUFFER_SIZE];

                while (true)
                {
                    int sizeReceived = 0;
                    try
                    {
                        lock (readLocker)
                        {
                            // Disconnection is checked before and after the blocking Read.
                            // Throwing sends control to the inner catch, which logs and leaves the
                            // loop.
                            if (!this.pipe.IsConnected)
                            {
                                throw new PipeException(this.pipeName, "Cannot read from the pipe, pipe disconnected (" + this.pipeName + ")");
                            }

                            sizeReceived = this.pipe.Read(messageBuffer, 0, BUFFER_SIZE);
                            // A zero-byte read means the server closed its end, so the loop ends
                            // without an exception.
                            if (sizeReceived == 0)
                            {
                                ///
                                /// This is possible if server has disconnected
                                ///
                                this.Debug("ReadThreadRoutine() Server has disconnected");
                                break;
                            }

                            if (!this.pipe.IsConnected)
                            {
                                throw new PipeException(this.pipeName, "Cannot read from the pipe, pipe disconnected (" + this.pipeName + ")");
                            }

                            string responsePart     = System.Text.Encoding.UTF8.GetString(messageBuffer, 0, sizeReceived);


                            // Exact copy of this read's bytes. messageBuffer is overwritten by the
                            // next Read, while this copy goes to the job-marker checks or to the
                            // thread pool.
                            byte[] truncatedBytes = new byte[sizeReceived];
                            Array.Copy(messageBuffer, truncatedBytes, sizeReceived);

                            // In message mode, IsMessageComplete is false when the message did not
                            // fit into BUFFER_SIZE bytes. For example, a 20000-byte message
                            // arrives as 12288 and then 7712 bytes.
                            bool isTruncated = !this.pipe.IsMessageComplete;
                            if (isTruncated)
                            {
                                this.Debug("ReadCallback(): Response is truncated.");
                            }

                            ///
                            /// Check for the data pipe open response
                            /// 
                            if (isOpenPortResponse(responsePart))
                            {
                                // The open-port reply names the data pipe. Switching closes this
                                // pipe and starts a new reader thread on the data pipe, so this
                                // thread must stop here instead of reading the closed pipe.
                                this.Debug("ReadCallback(): swichToCommandPipe");
                                swichToCommandPipe(parsePipeName(responsePart));
                                break;
                            }

                            this.Debug("ReadCallback(): responsePart is " + responsePart);
                            this.partialResponse += responsePart;

                            ///
                            /// Response is incomplete, wait for more data
                            /// 
                            if (isTruncated)
                            {
                                this.Debug("ReadCallback(): Response is incomplete");
                                // Job markers are also checked on each partial chunk, using only
                                // that chunk's bytes, before the next read.
                                this.CheckForJobMarker(truncatedBytes);

                                continue;
                            }


                            ///
                            ///This block detects whether the recent command is a command to set priority 
                            /// to this job to further check whether the response is for recent command
                            ///
                            if (!String.IsNullOrEmpty(recentCommand))
                            {
                                // Worked case: for recentCommand "X KSETOBJ Y", IndexOf gives 2,
                                // so the reply must start with "X ". When the text is absent (-1)
                                // or at position 0, the else branch instead requires the reply to
                                // begin with the whole command.
                                int leftPartLen = recentCommand.IndexOf("KSETOBJ");
                                if (leftPartLen > 0)
                                {
                                    ///The response is Priority Response
                                    this.Debug("ReadCallback(): response to KSETOBJ");
                                    string leftPart = recentCommand.Substring(0, leftPartLen);

                                    if (leftPart.Length > 0 && partialResponse.StartsWith(leftPart))
                                    {
                                        this.Debug("ReadCallback(): Response is matching recent KSETOBJ request");
                                        //Answer to the recent asynchronous command
                                        lock (this.sendReceiveLocker)
                                        {
                                            this.Debug("ReadCallback(): Setting recentResponse to " + partialResponse);
                                            // Stores the assembled reply and wakes every thread
                                            // waiting on sendReceiveLocker. Both happen under that
                                            // lock, so a woken waiter sees the new value.
                                            recentResponse = this.partialResponse;
                                            if (isTruncated)
                                            {
                                                recentResponse += (char)12;
                                            }

                                            this.Debug("ReadCallback(): Pulsing sendReceiveLocker");
                                            System.Threading.Monitor.PulseAll(this.sendReceiveLocker);
                                        }
                                    }
                                }
                                else if (partialResponse.StartsWith(recentCommand))
                                {
                                    this.Debug("ReadCallback(): Response is matching recent request");

                                    //Answer to the recent asynchronous command
                                    lock (this.sendReceiveLocker)
                                    {
                                        this.Debug("ReadCallback(): Setting recentResponse to " + partialResponse);
                                        // Same hand-off as the KSETOBJ branch: the reply is stored
                                        // under sendReceiveLocker before all waiters are pulsed.
                                        recentResponse = this.partialResponse;
                                        if (isTruncated)
                                        {
                                            recentResponse += (char)12;
                                        }

                                        this.Debug("ReadCallback(): Pulsing sendReceiveLocker");
                                        System.Threading.Monitor.PulseAll(this.sendReceiveLocker);
                                    }
                                }
                            }

                            ///
                            /// @PJL USTATUS indicates data collected by monitor so 
                            /// don't forward it to others
                            /// 
                            if (this.partialResponse.StartsWith("@PJL USTATUS"))
                            {
                                // Status replies go to a thread-pool thread so the read loop is
                                // not held up. The work item gets the bytes of the message's final
                                // read, and these replies skip CheckForJobMarker.
                                this.Debug("ReadCallback(): Updating status");

                                // Get the response...
                                System.Threading.ThreadPool.QueueUserWorkItem(UpdateStatus, truncatedBytes);
                            }
                            else
                            {
                                //Since some information may contain job_id / job_user, 
                                //here is the place to collect it
                                //and then will be used by the job logger.
                                this.CheckForJobMarker(truncatedBytes);
                            }



                            ///
                            /// Waiting for another response
                            /// 
                            this.partialResponse = "";

                            this.Debug("ReadCallback(): FINISHED");


                        }
                    }
                    catch (Exception e)
                    {
                        // Any read or processing error ends the loop; the finally block below then
                        // discards the collected text.
                        this.Debug("ReadThreadRoutine() Read error", e);
                        break;
                    }
                }
            }
            catch (ThreadInterruptedException e)
            {
                this.Debug("ReadThreadRoutine(): CAUGHT ThreadInterruptedException: ", e);
            }
            catch (Exception e)
            {
                this.Debug("ReadThreadRoutine(): CAUGHT EXCEPTION: ", e);
            }
            finally
            {
                // Clears leftover chunks so the next reader thread does not prepend them to its
                // first message.
                this.partialResponse = "";
                this.Debug("ReadThreadRoutine() end");
            }

        }

        /// <summary>
        /// Adds appropriate wrapper codes to command
        /// </summary>
        /// <param name="command">command to process (add wrapper codes)</param>
        /// <returns></returns>
        private string PreprocessCommand(string command)
        {
            string result = command;

            // Commands starting with @ are placed between two copies of the same escape sequence,
            // with CRLF after the command and a trailing NUL. Other commands go out unchanged. For
            // example, "@PJL INFO" becomes escape, "@PJL INFO\r\n", escape, NUL.
            if (command.StartsWith("@"))
            {
                result = "\u001B%-12345X" + command + "\r\n\u001B%-12345X\0";
            }

            return result;
        }


        /// <summary>
        /// Writes command to the pipe
        /// </summary>
        /// <param name="command"></param>
        private void WritePipe(string command)
        {
            try
            {
                lock(this.writeLocker)
                {
                    // During a switch started by the reader thread, writeLocker is held, so this
                    // check runs only once the new pipe is connected.
                    if (!this.pipe.IsConnected)
                    {
                        throw new PipeException(this.pipeName, "Cannot write to the pipe, pipe disconnected (" + this.pipeName + ")");
                    }

                    this.Debug("WritePipe(" + this.pipeName + "): command = " + command);
                    byte[] outBytes = System.Text.Encoding.UTF8.GetBytes(command);
                    pipe.Write(outBytes, 0, outBytes.Length);
                    pipe.Flush();

                    // Blocks until the server has read every written byte, so the write returns
                    // only after delivery to the other end.
                    pipe.WaitForPipeDrain();
                }
            }
            catch (TimeoutException)
            {
                // Write failures, including the disconnected case thrown above, are logged here
                // and not passed up, so Send's catch does not receive them.
                this.Debug("Timeout error!");
            }
            catch (Exception e)
            {
                this.Debug(String.Format("Error! {0}", e));
            }

        }

        protected override void Send(string command)
        {
            try
            {
                this.Debug("Send(): Command is " + command);
                this.WritePipe(this.PreprocessCommand(command));
                this.Debug("Send(): Done. Command was " + command);
            }
            catch (Exception e)
            {
                this.Debug("Send(): CAUGHT EXCEPTION: ", e);
                throw;
            }
        }


        protected override void DisconnectAdaptor()
        {
            ///
            ///Find out if SwitchPipe was previously called
            ///
            if (!PipeAdaptor.CONTROL_PIPE_NAME.Equals(this.pipeName))
            {
                ///
                ///if yes forget the previous pipe name 
                ///and swich to Control.
                ///And insert close pipe for previous pipe name
                ///
                string pipename = this.pipeName;
                // The data pipe name is saved first because SwitchPipe overwrites pipeName. The
                // close request then goes over the control pipe and names that data pipe. When
                // pipeName already equals the control pipe name, nothing is sent.
                this.SwitchPipe(PipeAdaptor.CONTROL_PIPE_NAME);

                this.WritePipe(new LnmRequestClosePort(pipename));
            }
        }


        protected override void Init(string printerName, string portName)
        {
            // Fixed order: connect to the control pipe, mark connected, send the open-port
            // request, then wait for the reader thread to move to the data pipe.
            this.ConnectPipe(PipeAdaptor.CONTROL_PIPE_NAME);

            if (!pipe.IsConnected)
            {
                this.Debug("Cannot connect to the pipe: " + pipeName);
                throw new PipeException(this.pipeName, "Cannot connect to the pipe");
            }


            lock (this.connectionLocker)
            {
                IsConnected = true;
            }


            ///
            /// Control pipe is operated by the LanguageMonitor driver and 
            /// there is no logic to work with the timeout in communication, 
            /// so we've got to work out it ourself too. So after the initial 
            /// request to the control pipe we wait for the response for the 
            /// specified amount of time, if no one comes there we raise timeout exception.
            /// 
            this.Debug("Sending initialization request to the control pipe");

            this.sendInitializationCommandToControlPipe(printerName, portName);
            // Monitor.Wait releases initializationTimer while it waits, so swichToCommandPipe can
            // take the lock and pulse. It returns false only when 5000 ms pass with no pulse.
            lock (this.initializationTimer)
            {
                // A switch that comes before this lock is taken is seen through dataPipeOpened.
                if (!dataPipeOpened && !Monitor.Wait(this.initializationTimer, 5000))
                {
                    // On timeout the adaptor disposes itself, then throws a PipeException carrying
                    // the pipe name but no message.
                    this.Dispose();
                    this.Debug("Init(): After writing initialization request to the control pipe. Throwing timout exception");
                    throw new PipeException(this.pipeName);
                }
            }

            // On success, pipeName holds the data pipe name parsed from the reply.
            this.Debug("Init(): After writing initialization request to the control pipe. Initialization successful.");
            this.Debug("Init(): pipeName = " + this.pipeName);
        }



        protected override void CleanupUnmanagedResources()
        {
            try
            {
                this.Debug("CleanupUnmanagedResources(): STARTED");
                
                this.Disconnect();

                lock (this.timeoutDetectionLocker)
                {
                    // Wakes all threads waiting on timeoutDetectionLocker, so none stays blocked
                    // once cleanup runs.
                    Monitor.PulseAll(this.timeoutDetectionLocker);
                }


                this.DisconnectPipe();


                this.Debug("CleanupUnmanagedResources(): FINISHED");
            }
            catch (Exception e)
            {
                this.Debug("CleanupUnmanagedResources(): CAUGHT EXCEPTION: ", e);
            }
        }


        public static bool isPipeExists()
        {
            Log.Debug("PipeAdaptor isPipeExists() start check");
            bool retValue = false;
            SafeFileHandle handle = null;
            try
            {
                // Probes the control pipe by opening it with no sharing; a valid, open handle
                // means a server instance was available. The finally block closes the handle at
                // once, so the probe does not keep that instance.
                handle = CreateFile(CONTROL_PIPE_NAME, EFileAccess.GenericRead | EFileAccess.GenericWrite, EFileShare.None, System.IntPtr.Zero, ECreationDisposition.OpenExisting, EFileAttributes.Overlapped, System.IntPtr.Zero);
                retValue = (handle != null) && (!handle.IsInvalid) && (!handle.IsClosed);
            }
            catch (Exception ex)
            {
                Log.Debug("PipeAdaptor isPipeExists() Exception Caught: ", ex);
                retValue = false;
            }
            finally
            {
                if ((handle != null) && (!(handle.IsClosed)))
                {
                    handle.Close();
                    handle.Dispose();
                }
            }
            Log.Debug("PipeAdaptor isPipeExists() result = " + retValue);
            return retValue;
        }

        private bool isOpenPortResponse(string response)
        {
            // Checked against a single chunk, so both tags must arrive in the same read.
            return !String.IsNullOrEmpty(response) && response.Contains("<lnm:LnmResponse>") && response.Contains("<lnm:lnm_open_port>");
        }

        private string parsePipeName(string response)
        {
            string leftToken = "<lnm:data_pipe>";
            string rightToken = "</lnm:data_pipe>";

            // The name lies between the two tags. The left tag is 15 characters long, so if it
            // starts at 10 the name starts at 25. If the right tag starts at 30, the name is 5
            // characters long.
            return response.Substring(response.IndexOf(leftToken) + leftToken.Length, response.IndexOf(rightToken) - (response.IndexOf(leftToken) + leftToken.Length));
        }

        private void swichToCommandPipe(string pipeName)
        {
            this.Debug("swichToCommandPipe(): pipeName" + pipeName);
            lock (writeLocker)
            {
                // Runs on the old reader thread. It closes the control pipe and connects to the
                // data pipe, which starts a new reader thread, while writeLocker is held
                // throughout.
                this.SwitchPipe(pipeName);

                lock (initializationTimer)
                {
                    // The flag is set before the pulse, and both happen under initializationTimer.
                    // Init therefore either sees the flag or is already waiting and receives the
                    // pulse.
                    dataPipeOpened = true;
                    this.Debug("swichToCommandPipe(): Pulsing initializationTimer");
                    Monitor.PulseAll(initializationTimer);
                }
            }
        }

        private void SwitchPipe(string pipeName)
        {
            this.Debug("swichPipe(): pipeName = " + pipeName + " this.pipeName = " + this.pipeName);
            this.DisconnectPipe();

            this.ConnectPipe(pipeName);
        }
    }


    /// <summary>
    /// Pipe failure that records the name of the pipe involved. The one-argument form, used for the
    /// Init timeout, keeps the default message.
    /// </summary>
    class PipeException : System.Exception
    {
        public string PipeName
        {
            get;
            set;
        }

        public PipeException(string pipeName)
        {
            this.PipeName = pipeName;
        }

        public PipeException(string pipeName, string message)
            : base(message)
        {
            this.PipeName = pipeName;
        }
    }
}
