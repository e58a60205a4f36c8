// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): message and request ids, the USM report OIDs of RFC 3414, SNMPv3 engine discovery, and sending a message over UDP.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Lextm.SharpSnmpLib.Security;

namespace Lextm.SharpSnmpLib.Messaging
{
    /// <summary>
    /// Shared helpers: ids for new messages, the largest message accepted, and the usmStats counters a
    /// v3 agent names in its reports (RFC 3414 5).
    /// </summary>
    public static class Messenger
    {
        private static int _messageId = RandomNumberGenerator.GetInt32(1, 1 << 24);
        private static int _requestId = RandomNumberGenerator.GetInt32(1, 1 << 24);

        /// <summary>The largest UDP payload over IPv4.</summary>
        public static int MaxMessageSize => 65507;

        public static int NextMessageId => Next(ref _messageId);

        public static int NextRequestId => Next(ref _requestId);

        private static int Next(ref int field)
        {
            // Ids stay positive: they wrap to 1 after int.MaxValue.
            int current, next;
            do
            {
                current = Volatile.Read(ref field);
                next = current == int.MaxValue ? 1 : current + 1;
            }
            while (Interlocked.CompareExchange(ref field, next, current) != current);

            return next;
        }

        public static readonly ObjectIdentifier UnsupportedSecurityLevel = new ObjectIdentifier("1.3.6.1.6.3.15.1.1.1.0");
        public static readonly ObjectIdentifier NotInTimeWindow = new ObjectIdentifier("1.3.6.1.6.3.15.1.1.2.0");
        public static readonly ObjectIdentifier UnknownSecurityName = new ObjectIdentifier("1.3.6.1.6.3.15.1.1.3.0");
        public static readonly ObjectIdentifier UnknownEngineId = new ObjectIdentifier("1.3.6.1.6.3.15.1.1.4.0");
        public static readonly ObjectIdentifier AuthenticationFailure = new ObjectIdentifier("1.3.6.1.6.3.15.1.1.5.0");
        public static readonly ObjectIdentifier DecryptionError = new ObjectIdentifier("1.3.6.1.6.3.15.1.1.6.0");

        public static string GetErrorMessage(ObjectIdentifier id)
        {
            if (id == UnsupportedSecurityLevel) return "unsupported security level";
            if (id == NotInTimeWindow) return "not in time window";
            if (id == UnknownSecurityName) return "unknown security name";
            if (id == UnknownEngineId) return "unknown engine ID";
            if (id == AuthenticationFailure) return "authentication failure";
            if (id == DecryptionError) return "decryption error";
            return "unknown error";
        }

        /// <summary>An engine discovery (RFC 3414 4) for a request of the given PDU type.</summary>
        public static Discovery GetNextDiscovery(SnmpType type)
        {
            return new Discovery(NextMessageId, NextRequestId, MaxMessageSize, type);
        }
    }

    /// <summary>
    /// SNMPv3 engine discovery: a request with no user, no engine id and no variables, which the agent
    /// answers with a report carrying its engine id, boots and time.
    /// </summary>
    public sealed class Discovery
    {
        private readonly ISnmpMessage _request;

        public Discovery(int messageId, int requestId, int maxMessageSize, SnmpType type)
        {
            var variables = new List<Variable>();
            ISnmpPdu pdu = type switch
            {
                SnmpType.GetRequestPdu => new GetRequestPdu(requestId, variables),
                SnmpType.GetNextRequestPdu => new GetNextRequestPdu(requestId, variables),
                SnmpType.SetRequestPdu => new SetRequestPdu(requestId, variables),
                SnmpType.GetBulkRequestPdu => new GetBulkRequestPdu(requestId, 0, 0, variables),
                _ => throw new ArgumentException($"no discovery for {type}", nameof(type)),
            };
            var empty = new SecurityParameters(OctetString.Empty, Integer32.Zero, Integer32.Zero, OctetString.Empty, OctetString.Empty, OctetString.Empty);
            var report = new ReportMessage(VersionCode.V3, new Header(new Integer32(messageId), new Integer32(maxMessageSize), Levels.Reportable), empty,
                new Scope(OctetString.Empty, OctetString.Empty, pdu), DefaultPrivacyProvider.DefaultPair, null);
            _request = type switch
            {
                SnmpType.GetNextRequestPdu => new GetNextRequestMessage(VersionCode.V3, messageId, requestId, OctetString.Empty, OctetString.Empty, variables, DefaultPrivacyProvider.DefaultPair, maxMessageSize, report),
                SnmpType.SetRequestPdu => new SetRequestMessage(VersionCode.V3, messageId, requestId, OctetString.Empty, OctetString.Empty, variables, DefaultPrivacyProvider.DefaultPair, maxMessageSize, report),
                _ => new GetRequestMessage(VersionCode.V3, messageId, requestId, OctetString.Empty, OctetString.Empty, variables, DefaultPrivacyProvider.DefaultPair, maxMessageSize, report),
            };
        }

