// Stand-in printer: a plain SNMP v1/v2c agent on 127.0.0.1 answering get, get-next and set from printer.json, keeping what is set in memory, and its SOAP side (Soap.cs).
using System.Net;
using System.Net.Sockets;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;

namespace Stubs.Printer
{
    /// <summary>
    /// Usage: <c>dotnet run --project stubs/Printer -- [port] [data file] [SOAP port]</c> (defaults
    /// 16161, the printer.json beside the program and 9090), IPP over HTTPS on 443 (IppReceiver),
    /// its raw port 9100 (RawPort) and its command center over HTTP on 80 (CommandCenter).
    /// Listens on 127.0.0.1 only; without its SOAP port it answers SNMP alone. SNMPv3 and the v2u
    /// version are not answered.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 16161;
            var file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "printer.json");
            var mib = PrinterMib.Load(file);
            new SoapServer(mib).Start(args.Length > 2 ? int.Parse(args[2]) : 9090);
            new IppReceiver(mib).Start(443);
            new RawPort(mib).Start(9100);
            new CommandCenter(mib).Start(80);

            using var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
            Console.WriteLine($"Stand-in printer: {mib.Count} objects from {file}, SNMP v1/v2c on 127.0.0.1:{port} (Ctrl+C stops)");
            var stop = new CancellationTokenSource();
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                stop.Cancel();
            };

            var buffer = new byte[65536];
            EndPoint any = new IPEndPoint(IPAddress.Any, 0);
            while (!stop.IsCancellationRequested)
            {
                SocketReceiveFromResult received;
                try
                {
                    received = socket.ReceiveFromAsync(buffer, SocketFlags.None, any, stop.Token).AsTask().GetAwaiter().GetResult();
                }
                catch (OperationCanceledException)
                {
                    break;
                }

                var data = buffer.AsSpan(0, received.ReceivedBytes).ToArray();
                if (DateTime.UtcNow < mib.NetworkDownUntil)
                {
                    continue;
                }

                try
                {
                    var response = Agent.Answer(mib, data);
                    if (response != null)
                    {
                        socket.SendTo(response.ToBytes(), received.RemoteEndPoint);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine($"{received.RemoteEndPoint}: dropped: {e.Message}");
                }
            }

            return 0;
        }
    }

    /// <summary>
    /// The SNMP agent logic (RFC 1157 for v1, RFC 3416 for v2c): communities as in the data file, the
    /// set community also allowed to read; a wrong community gets no answer.
    /// </summary>
    internal static class Agent
    {
        public static ISnmpMessage Answer(PrinterMib mib, byte[] datagram)
        {
            var request = MessageFactory.ParseMessages(datagram, null)[0];
            if (request.Version != VersionCode.V1 && request.Version != VersionCode.V2)
            {
                Console.WriteLine($"ignored an SNMP {request.Version} message (only v1 and v2c are answered)");
                return null;
            }

            var community = request.Parameters.UserName.ToString();
            var type = request.TypeCode();
            var allowed = type == SnmpType.SetRequestPdu
                ? community == mib.WriteCommunity
                : community == mib.ReadCommunity || community == mib.WriteCommunity;
            if (!allowed)
            {
                Console.WriteLine($"ignored a {type} with an unknown community");
                return null;
            }

            var v1 = request.Version == VersionCode.V1;
            var input = request.Variables();
            var output = new List<Variable>();
            var status = ErrorCode.NoError;
            var index = 0;
            switch (type)
            {
                case SnmpType.GetRequestPdu:
                    for (var i = 0; i < input.Count && status == ErrorCode.NoError; i++)
                    {
                        var value = mib.Get(input[i].Id);
                        if (value == null && v1)
                        {
                            (status, index) = (ErrorCode.NoSuchName, i + 1);
                        }

                        output.Add(new Variable(input[i].Id, value ?? (mib.HasObject(input[i].Id) ? new NoSuchInstance() : new NoSuchObject())));
                    }

                    break;
                case SnmpType.GetNextRequestPdu:
                    for (var i = 0; i < input.Count && status == ErrorCode.NoError; i++)
                    {
                        var next = mib.Next(input[i].Id);
                        if (next == null && v1)
                        {
                            (status, index) = (ErrorCode.NoSuchName, i + 1);
                        }

                        output.Add(next ?? new Variable(input[i].Id, new EndOfMibView()));
                    }

                    break;
                case SnmpType.SetRequestPdu:
                    // All or nothing (RFC 3416 4.2.5): every binding is checked before any is kept.
                    for (var i = 0; i < input.Count && status == ErrorCode.NoError; i++)
                    {
                        var check = mib.CheckSet(input[i]);
                        if (check != ErrorCode.NoError)
                        {
                            (status, index) = (v1 ? V1Error(check) : check, i + 1);
                        }
                    }

                    if (status == ErrorCode.NoError)
                    {
                        foreach (var variable in input)
                        {
                            mib.Set(variable);
                            Console.WriteLine($"set {variable.Id} = {variable.Data}");
                        }
                    }

                    output.AddRange(input);
                    break;
                default:
                    Console.WriteLine($"ignored a {type}");
                    return null;
            }

            // With an error the request's bindings go back unchanged (RFC 3416 4.2.1).
            var variables = status == ErrorCode.NoError ? output : input;
            return new ResponseMessage(request.RequestId(), request.Version, request.Parameters.UserName, status, index, variables);
        }

        /// <summary>v1 knows only noSuchName, badValue, readOnly and genErr (RFC 2576 4.3).</summary>
        private static ErrorCode V1Error(ErrorCode code) => code switch
        {
            ErrorCode.NoCreation or ErrorCode.NoAccess or ErrorCode.NotWritable => ErrorCode.NoSuchName,
            ErrorCode.WrongType or ErrorCode.WrongValue or ErrorCode.WrongLength => ErrorCode.BadValue,
            _ => ErrorCode.GenError,
        };
    }
}
