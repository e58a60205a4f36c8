/*
 * Runs one HTTPS server host behind a process-wide instance. Each StartServer call counts a
 * registration and builds a fresh self-signed certificate. If no listener exists yet, it also
 * creates the host and binds a TcpListener, either to the address derived from the target or to
 * the first non-loopback host address that accepts a bind, moving to higher ports on failure.
 * StopServer undoes one registration and tears down the host and listener only when the count
 * reaches zero. The path helpers read the binding parameters saved by the most recent start.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net.Sockets;
using System.IO;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpsServer;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common;
using HttpsServerBindingParams = VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer.HttpServerBindingParams;
using HttpsServerHost = VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpsServer.HttpsServer;

namespace Buffers
{
    class HttpsServerAgent : IHttpServerAgent, IServerAgent
    {
        readonly Lazy<ILogger<HttpsServerAgent>> _logServer = IoC.Instance().GetLazy<ILogger<HttpsServerAgent>>();

        /// <summary>
        /// Static count of StartServer calls not yet matched by StopServer; teardown waits until it
        /// drops to zero.
        /// </summary>
        private static uint _numServerRegistrations = 0;

        private HttpsServerHost _Httpserver;

        private HttpServerBindingParams _parameters;

        /// <summary>
        /// Number of consecutive ports StartAddress attempts before giving up.
        /// </summary>
        private static int _NSMaxTryPorts = 100;

        /// <summary>
        /// Static and public, so one listener is shared across the process; a non-null value makes
        /// later starts skip binding.
        /// </summary>
        public static TcpListener Listener;
        public static int Port;

        private static HttpsServerAgent _Instance = null;  //Singleton

        public static string RoutePrefix = "";

        public ILogger<HttpsServerAgent> GetLogger()
        {
            return _logServer.Value;
        }

        /// <summary>
        /// Creates the instance on first call and returns that same object afterwards.
        /// </summary>
        public static HttpsServerAgent GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new HttpsServerAgent();
            }
            return _Instance;
        }

        public static String BuildListenUrl()
        {
            return "https://+:" + Port + "/nwdl/" + RoutePrefix;
        }

        public void StartServer(IPAddress target)
        {
            _numServerRegistrations++;
            StartServerInternal(null, target);
        }

        public void StartServer(HttpServerBindingParams parameters, IPAddress target)
        {
            _numServerRegistrations++;
            StartServerInternal(parameters, target);
        }

        /// <summary>
        /// The certificate is rebuilt on every call, but it is only handed on when a new host is
        /// created below.
        /// </summary>
        private void StartServerInternal(HttpServerBindingParams parameters, IPAddress target)
        {
            X509Certificate serverCertificate = null;
            var hostName = Dns.GetHostName();
            var subjectAlternativeNames = new SubjectAlternativeNameBuilder();

            subjectAlternativeNames.AddIpAddress(IPAddress.Loopback);
            subjectAlternativeNames.AddIpAddress(IPAddress.IPv6Loopback);

            subjectAlternativeNames.AddDnsName("localhost");
            subjectAlternativeNames.AddDnsName(Environment.MachineName);

            // The subject is CN set to the DNS host name, while the alternative names cover
            // loopback addresses, localhost and the machine name.
            var x500names = new X500DistinguishedName("CN=" + hostName);

            using (RSA rsa = RSA.Create(2048))
            {
                var request = new CertificateRequest(x500names, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                request.CertificateExtensions.Add(
                    new X509KeyUsageExtension(X509KeyUsageFlags.DataEncipherment | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DigitalSignature, false));

                request.CertificateExtensions.Add(
                   new X509EnhancedKeyUsageExtension(
                       new OidCollection {
                            new Oid("1.3.6.1.5.5.7.3.1") }  // Server Authentication
                       , false));

                request.CertificateExtensions.Add(subjectAlternativeNames.Build());

                // Validity runs from one day before now to one year ahead.
                var certificate = request.CreateSelfSigned(
                        DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
                certificate.FriendlyName = hostName;
                // Round-trips through a PFX with an empty password so the certificate handed to
                // the host carries its private key, loaded Exportable and PersistKeySet, after the
                // rsa object is disposed.
                serverCertificate = new X509Certificate2(
                            certificate.Export(X509ContentType.Pfx, string.Empty), string.Empty,
                            X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }

            // A null argument falls back to default binding parameters, which are kept for the
            // repository path helpers.
            if (parameters == null)
            {
                parameters = new HttpServerBindingParams();
            }
            _parameters = parameters;

            // When a listener already exists, this call only adds a registration and replaces the
            // saved parameters.
            if (Listener == null)
            {
                _Httpserver = new HttpsServerHost(parameters, serverCertificate);
                _Httpserver.isHTTP = false;
                Port = _parameters.Port;


                // A non-null address from the target is the only one tried; the host-address scan
                // below is skipped.
                IPAddress address = _Httpserver.IPAddressFromRouteTarget(target);

                if (address != null)
                {
                    StartAddress(address, Port);
                    return;
                }

                // Fallback: walks the host's own addresses, skipping loopback by text, and stops
                // at the first one where some port binds.
                foreach (var ip in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (ip == null)
                    { continue; }
                    if (ip.ToString().Equals("::1") || ip.ToString().Equals("127.0.0.1"))
                    {
                        continue;
                    }
                    if (StartAddress(ip, Port))
                        break;
                }
            }
            return;
        }

        private bool StartAddress(IPAddress address, int startPort)
        {
            // Tries startPort, startPort+1, and so on; with 100 tries and start 8443 the last port
            // tried is 8542. tryPort is advanced right after the listener is built, so both log
            // lines print the next port.
            int retries = 0;
            int tryPort = startPort;
            while (retries++ < _NSMaxTryPorts)
            {
                try
                {
                    Listener = new TcpListener(address, tryPort++);
                    Listener.Start();
                    // Accepting continues in the host's callback, which receives this listener as
                    // state.
                    Listener.BeginAcceptTcpClient(new AsyncCallback(_Httpserver.DoAcceptTcpClientCallback), Listener);
                    LogPrint("Listening at: " + address.ToString() + ":" + (tryPort).ToString());
                    return true;
                }
                catch (Exception e)
                {
                    // Any bind or start failure is logged and the loop moves to the next port.
                    LogPrint("Exception in HttpsServerAgent trying to start server in port: " + (tryPort).ToString() + ". " + e.Message);
                }
            }
            return false;
        }

        private void LogPrint(string message)
        {
            GetLogger().LogInformation(message);
        }

        public void StopServer()
        {
            // The count never goes below zero, so extra stops still reach the teardown branch.
            if (_numServerRegistrations > 0)
            {
                _numServerRegistrations--;
            }

            if (_numServerRegistrations <= 0)
            {
                if (_Httpserver != null)
                {
                    _Httpserver.Finish();
                }
                _Httpserver = null;

                if (Listener != null)
                {
                    Listener.Stop();
                    Listener = null;
                }

                LogPrint("HttpsServerAgent stopped and shutdown.");
            }
        }

        public bool PingServer()
        {

            if (_Httpserver == null)
            {
                return false;
            }
            return _Httpserver.PingServer();
        }
        public string GetServerUrl()
        {
            if (Listener == null)
            {
                return null;
            }

            String serverURL;
            // Reads the endpoint actually bound, so a port moved by StartAddress retries is
            // reported correctly.
            var address = IPAddress.Parse(
                (Listener.LocalEndpoint as IPEndPoint).Address.ToString());
            serverURL = address.ToString();
            // IPv6 link-local addresses carry a scope id after '%'. It is stripped and IPv6 hosts
            // are bracketed so the result is host:port, e.g. fe80::1%3 on port 8443 gives
            // [fe80::1]:8443.
            if (serverURL.Contains("%"))
            {
                serverURL = serverURL.Substring(0, serverURL.LastIndexOf("%"));
            }

            if (address.AddressFamily == AddressFamily.InterNetworkV6)
            {
                serverURL = "[" + serverURL + "]";
            }

            serverURL = serverURL + ":" + (Listener.LocalEndpoint as IPEndPoint).Port.ToString();
            return serverURL;
        }

        /// <summary>
        /// Returns the first IPv4 address of the host entry, or null when there is none.
        /// </summary>
        public string GetLocalIpAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a plain-HTTP GET with a 5 second limit. Only a 403 Forbidden reply counts as
        /// reachable. Any other status, a timeout or a connection failure returns false.
        /// </summary>
        public bool IsServerReachable(HttpsServerBindingParams parameters)
        {
            using (var client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromSeconds(5);

                try
                {
                    var returnValue = client.GetAsync($"http://{parameters.Address}:{parameters.Port}/").GetAwaiter().GetResult();
                    if (returnValue.StatusCode == HttpStatusCode.Forbidden)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Reads _parameters, so a StartServer call must come first. A null RepositoryPath falls
        /// back to a fixed folder under the common application data directory.
        /// </summary>
        public string GetServerRepositoryPath()
        {
            if (_parameters.RepositoryPath != null)
            {
                LogPrint("GetRepositoryPath: from parameters: " + _parameters.RepositoryPath);
                return _parameters.RepositoryPath;
            }
            else
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"GARVEZO\firmwares");
            }
        }

        /// <summary>
        /// Turns a file under the repository into its folder relative to the repository, using
        /// forward slashes. With repository C:\repo, C:\repo\a\b\fw.bin gives /a/b, and
        /// C:\repo\fw.bin gives an empty string.
        /// </summary>
        public string GetServerFilePath(String file)
        {
            string retVal;
            string path = GetServerRepositoryPath();
            if (path != null)
            {
                if (file.StartsWith(path))
                {
                    retVal = file.Substring(path.Length);
                    // Drops the file name; with no backslash left, Math.Max keeps the length at
                    // zero.
                    retVal = retVal.Substring(0, Math.Max(0, retVal.LastIndexOf("\\")));
                    retVal = retVal.Replace(@"\", @"/");
                    return retVal;
                }
            }
            // Files outside the repository path also yield an empty string.
            return string.Empty;
        }
    }
}
