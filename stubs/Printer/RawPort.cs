// Stand-in printer: its raw port (TCP 9100 by default, the port the program discovers it with), taking print data and the firmware update command, on which it fetches the package the command names, restarts and reports the package's versions.
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Lextm.SharpSnmpLib;

namespace Stubs.Printer
{
    /// <summary>
    /// Each connection is read to its end (or to the PRESCRIBE EXIT; that ends a command). A
    /// firmware update over the network, <c>!R! KCFG "UPDT", "network", "mix", "server", "path",
    /// "file"; EXIT;</c>, makes the printer fetch http://server/path/file; the versions the fetched
    /// file names (its lines "VER_CTRL version" and "VER_ENGN version", as in a package's
    /// descriptor) are written a few seconds later, when the printer restarts (its uptime starts
    /// again), to the system and engine firmware objects. Anything else is print data, which is
    /// only counted.
    /// </summary>
    internal sealed class RawPort
    {
        private static readonly Regex Update = new Regex("KCFG\\s*\"UPDT\"\\s*,\\s*\"network\"\\s*,\\s*\"[^\"]*\"\\s*,\\s*\"([^\"]*)\"\\s*,\\s*\"([^\"]*)\"\\s*,\\s*\"([^\"]*)\"");
        private static readonly Dictionary<string, ObjectIdentifier> Versions = new Dictionary<string, ObjectIdentifier>
        {
            ["VER_CTRL"] = new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.1.1.1"),
            ["VER_ENGN"] = new ObjectIdentifier("1.3.6.1.4.1.1347.43.99.1.1.2"),
        };

        /// <summary>How long the printer takes to write a fetched firmware before it restarts.</summary>
        private static readonly TimeSpan WriteTime = TimeSpan.FromSeconds(5);

        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        private readonly PrinterMib _mib;

        public RawPort(PrinterMib mib)
        {
            _mib = mib;
        }

        /// <summary>Serves connections until the process ends; false when the port cannot be had.</summary>
        public bool Start(int port)
        {
            return Accept(port, "raw port", Take);
        }

        /// <summary>
        /// Listens on 127.0.0.1:port and hands each connection to <paramref name="serve"/> on a pool
        /// thread until the process ends; false (and says so) when the port cannot be had.
        /// </summary>
        internal static bool Accept(int port, string name, Action<TcpClient> serve)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.WriteLine($"{name} on 127.0.0.1:{port} not started: {e.Message}");
                return false;
            }

            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => serve(client));
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        private void Take(TcpClient client)
        {
            var data = new StringBuilder();
            using (client)
            {
                var stream = client.GetStream();
                var buffer = new byte[8192];
                int read;
                while (!data.ToString().Contains("EXIT;") && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    data.Append(Encoding.Latin1.GetString(buffer, 0, read));
                }
            }

            var command = Update.Match(data.ToString());
            if (!command.Success)
            {
                Console.WriteLine($"raw port: {data.Length} bytes of print data");
                return;
            }

            var path = command.Groups[2].Value.Trim('/');
            var url = $"http://{command.Groups[1].Value}/{(path.Length == 0 ? string.Empty : path + "/")}{command.Groups[3].Value}";
            string package;
            try
            {
                package = Http.GetStringAsync(url).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                Console.WriteLine($"firmware update: {url} not fetched: {e.Message}");
                return;
            }

            var versions = package.Split('\n').Select(line => line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries))
                .Where(words => words.Length == 2 && Versions.ContainsKey(words[0])).ToList();
            Console.WriteLine($"firmware update: fetched {url} ({package.Length} bytes): {string.Join(", ", versions.Select(words => words[0] + " " + words[1]))}");
            Thread.Sleep(WriteTime);
            foreach (var words in versions)
            {
                _mib.Set(new Variable(Versions[words[0]], new OctetString(words[1])));
            }

            _mib.Restart("firmware update");
        }
    }
}