        /// <summary>Sends the discovery request and waits up to timeout ms for the agent's report.</summary>
        public ReportMessage GetResponse(int timeout, IPEndPoint receiver)
        {
            var reply = _request.GetResponse(timeout, receiver);
            return reply as ReportMessage ?? throw new SnmpException($"discovery was answered with {reply.TypeCode()} instead of a report");
        }

        public async Task<ReportMessage> GetResponseAsync(IPEndPoint receiver)
        {
            using var socket = receiver.GetSocket();
            var reply = await _request.GetResponseAsync(receiver, socket).ConfigureAwait(false);
            return reply as ReportMessage ?? throw new SnmpException($"discovery was answered with {reply.TypeCode()} instead of a report");
        }
    }

    /// <summary>
    /// Reading a message's parts, and sending a request over UDP and reading its answer.
    /// </summary>
    public static class SnmpMessageExtension
    {
        public static ISnmpPdu Pdu(this ISnmpMessage message) => message.Scope.Pdu;

        public static SnmpType TypeCode(this ISnmpMessage message) => message.Pdu().TypeCode;

        public static int RequestId(this ISnmpMessage message) => message.Pdu().RequestId.ToInt32();

        /// <summary>The v3 message id; v1 and v2c messages have none and give their request id.</summary>
        public static int MessageId(this ISnmpMessage message) => message.Version == VersionCode.V3 ? message.Header.MessageId : message.RequestId();

        public static IList<Variable> Variables(this ISnmpMessage message) => message.Pdu().Variables;

        public static OctetString Community(this ISnmpMessage message) => message.Parameters.UserName;

        /// <summary>A UDP socket for talking to the given end point.</summary>
        public static Socket GetSocket(this IPEndPoint endpoint)
        {
            return new Socket(endpoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
        }

        /// <summary>Sends without waiting for an answer (traps).</summary>
        public static void Send(this ISnmpMessage message, IPEndPoint receiver)
        {
            using var socket = receiver.GetSocket();
            socket.SendTo(message.ToBytes(), receiver);
        }

        /// <summary>
        /// Sends the request on the socket and returns the first answer that matches it (same request id,
        /// for v3 the same message id). Ends only by an answer, an error, or the socket being closed.
        /// </summary>
        public static async Task<ISnmpMessage> GetResponseAsync(this ISnmpMessage request, IPEndPoint receiver, Socket socket)
        {
            var registry = Registry(request);
            await socket.SendToAsync(request.ToBytes(), SocketFlags.None, receiver).ConfigureAwait(false);
            var buffer = new byte[65536];
            var any = new IPEndPoint(receiver.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
            while (true)
            {
                var result = await socket.ReceiveFromAsync(buffer, SocketFlags.None, any).ConfigureAwait(false);
                var reply = Match(request, buffer, result.ReceivedBytes, registry);
                if (reply != null)
                {
                    return reply;
                }
            }
        }

        /// <summary>Synchronous form: waits up to timeout ms, then throws <see cref="TimeoutException"/>.</summary>
        public static ISnmpMessage GetResponse(this ISnmpMessage request, int timeout, IPEndPoint receiver)
        {
            var registry = Registry(request);
            using var socket = receiver.GetSocket();
            socket.SendTo(request.ToBytes(), receiver);
            var buffer = new byte[65536];
            var deadline = DateTime.UtcNow.AddMilliseconds(timeout);
            while (true)
            {
                var left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                if (left <= 0)
                {
                    throw new TimeoutException($"no answer from {receiver} within {timeout} ms");
                }

                socket.ReceiveTimeout = left;
                EndPoint from = new IPEndPoint(receiver.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
                int count;
                try
                {
                    count = socket.ReceiveFrom(buffer, ref from);
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.TimedOut || e.SocketErrorCode == SocketError.WouldBlock)
                {
                    throw new TimeoutException($"no answer from {receiver} within {timeout} ms");
                }

                var reply = Match(request, buffer, count, registry);
                if (reply != null)
                {
                    return reply;
                }
            }
        }

        private static UserRegistry Registry(ISnmpMessage request)
        {
            var registry = new UserRegistry();
            if (request.Version == VersionCode.V3 && request.Parameters.UserName != null)
            {
                registry.Add(request.Parameters.UserName, request.Privacy ?? DefaultPrivacyProvider.DefaultPair);
            }

            return registry;
        }

        /// <summary>The answer in the datagram if it belongs to the request, else null.</summary>
        private static ISnmpMessage Match(ISnmpMessage request, byte[] buffer, int count, UserRegistry registry)
        {
            var data = new byte[count];
            Buffer.BlockCopy(buffer, 0, data, 0, count);
            var reply = MessageFactory.ParseMessages(data, registry)[0];
            if (request.Version == VersionCode.V3)
            {
                return reply.Version == VersionCode.V3 && reply.MessageId() == request.MessageId() ? reply : null;
            }

            return reply.RequestId() == request.RequestId() ? reply : null;
        }
    }
}
