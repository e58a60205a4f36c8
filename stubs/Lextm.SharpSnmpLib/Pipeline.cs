// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): a small SNMP receiving engine (UDP listener, community and USM membership checks, handlers for traps and informs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;

namespace Lextm.SharpSnmpLib.Pipeline
{
    /// <summary>The engine's identity for v3 (snmpEngineID, boots and time of RFC 3411).</summary>
    public sealed class EngineGroup
    {
        private readonly DateTime _start = DateTime.UtcNow;

        public EngineGroup()
        {
            var id = new byte[12];
            // Enterprise 0 with the "random octets" format of RFC 3411 SnmpEngineID.
            id[0] = 0x80;
            id[4] = 0x05;
            System.Security.Cryptography.RandomNumberGenerator.Fill(id.AsSpan(5));
            EngineId = new OctetString(id);
        }

        public OctetString EngineId { get; }

        public int EngineBoots => 1;

        public int EngineTime => (int)(DateTime.UtcNow - _start).TotalSeconds;
    }

    /// <summary>The objects an agent would serve; this receiver serves none.</summary>
    public sealed class ObjectStore
    {
    }

    /// <summary>Decides whether a received message may be handled.</summary>
    public interface IMembershipProvider
    {
        bool AuthenticateRequest(ISnmpContext context);
    }

    /// <summary>v1 messages: the set community for sets, the get community for everything else.</summary>
    public sealed class Version1MembershipProvider : IMembershipProvider
    {
        private readonly OctetString _get;
        private readonly OctetString _set;

        public Version1MembershipProvider(OctetString getCommunity, OctetString setCommunity)
        {
            _get = getCommunity;
            _set = setCommunity;
        }

        public bool AuthenticateRequest(ISnmpContext context) => CommunityCheck.Check(context.Request, VersionCode.V1, _get, _set);
    }

    /// <summary>v2c messages: the set community for sets, the get community for everything else.</summary>
    public sealed class Version2MembershipProvider : IMembershipProvider
    {
        private readonly OctetString _get;
        private readonly OctetString _set;

        public Version2MembershipProvider(OctetString getCommunity, OctetString setCommunity)
        {
            _get = getCommunity;
            _set = setCommunity;
        }

        public bool AuthenticateRequest(ISnmpContext context) => CommunityCheck.Check(context.Request, VersionCode.V2, _get, _set);
    }

    internal static class CommunityCheck
    {
        public static bool Check(ISnmpMessage request, VersionCode version, OctetString get, OctetString set)
        {
            if (request.Version != version)
            {
                return false;
            }

            var expected = request.TypeCode() == SnmpType.SetRequestPdu ? set : get;
            return expected != null && request.Parameters.UserName.GetRaw().SequenceEqual(expected.GetRaw());
        }
    }

    /// <summary>
    /// v3 messages: accepted when authenticated messages come from a user of the listener's registry
    /// (their digest and decryption were checked while parsing) or are not authenticated at all.
    /// </summary>
    public sealed class Version3MembershipProvider : IMembershipProvider
    {
        public bool AuthenticateRequest(ISnmpContext context)
        {
            var request = context.Request;
            if (request.Version != VersionCode.V3)
            {
                return false;
            }

            if ((request.Header.SecurityLevel & Levels.Authentication) == 0)
            {
                return true;
            }

            return context.Users?.Find(request.Parameters.UserName) != null;
        }
    }

    /// <summary>Accepts a message when any of its providers does.</summary>
    public sealed class ComposedMembershipProvider : IMembershipProvider
    {
        private readonly IMembershipProvider[] _providers;

        public ComposedMembershipProvider(IMembershipProvider[] providers)
        {
            _providers = providers ?? throw new ArgumentNullException(nameof(providers));
        }

        public bool AuthenticateRequest(ISnmpContext context) => _providers.Any(p => p.AuthenticateRequest(context));
    }

    /// <summary>A received message, who sent it, and how to answer.</summary>
    public interface ISnmpContext
    {
        ISnmpMessage Request { get; }

        IPEndPoint Sender { get; }

        UserRegistry Users { get; }

        EngineGroup Group { get; }

        void SendResponse(ISnmpMessage response);
    }

    internal sealed class SnmpContext : ISnmpContext
    {
        private readonly Socket _socket;

        public SnmpContext(ISnmpMessage request, IPEndPoint sender, UserRegistry users, EngineGroup group, Socket socket)
        {
            Request = request;
            Sender = sender;
            Users = users;
            Group = group;
            _socket = socket;
        }

        public ISnmpMessage Request { get; }

        public IPEndPoint Sender { get; }

        public UserRegistry Users { get; }

