using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System.IO;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using HttpsServerBindingParams = VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer.HttpServerBindingParams;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpsServer
{
    /// <summary>
    /// https server agent
    /// </summary>
    class HttpsServerAgent : IHttpServerAgent, IServerAgent
    {
        /// <summary>
        /// Lazy logger
        /// </summary>
        private readonly Lazy<ILogger<HttpsServerAgent>> lazyLogger = IoC.Instance().GetLazy<ILogger<HttpsServerAgent>>();
        /// <summary>
        /// Gets the http service logger
        /// </summary>
        public ILogger<HttpsServerAgent> log
        {
            get
            {
                return this.lazyLogger.Value;
            }
        }

        static int startCounter = 0;
        static int MaxPortsCount = 100;

        /// <summary>
        /// Server reference
        /// </summary>
        HttpsServer server;
        /// <summary>
        /// http params
        /// </summary>
        HttpServerBindingParams _parameters;
        /// <summary>
        /// Root url
        /// </summary>
        public static string _rootUrl = "";
        /// <summary>
        /// Listener reference
        /// </summary>
        public static TcpListener _listener;

        /// <summary>
        /// http port number
        /// </summary>
        public static int _port;

        /// <summary>
        /// Gets the Instance
        /// </summary>
        public static HttpsServerAgent Instance
        {
            get
            {
                if (instance == null)
                    instance = new HttpsServerAgent();

                return instance;
            }
        }

        /// <summary>
        /// instance holder
        /// </summary>
        static HttpsServerAgent instance = null;

        /// <summary>
        /// Gets the url used to bin the server
        /// Cannot use localhost as this string is used to bind an address to the server and only registered 
        /// names of this machine can be used here
        /// </summary>
        public static string PrefixUrl
        {
            get { return string.Format("https://+:{0}/nwdl/{1}", _port, _rootUrl); }
        }


        /// <summary>
        /// Starts the file transfer server
        /// </summary>
        /// <param name="target">Target ip address (device ip address)</param>
        public void StartServer(IPAddress target)
        {
            // Each start must be matched by one StopServer call, because the server only shuts
            // down once startCounter drops back to zero.
            startCounter++;
            InitAndStart(null, target);
        }

        /// <summary>
        /// Starts the file transfer server
        /// </summary>
        /// <param name="parameters">Http server parameters</param>
        /// <param name="target">Target ip address</param>
        public void StartServer(HttpServerBindingParams parameters, IPAddress target)
        {
            startCounter++;
            InitAndStart(parameters, target);
        }

        /// <summary>
        /// Init and start listener
        /// </summary>
        private void InitAndStart(HttpServerBindingParams parameters, IPAddress target)
        {
            X509Certificate firstcert = null;
            var CommonName = Dns.GetHostName();

            var san = new SubjectAlternativeNameBuilder();
            san.AddIpAddress(IPAddress.Loopback);
            san.AddIpAddress(IPAddress.IPv6Loopback);
            san.AddDnsName("localhost");
            san.AddDnsName(System.Environment.MachineName);

            var distinguishedName = new X500DistinguishedName($"CN={CommonName}");
            using (RSA rsa = RSA.Create(2048))
            {
                // The certificate is marked for server authentication and lists loopback,
                // localhost and the machine name as alternative names.
                var request = new CertificateRequest(distinguishedName, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                {
                    CertificateExtensions =
                {
                    new X509KeyUsageExtension(X509KeyUsageFlags.DataEncipherment | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DigitalSignature, false),
                    new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false),
                    san.Build()
                }
                };
                // Validity starts one day back so a device whose clock runs somewhat behind still
                // accepts the certificate; it expires one year after creation.
                var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
                certificate.FriendlyName = CommonName;

                // The PFX round trip with PersistKeySet yields a certificate loaded with its own
                // stored private key, separate from the RSA instance disposed when this block
                // ends.
                firstcert = new X509Certificate2(certificate.Export(X509ContentType.Pfx, string.Empty), string.Empty, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }

            if (parameters == null) parameters = new HttpServerBindingParams();
            _parameters = parameters;

            // A server is built only when no listener exists; a repeated start while running only
            // raises startCounter, and the certificate made above goes unused.
            if (_listener == null)
            {
                server = new HttpsServer(parameters, firstcert);
                server.shutdown = false;
                // _port keeps the requested port; the port really bound is read from _listener in
                // GetServerUrl.
                _port = _parameters.Port;
                IPAddress targetIp = server.GetBestServerIPAddress(target);
                if (targetIp != null)
                {
                    TryStartListener(targetIp, _port);
                }
                else
                {
                    foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                    {
                        // Loopback addresses are skipped because a device on the network cannot
                        // reach them.
                        if (ip != null && !ip.ToString().Equals("::1") && !ip.ToString().Equals("127.0.0.1"))
                        {
                            // Stops at the first host address where a listener starts.
                            if (TryStartListener(ip, _port)) break;
                        }
                    }
                }
            }
        }

        private bool TryStartListener(IPAddress ip, int port)
        {
            int countPorts = 0;
            int myPort = port;
            bool success = false;
            // Tries up to MaxPortsCount consecutive ports starting at the requested one, e.g. 8443
            // busy leads to 8444 and onward up to 8542; the first port that starts and begins
            // accepting ends the loop.
            while (countPorts++ < MaxPortsCount)
            {
                try
                {
                    _listener = new TcpListener(ip, myPort++);
                    _listener.Start();
                    _listener.BeginAcceptTcpClient(server.Run, _listener);
                    // myPort was already post-incremented in the constructor call, so the port
                    // actually bound is myPort - 1.
                    Log("Listening at: " + ip.ToString() + ":" + (myPort - 1).ToString());
                    success = true;
                }
                catch (Exception ex)
                {
                    success = false;
                    Log("Exception in HttpsServerAgent trying to start server in port: " + (myPort - 1).ToString() + ". " + ex.Message);
                    continue;
                }
                break;
            }

            return success;
        }

        private void Log(string message)
        {
            log.LogInformation(message);
        }

        /// <summary>
        /// Stops the file transfer server
        /// </summary>
        public void StopServer()
        {
            // The counter never goes below zero, so extra stops are harmless.
            if (startCounter > 0) startCounter--;
            if (startCounter <= 0)
            {
                if (server != null) server.Shutdown();
                server = null;
                if (_listener != null)
                {
                    _listener.Stop();
                    _listener = null;
                }

                Log("HttpsServerAgent stopped and shutdown.");
            }
        }

        /// <summary>
        /// Ping the server
        /// </summary>
        /// <returns>True if server online</returns>
        public bool PingServer()
        {
            if (server == null) return false;
            return server.Ping();
        }

        /// <summary>
        /// Gets the server url
        /// </summary>
        /// <returns>Server address</returns>
        public string GetServerUrl()
        {
            // The service is kind enough to fill in the ipaddress we pass to TcpListener constructor if you use 0.0.0.0 with anything
            // "The IP address with which to listen for incoming connection attempts. To bind to all available network interfaces, specify 0.0.0.0."
            // https://docs.microsoft.com/en-us/dotnet/api/system.net.sockets.tcplistener.-ctor?view=netframework-4.7.2
            if (_listener == null) return null;
            string ip = IPAddress.Parse(((System.Net.IPEndPoint)_listener.LocalEndpoint).Address.ToString()).ToString();
            // if it's a Scoped IPV6, the ip adress will appear with the interface index appended to it, use this code
            // to remove the index from it. 
            if (ip.Contains("%"))
            {
                ip = ip.Substring(0, ip.LastIndexOf("%"));
            }
            // The port comes from the bound endpoint, so it reflects any port chosen during the
            // search.
            if (((System.Net.IPEndPoint)_listener.LocalEndpoint).AddressFamily == AddressFamily.InterNetworkV6)
            {
                ip = "[" + ip + "]";
            }
            ip = ip + ":" + ((System.Net.IPEndPoint)_listener.LocalEndpoint).Port.ToString();
            return ip;
        }

        /// <summary>
        /// Gets the server ip address
        /// </summary>
        /// <returns>Server IP address</returns> 
        public string GetServerIPAdress()
        {
            // Returns the first IPv4 entry of this host, or null when the host has none.
            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }

            return null;
        }

        /// <summary>
        /// Gets server access
        /// </summary>
        /// <param name="parameters">Http parameters</param>
        /// <returns>True if can reach server</returns>
        public bool CanAccess(HttpsServerBindingParams parameters)
        {
            System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
            client.Timeout = TimeSpan.FromSeconds(5);
            using (client)
            {
                try
                {
                    // Only a 403 answer counts as reachable; any other status, a timeout after 5
                    // seconds or any exception gives false.
                    var httpresult = client.GetAsync("http://" + parameters.Address + ":" + parameters.Port.ToString() + "/").GetAwaiter().GetResult();
                    if (httpresult.StatusCode == HttpStatusCode.Forbidden)
                        return true;
                }
                catch (Exception)
                {
                }
            }

            return false;
        }


        /// <summary>
        /// Gets the Repository path
        /// </summary>
        /// <returns>Repository path</returns>
        public string GetServerRepositoryPath()
        {
            if (_parameters.RepositoryPath != null)
            {
                Log("GetRepositoryPath: from parameters: " + _parameters.RepositoryPath);
                return _parameters.RepositoryPath;
            }

            // Used when the parameters give no repository path: a fixed folder under the common
            // application data directory.
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"GARVEZO\firmwares");
        }

        /// <summary>
        /// Gets the server http path
        /// </summary>
        /// <param name="file">File path</param>
        /// <returns>Http path</returns>
        public string GetServerFilePath(string file)
        {
            string prefixUrl = GetServerRepositoryPath();
            // Returns only the directory part relative to the repository, with forward slashes.
            // For repository "C:\ProgramData\GARVEZO\firmwares" and file
            // "C:\ProgramData\GARVEZO\firmwares\ab\v2\fw.bin", the relative part "\ab\v2\fw.bin"
            // becomes "/ab/v2"; a file placed directly in the repository gives "".
            if (prefixUrl != null && file.StartsWith(prefixUrl))
            {
                string relative = file.Substring(prefixUrl.Length);

                // remove file name
                relative = relative.Substring(0, Math.Max(0, relative.LastIndexOf(@"\")));

                return relative.Replace(@"\", "/");
            }

            // Files outside the repository get an empty path.
            return string.Empty;
        }
    }
}
