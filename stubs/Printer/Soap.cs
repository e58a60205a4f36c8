// Stand-in printer: its SOAP side, the device's web services on 127.0.0.1 (port 9090, as the device controller calls it): SOAP 1.2 over HTTP, one table of operations per service and operation name.
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// A small SOAP 1.2 server. A request is posted to /ws/km-wsdl/&lt;service&gt;; its body holds
    /// one element, named after the operation, in the service's namespace, and its header may hold
    /// the user_token of a signed-in session. Each operation in <see cref="Operations"/> (key:
    /// "&lt;service&gt;/&lt;operation&gt;") answers the child elements of its
    /// &lt;operation&gt;Response, which is written in the same namespace; an unknown operation gets
    /// a SOAP fault. Another operation is one more line in the table.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private static readonly XNamespace Envelope = "http://www.w3.org/2003/05/soap-envelope";
        private const string ServicePath = "/ws/km-wsdl/";

        private readonly PrinterMib _mib;
        private readonly HashSet<string> _sessions = new HashSet<string>();
        // The settings entries the device holds at its start: remote maintenance off.
        private readonly Dictionary<string, XElement> _settings = new Dictionary<string, XElement>
        {
            ["remote_maintenance_setting"] = new XElement("remote_maintenance_setting", new XElement("remote_maintenance_mode", "off")),
        };
        private readonly Dictionary<string, Func<XElement, string, IEnumerable<XElement>>> Operations;

        public SoapServer(PrinterMib mib)
        {
            _mib = mib;
            Operations = new Dictionary<string, Func<XElement, string, IEnumerable<XElement>>>
            {
                // Sign-in: the device asks for no authentication and takes any password (it cannot
                // read the program's password transform); a session lasts until logout or restart.
                ["security/authentication_authorization/get_authentication_status"] = (request, token) =>
                    Answer(request, ("result", "OK"), ("authentication_method", "OFF")),
                ["security/authentication_authorization/login_system"] = (request, token) => Login(request),
                ["security/authentication_authorization/logout_system"] = (request, token) =>
                    Answer(request, ("result", Forget(token) ? "OK" : "INVALID_TOKEN_ERROR")),
                // Device control: a restart needs a session.
                ["information/device_control/restart_device"] = (request, token) => Restart(request, token, "restart_device"),
                ["information/device_control/restart_network"] = (request, token) => Restart(request, token, "restart_network"),
                // Device settings: each setting entry (a child of information) is kept as it was last set.
                ["setting/device_setting/get_system_setting"] = (request, token) => GetSetting(request),
                ["setting/device_setting/set_system_setting"] = (request, token) => SetSetting(request),
            };
            AddCertificateOperations();
            AddOptionKitOperations();
            AddMediaProfileOperations();
            AddMediaCatalogOperations();
            AddCloudAccessOperations();
            AddAddressBookOperations();
            AddAddressBookDeleteOperations();
            AddNetworkSettingOperations();
            AddCertificateRevocationOperations();
            AddCertificateAreaOperations();
            AddMessageBoardOperations();
            AddUserOperations();
            AddMaintenanceOperations();
            AddDocumentBoxOperations();
            AddAccountOperations();
        }

        /// <summary>Serves requests until the process ends; false when the port cannot be had.</summary>
        public bool Start(int port) => Listen(port, "SOAP", Serve);

        /// <summary>
        /// Listens for HTTP on 127.0.0.1 at this port and hands each request to serve on a pool
        /// thread until the process ends; false (and a line naming what) when the port cannot be had.
        /// </summary>
        internal static bool Listen(int port, string what, Action<HttpListenerContext> serve)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            try
            {
                listener.Start();
            }
            catch (HttpListenerException e)
            {
                Console.WriteLine($"{what} on 127.0.0.1:{port} not started: {e.Message}");
                return false;
            }

            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => serve(context));
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        private void Serve(HttpListenerContext context)
        {
            XElement response;
            try
            {
                var request = XDocument.Load(context.Request.InputStream).Root;
                var call = request.Element(Envelope + "Body").Elements().First();
                var token = request.Element(Envelope + "Header")?.Elements().FirstOrDefault(e => e.Name.LocalName == "user_token")?.Value;
                var service = context.Request.Url.AbsolutePath.StartsWith(ServicePath) ? context.Request.Url.AbsolutePath.Substring(ServicePath.Length).TrimEnd('/') : string.Empty;
                Console.WriteLine($"SOAP {service}/{call.Name.LocalName}");
                response = Operations.TryGetValue(service + "/" + call.Name.LocalName, out var operation)
                    ? new XElement(call.Name.Namespace + (call.Name.LocalName + "Response"), operation(call, token))
                    : Fault("Receiver", $"no operation {call.Name.LocalName} in {service}");
            }
            catch (Exception e)
            {
                response = Fault("Sender", e.Message);
            }

            var envelope = new XElement(Envelope + "Envelope", new XAttribute(XNamespace.Xmlns + "env", Envelope), new XElement(Envelope + "Body", response));
            if (response.Name.Namespace != Envelope)
            {
                // The service's namespace is declared on the envelope under a prefix, as devices write it.
                envelope.Add(new XAttribute(XNamespace.Xmlns + "ns1", response.Name.NamespaceName));
            }

            var body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = response.Name == Envelope + "Fault" ? 500 : 200;
            context.Response.ContentType = "application/soap+xml; charset=utf-8";
            // The listener drops a kept-alive connection after a few idle seconds, so each answer says
            // it closes its connection (Connection: close), and the client opens a new one for its next call.
            context.Response.KeepAlive = false;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private IEnumerable<XElement> Login(XElement request)
        {
            var user = request.Elements().FirstOrDefault(e => e.Name.LocalName == "userid")?.Value;
            if (string.IsNullOrEmpty(user))
            {
                return Answer(request, ("result", "INVALID_USERID_ERROR"));
            }

            var token = Guid.NewGuid().ToString("N");
            lock (_sessions)
            {
                _sessions.Add(token);
            }

            var ns = request.Name.Namespace;
            return new[] { new XElement(ns + "usertoken", new XElement(ns + "encode", "HEX"), new XElement(ns + "token", token)), new XElement(ns + "result", "OK") };
        }

        private IEnumerable<XElement> Restart(XElement request, string token, string operation)
        {
            if (!Signed(token))
            {
                return Answer(request, ("result", "ACCESS_ERROR"));
            }

            if (operation == "restart_device")
            {
                lock (_sessions)
                {
                    _sessions.Clear();
                }

                _mib.Restart("SOAP " + operation);
            }
            else
            {
                _mib.RestartNetwork("SOAP " + operation);
            }

            return Answer(request, ("result", "NORMAL"));
        }

        private IEnumerable<XElement> GetSetting(XElement request)
        {
            var ns = request.Name.Namespace;
            lock (_settings)
            {
                return _settings.TryGetValue(Child(request, "type") ?? string.Empty, out var entry)
                    ? new[] { new XElement(ns + "result", "normal"), new XElement(ns + "information", Qualify(entry, ns)) }
                    : Answer(request, ("result", "non_support"));
            }
        }

        private IEnumerable<XElement> SetSetting(XElement request)
        {
            var entries = request.Elements().FirstOrDefault(e => e.Name.LocalName == "information")?.Elements().ToList() ?? new List<XElement>();
            lock (_settings)
            {
                entries.ForEach(entry => _settings[entry.Name.LocalName] = new XElement(entry));
            }

            Console.WriteLine($"set {string.Join(", ", entries.Select(e => e.ToString(SaveOptions.DisableFormatting)))}");
            return Answer(request, ("result", entries.Count > 0 ? "normal" : "invalid_type"));
        }

        private static XElement Qualify(XElement element, XNamespace ns)
        {
            return new XElement(ns + element.Name.LocalName, element.HasElements ? element.Elements().Select(e => Qualify(e, ns)) : (object)element.Value);
        }

        private bool Signed(string token)
        {
            lock (_sessions)
            {
                return token != null && _sessions.Contains(token);
            }
        }

        private bool Forget(string token)
        {
            lock (_sessions)
            {
                return token != null && _sessions.Remove(token);
            }
        }

        private static IEnumerable<XElement> Answer(XElement request, params (string Name, string Value)[] values)
        {
            return values.Select(v => new XElement(request.Name.Namespace + v.Name, v.Value));
        }

        private static XElement Fault(string code, string reason)
        {
            return new XElement(Envelope + "Fault",
                new XElement(Envelope + "Code", new XElement(Envelope + "Value", "env:" + code)),
                new XElement(Envelope + "Reason", new XElement(Envelope + "Text", reason)));
        }
    }
}