        public EngineGroup Group { get; }

        public void SendResponse(ISnmpMessage response) => _socket.SendTo(response.ToBytes(), Sender);
    }

    public interface IMessageHandler
    {
        void Handle(ISnmpContext context, ObjectStore store);
    }

    public sealed class TrapV1MessageReceivedEventArgs : EventArgs
    {
        public TrapV1MessageReceivedEventArgs(IPEndPoint sender, TrapV1Message request)
        {
            Sender = sender;
            TrapV1Message = request;
        }

        public IPEndPoint Sender { get; }

        public TrapV1Message TrapV1Message { get; }
    }

    public sealed class TrapV2MessageReceivedEventArgs : EventArgs
    {
        public TrapV2MessageReceivedEventArgs(IPEndPoint sender, TrapV2Message request)
        {
            Sender = sender;
            TrapV2Message = request;
        }

        public IPEndPoint Sender { get; }

        public TrapV2Message TrapV2Message { get; }
    }

    public sealed class InformRequestMessageReceivedEventArgs : EventArgs
    {
        public InformRequestMessageReceivedEventArgs(IPEndPoint sender, InformRequestMessage request)
        {
            Sender = sender;
            InformRequestMessage = request;
        }

        public IPEndPoint Sender { get; }

        public InformRequestMessage InformRequestMessage { get; }
    }

    public sealed class TrapV1MessageHandler : IMessageHandler
    {
        public event EventHandler<TrapV1MessageReceivedEventArgs> MessageReceived;

        public void Handle(ISnmpContext context, ObjectStore store)
        {
            MessageReceived?.Invoke(this, new TrapV1MessageReceivedEventArgs(context.Sender, (TrapV1Message)context.Request));
        }
    }

    public sealed class TrapV2MessageHandler : IMessageHandler
    {
        public event EventHandler<TrapV2MessageReceivedEventArgs> MessageReceived;

        public void Handle(ISnmpContext context, ObjectStore store)
        {
            MessageReceived?.Invoke(this, new TrapV2MessageReceivedEventArgs(context.Sender, (TrapV2Message)context.Request));
        }
    }

    /// <summary>Raises the event, then acknowledges the inform with a Response carrying its variables (RFC 3416 4.2.7).</summary>
    public sealed class InformRequestMessageHandler : IMessageHandler
    {
        public event EventHandler<InformRequestMessageReceivedEventArgs> MessageReceived;

        public void Handle(ISnmpContext context, ObjectStore store)
        {
            var request = (InformRequestMessage)context.Request;
            MessageReceived?.Invoke(this, new InformRequestMessageReceivedEventArgs(context.Sender, request));
            var pdu = new ResponsePdu(request.RequestId(), ErrorCode.NoError, 0, request.Variables());
            ISnmpMessage response = request.Version == VersionCode.V3
                ? new ResponseMessage(VersionCode.V3,
                    new Header(new Integer32(request.MessageId()), new Integer32(Messenger.MaxMessageSize), request.Header.SecurityLevel & ~Levels.Reportable),
                    request.Parameters, new Scope(request.Scope.ContextEngineId, request.Scope.Name, pdu), request.Privacy, null)
                : new ResponseMessage(request.RequestId(), request.Version, request.Parameters.UserName, ErrorCode.NoError, 0, request.Variables());
            context.SendResponse(response);
        }
    }

    /// <summary>
    /// Which handler takes which messages: versions ("v1", "v2" or "v2c", "v3", comma-separated, or "*")
    /// and command ("TRAPV1", "TRAPV2", "INFORM", "GET", "GETNEXT", "SET", "GETBULK", or "*").
    /// </summary>
    public sealed class HandlerMapping
    {
        private readonly string[] _versions;
        private readonly string _command;

        public HandlerMapping(string version, string command, IMessageHandler handler)
        {
            _versions = version.Split(',').Select(v => v.Trim().ToUpperInvariant()).ToArray();
            _command = command.Trim().ToUpperInvariant();
            Handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public IMessageHandler Handler { get; }

        public bool CanHandle(ISnmpMessage message)
        {
            var version = message.Version switch
            {
                VersionCode.V1 => "V1",
                VersionCode.V2 => "V2",
                VersionCode.V3 => "V3",
                _ => "V2U",
            };
            var versionMatch = _versions.Contains("*") || _versions.Contains(version) || (version == "V2" && _versions.Contains("V2C"));
            var command = message.TypeCode() switch
            {
                SnmpType.TrapV1Pdu => "TRAPV1",
                SnmpType.TrapV2Pdu => "TRAPV2",
                SnmpType.InformRequestPdu => "INFORM",
                SnmpType.GetRequestPdu => "GET",
                SnmpType.GetNextRequestPdu => "GETNEXT",
                SnmpType.SetRequestPdu => "SET",
                SnmpType.GetBulkRequestPdu => "GETBULK",
                _ => string.Empty,
            };
            return versionMatch && (_command == "*" || _command == command);
        }
    }

