/*
 * Serves firmware files from a repository directory using a minimal hand-built HTTP/1.1 exchange
 * over a raw TCP socket. StartListeningAsync creates the listening socket and binds it. When the
 * configured address is "localhost", it picks a local address suited to the target and tries up to
 * 100 consecutive ports; otherwise it binds the configured address and port. RunListener then
 * polls and accepts connections until the stop flag is set, and hands each accepted socket to a
 * new thread running RequestProcessor. That thread reads the request with GetFilenameAndHeaders,
 * builds the whole response in memory with GetResponse, sends it in one call and closes the
 * socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System.Text;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;

namespace Buffers
{
    /// <summary>
    ///    Manages the lifecycle of the HTTP-server. The HTTP-server is used to download
    ///    firmware images from the repository folder (by default the folder
    ///    <code>firmware</code> of the current directory)
    /// </summary>
    internal class HttpServerHost
    {
        #region Logging-specific stuff
        public ILogger<HttpServerHost> Logger { get { return LogLazy.Value; } }
        /// <summary>
        /// The logger is resolved from the IoC container on the first Logger access, not when the
        /// host is constructed.
        /// </summary>
        private readonly Lazy<ILogger<HttpServerHost>> LogLazy = IoC.Instance().GetLazy<ILogger<HttpServerHost>>();
        #endregion



        #region Class-specific (meta) stuff
        /// <summary>
        /// Static count of RequestProcessor threads now running across all hosts. It is changed
        /// only through Interlocked and is used only in log lines.
        /// </summary>
        private static int ThreadCounter = 0;
        private const string LOCALHOST = "localhost";
        private const string LOOPBACK_V4 = "127.0.0.1";
        private const string LOOPBACK_V6 = "::1";
        private readonly HttpServerBindingParams _BindingParameters;
        private Socket _listener;
        /// <summary>
        /// Set by Shutdown, or when startup could not bind. RunListener checks it only between
        /// polls.
        /// </summary>
        private bool isStopped = false;
        private const int LOOP_COUNT = 100; // Maximum loop to track for the next valid IP-address in the same network range (subnet mask)

        /// <summary>
        /// Windows IP Helper call that writes to BestIfIndex the index of the interface the routing
        /// table would use for an IPv4 destination, and returns 0 on success. On a little-endian
        /// host, BitConverter keeps the address bytes in network order in memory.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "GetBestInterface", SetLastError = true)]
        private static extern int GetBestInterface(UInt32 DestAddr, out int BestIfIndex);

        /// <summary>
        /// IPv6-capable form of the same lookup; it takes a pointer to a socket address structure
        /// instead of a plain number.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "GetBestInterfaceEx", SetLastError = true)]
        private static extern int GetBestInterfaceEx(IntPtr pDestAddr, out int pdwBestIfIndex);

        /// <summary>
        /// Filled from the destination address and copied into unmanaged memory for
        /// GetBestInterfaceEx.
        /// </summary>
        public struct SockAddrIn6
        {
            public long Family;          // Address family
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
            public byte[] Address;          // IPv6 address
            public uint ScopeId;            // Scope id
        }

        /// <summary>
        /// Finds the local address this machine would use to reach destIPAddress. It gets the best
        /// interface index, then scans the non-loopback, non-tunnel interfaces for the one with
        /// that index and returns that interface's first unicast address of the destination's
        /// family. It returns null for null input, for any exception, or when nothing matches, so
        /// callers never see an exception from it.
        /// </summary>
        public static IPAddress GetBestLocalAddress(IPAddress destIPAddress)
        {
            IPAddress result;
            try
            {
                if (destIPAddress == null)
                {
                    result = null;
                    return result;
                }

                var BestIfIndex = 0;
                var retVal = -1;
                var family = destIPAddress.AddressFamily;
                switch (family)
                {
                    case System.Net.Sockets.AddressFamily.InterNetwork:
                        retVal = GetBestInterface(
                            BitConverter.ToUInt32(destIPAddress.GetAddressBytes(), 0),
                            out BestIfIndex);
                        break;
                    case System.Net.Sockets.AddressFamily.InterNetworkV6:
                        var dest6 = new SockAddrIn6() {
                            Family  = 23, // AF_INET6
                            Address = destIPAddress.GetAddressBytes(),
                            ScopeId = (uint)destIPAddress.ScopeId
                        };
                        // The unmanaged copy lives only for the native call and is freed right
                        // after it.
                        IntPtr ptrToDest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SockAddrIn6)));
                        Marshal.StructureToPtr(dest6, ptrToDest, true);

                        retVal = GetBestInterfaceEx(
                            ptrToDest,
                            out BestIfIndex);

                        Marshal.FreeHGlobal(ptrToDest);

                        // If the IPv6 route lookup fails, the fallback takes the first unicast
                        // address, on any IPv6-capable interface, whose scope id equals the
                        // destination's. The inner try skips entries whose ScopeId cannot be read,
                        // since IPAddress.ScopeId throws for the IPv4 addresses that share the
                        // same list.
                        if (retVal != 0)
                        {
                            foreach (NetworkInterface Nic in NetworkInterface.GetAllNetworkInterfaces())
                            {
                                if (
                                    Nic.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                                    Nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                                    Nic.Supports(NetworkInterfaceComponent.IPv6)
                                    )
                                {
                                    IPInterfaceProperties ipProps = Nic.GetIPProperties();
                                    if (ipProps.GetIPv6Properties() != null)
                                    {
                                        foreach (UnicastIPAddressInformation IpInfo in ipProps.UnicastAddresses)
                                        {
                                            try
                                            {
                                                if (IpInfo.Address.ScopeId.Equals(destIPAddress.ScopeId))
                                                {
                                                    result = IpInfo.Address;
                                                    return result;
                                                }
                                            }
                                            catch (System.Exception) {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }

                // retVal is 0 only when the native call for the address family succeeded. For any
                // other family it stays -1, and the method returns null.
                if (retVal == 0)
                {
                    foreach (NetworkInterface Nic in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (Nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && Nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                        {
                            var ipProps = Nic.GetIPProperties();
                            if (destIPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                IPv4InterfaceProperties ip4Props = ipProps.GetIPv4Properties();
                                if (ip4Props != null)
                                {
                                    // Matching the index links the routing answer to a managed
                                    // NetworkInterface. If that interface has several addresses of
                                    // the family, the first one in the list wins.
                                    if (ip4Props.Index.Equals(BestIfIndex))
                                    {
                                        foreach (UnicastIPAddressInformation IpInfo in ipProps.UnicastAddresses)
                                        {
                                            if (IpInfo.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                            {
                                                result = IpInfo.Address;
                                                return result;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                IPv6InterfaceProperties ip6Props = ipProps.GetIPv6Properties();
                                if (ip6Props != null)
                                {
                                    if (ip6Props.Index.Equals(BestIfIndex))
                                    {
                                        foreach (UnicastIPAddressInformation IpInfo in ipProps.UnicastAddresses)
                                        {
                                            if (IpInfo.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                                            {
                                                result = IpInfo.Address;
                                                return result;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                result = null;
                return result;
            }
            catch (System.Exception) {
                result = null;
                return result;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpServerHost" /> class.
        /// </summary>
        ///
        /// <param name="parameters">
        /// Parameters for connecting to the server
        /// </param>
        ///
        /// <exception cref="T:System.ArgumentNullException">
        /// Thrown when <paramref name="parameters"/> is null.
        /// </exception>
        public HttpServerHost(HttpServerBindingParams parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }
            _BindingParameters = parameters;
        }

        /// <summary>
        /// Only raises the flag. RunListener disposes the socket after its current poll returns, up
        /// to ListenerTimeout microseconds later, and requests already being handled finish on
        /// their own threads.
        /// </summary>
        public void Shutdown()
        {
            Log("Init shutdown...");
            isStopped = true;
            Log("Shutting down....");
        }

        public bool IsConnected()
        {
            return _listener?.Connected ?? false;
        }

        public string GetLocalUrl()
        {
            if (_listener?.LocalEndPoint == null)
            {
                return null;
            }

            var localEndPoint = (IPEndPoint)_listener.LocalEndPoint;
            string url = IPAddress.Parse(localEndPoint.Address.ToString()).ToString();
            if (url.Contains("%"))
            {
                url = url.Substring(0, url.LastIndexOf("%"));
            }
            if (localEndPoint.AddressFamily == AddressFamily.InterNetworkV6)
            {
                url = "[" + url + "]";
            }
            url = url + ":" + localEndPoint.Port.ToString();
            return url;
        }

        public string GetRepositoryPath()
        {
            // A configured path is returned exactly as given. Otherwise the path is "firmware"
            // under the current working directory, worked out again on each call, so changing the
            // working directory moves it.
            if (_BindingParameters.RepositoryPath != null)
            {
                Log("GetRepositoryPath: from parameters: " + _BindingParameters.RepositoryPath);
                return _BindingParameters.RepositoryPath;
            }

            var path = Path.Combine(Directory.GetCurrentDirectory(), "firmware");
            Log("GetRepositoryPath: " + path);
            return path;
        }


        /// <summary>   (Asynchronous) run. </summary>
        /// <param name="target">   Target. </param>
        public async void StartListeningAsync(IPAddress target)
        {
            // Creates the socket, binds it and starts listening, and never throws to its caller.
            // Any failure is logged and sets isStopped, so RunListener's loop exits at once.
            // Because the method is async void, the caller regains control at the DNS lookup
            // await, the only await here.
            try
            {
                // With "localhost", the target decides the socket family, and a null target means
                // IPv4. Any other configured address must parse as an IP literal and decides the
                // family itself; a host name other than "localhost" throws and lands in the catch
                // below.
                AddressFamily FAMILY = target?.AddressFamily ?? AddressFamily.InterNetwork;
                if (!_BindingParameters.Address.Equals(LOCALHOST))
                {
                    // Основной вызов:
                    FAMILY = IPAddress.Parse(_BindingParameters.Address).AddressFamily;
                } // try to get IP-address of binded network interface
                _listener = new Socket(FAMILY, SocketType.Stream, ProtocolType.Tcp);
                
                if(_BindingParameters.Address.Equals(LOCALHOST))
                {
                    IPAddress localHostIP = null;

                    // Only the IPv4 loopback target skips the route-based lookup and goes to the
                    // host-name path.
                    if (target != null && !target.Equals(IPAddress.Loopback))
                    {
                        try
                        {
                            Log($"Requesting best server address for {target}");
                            localHostIP = GetBestLocalAddress(target);
                            Log($"Best server address for {target} is {localHostIP}");
                        }
                        catch (System.Exception)
                        {
                            localHostIP = null;
                        }
                    }

                    if (localHostIP != null)
                    {
                        // A loopback result binds nothing, so the socket stays unbound and the
                        // IsBound check below stops the server.
                        if (!localHostIP.ToString().Equals(LOOPBACK_V6) && !localHostIP.ToString().Equals(LOOPBACK_V4))
                        {
                            var nextPort = _BindingParameters.Port;
                            int iteration = 0;

                            // Tries ports upward from the configured one until a bind succeeds.
                            // With the default port 800 and LOOP_COUNT 100, ports 800 through 899
                            // are tried.
                            while (iteration++ < LOOP_COUNT)
                            {
                                var endPoint = new IPEndPoint(localHostIP, nextPort++);
                                if (TryBindToEndPoint(endPoint))
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // With no best address, every address of the host's own DNS name is tried
                        // in order, skipping the loopback forms. The first address with a free
                        // port in the range wins. Addresses of the other family fail Bind, are
                        // logged, and use up the whole port range.
                        var addreses = await System.Net.Dns.GetHostAddressesAsync(System.Net.Dns.GetHostName());
                        foreach (var address in addreses)
                        {
                            if (address != null && !address.ToString().Equals(LOOPBACK_V6) && !address.ToString().Equals(LOOPBACK_V4))
                            {
                                var success = false;
                                var nextPort = _BindingParameters.Port;
                                int iteration = 0;

                                while (iteration++ < LOOP_COUNT)
                                {
                                    var endPoint = new IPEndPoint(address, nextPort++);
                                    success = TryBindToEndPoint(endPoint);
                                    if (success)
                                        break;
                                }

                                if (success)
                                    break;
                            }
                        }
                    }

                    // IsBound is the only success test for the whole "localhost" branch.
                    if (!_listener.IsBound)
                    {
                        Log("Cannot bound to any available IP Address of local machine.");
                        isStopped = true;
                    }
                }
                else
                {
                    // основной метод
                    var endPoint = new IPEndPoint(IPAddress.Parse(_BindingParameters.Address), _BindingParameters.Port);
                    // A fixed address gets exactly one attempt at the configured port, with no
                    // search over ports.
                    TryBindToEndPoint(endPoint);
                }
            }
            catch (Exception ex)
            {
                Log($"Failed. Configuration is unspecified of wrong. {ex.Message}");
                isStopped = true;
            }
        }

        /// <summary>
        /// Try bind to an EndPoint.
        /// </summary>
        /// <anchor section="TryBindToEndPoint" />
        /// <param name="aEndpoint">The end point.</param>
        /// <returns>True, if success.</returns>
        private bool TryBindToEndPoint(EndPoint aEndpoint)
        {
            bool result = false;

            Log("Binding to " + aEndpoint);
            try
            {
                // Bind and Listen share one try block, so a port already in use or a Listen error
                // makes the method return false and the caller moves to its next endpoint with the
                // same socket.
                _listener.Bind(aEndpoint);
                Log("Bound successfully.");
                Log(string.Empty);

                // Now start listening
                _listener.Listen(_BindingParameters.MaxLengthOfQueue);


                // The file list is only logged. A missing repository directory gives null and the
                // "No firmwares" line.
                var files = GetAvailableFiles();
                if (files != null)
                {
                    Log($"Available {files.Length} firmware(s):");
                    foreach (var file in files)
                    {
                        Log(file.Name);
                    }
                }
                else
                {
                    Log("No firmwares available.");
                }
                Log(string.Empty);
                Log("Ready. Listening...");
                Log(string.Empty);

                result = true;
            }
            catch (Exception aEx)
            {
                Log("Cannot bound to " + aEndpoint + ". " + aEx.Message);
            }

            return result;
        }

        public void RunListener()
        {
            // Poll waits up to ListenerTimeout microseconds (one second by default) so the loop
            // regularly sees isStopped. When Poll reports the socket readable, a connection is
            // pending and Accept returns without waiting.
            while (!isStopped) {
                /* Non-blocking call to accept the next connection request */
                if (_listener.Poll(_BindingParameters.ListenerTimeout, SelectMode.SelectRead)) {
                    Socket acceptSocket = _listener.Accept();
                    Log($"Run(): Connection accepted from {acceptSocket.RemoteEndPoint}");

                    int WT1, WT2;
                    ThreadPool.GetAvailableThreads(out WT1, out WT2);

                    int CT1, CT2;
                    ThreadPool.GetMaxThreads(out CT1, out CT2);

                    Log($"Run(): ThreadPool: Worker threads: {WT1}/{CT1}; IO threads in ThreadPool: {WT2}/{CT2}");

                    // Each connection gets its own new thread rather than a pool thread, so the
                    // pool figures logged above do not include these threads.
                    var t = new Thread(RequestProcessor);
                    t.Start(acceptSocket);
                }
            }

            _listener.Dispose();
            Log("Server was stopped.");
        }
        /// <summary>
        /// Owns the accepted socket. It always disposes the socket in finally and keeps
        /// ThreadCounter balanced, even when reading or sending throws. The five fixed 100 ms
        /// sleeps add at least 500 ms to every successful request.
        /// </summary>
        private void RequestProcessor(object socketObject)
        {
            var socket = (Socket)socketObject;
            Interlocked.Increment(ref ThreadCounter);
            Log($"Process(): Start processing a request from {socket.RemoteEndPoint}. Running threads = {ThreadCounter}");
            var sw = Stopwatch.StartNew();
            try
            {

                string message;
                string reqHeader;
                string filename = GetFilenameAndHeaders(socket, out message, out reqHeader);
                // An empty name, as in "GET / HTTP/1.1", gets the HTML list of available files
                // instead of a file.
                if (filename.Equals(string.Empty))
                {
                    Log("Requested firmware file name is empty.");
                }
                else
                {
                    Log("Requested firmware: " + filename);
                }

                Thread.Sleep(100); // The recent content-length is sended 100 ms after last header
                var response = GetResponse(filename, reqHeader);
                Log("Response " + response.Length.ToString() + " bytes.");

                Thread.Sleep(100);
                socket.Send(response);
                Thread.Sleep(100);
                Log("Response was sent successfully.");
            }
            catch (Exception ex)
            {
                Log($"Error while communicating with " + socket.RemoteEndPoint?.ToString() + " " + ex.Message + ex.StackTrace);
            }
            finally
            {
                Thread.Sleep(100);
                socket.Dispose();
                Thread.Sleep(100);

                Interlocked.Decrement(ref ThreadCounter);
                sw.Stop();
                Log($"Process(): Finish processing the request ({sw.ElapsedMilliseconds} ms). Running threads = {ThreadCounter}");
                Log(string.Empty);
            }
        } // RequestProcessor
        private byte[] GetResponse(string filename, string reqHeader)
        {
            byte[] result;

            // This text is used only in the error log inside the catch.
            var args = $"Request {reqHeader.Length} bytes: '{reqHeader}'"; // for debug
            try
            {
                // Content-Length uses body.Length in characters, which equals the byte count
                // because the ASCII encoding writes one byte per character.
                if (filename.Equals(string.Empty))
                {
                    var body = "Requested firmware file name is empty. " +
                               "<br>Please specify firmware file name, for example: http://host/firmware_file.bin" +
                               "<br><br>";
                    var files = GetAvailableFiles();
                    if (files != null)
                    {
                        body += $"Available {files.Length} firmware(s):<br>";
                        foreach (var file in files)
                        {
                            body += file.Name + "<br>";
                        }
                    }
                    else
                    {
                        body += "No firmwares available.";
                    }

                    result = Encoding.ASCII.GetBytes
                           ($"HTTP/1.1 200 OK\r\n" +
                            $"Content-Type: text/html\r\n" +
                            $"Content-Length: {body.Length}\r\n\r\n" +
                            $"{body}\r\n\r\n");
                }
                else
                {
                    // Leading '/', '\' and '.' are trimmed so the name is relative, and the full
                    // path must then start with the repository path plus a separator, compared
                    // without case. With repository "C:\fw", "/sub/a.bin" becomes
                    // "C:\fw\sub\a.bin" and is served. "x/../../s.bin" resolves to "C:\s.bin" and
                    // gets the 404.
                    var repositoryPath = Path.GetFullPath(GetRepositoryPath());
                    var fileToSend = new FileInfo(Path.Combine
                                          (repositoryPath,
                                           filename.TrimStart('/', '\\', '.')));
                    var insideRepository = fileToSend.FullName.StartsWith(
                        repositoryPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar,
                        StringComparison.OrdinalIgnoreCase);
                    if (insideRepository && fileToSend.Exists)
                    {
                        byte[] fileSize;
                        // The whole file is read into memory, then the header and content are
                        // copied into one array so a single Send delivers the response. A file
                        // therefore takes about twice its size in memory.
                        using (var fs = fileToSend.OpenRead())
                        {
                            fileSize = new byte[fs.Length];
                            fs.Read(fileSize, 0, fileSize.Length);
                        }
                        // Content-Length is the file's length in bytes, and the file bytes follow
                        // the header unchanged.
                        var header = Encoding.ASCII.GetBytes
                               ($"HTTP/1.1 200 OK\r\n" +
                                $"Content-Transfer-Encoding: base64\r\n" +
                                $"Connection: close\r\n" +
                                $"Accept-Ranges: bytes\r\n" +
                                $"Content-Type: application/octet-stream\r\n" +
                                $"Content-Length: {fileSize.Length}\r\n\r\n");
                        result = new byte[header.Length + fileSize.Length];
                        header.CopyTo(result, 0);
                        Log($"Requested file length is {fileSize.Length}.");
                        fileSize.CopyTo(result, header.Length);
                    }
                    else
                    {
                        // A file that is missing or outside the repository gets a 404, and the
                        // body echoes the requested name.
                        var body = $"Firmware update file '{filename}' not found.";
                        Log(body);
                        result = Encoding.ASCII.GetBytes
                               ($"HTTP/1.1 404 ERROR\r\n" +
                                $"Content-Type: text/html\r\n" +
                                $"Content-Length: {body.Length}\r\n\r\n" +
                                $"{body}\r\n\r\n");
                    }
                }
            }
            catch (Exception ex)
            {
                Log($"Error while processing request " + args + ". " + ex.Message);
                var body = ex.Message;
                // Any exception above gives a 500 without Content-Length, with the exception
                // message as the body.
                result = Encoding.ASCII.GetBytes
                       ($"HTTP/1.1 500 ERROR\r\n" +
                        $"Content-Type: text/html\r\n\r\n" +
                        $"{body}\r\n\r\n");
            }
            // these parenthesis ()*CRLF*CRLF are essential
            // otherwise response will be not accepted by browser

            return result;
        } // GetResponse
        /// <summary>
        /// Reads with a 4096-byte buffer until the header end "\r\n\r\n" appears, giving up after
        /// ten more reads and adding the terminator itself. If a Content-Length header is present,
        /// it keeps receiving until that many body bytes have arrived or the peer closes, and
        /// discards them. message receives the text before the blank line, and headers receives all
        /// the received text.
        /// </summary>
        private string GetFilenameAndHeaders(Socket socket, out string message, out string headers)
        {
            byte[] b = new byte[4096]; // accepting request returned by browser
            string request;
            // This string is not declared const only because of we use it for substring
            string encodingFlagStr = "\r\nContent-Length:";

            int len = socket.Receive(b);
            request = Encoding.ASCII.GetString(b, 0, len);
            Log($"Message is [{request}]");

            /* return string likes this:
                GET /hardware.ihex HTTP/1.1
                Host: 192.168.10.113
                Connection: keep-alive
                */
            int bodyPos = request.IndexOf("\r\n\r\n");
            int attempt = 0; // attempts in attempt as part of NET bug do not duplicate message we abort if by some reasons this will be needed in future
            while(bodyPos < 0) {
                Log($"Header end not found. Reading one more time...");
                int len1 = socket.Receive(b);
                request += Encoding.ASCII.GetString(b, 0, len1);
                bodyPos = request.IndexOf("\r\n\r\n");
                Log($"Message is [{request}]");
                // Cancel sending response because of bug request message not appeared in single call and we should not send double response
                if(attempt++ > 8) {
                    request += "\r\n\r\n";
                    bodyPos = request.IndexOf("\r\n\r\n");
                    break;
                }
            } // while !ready

            message = request.Substring(0, bodyPos);
            // len now holds the body bytes that came with the first read. For example, a first
            // read of 300 bytes with the blank line at index 200 leaves 300 - (200 + 4) = 96.
            len -= bodyPos+4;
            int flagBegin = request.IndexOf(encodingFlagStr);
            int flagLen = flagBegin + encodingFlagStr.Length;

                if (flagBegin != -1) {
                    // The substring runs from just after the header name up to and including the
                    // CR. For example, "Content-Length: 42\r\n" yields " 42\r", and int.Parse
                    // accepts the surrounding whitespace and returns 42. The match is
                    // case-sensitive and only counts a header that follows a CRLF.
                    int fileSize = int.Parse(request.Substring(flagLen, (1 - flagLen) + request.IndexOf("\r\n", flagLen)));
                    bool bad = false; // do not dead loop while truncated
                    // Body bytes are only counted, never kept: each Receive overwrites b.
                    while (fileSize > len && !bad) {
                        int len1 = socket.Receive(b);
                        if (len1 == 0) {
                            bad = true;
                        }
                        len += len1;
                    }
                }

            headers = request;

            int indexFilenamePice = request.IndexOf("GET"); // 0
            int indexHttpVersionPice = request.IndexOf("HTTP"); // 1
            // Takes the text between "GET /" and the space before "HTTP", without URL decoding.
            // For "GET /fw.bin HTTP/1.1", GET is at 0 and HTTP at 12, giving Substring(5, 12 - 6)
            // = "fw.bin". For "GET / HTTP/1.1", HTTP is at 6, so the length is 0 and the result is
            // "".
            return request.Substring(indexFilenamePice + 5, request.Length - (request.Length - indexHttpVersionPice + 6));
        }

        

        /// <summary>   Gets available files. </summary>
        /// <returns>   An array of file informations. </returns>
        /// <anchor GET_AVAILABLE_FILES />
        private FileInfo[] GetAvailableFiles()
        {
            // Only top-level "*.bin" files are listed. The result is null, not an empty array,
            // when the directory does not exist.
            FileInfo[] files = null;
            var dir = new DirectoryInfo(GetRepositoryPath());
            if (dir.Exists)
            {
                files = dir.GetFiles("*.bin");
            }
            return files;
        }


        /// <summary>   Logs the given message. </summary>
        /// <anchor Log />
        private void Log(string message)
        {
            Logger.LogInformation(message);
        }
        #endregion
    }
}
