// Stand-in printer: its IPP receiver over HTTPS (port 443, /printers/lp1), where the program sends HyPAS application packages, activations and removals as print jobs; it keeps them in the application table.
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Lextm.SharpSnmpLib;

namespace Stubs.Printer
{
    /// <summary>
    /// IPP (RFC 8010) over HTTPS with a certificate made at its start; it takes Print-Job requests
    /// posted to /printers/lp1. The document is the program's HyPAS data: a payload after the 20
    /// bytes the program puts ahead of it (041's DeviceHelper; the framing is not read). The payload
    /// ",,,\r\n&lt;serial&gt;,&lt;application&gt;,&lt;key&gt;,\r\n" activates an installed application
    /// when the serial is the printer's (with a key: activated, without: trial);
    /// "\"&lt;application&gt;\"" removes it; anything else is a package, whose header (as 041's
    /// PackageHelper reads it) names the application: it is installed over the row of the same
    /// application or in the first free row. The application table is the placeholder objects
    /// 1.3.6.1.4.1.1347.43.99.8.1-4 (ID, name, version, state 0 not activated, 1 activated, 2 trial)
    /// of printer.json, one row per slot; an empty ID is a free slot.
    /// </summary>
    internal sealed class IppReceiver
    {
        private const string PrinterPath = "/printers/lp1";
        private const int FramingLength = 20;
        private const string ApplicationTable = "1.3.6.1.4.1.1347.43.99.8";
        private static readonly ObjectIdentifier SerialNumber = new ObjectIdentifier("1.3.6.1.2.1.43.5.1.1.17.1");

        private readonly PrinterMib _mib;
        private readonly object _lock = new object();
        private X509Certificate2 _certificate;

        public IppReceiver(PrinterMib mib)
        {
            _mib = mib;
        }

        /// <summary>Serves requests until the process ends; false when the port cannot be had.</summary>
        public bool Start(int port)
        {
            using (var key = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
                _certificate = X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
            }

            return RawPort.Accept(port, "IPP", Serve);
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (var stream = new SslStream(client.GetStream()))
                {
                    stream.AuthenticateAsServer(_certificate);
                    var head = ReadHead(stream);
                    var lines = head.Split("\r\n");
                    var requestLine = lines[0].Split(' ');
                    var length = lines.Skip(1).Select(l => l.Split(':', 2)).Where(h => h.Length == 2 && h[0].Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase)).Select(h => int.Parse(h[1].Trim())).FirstOrDefault(-1);
                    if (requestLine[0] != "POST" || requestLine[1] != PrinterPath)
                    {
                        Reply(stream, "404 Not Found", Array.Empty<byte>());
                        return;
                    }

                    if (length < 0)
                    {
                        Reply(stream, "411 Length Required", Array.Empty<byte>());
                        return;
                    }

                    var body = new byte[length];
                    stream.ReadExactly(body);
                    Reply(stream, "200 OK", Answer(body));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine($"IPP: dropped: {e.Message}");
            }
        }

        /// <summary>The IPP answer: the request's version and id, the status, the charset and language.</summary>
        private byte[] Answer(byte[] request)
        {
            var status = Receive(request);
            var answer = new MemoryStream();
            answer.Write(request, 0, 2);
            answer.WriteByte((byte)(status >> 8));
            answer.WriteByte((byte)status);
            answer.Write(request, 4, 4);
            answer.WriteByte(0x01);
            Attribute(answer, 0x47, "attributes-charset", "utf-8");
            Attribute(answer, 0x48, "attributes-natural-language", "en-us");
            answer.WriteByte(0x03);
            return answer.ToArray();
        }