    public sealed class MessageHandlerFactory
    {
        private readonly HandlerMapping[] _mappings;

        public MessageHandlerFactory(HandlerMapping[] mappings)
        {
            _mappings = mappings ?? throw new ArgumentNullException(nameof(mappings));
        }

        /// <summary>The first handler mapped to the message, or null.</summary>
        public IMessageHandler GetHandler(ISnmpMessage message) => _mappings.FirstOrDefault(m => m.CanHandle(message))?.Handler;
    }

    /// <summary>Handles one received message: membership check, then the mapped handler.</summary>
    public sealed class SnmpApplicationFactory
    {
        private readonly ObjectStore _store;
        private readonly IMembershipProvider _membership;
        private readonly MessageHandlerFactory _factory;

        public SnmpApplicationFactory(ObjectStore store, IMembershipProvider membershipProvider, MessageHandlerFactory factory)
        {
            _store = store;
            _membership = membershipProvider ?? throw new ArgumentNullException(nameof(membershipProvider));
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        internal void Process(ISnmpContext context)
        {
            if (!_membership.AuthenticateRequest(context))
            {
                return;
            }

            _factory.GetHandler(context.Request)?.Handle(context, _store);
        }
    }

    /// <summary>Receives datagrams on its bindings and passes each decoded message on.</summary>
    public sealed class Listener : IDisposable
    {
        private readonly List<IPEndPoint> _bindings = new List<IPEndPoint>();
        private readonly List<Socket> _sockets = new List<Socket>();

        public UserRegistry Users { get; set; } = new UserRegistry();

        public event EventHandler<ExceptionRaisedEventArgs> ExceptionRaised;

        public void AddBinding(IPEndPoint endpoint)
        {
            lock (_bindings)
            {
                _bindings.Add(endpoint);
            }
        }

        internal void Start(Action<ISnmpMessage, IPEndPoint, Socket> received)
        {
            lock (_bindings)
            {
                foreach (var endpoint in _bindings)
                {
                    var socket = new Socket(endpoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                    if (endpoint.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        socket.DualMode = false;
                    }

                    socket.Bind(endpoint);
                    _sockets.Add(socket);
                    _ = Task.Run(() => Receive(socket, received));
                }
            }
        }

        private async Task Receive(Socket socket, Action<ISnmpMessage, IPEndPoint, Socket> received)
        {
            var buffer = new byte[65536];
            var any = new IPEndPoint(socket.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
            while (true)
            {
                SocketReceiveFromResult result;
                try
                {
                    result = await socket.ReceiveFromAsync(buffer, SocketFlags.None, any).ConfigureAwait(false);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.OperationAborted || e.SocketErrorCode == SocketError.Interrupted)
                {
                    return;
                }

                try
                {
                    var data = buffer.AsSpan(0, result.ReceivedBytes).ToArray();
                    foreach (var message in MessageFactory.ParseMessages(data, Users))
                    {
                        received(message, (IPEndPoint)result.RemoteEndPoint, socket);
                    }
                }
                catch (Exception e)
                {
                    ExceptionRaised?.Invoke(this, new ExceptionRaisedEventArgs(e));
                }
            }
        }

        internal void Stop()
        {
            foreach (var socket in _sockets)
            {
                socket.Dispose();
            }

            _sockets.Clear();
        }

        public void Dispose() => Stop();
    }

    public sealed class ExceptionRaisedEventArgs : EventArgs
    {
        public ExceptionRaisedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    /// <summary>The receiving engine: a listener feeding an application factory.</summary>
    public sealed class SnmpEngine : IDisposable
    {
        private readonly SnmpApplicationFactory _factory;

        public SnmpEngine(SnmpApplicationFactory factory, Listener listener, EngineGroup group)
        {
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
            Listener = listener ?? throw new ArgumentNullException(nameof(listener));
            Group = group ?? throw new ArgumentNullException(nameof(group));
        }

        public Listener Listener { get; }

        public EngineGroup Group { get; }

        public bool Active { get; private set; }

        public void Start()
        {
            if (Active)
            {
                return;
            }

            Listener.Start((message, sender, socket) => _factory.Process(new SnmpContext(message, sender, Listener.Users, Group, socket)));
            Active = true;
        }

        public void Stop()
        {
            Listener.Stop();
            Active = false;
        }

        public void Dispose() => Stop();
    }
}
