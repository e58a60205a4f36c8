/*
 * Runs a small HTTP server that hands out firmware files from a repository folder to devices. Init
 * creates the listening socket and binds it, then Run polls for connections and starts one thread
 * per client, which runs Process. Process reads the request with ReadRequest, builds the full
 * response bytes with ProcessRequest, sends them and closes the socket. On the "localhost"
 * setting, Init picks a local address, preferring the interface that routes to the target and
 * trying up to 100 consecutive ports. The shutdown flag is the only thing that ends the accept
 * loop, whether it is set by Shutdown or by a failed Init.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using OBROVIK.Utility.Ioc;
using System.IO;


namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    using DeviceController.HttpServer;

    #region Http server class

    internal class HttpServer
    {        
        /// <summary>
        /// The logger is resolved from the IoC container only on first use, so the container must
        /// be able to supply it before the first Log call.
        /// </summary>
        public ILogger<HttpServer> log => lazyLogger.Value;        
        private readonly Lazy<ILogger<HttpServer>> lazyLogger = IoC.Instance().GetLazy<ILogger<HttpServer>>();

        /// <summary>
        /// Static, so it counts the request threads of every server instance; it is only changed
        /// through Interlocked and is used only in log lines.
        /// </summary>
        private static int _threadsNumber;
        private readonly HttpServerBindingParams parameters;
        private Socket listener;
        /// <summary>
        /// Read by Run between polls; once true the loop ends and the listener is disposed.
        /// </summary>
        private bool shutdown;        
        /// <summary>
        /// Upper bound on consecutive ports tried per address; with Port 8080 the tries run from
        /// 8080 to 8179.
        /// </summary>
        private const int maxPortsCount = 100;        

        public HttpServer(HttpServerBindingParams parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            this.parameters = parameters;
        }

        public void Shutdown()
        {
            this.Log("Init shutdown...");
            // The flag is not seen until the current Poll in Run returns, so stopping can take up
            // to one ListenerTimeout.
            this.shutdown = true;
            this.Log("Shutting down....");
        }

        public bool Ping()
        {
            // False when Init has not yet created the socket.
            return this.listener?.Connected ?? false;
        }

        public string GetServerUrl()
        {
            if (this.listener?.LocalEndPoint == null)
            {
                return null;
            }

            // LocalEndPoint is only known after a successful bind; before that the method returns
            // null.
            string serverUrl = IPAddress.Parse(((IPEndPoint)this.listener.LocalEndPoint).Address.ToString()).ToString();
            
            // Drops an IPv6 scope suffix, so "fe80::1%12" becomes "fe80::1".
            if (serverUrl.Contains("%"))
            {
                serverUrl = serverUrl.Substring(0, serverUrl.LastIndexOf("%"));
            }

            if (((IPEndPoint)this.listener.LocalEndPoint).AddressFamily == AddressFamily.InterNetworkV6)
            {
                serverUrl = "[" + serverUrl + "]";
            }

            serverUrl = serverUrl + ":" + ((IPEndPoint)this.listener.LocalEndPoint).Port.ToString();

            return serverUrl;
        }

        public string GetRepositoryPath()
        {
            if (this.parameters.RepositoryPath != null)
            {
                this.Log("GetRepositoryPath: from parameters: " + this.parameters.RepositoryPath);                
                return this.parameters.RepositoryPath;
            }

            // Without a configured path the repository is the "firmware" folder under the process
            // working directory, so the result depends on the current directory at call time.
            string path = Path.Combine(Directory.GetCurrentDirectory(), "firmware");
            this.Log("GetRepositoryPath: " + path);
            
            return path;
        }

        /// <summary>
        /// As async void, Init returns to its caller at the first await (the DNS lookup), so the
        /// rest of the binding may still be running when the caller goes on; every failure is
        /// caught here and only logged, with shutdown set.
        /// </summary>
        public async void Init(IPAddress target)
        {
            try
            {
                // For "localhost" the socket family follows the target, defaulting to IPv4 when
                // there is no target; an explicit address decides the family itself.
                AddressFamily family = target?.AddressFamily ?? AddressFamily.InterNetwork;
                if (!this.parameters.Address.Equals("localhost"))
                {
                    family = IPAddress.Parse(this.parameters.Address).AddressFamily;
                }

                this.listener = new Socket(family, SocketType.Stream, ProtocolType.Tcp);

                if (this.parameters.Address.Equals("localhost"))
                {                    
                    IPAddress serverAddress = null;
                    // An IPv4 loopback target needs no route lookup, so serverAddress stays null
                    // and the host's own addresses are tried instead.
                    if(target != null && !target.Equals(IPAddress.Loopback))
                    { 
                        try
                        {
                            this.Log("Requesting best server address for " + target?.ToString());
                            serverAddress = HttpServer.GetBestServerAddress(target);
                            this.Log("Best server address for " + target?.ToString() + " is " +
                                     serverAddress?.ToString());
                        }
                        catch (Exception )
                        {
                            serverAddress = null;
                        }
                    }
                    
                    if (serverAddress != null)
                    {
                        // A loopback result is not bound at all; the socket then stays unbound and
                        // Run has nothing to accept.
                        if (!serverAddress.ToString().Equals("::1") && !serverAddress.ToString().Equals("127.0.0.1"))
                        {
                            int port = this.parameters.Port;
                            int portTryNumber = 0;
                            // The same socket is reused after a failed Bind; each try moves one
                            // port up from the configured Port.
                            while (portTryNumber++ < maxPortsCount)
                            {
                                bool isBind = false;
                                IPEndPoint endPoint = new IPEndPoint(serverAddress, port++);
                                isBind = this.BindSocket(endPoint);

                                // we bound our endpoint -- stop trying
                                if (isBind) break;
                            }
                        }
                    }
                    else
                    {
                        // Fallback: every non-loopback address of this host is tried in DNS order,
                        // each with up to 100 ports; addresses of the other family fail in
                        // BindSocket and are skipped.
                        foreach (IPAddress ip in await Dns.GetHostAddressesAsync(Dns.GetHostName()))
                        {
                            if (ip != null)
                            {
                                if (!ip.ToString().Equals("::1") && !ip.ToString().Equals("127.0.0.1"))
                                {
                                    bool isBind = false;

                                    int port = this.parameters.Port;
                                    int portTryNumber = 0;

                                    while (portTryNumber++ < maxPortsCount)
                                    {
                                        IPEndPoint endPoint = new IPEndPoint(ip, port++);
                                        isBind = this.BindSocket(endPoint);

                                        // we bound our endpoint -- stop trying
                                        if (isBind) break;
                                    }

                                    // Leaves the address loop as soon as one address and port pair
                                    // is bound.
                                    if (isBind) break;
                                }
                            }
                        }
                    }

                    if (this.listener.Connected)
                    {
                        this.Log("Cannot bound to any available IP Address of local machine.");
                        this.shutdown = true;
                        return;
                    }
                }
                else
                {
                    // An explicit address gets exactly one bind attempt on the configured port,
                    // with no port search.
                    IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(this.parameters.Address), this.parameters.Port);
                    this.BindSocket(endPoint);
                }
            }
            catch (Exception e)
            {
                // Parse errors for the configured address and socket creation errors end up here;
                // setting shutdown makes a later Run exit at once.
                this.Log("Failed. Configuration is unspecified of wrong. " + e.Message);
                this.shutdown = true;
            }
        }

        /// <summary>
        /// Finds the local unicast address on the interface that routes to destination, using the
        /// Windows IP Helper functions, and returns null for a null destination, when nothing
        /// matches, or on any exception.
        /// </summary>
        public static IPAddress GetBestServerAddress(IPAddress destination)
        {
            try
            {
                int index = 0;
                int result = -1;

                if (destination == null)
                {
                    return null;
                }

                switch (destination.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                        // GetBestInterface takes the IPv4 address as a 32-bit value in the
                        // address's byte order, which BitConverter builds from the four address
                        // bytes; a return of 0 means success and fills index.
                        result = GetBestInterface((uint)BitConverter.ToInt32(destination.GetAddressBytes(), 0), out index);
                        break;

                    case AddressFamily.InterNetworkV6:
                        SOCKADDRIPV6 addr = new SOCKADDRIPV6();
                        addr.sa_family = (int)System.Net.Sockets.AddressFamily.InterNetworkV6;
                        addr.sa_data = destination.GetAddressBytes();
                        // The structure is copied to unmanaged memory because GetBestInterfaceEx
                        // takes a pointer to a socket address; the memory is freed straight after
                        // the call.
                        IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SOCKADDRIPV6)));
                        Marshal.StructureToPtr(addr, ptr, true);

                        result = GetBestInterfaceEx(ptr, out index);
                        Marshal.FreeHGlobal(ptr);

                        // When the IPv6 lookup fails, the first non-loopback, non-tunnel
                        // IPv6-capable interface address whose ScopeId equals the destination's is
                        // returned instead.
                        if (result != 0)
                        {
                            IEnumerable<NetworkInterface> nicList = NetworkInterface.GetAllNetworkInterfaces().Where(
                                f => f.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                                     f.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                                     f.Supports(NetworkInterfaceComponent.IPv6));

                            foreach (NetworkInterface nic in nicList)
                            {
                                IPInterfaceProperties props = nic.GetIPProperties();

                                if (props.GetIPv6Properties() != null)
                                {
                                    foreach (UnicastIPAddressInformation addressInformation in props.UnicastAddresses)
                                    {
                                        try
                                        {
                                            if (addressInformation.Address.ScopeId.Equals(destination.ScopeId))
                                            {
                                                return addressInformation.Address;
                                            }
                                        }
                                        catch (Exception )
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }

                // On success, the interface whose IPv4 or IPv6 index equals the returned index
                // supplies its first unicast address of the destination's family.
                if (result == 0)
                {
                    IEnumerable<NetworkInterface> nicList = NetworkInterface.GetAllNetworkInterfaces().Where(
                        f => f.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                             f.NetworkInterfaceType != NetworkInterfaceType.Tunnel);

                    foreach (NetworkInterface nic in nicList)
                    {
                        IPInterfaceProperties props = nic.GetIPProperties();

                        if (destination.AddressFamily == AddressFamily.InterNetwork)
                        {
                            if (props.GetIPv4Properties() != null)
                            {
                                if (props.GetIPv4Properties().Index.Equals(index))
                                {
                                    foreach (UnicastIPAddressInformation addressInformation in props.UnicastAddresses)
                                    {
                                        if (addressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                                        {
                                            return addressInformation.Address;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (props.GetIPv6Properties() != null)
                            {
                                if (props.GetIPv6Properties().Index.Equals(index))
                                {
                                    foreach (UnicastIPAddressInformation addressInformation in props.UnicastAddresses)
                                    {
                                        if (addressInformation.Address.AddressFamily == AddressFamily.InterNetworkV6)
                                        {
                                            return addressInformation.Address;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }                
            }
            catch (Exception )
            {                
            }

            // Reached when no interface matched or an exception was swallowed above.
            return null;
        }

        /// <summary>
        /// Windows-only native calls; on other platforms the DllImport fails, and the catch in
        /// GetBestServerAddress turns that into null.
        /// </summary>
        [DllImport("iphlpapi.dll", SetLastError = true)]
        private static extern int GetBestInterface(UInt32 DestAddr, out int BestIfIndex);

        [DllImport("iphlpapi.dll", SetLastError = true)]
        private static extern int GetBestInterfaceEx(IntPtr pDestAddr, out int BestIfIndex);        

        /// <summary>
        /// Binds and starts listening in one step, so a true result means the socket is ready for
        /// Run; any failure is logged and reported as false.
        /// </summary>
        private bool BindSocket(EndPoint bindPoint)
        {
            bool isBind = false;
            this.Log("Binding to " + bindPoint);

            try
            {
                this.listener.Bind(bindPoint);
                this.Log("Bound successfully.");
                this.Log(string.Empty);

                // MaxLengthOfQueue is the backlog of pending connections not yet taken by Accept.
                this.listener.Listen(this.parameters.MaxLengthOfQueue);

                // The firmware listing is logged only as information; a missing repository folder
                // does not make the bind fail.
                FileInfo[] availableFirmwares = this.GetAvailableFirmwares();

                if (availableFirmwares != null)
                {
                    this.Log(string.Format("Available {0} firmware(s):", availableFirmwares.Length));

                    foreach (FileInfo fileInfo in availableFirmwares)
                    {
                        this.Log(fileInfo.Name);
                    }
                }
                else
                {
                    this.Log("No firmwares available.");
                }

                this.Log(string.Empty);
                this.Log("Ready. Listening...");
                this.Log(string.Empty);

                isBind = true;
            }
            catch (Exception e)
            {
                this.Log("Cannot bound to " + bindPoint + ". " + e.Message);
            }

            return isBind;
        }

        /// <summary>
        /// Blocking accept loop, started on a task by the agent; it returns only after shutdown is
        /// set.
        /// </summary>
        public void Run()
        {
            while (!this.shutdown)
            {
                // Poll waits up to ListenerTimeout microseconds, so the shutdown flag is checked
                // at least once per timeout even with no clients.
                if (this.listener.Poll(this.parameters.ListenerTimeout, SelectMode.SelectRead))
                {                    
                    Socket clientSocket = this.listener.Accept();
                    this.Log($"Run(): Connection accepted from {clientSocket.RemoteEndPoint}");

                    System.Threading.ThreadPool.GetAvailableThreads(out int works, out int ioWorks);
                    System.Threading.ThreadPool.GetMaxThreads(out int maxWorks, out int maxIoWorks);
                    this.Log($"Run(): ThreadPool: Worker threads: {works}/{maxWorks}; IO threads in ThreadPool: {ioWorks}/{maxIoWorks}");

                    // Each client gets its own thread, not a pool thread; the pool figures above
                    // are only logged.
                    Thread thread = new Thread(this.Process);
                    thread.Start(clientSocket);                    
                }
            }

            // Only the listener is disposed here; client threads still running keep their own
            // sockets until Process finishes.
            this.listener.Dispose();
            this.Log("Server was stopped.");
        }

        /// <summary>
        /// Handles one client end to end on its own thread and always disposes the client socket,
        /// even when reading or sending throws.
        /// </summary>
        private void Process(object socket)
        {
            Socket s = (Socket)socket;
            Interlocked.Increment(ref _threadsNumber);
            this.Log($"Process(): Start processing a request from {s.RemoteEndPoint}. Running threads = {_threadsNumber}");

            var stopwatch = Stopwatch.StartNew();

            try
            {
                string contentLengthHeader;
                string headerMessage;
                // The request text returned is the requested file name; contentLengthHeader
                // receives the whole raw request text.
                string inMessage = this.ReadRequest(s, out headerMessage, out contentLengthHeader);

                if (inMessage.Equals(string.Empty))
                {
                    this.Log("Requested firmware file name is empty.");
                }
                else
                {
                    this.Log("Requested firmware: " + inMessage);
                }

                Thread.Sleep(100);

                // The second argument is the raw request text, used only in the error log message
                // inside ProcessRequest.
                byte[] bytes = this.ProcessRequest(inMessage, contentLengthHeader);
                
                this.Log("Response " + bytes.Length.ToString() + " bytes.");

                Thread.Sleep(100);
                // The whole response, header plus file, is built in memory and handed to a single
                // Send.
                s.Send(bytes);
                Thread.Sleep(100);

                this.Log("Response was sent successfully.");
            }
            catch (Exception e)
            {
                this.Log(string.Format("Error while communicating with " + s.RemoteEndPoint + " " + e.Message + e.StackTrace));
            }
            finally
            {
                Thread.Sleep(100);
                s.Dispose();
                Thread.Sleep(100);
                // Decremented only after disposal, so the logged count covers threads still
                // closing their sockets.
                Interlocked.Decrement(ref _threadsNumber);
                stopwatch.Stop();
                this.Log($"Process(): Finish processing the request ({stopwatch.ElapsedMilliseconds} ms). Running threads = {_threadsNumber}");
                this.Log(string.Empty);
            }            
        }

        /// <summary>
        /// Builds a complete HTTP response as one byte array: 200 with an HTML listing for an empty
        /// name, 200 with the file bytes, 404 when the file is missing or outside the repository,
        /// and 500 with the exception message on any error.
        /// </summary>
        private byte[] ProcessRequest(string firmware, string msgIn)
        {
            byte[] bytes;
            // Only used in the log line of the catch block below.
            string reqMsg = string.Format("Request {0} bytes: '{1}'", msgIn.Length, msgIn);

            try
            {                
                if (firmware.Equals(string.Empty))
                {
                    // Lines are separated with <br> because the listing is served as text/html.
                    string msgOut = "Requested firmware file name is empty. <br>" +
                                    "Please specify firmware file name, for example: http://host/firmware_file.bin<br><br>";

                    FileInfo[] availableFirmwares = this.GetAvailableFirmwares();

                    if (availableFirmwares != null)
                    {
                        msgOut += "Available " + availableFirmwares.Length + " firmware(s):<br>";

                        foreach (FileInfo filePath in availableFirmwares)
                        {
                            msgOut += filePath.Name + "<br>";
                        }
                    }
                    else
                    {
                        msgOut += "No firmwares available.";
                    }

                    bytes = Encoding.ASCII.GetBytes(string.Format(
                        "HTTP/1.1 200 OK\r\n" +
                        "Content-Type: text/html\r\n" +
                        "Content-Length: {0}\r\n\r\n" +
                        "{1}\r\n\r\n",
                        msgOut.Length,
                        msgOut));
                }
                else
                {
                    // GetRepositoryFile returns null for names that resolve outside the
                    // repository, which leads to the 404 branch.
                    FileInfo fi = this.GetRepositoryFile(firmware);

                    if (fi != null && fi.Exists)
                    {
                        using FileStream fs = fi.OpenRead();
                        // The file is read whole into memory, so the response size is the header
                        // plus the full file length.
                        byte[] file = new byte[fs.Length];
                        fs.Read(file, 0, file.Length);

                        // Content-Length is the raw file length, with the file bytes appended
                        // directly after the blank line.
                        byte[] header = Encoding.ASCII.GetBytes(string.Format(
                            "HTTP/1.1 200 OK\r\n" +
                            "Content-Transfer-Encoding: base64\r\n" +
                            "Connection: close\r\n" +
                            "Accept-Ranges: bytes\r\n" +
                            "Content-Type: application/octet-stream\r\n" +
                            "Content-Length: {0}\r\n\r\n",
                            file.Length));

                        // Header and file are joined into one buffer so Process can send them in
                        // one call.
                        bytes = new byte[header.Length + file.Length];

                        header.CopyTo(bytes, 0);

                        this.Log(string.Format("Requested file length is {0}.", file.Length));
                        file.CopyTo(bytes, header.Length);
                    }
                    else
                    {
                        string errorMessage = string.Format("Firmware update file '{0}' not found.", firmware);
                        this.Log(errorMessage);

                        bytes = Encoding.ASCII.GetBytes(string.Format(
                            "HTTP/1.1 404 ERROR\r\n" +
                            "Content-Type: text/html\r\n" +
                            "Content-Length: {0}\r\n\r\n" +
                            "{1}\r\n\r\n",
                            errorMessage.Length,
                            errorMessage));
                    }
                }
            }
            catch (Exception e)
            {
                this.Log(string.Format("Error while processing request " + reqMsg + ". " + e.Message));

                // This reply has no Content-Length, so the client reads the message until the
                // socket is closed.
                bytes = Encoding.ASCII.GetBytes(string.Format(
                    "HTTP/1.1 500 ERROR\r\n" +
                    "Content-Type: text/html\r\n\r\n" +
                    "{0}\r\n\r\n",
                    e.Message));
            }

            return bytes;
        }

        /// <summary>
        /// Reads one HTTP request from the socket and returns the path of the request line without
        /// its leading slash; header gets the text before the blank line and content gets the whole
        /// request text read.
        /// </summary>
        private string ReadRequest(Socket s, out string header, out string content)
        {            
            byte[] buffer = new byte[4096];
            string request;
            const string marker = "\r\nContent-Length:";

            int received = s.Receive(buffer);
            request = Encoding.ASCII.GetString(buffer, 0, received);
            this.Log("Message is [" + request + "]");

            // The header ends at the first blank line; while it is missing, more data is read into
            // the same 4096-byte buffer.
            int eof = request.IndexOf("\r\n\r\n");
            int count = 0;
            while (eof < 0)
            {
                this.Log("Header end not found. Reading one more time...");
                int bytesReceived2 = s.Receive(buffer);
                request += Encoding.ASCII.GetString(buffer, 0, bytesReceived2);
                eof = request.IndexOf("\r\n\r\n");
                this.Log("Message is ["+request+"]");
                // After about ten extra reads a blank line is appended so the parsing below always
                // finds a header end.
                if (count++ > 8)
                {
                    // header is too large or invalid
                    request += "\r\n\r\n";
                    eof = request.IndexOf("\r\n\r\n");
                    break;
                }
            }
            
            header = request.Substring(0, eof);
            // Turns the count of bytes from the first read into the count of body bytes already
            // held, by removing the header and its four terminator bytes.
            received -= eof + 4;

            int markerIdx = request.IndexOf(marker);
            int end = markerIdx+marker.Length;            
            if (markerIdx != -1)                                
            {
                // The slice includes one character past the digits, the "\r", which int.Parse
                // accepts as trailing white space; "Content-Length: 12\r\n" gives " 12\r" and so
                // 12.
                int contentLength = int.Parse(request.Substring(end, (request.IndexOf("\r\n", end) - end) + 1));
                bool connectionClosed = false;
                // Keeps reading until the declared body length has arrived or the peer closes the
                // connection, signalled by a zero-byte Receive.
                while (contentLength > received && !connectionClosed)
                {
                    int nextBytesReceived = s.Receive(buffer);
                    if (nextBytesReceived == 0)
                    {
                        connectionClosed = true;
                    }

                    received += nextBytesReceived;
                    request += Encoding.ASCII.GetString(buffer, 0, nextBytesReceived);
                }
            }

            content = request;

            int getIndex = request.IndexOf("GET");
            int httpIndex = request.IndexOf("HTTP");            
            // With the request line at the start, the length works out to httpIndex minus 6: for
            // "GET /fw.bin HTTP/1.1" the start is 5 and the length is 12 minus 6, giving "fw.bin",
            // and "GET / HTTP/1.1" gives an empty name.
            return request.Substring(getIndex + 5, request.Length - (request.Length - (httpIndex) + 6));
        }

        private void Log(string message)
        {
            this.log.LogInformation(message);
        }

        /// <summary>
        /// Maps a requested name to a file in the repository, or returns null when the resolved
        /// path does not lie under the repository folder.
        /// </summary>
        private FileInfo GetRepositoryFile(string firmware)
        {
            string repositoryPath = this.GetRepositoryPath();
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(repositoryPath) ? "." : repositoryPath);
            // Leading slashes, backslashes and dots are trimmed first, so "/fw.bin" and "./fw.bin"
            // both resolve to the file fw.bin in the repository.
            string filePath = Path.GetFullPath(Path.Combine(basePath, firmware.TrimStart('/', '\\', '.')));
            string baseWithSeparator = Path.TrimEndingDirectorySeparator(basePath) + Path.DirectorySeparatorChar;

            // The repository path plus a trailing separator must prefix the full path, so neither
            // the folder itself nor a sibling folder sharing its name prefix passes; the
            // comparison ignores case.
            if (!filePath.StartsWith(baseWithSeparator, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return new FileInfo(filePath);
        }

        /// <summary>
        /// Returns null when the repository folder does not exist, and an empty array when it has
        /// no top-level *.bin files; callers treat both the same in their messages.
        /// </summary>
        private FileInfo[] GetAvailableFirmwares()
        {
            FileInfo[] fileInfos = null;
            DirectoryInfo di = new DirectoryInfo(this.GetRepositoryPath());
            if (di.Exists)
            {
                fileInfos = di.GetFiles("*.bin");
            }

            return fileInfos;
        }

        /// <summary>
        /// Native layout passed to GetBestInterfaceEx: a family field followed by the 16 address
        /// bytes.
        /// </summary>
        public struct SOCKADDRIPV6
        {
            public Int64 sa_family;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] sa_data;
        };
    }

    #endregion
}