        /// <summary>
        /// Takes a Print-Job's document into the application table: 0 (successful-ok), 0x0400
        /// (bad request), 0x0404 (not possible: wrong serial, unknown application, table full) or
        /// 0x040A (document format not supported).
        /// </summary>
        private int Receive(byte[] request)
        {
            if (request.Length < 9 || request[2] != 0 || request[3] != 0x02)
            {
                return 0x0400;
            }

            // Group tags (below 0x10) and attributes (tag, name length, name, value length, value)
            // up to the end-of-attributes tag; the document follows it.
            var position = 8;
            while (position < request.Length && request[position] != 0x03)
            {
                if (request[position] < 0x10)
                {
                    position++;
                    continue;
                }

                var value = position + 3 + ((request[position + 1] << 8) | request[position + 2]);
                position = value + 2 + ((request[value] << 8) | request[value + 1]);
            }

            var payload = request.Skip(position + 1 + FramingLength).ToArray();
            var text = Encoding.UTF8.GetString(payload);
            lock (_lock)
            {
                if (text.StartsWith(",,,\r\n"))
                {
                    var fields = text.Substring(5).Split("\r\n")[0].Split(',');
                    var row = fields.Length > 2 && fields[0] == _mib.Get(SerialNumber)?.ToString() ? Row(fields[1]) : 0;
                    return row > 0 ? Keep(row, null, null, null, fields[2].Length > 0 ? 1 : 2, "activated") : 0x0404;
                }

                if (text.StartsWith("\""))
                {
                    var row = Row(text.Substring(1).Split('"')[0]);
                    return row > 0 ? Keep(row, string.Empty, string.Empty, string.Empty, 0, "removed") : 0x0404;
                }

                var package = Package(payload);
                if (package == null)
                {
                    return 0x040A;
                }

                var slot = Row(package.Value.Id);
                slot = slot > 0 ? slot : Row(string.Empty);
                return slot > 0 ? Keep(slot, package.Value.Id, package.Value.Name, package.Value.Version, 0, "installed") : 0x0404;
            }
        }

        /// <summary>
        /// The application a package's header names (big-endian: second header's major version at
        /// 24, language count at 32, a 256-byte name per language from 36, a 128-byte block per
        /// language, then the version in 16 bytes and the ID in 6), or null.
        /// </summary>
        private static (string Id, string Name, string Version)? Package(byte[] package)
        {
            if (package.Length < 36)
            {
                return null;
            }

            var languages = (package[32] << 24) | (package[33] << 16) | (package[34] << 8) | package[35];
            var version = 36 + 384L * languages;
            if (languages < 1 || version + 22 > package.Length)
            {
                return null;
            }

            string Text(long offset, int length) => Encoding.UTF8.GetString(package, (int)offset, length).Split('\0')[0];
            var id = Text(version + 16, 6);
            return id.Length > 0 ? (id, Text(36, 256), Text(version, 16)) : null;
        }

        /// <summary>The first row whose application ID is this one (empty: the first free row), or 0.</summary>
        private int Row(string id)
        {
            for (var row = 1; _mib.Get(new ObjectIdentifier($"{ApplicationTable}.1.{row}")) is OctetString rowId; row++)
            {
                if (rowId.ToString() == id)
                {
                    return row;
                }
            }

            return 0;
        }

        /// <summary>Writes a row (null keeps a column) and says so; 0, successful-ok.</summary>
        private int Keep(int row, string id, string name, string version, int state, string what)
        {
            var values = new[] { id, name, version };
            for (var column = 1; column <= 3; column++)
            {
                if (values[column - 1] != null)
                {
                    _mib.Put(new ObjectIdentifier($"{ApplicationTable}.{column}.{row}"), new OctetString(values[column - 1]));
                }
            }

            _mib.Put(new ObjectIdentifier($"{ApplicationTable}.4.{row}"), new Integer32(state));
            Console.WriteLine($"IPP: application {what} in row {row}: {_mib.Get(new ObjectIdentifier($"{ApplicationTable}.1.{row}"))} {_mib.Get(new ObjectIdentifier($"{ApplicationTable}.3.{row}"))}, state {state}");
            return 0;
        }

        private static void Attribute(Stream stream, byte tag, string name, string value)
        {
            stream.WriteByte(tag);
            foreach (var part in new[] { name, value })
            {
                var bytes = Encoding.UTF8.GetBytes(part);
                stream.WriteByte((byte)(bytes.Length >> 8));
                stream.WriteByte((byte)bytes.Length);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private static string ReadHead(Stream stream)
        {
            var head = new List<byte>();
            while (head.Count < 4 || head[^4] != '\r' || head[^3] != '\n' || head[^2] != '\r' || head[^1] != '\n')
            {
                var next = stream.ReadByte();
                if (next < 0)
                {
                    throw new EndOfStreamException("the request ended in its head");
                }

                head.Add((byte)next);
            }

            return Encoding.ASCII.GetString(head.ToArray(), 0, head.Count - 4);
        }

        private static void Reply(Stream stream, string status, byte[] body)
        {
            var head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Type: application/ipp\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }
}
