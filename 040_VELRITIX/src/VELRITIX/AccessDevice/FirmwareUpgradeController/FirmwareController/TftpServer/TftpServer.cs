using Buffers;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    /// <summary>
    /// TFTP Server implements RFC 1350 to provide a read-only TFTP service.
    /// </summary>
    public class TftpServer
    {
        #region Constants

        /// <summary>
        /// netascii is 8 bit ASCII.<br />
        /// (MUST be supported)
        /// </summary>
        public const string MODE_NETASCII = "netascii";

        /// <summary>
        /// octet is 8-bit bytes.<br/>
        /// (MUST be supported)
        /// </summary>
        public const string MODE_OCTET = "octet";

        /// <summary>
        /// mail mode was never really implemented...
        /// </summary>
        public const string MODE_MAIL = "mail";

        #endregion Constants

        #region Properties

        /// <summary>
        /// Sets the <see cref="Microsoft.Extensions.Logging.ILogger{TftpServer}"/> to be used.
        /// </summary>
        public ILogger<TftpServer> log
        {
            get { return _log.Value; }
        }

        #endregion Properties

        #region Data members

        private readonly Lazy<ILogger<TftpServer>> _log = IoC.Instance().GetLazy<ILogger<TftpServer>>();

        /// stop flag of the listener
        private bool isStop = true;
        /// private listener for UDP
        private UdpClient _udpserver = null;

        /// address binded
        private IPAddress _ipAddrBind;
        /// subnet mask of the address binded
        private IPAddress _ipMaskBind;
        /// private thread for waiting to receive datagrams;
        private Thread _l;

        private TftpServerBindingParams _parameters;
        
        /// Internal context pool for clients that are currently sending
        /// files using the TFTP server.
        private Dictionary<IPEndPoint, ClientContext> _clients;

        /// Guards every access to the client table.
        private readonly object _clientsLock = new object();

        #endregion Data members

        /// <summary>
        /// Create a <c>TftpServer</c> with the given binding parameters.
        /// </summary>
        public TftpServer(TftpServerBindingParams parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Start listening for TFTP requests and processing them.
        /// </summary>
        public void Start()
        {
            log.LogDebug("TftpServer.Start()");

            try
            {
                // Starting twice is a no-op: only a stopped server creates a new client table and
                // listener thread.
                if (isStop)
                {
                    _clients = new Dictionary<IPEndPoint, ClientContext>();

                    _l = new Thread(Listener);
                    // The flag is cleared before the thread starts so the listener loop sees it as
                    // running on its first check.
                    isStop = false;
                    _l.Start();
                }
                
                log.LogDebug("TftpServer.Start() succeeded");
            }
            catch (Exception ex)
            {
                log.LogDebug("TftpServer.Start() Exception ", ex);
                // A failed start is rolled back through Stop so the socket and client table are
                // released.
                Stop();
            }
        }

        /// <summary>
        /// Stop listening and clean the thread.
        /// </summary>
        public void Stop()
        {
            log.LogDebug("TftpServer.Stop()");

            try
            {
                // The flag is raised first so running transfers see it after their current block
                // and send a shutdown error.
                isStop = true;
                // Disposing the socket makes a pending ReceiveAsync in the listener throw, which
                // ends the listener loop.
                _udpserver?.Dispose();
                _udpserver = null;

                _l = null;

                _clients = null;

                log.LogDebug("TftpServer.Stop() succeeded");
            }
            catch (Exception ex)
            {
                log.LogDebug("TftpServer.Stop() Exception ", ex);
            }
        }

        /// <summary>
        /// Init server
        /// </summary>
        /// <param name="target">The device that will download from this server.</param>
        public async void Init(IPAddress target)
        {
            try
            {
                // "localhost" is the default address and means the server picks a real local
                // interface; any other value is parsed as a literal IP.
                if (_parameters.Address.Equals("localhost"))
                {
                    IPAddress bestip = null;
                    // A loopback target gives no useful route, so the best-address lookup is
                    // skipped and the host address list is used instead.
                    if (!target.Equals(IPAddress.Loopback))
                    {
                        try
                        {
                            log.LogDebug("TftpServer.Init() Requesting best server address for " + target);
                            bestip = HttpServerHost.GetBestLocalAddress(target);
                            log.LogDebug("TftpServer.Init() Best server address for " + target + " is " + bestip);
                        }
                        catch (Exception) { bestip = null; }
                    }

                    if (bestip != null)
                    {
                        // A loopback best address is never bound, because the device could not
                        // reach it.
                        if (!bestip.ToString().Equals("::1") && !bestip.ToString().Equals("127.0.0.1"))
                        {
                            IPEndPoint endPoint = new IPEndPoint(bestip, _parameters.Port);
                            this.BindSocket(endPoint);
                        }
                    }
                    else
                    {
                        // As a fallback, host addresses are tried in DNS order and the first one
                        // that binds wins.
                        IPAddress[] ipHostInfo = await Dns.GetHostAddressesAsync(Dns.GetHostName());
                        foreach (IPAddress ad in ipHostInfo)
                        {
                            if (ad != null && !ad.ToString().Equals("::1") && !ad.ToString().Equals("127.0.0.1"))
                            {
                                IPEndPoint endPoint = new IPEndPoint(ad, _parameters.Port);
                                if (this.BindSocket(endPoint))
                                    break;
                            }
                        }
                    }

                    // If no bind succeeded, _udpserver may still be null here; the resulting
                    // exception is caught below and stops the server.
                    if (_udpserver.Client.Connected)
                    {
                        log.LogDebug("TftpServer.Init() Cannot bound to any available IP Address of local machine.");
                        isStop = true;
                    }
                }
                else
                {
                    // IPAddress.Parse throws on a malformed address; the catch below logs it and
                    // leaves the server stopped.
                    IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(_parameters.Address), _parameters.Port);
                    this.BindSocket(endPoint);
                }
            }
            catch (Exception ex)
            {
                log.LogDebug("TftpServer.Init() Failed. Configuration is unspecified of wrong. " + ex.Message);
                isStop = true;
            }
        }

        /// <summary>
        /// Tells whether the server socket exists.
        /// </summary>
        public bool Ping()
        {
            return _udpserver != null;
        }

        /// <summary>
        /// Returns the local address the server is bound to.
        /// </summary>
        public string GetServerUrl()
        {
            if (_udpserver == null)
                return null;
            
            // A link-local IPv6 address text carries a "%scope" suffix, for example "fe80::1%12".
            // It is cut off so that callers get the bare address.
            string result = IPAddress.Parse(((IPEndPoint)_udpserver.Client.LocalEndPoint).Address.ToString()).ToString();
            if (result.Contains("%"))
                result = result.Substring(0, result.LastIndexOf("%"));
            return result;
        }

        /// <summary>
        /// Returns the subnet mask of the bound address.
        /// </summary>
        public string GetServerSubnet()
        {
            if (_udpserver == null)
                return null;

            if (_ipMaskBind == null)
                return null;

            string result = _ipMaskBind.ToString();
            if (result.Contains("%"))
                result = result.Substring(0, result.LastIndexOf("%"));
            return result;
        }

        /// <summary>
        /// Returns the folder the firmware files are served from.
        /// </summary>
        public string GetRepositoryPath()
        {
            // With no configured path, the folder falls back to "firmware" under the current
            // directory, so the result depends on the process working directory.
            if (_parameters.RepositoryPath == null)
                return Path.Combine(Directory.GetCurrentDirectory(), "firmware");

            return _parameters.RepositoryPath;
        }

        #region Implementation

        /// <summary>
        /// Listener for incoming TFTP requests. Read requests are processed
        /// on a thread pool work item that sends the file to the client.
        /// </summary>
        private async void Listener()
        {
            log.LogDebug("TftpServer.Listener()");
                       
            try
            {
                // The loop re-checks the stop flag only between datagrams, so a disposed socket is
                // what ends the wait.
                while (!isStop)
                {
                    UdpReceiveResult ad = await _udpserver.ReceiveAsync();
                    IPEndPoint e = ad.RemoteEndPoint;
                    byte[] o = ad.Buffer;

                    try
                    {
                        // The opcode is the first two bytes, big-endian, for example 00 01 = 1 =
                        // RRQ. A datagram shorter than two bytes throws, and only the inner catch
                        // handles it.
                        OperationCode opcode = (OperationCode)(o[1] + o[0] * 256);
                        switch (opcode)
                        {
                            case OperationCode.RRQ:
                                {
                                    // create a new client
                                    ClientContext c = new ClientContext(e);

                                    // The raw request is kept in FileData until the worker parses
                                    // it; it is replaced by the file contents later.
                                    c.FileData = o;
                                    // Each read request is served on the thread pool so the
                                    // listener can keep receiving while a transfer waits for ACKs.
                                    ThreadPool.QueueUserWorkItem(ProcessReadRequest, c);

                                    break;
                                }
                            case OperationCode.WRQ:
                                log.LogDebug("TftpServer.Listener() Write request is not supported. Sending Illegal_TFTP_operation to " + e);
                                o = MakeErrorBuffer(ErrorCode.Illegal_TFTP_operation, "Write operation is not supported.");
                                _udpserver.SendAsync(o, o.Length, e);
                                break;
                            // ACKs for active transfers go to the per-transfer socket, so an ACK
                            // reaching the listen port belongs to no transfer.
                            case OperationCode.ACK:
                                log.LogDebug("TftpServer.Listener() Undefined Acknowledgment. Sending error to " + e);
                                o = MakeErrorBuffer(ErrorCode.Not_defined);
                                _udpserver.SendAsync(o, o.Length, e);
                                break;
                            default:
                                log.LogDebug("TftpServer.Listener() received opcode = " + opcode + " from " + e);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.LogDebug("TftpServer.Listener() Inner exception", ex);
                    }
                }
            }
            catch (Exception e)
            {
                log.LogDebug("TftpServer.Listener() Exception", e);
            }

            log.LogDebug("TftpServer.Listener() end");
        }

        /// <summary>
        /// Given a read request, sends the requested file to the TFTP client
        /// using a new socket on the server.
        /// </summary>
        private void ProcessReadRequest(object readRequest)
        {
            try
            {
                ClientContext client = readRequest as ClientContext;

                // parse the request
                log.LogDebug("TftpServer.ProcessReadRequest()");
                // A second request from an endpoint that already has a transfer running is dropped
                // instead of starting a parallel transfer.
                lock (_clientsLock)
                {
                    if (_clients.ContainsKey(client.ClientEndPoint))
                        return;
                }

                // An RRQ is opcode, filename, NUL, mode, NUL. Splitting on NUL with empty entries
                // removed gives [filename, mode]; a missing field throws and is logged by the
                // outer catch.
                string[] request = Encoding.ASCII.GetString(client.FileData, 2, client.FileData.Length - 2).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                // Leading slashes, backslashes and dots are stripped so the name is taken relative
                // to the repository folder.
                string filename = request[0].TrimStart(new char[] { '/', '\\', '.' });
                string mode = request[1].ToLowerInvariant();
                log.LogDebug("TftpServer.ProcessReadRequest() Client " + (client.ClientEndPoint as IPEndPoint) + " is asking file \"" + filename + "\" using " + mode);

                // look up the requested file
                FileInfo fi = new FileInfo(Path.Combine(GetRepositoryPath(), filename));
                if (!fi.Exists)
                {
                    // look for the file inside a folder of the same name
                    fi = new FileInfo(Path.Combine(GetRepositoryPath(), filename, filename));
                }
                // Together with the separator appended here, the prefix check rejects names that
                // resolve outside the repository folder, such as "a/../../x", and sibling folders
                // that share a name prefix.
                string repositoryRoot = Path.TrimEndingDirectorySeparator(Path.GetFullPath(GetRepositoryPath())) + Path.DirectorySeparatorChar;
                bool insideRepository = fi.FullName.StartsWith(repositoryRoot, StringComparison.OrdinalIgnoreCase);
                if (fi.Exists && insideRepository)
                {
                    // try to read the file
                    try
                    {
                        // The whole file is loaded into memory before sending, so file size is
                        // limited by available memory.
                        client.FileData = File.ReadAllBytes(fi.FullName);
                    }
                    catch (FileNotFoundException)
                    {
                        log.LogDebug("TftpServer.ProcessReadRequest() FileNotFoundException. Error sending file " + filename + " (file does not exist) to client " + (client.ClientEndPoint as IPEndPoint) + " using " + mode);
                        byte[] err = MakeErrorBuffer(ErrorCode.File_not_found);
                        _udpserver.SendAsync(err, err.Length, client.ClientEndPoint);
                        return;
                    }
                    catch (Exception)
                    {
                        log.LogDebug("TftpServer.ProcessReadRequest() Exception. Error sending file " + filename + " (cannot read file) to client " + (client.ClientEndPoint as IPEndPoint) + " using " + mode);
                        byte[] err = MakeErrorBuffer(ErrorCode.Access_violation);
                        _udpserver.SendAsync(err, err.Length, client.ClientEndPoint);
                        return;
                    }

                    // add client to the active list
                    lock (_clientsLock)
                    {
                        if (_clients.ContainsKey(client.ClientEndPoint))
                            return;
                        _clients[client.ClientEndPoint] = client;
                    }

                    // process the request
                    log.LogDebug("TftpServer.ProcessReadRequest() Start sending file " + filename + " to client " + (client.ClientEndPoint as IPEndPoint) + " using " + mode);
                    ProcessDataTransmission(client);
                }
                else
                {
                    // file was not found!
                    log.LogDebug("TftpServer.ProcessReadRequest() Error sending file " + filename + " (file does not exist) to client " + (client.ClientEndPoint as IPEndPoint) + " using " + mode);
                    byte[] err = MakeErrorBuffer(ErrorCode.File_not_found);
                    _udpserver.SendAsync(err, err.Length, client.ClientEndPoint);
                }
            }
            catch (Exception ex)
            {
                log.LogError("TftpServer.ProcessReadRequest() Exception ", ex);
            }
        }

        /// <summary>
        /// Process data exchange with the client. Sends data to the
        /// client and waits for an ACK, while sending the data up
        /// to five times. Continues until all data is acknowledged.
        /// </summary>
        /// <param name="client">The client context.</param>
        public void ProcessDataTransmission(ClientContext client)
        {
            EndPoint ep = new IPEndPoint(client.ClientEndPoint.Address, client.ClientEndPoint.Port);
            // A separate socket on an ephemeral port carries the transfer, so its traffic stays
            // apart from new requests on the listen port.
            Socket senderSock = new Socket(((IPEndPoint)_udpserver.Client.LocalEndPoint).Address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            // The timeout makes ReceiveFrom throw, and the catch turns that into a resend of the
            // same block.
            senderSock.ReceiveTimeout = 5000; // 5 second recieve timeout

            // process DATA and ACK until the client has received the entire file... 
            byte[] lastAck = new byte[512]; // max possible ACK size
            int bytesSent = 0;
            // The loop uses <= so that a file whose length is an exact multiple of 512 still gets
            // a final empty DATA block, which marks the end of the transfer. For example, a
            // 1024-byte file sends blocks of 512, 512 and 0 bytes.
            while (bytesSent <= client.FileData.Length)
            {
                // get the next block of data
                byte[] block = client.GetNextDataPacket();

                // send the current block
                // wait for the ACK... resend current block if a timeout is received...
                for (int r = 0; ; r++)
                {
                    // the client timed out too many times... some LAN issue, or the TFTP bootrom crashed...?
                    if (r >= 5) // 5 retries
                    {
                        // After five sends without a matching ACK, the client gets an error and
                        // the transfer is dropped.
                        log.LogDebug("TftpServer.ProcessReadRequest() retry = " + r + ". Send error to client " + (client.ClientEndPoint as IPEndPoint) + " and stop processing it.");
                        block = MakeErrorBuffer(ErrorCode.Not_defined, "Timeout expired.");
                        senderSock.SendTo(block, SocketFlags.None, client.ClientEndPoint);   // tell the client about it (don't wait for ACK)
                        lock (_clientsLock) _clients.Remove(client.ClientEndPoint);          // remove the client
                        return;
                    }

                    if (r > 0)
                        log.LogDebug("TftpServer.SendNextDataToClient() sending block number " + client.BlockNumber + " to " + (client.ClientEndPoint as IPEndPoint) + " with retry = " + r);
                    senderSock.SendTo(block, SocketFlags.None, client.ClientEndPoint);

                    int bytesReceived;
                    try
                    {
                        bytesReceived = senderSock.ReceiveFrom(lastAck, ref ep);
                        // A short packet, a stranger's packet or a non-ACK still uses up one retry
                        // and causes a resend.
                        if (bytesReceived < 4) // 4 octets is minimum because of the opcode and block number
                            continue;

                        // make sure it's from the right endpoint
                        if (!ep.Equals(client.ClientEndPoint))
                            continue;

                        // check opcode and block number
                        OperationCode opcode = (OperationCode)(lastAck[1] + lastAck[0] * 256);
                        if (opcode == OperationCode.ERROR)
                        {
                            // The ERROR code is in bytes 2 and 3, big-endian, and the message
                            // starts at byte 4.
                            ErrorCode errorCode = (ErrorCode)(lastAck[3] + lastAck[2] * 256);
                            string errorMessage = Encoding.ASCII.GetString(lastAck, 4, bytesReceived - 4);
                            log.LogDebug("TftpServer.ProcessReadRequest() Client " + (client.ClientEndPoint as IPEndPoint) + " returned error code " + (int)errorCode + " with message \"" + errorMessage + "\". Stop processing it.");
                            lock (_clientsLock) _clients.Remove(client.ClientEndPoint); // remove the client
                            return;
                        }
                        else if (opcode != OperationCode.ACK)
                        {
                            continue;
                        }

                        // Only an ACK for the block just sent advances the transfer; duplicate or
                        // older ACKs trigger a resend.
                        int blocknumber = (lastAck[3] + lastAck[2] * 256);
                        if (client.BlockNumber != blocknumber)
                            continue;
                    }
                    catch (Exception)
                    {
                        // if we catch an exception here it means the client timed out or sent us an invalid ACK
                        continue;
                    }

                    break;
                }

                // stop on shutdown or exception...
                if (isStop)
                {
                    log.LogDebug("TftpServer.ProcessReadRequest() Sending error to client " + (client.ClientEndPoint as IPEndPoint) + " and stop processing it because of server shutdown.");
                    block = MakeErrorBuffer(ErrorCode.Not_defined, "Server shutdown.");
                    senderSock.SendTo(block, SocketFlags.None, client.ClientEndPoint);   // tell the client about it (don't wait for ACK)
                    lock (_clientsLock) _clients.Remove(client.ClientEndPoint);          // remove the client
                    return;
                }

                // first client.BlockNumber is 1, second is 2, etc..
                bytesSent = client.BlockNumber * 512;
            }

            log.LogDebug("TftpServer.ProcessReadRequest() Client " + (client.ClientEndPoint as IPEndPoint) + " was successfully processeed.");
            // client received the file successfully...
            lock (_clientsLock) _clients.Remove(client.ClientEndPoint); // remove the client
        }

        /// <summary>
        /// Builds a TFTP ERROR packet.
        /// </summary>
        /// <param name="code">The error code.</param>
        /// <param name="message">The error message; the standard text of the code when empty.</param>
        private byte[] MakeErrorBuffer(ErrorCode code, string message = null)
        {
            if (string.IsNullOrEmpty(message))
            {
                // An out-of-range code falls back to the "Undefined error." text.
                if ((int)code < ErrorStrings.Length)
                    message = ErrorStrings[(int)code];
                else
                    message = ErrorStrings[(int)ErrorCode.Not_defined];
            }

            // put the message into raw ASCII values
            byte[] messageBytes = Encoding.ASCII.GetBytes(message);

            // message format described in RFC 1350 - ERROR
            byte[] message_buf = new byte[5 + messageBytes.Length];
            message_buf[0] = 0; // opcode => ERROR
            message_buf[1] = (byte)OperationCode.ERROR;
            message_buf[2] = (byte)((int)code >> 8);
            message_buf[3] = (byte)((int)code); // error code
            Array.Copy(messageBytes, 0, message_buf, 4, messageBytes.Length);
            message_buf[message_buf.Length - 1] = 0; // zero terminator

            return message_buf;
        }

        /// <summary>
        /// Values of the opcode field within a TFTP packet.
        /// </summary>
        public enum OperationCode
        {
            /// <summary>
            /// Read request.
            /// </summary>
            RRQ = 1,

            /// <summary>
            /// Write request.
            /// </summary>
            WRQ,

            /// <summary>
            /// Data.
            /// </summary>
            DATA,

            /// <summary>
            /// Acknowledgement.
            /// </summary>
            ACK,

            /// <summary>
            /// Error.
            /// </summary>
            ERROR
        }

        /// <summary>
        /// Values of the errorcode field within a TFTP packet.
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// Not defined error.
            /// </summary>
            Not_defined = 0,

            /// <summary>
            /// File not found.
            /// </summary>
            File_not_found,

            /// <summary>
            /// Access violation.
            /// </summary>
            Access_violation,

            /// <summary>
            /// Disk full or allocation exceeded.
            /// </summary>
            Disk_full,

            /// <summary>
            /// Illegal TFTP operation.
            /// </summary>
            Illegal_TFTP_operation,

            /// <summary>
            /// Unknown transfer ID.
            /// </summary>
            Unknown_transfer_ID,

            /// <summary>
            /// File already exists.
            /// </summary>
            File_already_exists,

            /// <summary>
            /// No such user.
            /// </summary>
            No_such_user
        }

        /// <summary>
        /// Strings corresponding to the <see cref="ErrorCode"/> values.
        /// </summary>
        private static string[] ErrorStrings = new string[]
        {
            "Undefined error.",
            "File not found.",
            "Access violation.",
            "Disk full or allocation exceeded.",
            "Illegal TFTP operation.",
            "Unknown transfer ID.",
            "File already exists.",
            "No such user."
        };

        #endregion Implementation

        private bool BindSocket(IPEndPoint target)
        {
            bool result = false;
            log.LogDebug("TftpServer.BindSocket() Binding to " + target);
            try
            {
                // Assigning here replaces any earlier client, so the last successful bind in Init
                // is the one that serves.
                _udpserver = new UdpClient(target);
                log.LogDebug("TftpServer.BindSocket() Bound successfully.");

                FileInfo[] fiArr = GetFirmwareFiles();
                if (fiArr != null)
                {
                    log.LogDebug(string.Format("TftpServer.BindSocket() Available {0} firmware(s):", fiArr.Length));
                    foreach (FileInfo fi in fiArr)
                        log.LogDebug("TftpServer.BindSocket() " + fi.Name);
                }
                else
                    log.LogDebug("TftpServer.BindSocket() No firmwares available.");

                log.LogDebug("TftpServer.BindSocket() Ready. Listening...");

                _ipMaskBind = null;

                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;

                    if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                        continue;

                    // The subnet mask is taken from the interface that owns the bound address. It
                    // stays null if none matches, and IPv4Mask has no meaningful value for IPv6
                    // addresses.
                    foreach (UnicastIPAddressInformation address in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (address.Address != null && address.Address.Equals(target.Address))
                        {
                            _ipMaskBind = address.IPv4Mask;
                        }

                        if (_ipMaskBind != null)
                            break;
                    }

                    if (_ipMaskBind != null)
                        break;
                }

                // Success depends only on the bind; a failure in the firmware listing or mask
                // lookup also reports false even though the socket stays open.
                result = true;
            }
            catch (Exception e)
            {
                log.LogDebug($"TftpServer.BindSocket() Cannot bound to {target}. " + e.Message);
            }

            return result;
        }
        private FileInfo[] GetFirmwareFiles()
        {
            FileInfo[] fiArr = null;

            DirectoryInfo dir = new DirectoryInfo(GetRepositoryPath());
            if (dir.Exists)
            {
                fiArr = dir.GetFiles("*.bin");
            }

            return fiArr;
        }

        #region Nested type: ClientContext

        /// <summary>
        /// A client context corresponding to a currently active
        /// client connection.
        /// </summary>
        public class ClientContext
        {
            /// <summary>
            /// The <c>EndPoint</c> of the client.
            /// </summary>
            internal IPEndPoint ClientEndPoint;

            /// <summary>
            /// The block number from last received ACK. The current
            /// block being sent is this value + 1.
            /// </summary>
            internal int BlockNumber;

            /// <summary>
            /// The file data to send to the client.
            /// </summary>
            internal byte[] FileData;


            /// <summary>
            /// Creates the context of a client.
            /// </summary>
            /// <param name="clientEndpoint">The endpoint of the client.</param>
            public ClientContext(IPEndPoint clientEndpoint)
            {
                ClientEndPoint = clientEndpoint;
            }

            /// <summary>
            /// Returns the next block of data to send to the client and
            /// increments the BlockNumber. Use BlockNumber field to
            /// determine whether this block was acknowledged.
            /// </summary>
            public byte[] GetNextDataPacket()
            {
                int bytesSent = BlockNumber * 512;
                int bytesLeft = FileData.Length - bytesSent;
                // The last block holds the remainder, which may be 0. For example, 1300 bytes
                // gives blocks of 512, 512 and 276.
                int blocksize = bytesLeft > 512 ? 512 : bytesLeft;

                BlockNumber++;

                // copy part of the file into the block
                byte[] block = new byte[4 + blocksize];
                block[0] = 0; // opcode => DATA
                block[1] = (byte)OperationCode.DATA;
                // The block number is two bytes, big-endian, so only its low 16 bits go on the
                // wire.
                block[2] = (byte)((uint)BlockNumber >> 8);
                block[3] = (byte)((uint)BlockNumber);
                Array.Copy(FileData, bytesSent, block, 4, blocksize);
                return block;
            }
        }

        #endregion Nested type: ClientContext
    }
}
