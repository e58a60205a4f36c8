/*
 * Serves firmware files over HTTP and HTTPS on one listening port. Run is the accept callback for
 * a TcpListener. For each connection it peeks at the first bytes, wraps the connection in an
 * SslStream with the configured certificate when they form a TLS ClientHello, parses a GET request
 * by hand, and sends back the matching file from the repository folder. Each response is built in
 * a MemoryStream, with request errors mapped to HTTP status codes through exception types, then
 * copied to the client before the connection closes. The class also picks the local address to
 * serve a given client, using native Windows routing calls and network interface scans.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System.Net.NetworkInformation;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpsServer
{

    /// <summary>
    /// Instance of this class shall be created and launched for http server.
    /// </summary>
    internal class HttpsServer
    {
        /// <summary>
        /// Despite its name, this value is used only as the 100 millisecond pause in Run after a
        /// response is built.
        /// </summary>
        private const int maxPortsCount = 100;
        /// <summary>
        /// Binding settings from the constructor. Address is either the text "localhost" or a
        /// parseable IP address; RepositoryPath may be null.
        /// </summary>
        private readonly HttpServerBindingParams parameters;

        /// <summary>
        /// Checked at the start of each Run callback. Once true, Run logs and returns without
        /// accepting, so the listener is not re-armed. GetBestServerIPAddress also sets it when the
        /// configured address cannot be used.
        /// </summary>
        public bool shutdown = false;
        /// <summary>
        /// Server certificate presented to clients whose first bytes form a TLS ClientHello; plain
        /// HTTP connections never use it.
        /// </summary>
        public X509Certificate _cert = null;

        /// <summary>
        /// The logger is resolved from the IoC container only on first use of log, so constructing
        /// the server does not require logging to be registered yet.
        /// </summary>
        private readonly Lazy<ILogger<HttpsServer>> lazyLogger = IoC.Instance().GetLazy<ILogger<HttpsServer>>();
        public ILogger<HttpsServer> log
        {
            get { return lazyLogger.Value; }
        }
        public X509Certificate Certificate { get { return _cert; } }



        #region private implementation

        /// <summary>
        /// Native Windows routing lookup: given an IPv4 address, it returns zero on success and
        /// writes the index of the interface the system would send through.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "GetBestInterface", SetLastError = true)]
        private static extern int GetBestInterface(UInt32 DestAddr, out int BestIfIndex);
        /// <summary>
        /// IPv6-capable variant of the lookup, taking a pointer to a socket address structure in
        /// unmanaged memory.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "GetBestInterfaceEx", SetLastError = true)]
        private static extern Int32 GetBestInterfaceEx(IntPtr pDestAddr, out Int32 pdwBestIfIndex);

        /// <summary>
        /// Managed layout copied into unmanaged memory for GetBestInterfaceEx; sa_data holds the 16
        /// address bytes inline because of the ByValArray marshalling.
        /// </summary>
        public struct SOCKADDRIPV6
        {
            public Int64 sa_family;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] sa_data;
            public uint sa_scope_id;
        }

        /// <summary>
        /// parameters is required; cert is stored unchecked and only matters once a TLS client
        /// connects.
        /// </summary>
        public HttpsServer(HttpServerBindingParams parameters, X509Certificate cert)
        {
            if (parameters is null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            this.parameters = parameters;
            _cert = cert;
        }
        public void Shutdown()
        {
            shutdown = true;
        }
        /// <summary>
        /// Reports whether the listener shared through HttpsServerAgent._listener exists; it does
        /// not probe the network.
        /// </summary>
        public bool Ping()
        {
            return HttpsServerAgent._listener != null ? true : false;
        }
        public string GetServerUrl()
        {
            if (HttpsServerAgent._listener == null)
                return null;
            // The listener's local address is turned back into text. IPv6 link-local text carries
            // a "%scope" suffix, which is cut off before the port is appended. For example,
            // "fe80::1%12" with port 443 yields "fe80::1:443", with no brackets around the IPv6
            // part.
            string serverIP = System.Net.IPAddress.Parse(((System.Net.IPEndPoint)HttpsServerAgent._listener.LocalEndpoint).Address.ToString()).ToString();
            if (serverIP.Contains("%"))
                serverIP = serverIP.Substring(0, serverIP.LastIndexOf("%"));
            serverIP = serverIP + ":" + ((System.Net.IPEndPoint)HttpsServerAgent._listener.LocalEndpoint).Port.ToString();
            return serverIP;
        }
        public IPAddress GetBestServerIPAddress(IPAddress target)
        {
            IPAddress result = null;
            try
            {
                AddressFamily targetFamily = target == null ? AddressFamily.Unspecified : target.AddressFamily;
                // Parsing the configured address here means a malformed value throws into the
                // outer catch before either branch runs.
                AddressFamily serverFamily = parameters.Address.Equals("localhost") ? AddressFamily.Unspecified : IPAddress.Parse(parameters.Address).AddressFamily;
                // With "localhost" configured, the address is chosen per client. A target equal to
                // IPv4 loopback leaves the result null, any other target goes through the native
                // routing lookup, and failures there also give null. A null target reaches
                // target.Equals and ends in the outer catch.
                if (parameters.Address.Equals("localhost"))
                {
                    if (!target.Equals(IPAddress.Loopback))
                    {
                        try
                        {
                            Log("Requesting best server address for " + target);
                            result = GetBestServerAddress(target);
                            Log("Best server address for " + target + " is " + result);
                        }
                        catch (Exception)
                        {
                            result = null;
                        }
                    }
                }
                else
                {
                    // A concrete configured address is returned as is, whatever the target.
                    result = IPAddress.Parse(parameters.Address);
                }
            }
            catch (Exception ex)
            {
                // Any failure outside the inner lookup, such as an unparseable address, marks the
                // server for shutdown and returns null.
                Log("Failed. Configuration is unspecified of wrong. " + ex.Message);
                shutdown = true;
            }
            return result;
        }
        /// <summary>
        /// Particular subnet IP address for the given target address in IPv4 or IPv6 terms. This function tries to find subnet IP address
        /// for the given target address in its own netowrk interfaces to listen for the client request. 
        /// In IPv6 case subnet may be non-local. 
        /// </summary>
        public static IPAddress GetBestServerAddress(IPAddress destination)
        {
            Int32 InterfaceToDestIndex;
            Int32 retVal;
            try
            {
                // A null destination returns null at once.
                if (destination == null)
                {
                    return null;
                }
                InterfaceToDestIndex = 0;
                retVal = -1;
                switch (destination.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                        // BitConverter reads the four network-order address bytes into a UInt32
                        // whose in-memory layout matches them, which is the form the native call
                        // reads.
                        retVal = GetBestInterface(BitConverter.ToUInt32(destination.GetAddressBytes(), 0), out InterfaceToDestIndex);
                        break;
                    case AddressFamily.InterNetworkV6:
                        // The destination's address bytes and scope id go into the structure. The
                        // structure is copied to freshly allocated unmanaged memory, passed to the
                        // native call, and freed right after, before the result is examined.
                        SOCKADDRIPV6 sin = new SOCKADDRIPV6() { sa_family = (Int64)AddressFamily.InterNetworkV6, sa_data = destination.GetAddressBytes(), sa_scope_id = (uint)destination.ScopeId };
                        IntPtr sinptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SOCKADDRIPV6)));
                        Marshal.StructureToPtr(sin, sinptr, true);
                        retVal = GetBestInterfaceEx(sinptr, out InterfaceToDestIndex);
                        Marshal.FreeHGlobal(sinptr);
                        // If the native lookup fails, the first unicast address whose scope id
                        // equals the destination's is returned, taken from a non-loopback,
                        // non-tunnel, IPv6-capable interface. Without a match, retVal stays
                        // nonzero and the method returns null.
                        if (retVal != 0)
                        {
                            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                            {
                                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel
                                    && nic.Supports(NetworkInterfaceComponent.IPv6))
                                {
                                    IPInterfaceProperties nicpropIPV6 = nic.GetIPProperties();
                                    if (nicpropIPV6.GetIPv6Properties() != null)
                                    {
                                        foreach (UnicastIPAddressInformation ip in nicpropIPV6.UnicastAddresses)
                                        {
                                            try
                                            {
                                                if (ip.Address.ScopeId.Equals(destination.ScopeId))
                                                    return ip.Address;
                                            }
                                            catch (System.Exception)
                                            {
                                                // ignore;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
                // On success, the interface index is matched against each non-loopback, non-tunnel
                // interface's IPv4 or IPv6 index, according to the destination's family. The first
                // unicast address of that same family on the matching interface is returned.
                if (retVal == 0)
                {
                    foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                        {
                            IPInterfaceProperties nicprop = nic.GetIPProperties();
                            if (destination.AddressFamily == AddressFamily.InterNetwork)    // IPV4
                            {
                                IPv4InterfaceProperties nicpropIPV4 = nicprop.GetIPv4Properties();
                                if (nicpropIPV4 != null)
                                {
                                    if (nicpropIPV4.Index.Equals(InterfaceToDestIndex))
                                    {
                                        foreach (UnicastIPAddressInformation ip in nicprop.UnicastAddresses)
                                        {
                                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                                                return ip.Address;
                                        }
                                    }
                                }
                            }
                            else // IPV6
                            {
                                IPv6InterfaceProperties nicpropIPV6 = nicprop.GetIPv6Properties();
                                if (nicpropIPV6 != null)
                                {
                                    if (nicpropIPV6.Index.Equals(InterfaceToDestIndex))
                                    {
                                        foreach (UnicastIPAddressInformation ip in nicprop.UnicastAddresses)
                                        {
                                            if (ip.Address.AddressFamily == AddressFamily.InterNetworkV6)
                                                return ip.Address;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Logs the name of each file GetAvailableFirmwares returns and reports true; it returns
        /// false only when that step throws.
        /// </summary>
        private bool BindSocket(System.Net.EndPoint bindPoint)
        {
            bool result = false;
            try
            {
                FileInfo[] files = GetAvailableFirmwares();
                if (files != null)
                {
                    foreach (FileInfo file in files)
                        Log(file.Name);
                }
                result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Accept callback for the listener passed as the async state. It finishes the pending
        /// accept, begins the next one at once, then handles exactly one request on this connection
        /// and closes it.
        /// </summary>
        public void Run(IAsyncResult ar)
        {
            if (!this.shutdown)
            {
                try
                {
                    var listener = (TcpListener)ar.AsyncState;
                    if (listener == null) return;
                    using (var client = listener.EndAcceptTcpClient(ar))
                    {
                        // Re-arming before the request is handled keeps the listener accepting, so
                        // other clients are served while this one downloads.
                        listener.BeginAcceptTcpClient(new AsyncCallback(Run), listener);
                        // The client stream is wrapped so IsTlsClientHello can read ahead and
                        // rewind before the TLS handshake or the HTTP parser reads the same bytes.
                        Stream source = new NetworkCacheStream(client.GetStream());
                        try
                        {
                            if (IsTlsClientHello(source))
                            {
                                Log("(HTTPS)Client connected from " + client.Client.RemoteEndPoint?.ToString() + " to " + client.Client.LocalEndPoint?.ToString());
                                // TLS 1.0 through 1.3 are allowed, no client certificate is
                                // requested, and revocation is not checked.
                                source = new SslStream(source);
                                ((SslStream)source).AuthenticateAsServer(Certificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13, false);
                            }
                            else
                            {
                                Log("(HTTP)Client connected from " + client.Client.RemoteEndPoint?.ToString() + " to " + client.Client.LocalEndPoint?.ToString());
                            }
                            // A malformed request line or a connection closing early throws here,
                            // before any response exists, and is only logged by the catch below.
                            var request = ProcessIncRequest(source);
                            using (MemoryStream outputStream = new MemoryStream())
                            {
                                try
                                {   // catch errors and send it back
                                    // Only GET is served; any other method becomes 501 through the
                                    // NotImplementedException handler.
                                    if (!request.Method.Equals(HttpMethod.Get))
                                        throw new NotImplementedException();
                                    // The raw request target, such as "/fw.bin", is used as a path
                                    // relative to the repository folder.
                                    var fileName = request.RequestUri.OriginalString;

                                    using (var response = new HttpResponseMessage(HttpStatusCode.OK))
                                    {
                                        using (MemoryStream virtualResponse = new MemoryStream())
                                        {
                                            string filename1 = fileName.ToString();
                                            Log("Requested file: " + LogProtector.Protect(filename1)); ;
                                            // GetContent throws UnauthorizedAccessException for
                                            // paths outside the repository (403) and
                                            // NotSupportedException for a missing file (404); the
                                            // catches below turn these into error responses.
                                            GetContent(filename1, virtualResponse);
                                            // Rewinding is required so StreamContent copies the
                                            // file bytes from the start.
                                            virtualResponse.Position = 0;
                                            response.Content = new StreamContent(virtualResponse);
                                            response.Content.Headers.Add("Content-Transfer-Encoding", "base64");
                                            response.Content.Headers.Add("Content-Type", "application/octet-stream");
                                            // The length is known up front because GetContent
                                            // loaded the whole file into memory.
                                            response.Content.Headers.Add("Content-Length", virtualResponse.Length.ToString());
                                            response.Content.Headers.Add("Content-Disposition", "attachment; filename=\"" + filename1 + "\"");
                                            response.Headers.Add("Connection", "close");
                                            response.Headers.Add("Accept-Ranges", "bytes");
                                            // The response is written to the memory buffer, not
                                            // the socket; the finally block sends it.
                                            ProcessOutResponse(outputStream, response);

                                            Thread.Sleep(maxPortsCount);
                                            Log("Response was sent successfully.");
                                        }
                                    }
                                }
                                catch (NotImplementedException)
                                {
                                    ProcessErrorResponse(outputStream, HttpStatusCode.NotImplemented);
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    ProcessErrorResponse(outputStream, HttpStatusCode.Forbidden);
                                }
                                catch (InvalidOperationException)
                                {
                                    // request.RequestUri may be null, hence the null-conditional
                                    // access in these messages.
                                    ProcessErrorResponse(outputStream, HttpStatusCode.BadRequest, "'" + request.RequestUri?.OriginalString + "' is a bad request");
                                }
                                catch (NotSupportedException)
                                {
                                    ProcessErrorResponse(outputStream, HttpStatusCode.NotFound, "'" + request.RequestUri?.OriginalString + "' is not found");
                                }
                                catch (Exception ex)
                                {
                                    ProcessErrorResponse(outputStream, HttpStatusCode.InternalServerError, "Internal Server Error at '" + request.RequestUri?.OriginalString + "': " + ex.Message);
                                }
                                finally
                                {
                                    // Whatever was buffered, whether a success or an error
                                    // response, is sent from the start in one copy; on the TLS
                                    // path the copy goes through the SslStream.
                                    outputStream.Position = 0;
                                    outputStream.CopyTo(source);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            log.LogWarning(ex.Message);
                        }
                        finally
                        {
                            // Closing the wrapper here ends the connection even after failures;
                            // the using block then disposes the TcpClient.
                            source.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                   // Errors from finishing the accept itself, such as on a stopped listener, land
                   // here and are only logged.
                   log.LogError(ex.Message);
                }
            }
            else
            {
                log.LogInformation("HttpsServer run function was shutdown.");
            }
        }

        /// <summary>
        /// Resolves filename against the repository folder and copies the whole file into stream.
        /// Both paths are normalised with Path.GetFullPath, and the result must start with the base
        /// path plus a trailing separator, compared case-insensitively. With repository C:\fw,
        /// "/a.bin" becomes C:\fw\a.bin and passes, while "/../x" resolves to C:\x and throws
        /// UnauthorizedAccessException.
        /// </summary>
        private void GetContent(string filename, Stream stream)
        {
            byte[] content = null;
            string repositoryPath = GetRepositoryPath();
            string baseDirectory = Path.GetFullPath(repositoryPath + "\\");
            string fullPath = Path.GetFullPath(repositoryPath + "\\" + filename);
            if (!fullPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException();
            FileInfo pk = new FileInfo(fullPath);
            if (pk.Exists)
            {
                FileStream fs = pk.OpenRead();
                byte[] tt = new byte[fs.Length];
                fs.Read(tt, 0, tt.Length);
                content = new byte[tt.Length];
                Log(string.Format("Requested file length is {0}.", tt.Length));
                tt.CopyTo(content, 0);
            }
            else
            {
                string msg = string.Format("Firmware update file '{0}' not found.", filename);
                Log(msg);
            }
            // A missing file leaves content null and raises NotSupportedException, which Run
            // reports as 404.
            if (content == null)
                throw new NotSupportedException();

            using (MemoryStream inputStream = new MemoryStream(content))
            {
                inputStream.CopyTo(stream);
            }
        }

        /// <summary>
        /// Uses the configured RepositoryPath when set; otherwise it uses a fixed firmwares folder
        /// under the machine-wide CommonApplicationData directory.
        /// </summary>
        public string GetRepositoryPath()
        {
            if (this.parameters.RepositoryPath != null)
            {
                Log("GetRepositoryPath: from parameters: " + this.parameters.RepositoryPath);
                return this.parameters.RepositoryPath;
            }
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"GARVEZO\\firmwares");
        }
        #endregion

        /// <summary>
        /// Compares an HTTP method name case-insensitively, so "get" matches HttpMethod.Get.
        /// </summary>
        private static bool CanAccept(HttpMethod expected, string requested)
        {
            return string.Equals(expected.Method, requested, StringComparison.CurrentCultureIgnoreCase);
        }

        private string ReadRequest(Socket s, out string header, out string content)
        {
            header = null;
            content = null;

            return null;
        }

        /// <summary>
        /// All informational messages go through the lazily resolved logger at Information level.
        /// </summary>
        private void Log(string message)
        {
           log.LogInformation(message);
        }
        private FileInfo[] GetAvailableFirmwares()
        {
            return null;
        }
        private readonly static int BufferSize = 4096;
        /// <summary>
        /// A TLS record header is five bytes: content type, two version bytes and a two-byte
        /// length.
        /// </summary>
        private readonly static int TlsHeaderSize = 5;
        /// <summary>
        /// Record content type 22 means handshake, and handshake message type 1 means ClientHello,
        /// per the TLS specification; IsTlsClientHello checks both.
        /// </summary>
        private readonly static int TlsHandshakeType = 22;
        private readonly static int TlsClientHelloType = 1;
        private readonly static string NewLine = "\r\n";
        /// <summary>
        /// Used by ProcessErrorResponse to terminate an error message body.
        /// </summary>
        private readonly static string HeaderEndKeyword = "\r\n\r\n";
        private readonly static string ContentLengthKeyword = "\r\nContent-Length:";
        /// <summary>
        /// Writes message plus CRLF as ASCII. leaveOpen keeps the target stream usable after the
        /// writer is disposed, and Flush pushes the bytes out before that.
        /// </summary>
        private static void WriteLine(Stream stream, string message)
        {
            using (var writer = new StreamWriter(stream, Encoding.ASCII, (message + NewLine).Length, leaveOpen: true))
            {
                writer.Write(message + NewLine);
                writer.Flush();
            }
        }
        /// <summary>
        /// Parses an HTTP request from stream: the request line, then header lines up to an empty
        /// line, then, when a Content-Length header is found, a body of that many bytes. Lines come
        /// through ReadLine with a shared leftover string, so bytes read past one line feed the
        /// next.
        /// </summary>
        private static HttpRequestMessage ProcessIncRequest(Stream stream)
        {
            HttpRequestMessage request = null;
            string remained = string.Empty;
            string statusLine= ReadLine(stream, ref remained);
            // For "GET /fw.bin HTTP/1.1", the groups give method GET (up to the first space), url
            // /fw.bin and version 1.1, which new Version turns into 1.1. A line without the HTTP/
            // part throws FormatException.
            Match match = Regex.Match(statusLine, @"^(?<method>.+?) (?<url>.+?) HTTP/(?<version>.+?)$");
            if(!match.Success)
                throw new FormatException("Failed to parse start line: " + statusLine);
            request = new HttpRequestMessage(new HttpMethod(match.Groups["method"].Value), match.Groups["url"].Value);
            request.Version = new Version(match.Groups["version"].Value);
            // Each non-empty line must look like name:value. Lines that do not, including the
            // closing empty line, are caught and skipped, and the loop ends on the first empty
            // line.
            do
            {
                statusLine = ReadLine(stream, ref remained);
                try
                {
                    match = Regex.Match(statusLine, @"^(?<name>.+?):(?<value>.+?)$");
                    if (!match.Success)
                        throw new FormatException("Failed to parse line: " + statusLine);
                    request.Headers.Add(match.Groups["name"].Value, match.Groups["value"].Value);
                }
                catch (FormatException)
                {
                    // gibberish detected. infinite loop fix.
                }
            } while (!string.IsNullOrEmpty(statusLine));
            IEnumerable<string> lengths = null;
            // The body is read in 4096-byte chunks until Content-Length bytes have arrived; if the
            // stream ends early, the shorter body is kept.
            if (request.Headers.TryGetValues("Content-Length", out lengths))
            {
                // Int32.Parse throws on a non-numeric value, which propagates out to Run's
                // handler.
                Int32 length = Int32.Parse(lengths.ElementAt(0));
                int cureentPosition = 0;
                MemoryStream mstream = new MemoryStream();
                while (cureentPosition < length)
                {
                    byte[] buffer = new byte[BufferSize];
                    int readed = stream.Read(buffer, 0, buffer.Length);
                    if (readed <= 0)
                        break;
                    mstream.Write(buffer, 0, readed);
                    cureentPosition += readed;
                }
                request.Content = new StreamContent(mstream);
            }
            return request;
        }
        /// <summary>
        /// Reads the five-byte record header and, for a handshake record, the next byte, which is
        /// the handshake message type. Position is then set back to 0, so the stream must support
        /// seeking for SslStream or the HTTP parser to read the same bytes again.
        /// </summary>
        private static bool IsTlsClientHello(Stream stream)
        {
            bool found = false;
            byte[] buffer = new byte[TlsHeaderSize];
            stream.Read(buffer, 0, buffer.Length);
            if (buffer[0] == TlsHandshakeType)
            {
                byte[] helloType = new byte[1];
                stream.Read(helloType, 0, helloType.Length);
                if (helloType[0] == TlsClientHelloType)
                {
                    found = true;
                }
            }
            stream.Position = 0;
            return found;
        }
        /// <summary>
        /// Returns the text before the next CRLF, reading 4096-byte chunks as ASCII until one
        /// appears, and stores everything after the CRLF in remained for the next call. With
        /// remained empty and a chunk "GET / HTTP/1.1\r\nHost: a\r\n", it returns "GET / HTTP/1.1"
        /// and leaves "Host: a\r\n" in remained.
        /// </summary>
        private static string ReadLine(Stream stream, ref string remained)
        {
            string line = remained;
            byte[] buffer = new byte[BufferSize];
            int lineEnd = line.IndexOf(NewLine);
            while (lineEnd < 0)
            {
                int readed = stream.Read(buffer, 0, buffer.Length);
                // If the connection closes before a CRLF arrives, parsing ends with
                // EndOfStreamException.
                if (readed <= 0)
                    throw new EndOfStreamException("Connection closed before the line was complete.");
                string frame = Encoding.ASCII.GetString(buffer, 0, readed);
                line += frame;
                lineEnd = line.IndexOf(NewLine);
            }
            remained = line.Substring(lineEnd + NewLine.Length);
            return line.Substring(0, lineEnd);
        }

        /// <summary>
        /// Writes a response as HTTP text: status line, response headers, content headers, a blank
        /// line, then the body.
        /// </summary>
        private static void ProcessOutResponse(Stream stream, HttpResponseMessage response)
        {
            string tempData = string.Empty;
            // The reason phrase is the enum name, so a 404 with the default version becomes
            // "HTTP/1.1 404 NotFound".
            tempData = $"HTTP/{response.Version} {(int)response.StatusCode} {response.StatusCode}";
            WriteLine(stream, tempData);
            foreach (var header in response.Headers)
            {
                string value = string.Empty;
                // Several values of one header are joined with "; " and the final separator is
                // trimmed, so values a and b become "a; b".
                foreach (string val in header.Value)
                {
                    value += val + "; ";
                }
                if (!string.IsNullOrEmpty(value))
                    value = value.Substring(0, value.Length - 2);
                tempData = header.Key + ": " + value;
                WriteLine(stream, tempData);
            }
            if (response.Content != null)
            {
                foreach (var header in response.Content.Headers)
                {
                    string value = string.Empty;
                    foreach (string val in header.Value)
                    {
                        value += val + "; ";
                    }
                    if (!string.IsNullOrEmpty(value))
                        value = value.Substring(0, value.Length - 2);
                    tempData = header.Key + ": " + value;
                    WriteLine(stream, tempData);
                }
            }
            WriteLine(stream, string.Empty);
            if (response.Content != null)
            {
                // Waits for the asynchronous copy so the body is completely written before the
                // method returns.
                response.Content.CopyToAsync(stream).Wait();
            }
        }

        /// <summary>
        /// Builds an error response with the given status. Without a message it has only the status
        /// line and a blank line; with one, the message becomes a text/html body.
        /// </summary>
        private static void ProcessErrorResponse(Stream stream, HttpStatusCode status, string message = null)
        {
            using (MemoryStream outputStream = new MemoryStream())
            using (var response = new HttpResponseMessage(status))
            {
                if(message != null)
                {
                    // The message is followed by CRLFCRLF in the body. leaveOpen keeps
                    // outputStream readable after the writer is disposed, and disposing flushes
                    // the text into it.
                    using (var writer = new StreamWriter(outputStream, Encoding.ASCII, (message + HeaderEndKeyword).Length, leaveOpen: true))
                    {
                        writer.Write(message+ HeaderEndKeyword);
                    }
                    // Rewound so StreamContent sends the body from its first byte.
                    outputStream.Position = 0;
                    response.Content = new StreamContent(outputStream);
                    response.Content.Headers.Add("Content-Type", "text/html");
                    // Content-Length is the message's character count, which equals its byte count
                    // because the text is written as ASCII.
                    response.Content.Headers.Add("Content-Length", (message).Length.ToString());
                }
                ProcessOutResponse(stream, response);
            }           
        }
    }
}
