// Stand-in for the DORDALIX cloud fleet server: the routes its clients call (sign-in, agents, devices and their data), on 127.0.0.1, keeping what it receives.
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Stubs.DordalixCloud
{
    /// <summary>
    /// Usage: <c>dotnet run --project stubs/DordalixCloud -- [port] [folder]</c> (defaults 18080 and
    /// ./received). Signs in any client that names itself and shows a credential (it knows no
    /// accounts) and answers other calls only with a token it issued. Keeps agents and devices in
    /// memory (one posted with the mode delete is forgotten), answers them back, and writes every body it receives to the folder
    /// (<c>NNNN-METHOD-path.xml</c>). Holds no packages and no reserved tasks.
    /// </summary>
    public static class Program
    {
        private static readonly object Sync = new object();
        private static readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();
        private static readonly Dictionary<string, XElement> Agents = new Dictionary<string, XElement>();
        private static readonly Dictionary<string, (XElement Device, string Client)> Devices = new Dictionary<string, (XElement, string)>();
        private static string folder;
        private static int received;

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            folder = Path.GetFullPath(args.Length > 1 ? args[1] : "received");
            Directory.CreateDirectory(folder);
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Stand-in cloud on http://127.0.0.1:{port}/, keeping bodies in {folder} (Ctrl+C stops)");
            while (listener.IsListening)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Reply(context, 500, null);
                    Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery}: {e.Message}");
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            var mode = request.QueryString["mode"];
            XElement body = null;
            if (request.HasEntityBody)
            {
                var text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                Keep(request.HttpMethod, path, text);
                body = XElement.Parse(text);
            }

            lock (Sync)
            {
                if (path == "/api/auth/token" && request.HttpMethod == "POST")
                {
                    Reply(context, SignIn(body, out var answer), answer);
                    return;
                }

                var client = Client(request.Headers["Authorization"]);
                if (client == null)
                {
                    Reply(context, 401, null);
                    return;
                }

                Reply(context, Route(request.HttpMethod, path, mode, body, client, out var reply), reply);
            }
        }

        private static int Route(string method, string path, string mode, XElement body, string client, out XElement reply)
        {
            reply = null;
            Match m;
            if (method == "POST" && (path == "/api/agents" || path == "/api/devices"))
            {
                var isAgent = path == "/api/agents";
                var item = body?.Element(isAgent ? "agent" : "device");
                var id = item?.Element(isAgent ? "agent_id" : "device_id")?.Value;
                if (string.IsNullOrEmpty(id))
                    return 400;
                var known = isAgent ? Agents.ContainsKey(id) : Devices.ContainsKey(id);
                if (mode == "update-only" && !known)
                    return 404;
                if (mode == "delete")
                    return (isAgent ? Agents.Remove(id) : Devices.Remove(id)) ? 200 : 404;
                if (isAgent)
                {
                    // The fleet puts a new agent in a group, named after the account that registered it.
                    if (item.Element("agent_configuration")?.Element("group_information") == null)
                        item.Add(new XElement("agent_configuration", new XElement("group_information", new XElement("group_name", client))));
                    Agents[id] = item;
                    return 200;
                }

                Devices[id] = (item, client);
                // A posted device is answered 200 OK, new or known (the server's client, 085's
                // DORDALIXClient, takes no other code for a posted device), with its own tokens.
                reply = new XElement("response", new XElement("access-token", Issue(client)), new XElement("refresh-token", Guid.NewGuid().ToString("N")));
                return 200;
            }

            if (method == "POST" && (path == "/api/agents/config-update" || path == "/api/devices/config-update"))
                return 200;
            if (method == "POST" && (m = Regex.Match(path, "^/api/devices/([^/]+)/(alerts|consumable|counters)$")).Success)
                return Devices.ContainsKey(Uri.UnescapeDataString(m.Groups[1].Value)) ? 200 : 404;
            if (method != "GET")
                return 404;
            if ((m = Regex.Match(path, "^/api/agents/([^/]+)/devices$")).Success)
            {
                var agent = Uri.UnescapeDataString(m.Groups[1].Value);
                reply = new XElement("ArrayOfDeviceListEntry", Devices.Values.Where(d => d.Client == agent)
                    .Select(d => new XElement("DeviceListEntry", d.Device.Elements())));
                return 200;
            }

            if ((m = Regex.Match(path, "^/api/(agents|devices)/([^/]+)$")).Success)
            {
                var id = Uri.UnescapeDataString(m.Groups[2].Value);
                var item = m.Groups[1].Value == "agents" ? Agents.GetValueOrDefault(id) : Devices.GetValueOrDefault(id).Device;
                reply = item == null ? null : new XElement("response", item);
                return item == null ? 404 : 200;
            }

            if (path == "/api/packages")
            {
                reply = new XElement("response", new XElement("package-list"));
                return 200;
            }

            if (path == "/api/reserved-tasks")
            {
                reply = new XElement("ReservedTaskResponse", new XElement("ReservedTasks"));
                return 200;
            }

            return 404;
        }

        /// <summary>
        /// Both clients' token requests: the gateway's (element names as its model's properties)
        /// and the server's (hyphenated names).
        /// </summary>
        private static int SignIn(XElement body, out XElement answer)
        {
            answer = null;
            string Value(params string[] names) => names.Select(n => body?.Element(n)?.Value).FirstOrDefault(v => !string.IsNullOrEmpty(v));
            var client = Value("ClientId", "client-id");
            var credential = Value("Password", "password", "Code", "code", "RefreshToken", "refresh-token");
            if (client == null || credential == null)
                return 401;
            answer = new XElement("response", new XElement("access-token", Issue(client)), new XElement("access-token-expiry", 3600),
                new XElement("refresh-token", Guid.NewGuid().ToString("N")));
            return 200;
        }

        private static string Issue(string client)
        {
            var token = Guid.NewGuid().ToString("N");
            Tokens[token] = client;
            return token;
        }

        /// <summary>
        /// The client of the token in the clients' header: <c>VelvirelAuth access-token="...", client-id="..."</c>.
        /// </summary>
        private static string Client(string authorization)
        {
            var token = Regex.Match(authorization ?? string.Empty, "access-token=\"([^\"]*)\"").Groups[1].Value;
            return Tokens.GetValueOrDefault(token);
        }

        private static void Keep(string method, string path, string text)
        {
            var number = Interlocked.Increment(ref received);
            var name = $"{number:0000}-{method}-{path.Trim('/').Replace('/', '-')}.xml";
            File.WriteAllText(Path.Combine(folder, name), text);
            Console.WriteLine($"kept {name}");
        }

        private static void Reply(HttpListenerContext context, int status, XElement body)
        {
            Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery}: {status}");
            context.Response.StatusCode = status;
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(body.ToString());
                context.Response.ContentType = "application/xml";
                context.Response.OutputStream.Write(bytes);
            }

            context.Response.Close();
        }
    }
}
