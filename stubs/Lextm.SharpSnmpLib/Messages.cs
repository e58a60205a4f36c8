// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): SNMP messages of RFC 1157 (v1), RFC 1901 (v2c) and RFC 3412/3414 (v3 with USM) and their BER form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Lextm.SharpSnmpLib.Security;

namespace Lextm.SharpSnmpLib.Messaging
{
    /// <summary>
    /// One SNMP message. For v1 and v2c, Parameters.UserName holds the community and Header is empty.
    /// </summary>
    public interface ISnmpMessage
    {
        VersionCode Version { get; }

        Header Header { get; }

        SecurityParameters Parameters { get; }

        Scope Scope { get; }

        IPrivacyProvider Privacy { get; }

        byte[] ToBytes();
    }

    /// <summary>
    /// Base of all messages: keeps the parts and the encoded bytes.
    /// </summary>
    public abstract class SnmpMessageBase : ISnmpMessage
    {
        private byte[] _bytes;

        public VersionCode Version { get; private set; }

        public Header Header { get; private set; }

        public SecurityParameters Parameters { get; private set; }

        public Scope Scope { get; private set; }

        public IPrivacyProvider Privacy { get; private set; }

        public byte[] ToBytes() => _bytes;

        /// <summary>v1 / v2c: SEQUENCE { version, community, PDU }.</summary>
        protected void EncodeCommunity(VersionCode version, OctetString community, ISnmpPdu pdu)
        {
            if (version == VersionCode.V3)
            {
                throw new ArgumentException("this constructor builds v1 and v2c messages only", nameof(version));
            }

            Version = version;
            Header = Header.Empty;
            Parameters = SecurityParameters.Create(community ?? throw new ArgumentNullException(nameof(community)));
            Scope = new Scope(pdu);
            Privacy = DefaultPrivacyProvider.DefaultPair;
            using var body = new System.IO.MemoryStream();
            pdu.AppendBytesTo(body);
            _bytes = Ber.Constructed(0x30, new Integer32((int)version).ToBytes(), community.ToBytes(), body.ToArray());
        }

        /// <summary>
        /// v3 with USM: SEQUENCE { 3, msgGlobalData, msgSecurityParameters, scopedPDU or encryptedPDU };
        /// the HMAC is computed over the whole message with zeros in msgAuthenticationParameters (RFC 3414 6.3.1).
        /// </summary>
        protected void EncodeV3(Header header, OctetString engineId, Integer32 boots, Integer32 time, OctetString userName, Scope scope, IPrivacyProvider privacy)
        {
            privacy ??= DefaultPrivacyProvider.DefaultPair;
            var auth = privacy.AuthenticationProvider;
            engineId ??= OctetString.Empty;
            boots ??= Integer32.Zero;
            time ??= Integer32.Zero;

            byte[] data;
            var salt = Array.Empty<byte>();
            var scoped = scope.ToBytes();
            if ((header.SecurityLevel & Levels.Privacy) != 0)
            {
                data = new OctetString(privacy.Encrypt(scoped, engineId, boots.ToInt32(), time.ToInt32(), out salt)).ToBytes();
            }
            else
            {
                data = scoped;
            }

            var authenticate = (header.SecurityLevel & Levels.Authentication) != 0;
            var parameters = new SecurityParameters(engineId, boots, time, userName, authenticate ? auth.CleanDigest : OctetString.Empty, new OctetString(salt));
            var bytes = EncodeV3Bytes(header, parameters, data);
            if (authenticate)
            {
                parameters.AuthenticationParameters = auth.ComputeHash(bytes, engineId);
                bytes = EncodeV3Bytes(header, parameters, data);
            }

            Version = VersionCode.V3;
            Header = header;
            Parameters = parameters;
            Scope = scope;
            Privacy = privacy;
            _bytes = bytes;
        }

        private static byte[] EncodeV3Bytes(Header header, SecurityParameters parameters, byte[] data)
        {
            return Ber.Constructed(0x30, new Integer32(3).ToBytes(), header.ToBytes(), new OctetString(parameters.ToBytes()).ToBytes(), data);
        }

        /// <summary>Takes the parts of a parsed message as they came.</summary>
        internal void SetParsed(VersionCode version, Header header, SecurityParameters parameters, Scope scope, IPrivacyProvider privacy, byte[] bytes)
        {
            Version = version;
            Header = header;
            Parameters = parameters;
            Scope = scope;
            Privacy = privacy ?? DefaultPrivacyProvider.DefaultPair;
            _bytes = bytes;
        }

        /// <summary>v3 request sent with the engine data (id, boots, time) of a report or discovery answer.</summary>
        protected void EncodeV3Request(VersionCode version, int messageId, int maxMessageSize, OctetString userName, OctetString contextName, ISnmpPdu pdu, IPrivacyProvider privacy, ISnmpMessage report)
        {
            if (version != VersionCode.V3)
            {
                throw new ArgumentException("this constructor builds v3 messages only", nameof(version));
            }

            if (privacy == null)
            {
                throw new ArgumentNullException(nameof(privacy));
            }

            if (report == null)
            {
                throw new ArgumentNullException(nameof(report));
            }

            var levels = Levels.Reportable;
            if (privacy.AuthenticationProvider.DigestLength > 0)
            {
                levels |= Levels.Authentication;
            }

            if (privacy.IsEncrypting)
            {
                levels |= Levels.Privacy;
            }

            var engineId = report.Parameters.EngineId ?? OctetString.Empty;
            var contextEngineId = report.Scope?.ContextEngineId;
            if (contextEngineId == null || contextEngineId.GetRaw().Length == 0)
            {
                contextEngineId = engineId;
            }

            EncodeV3(new Header(new Integer32(messageId), new Integer32(maxMessageSize), levels),
                engineId, report.Parameters.EngineBoots, report.Parameters.EngineTime, userName,
                new Scope(contextEngineId, contextName, pdu), privacy);
        }

        public override string ToString()
        {
            var community = Version == VersionCode.V3 ? $"user {Parameters.UserName}" : "community (hidden)";
            return $"{GetType().Name} {Version}, {community}, {Scope.Pdu}";
        }
    }

    public sealed class GetRequestMessage : SnmpMessageBase
    {
        public GetRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
        {
            EncodeCommunity(version, community, new GetRequestPdu(requestId, variables));
        }

        public GetRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName, IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        {
            EncodeV3Request(version, messageId, maxMessageSize, userName, contextName, new GetRequestPdu(requestId, variables), privacy, report);
        }

        internal GetRequestMessage()
        {
        }
    }

    public sealed class GetNextRequestMessage : SnmpMessageBase
    {
        public GetNextRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
        {
            EncodeCommunity(version, community, new GetNextRequestPdu(requestId, variables));
        }

        public GetNextRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName, IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        {
            EncodeV3Request(version, messageId, maxMessageSize, userName, contextName, new GetNextRequestPdu(requestId, variables), privacy, report);
        }

        internal GetNextRequestMessage()
        {
        }
    }

    public sealed class SetRequestMessage : SnmpMessageBase
    {
        public SetRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
        {
            EncodeCommunity(version, community, new SetRequestPdu(requestId, variables));
        }

        public SetRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName, IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        {
            EncodeV3Request(version, messageId, maxMessageSize, userName, contextName, new SetRequestPdu(requestId, variables), privacy, report);
        }

        internal SetRequestMessage()
        {
        }
    }

    public sealed class GetBulkRequestMessage : SnmpMessageBase
    {
        public GetBulkRequestMessage(int requestId, VersionCode version, OctetString community, int nonRepeaters, int maxRepetitions, IList<Variable> variables)
        {
            if (version == VersionCode.V1)
            {
                throw new ArgumentException("GetBulk is not part of SNMPv1", nameof(version));
            }

            EncodeCommunity(version, community, new GetBulkRequestPdu(requestId, nonRepeaters, maxRepetitions, variables));
        }

        internal GetBulkRequestMessage()
        {
        }
    }

    public sealed class ResponseMessage : SnmpMessageBase
    {
        public ResponseMessage(int requestId, VersionCode version, OctetString community, ErrorCode error, int index, IList<Variable> variables)
        {
            EncodeCommunity(version, community, new ResponsePdu(requestId, error, index, variables));
        }

        /// <summary>v3 response: the header's flags say whether it is authenticated and encrypted.</summary>
        public ResponseMessage(VersionCode version, Header header, SecurityParameters parameters, Scope scope, IPrivacyProvider privacy, byte[] length)
        {
            if (version != VersionCode.V3)
            {
                throw new ArgumentException("this constructor builds v3 messages only", nameof(version));
            }

            EncodeV3(header, parameters.EngineId, parameters.EngineBoots, parameters.EngineTime, parameters.UserName, scope, privacy);
        }

        internal ResponseMessage()
        {
        }
    }

    /// <summary>
    /// A v3 Report (RFC 3412): the answer to a discovery request or to a request the agent refused; it
    /// carries the agent's engine id, boots and time.
    /// </summary>
    public sealed class ReportMessage : SnmpMessageBase
    {
        public ReportMessage(VersionCode version, Header header, SecurityParameters parameters, Scope scope, IPrivacyProvider privacy, byte[] length)
        {
            if (version != VersionCode.V3)
            {
                throw new ArgumentException("reports are SNMPv3 messages", nameof(version));
            }

            EncodeV3(header, parameters.EngineId, parameters.EngineBoots, parameters.EngineTime, parameters.UserName, scope, privacy);
        }

        internal ReportMessage()
        {
        }
    }

    /// <summary>An SNMPv1 trap (RFC 1157).</summary>
    public sealed class TrapV1Message : SnmpMessageBase
    {
        internal TrapV1Message()
        {
        }

        public TrapV1Message(VersionCode version, IPAddress agent, OctetString community, ObjectIdentifier enterprise, int generic, int specific, uint time, IList<Variable> variables)
        {
            EncodeCommunity(version, community, new TrapV1Pdu(enterprise, new IP(agent.GetAddressBytes()), new Integer32(generic), new Integer32(specific), new TimeTicks(time), variables));
        }

        private TrapV1Pdu Trap => (TrapV1Pdu)Scope.Pdu;

        public IPAddress AgentAddress => Trap.AgentAddress.ToIPAddress();

        public ObjectIdentifier Enterprise => Trap.Enterprise;

        public int Generic => Trap.Generic.ToInt32();

        public int Specific => Trap.Specific.ToInt32();

        public uint TimeStamp => Trap.TimeStamp.ToUInt32();

        public OctetString Community => Parameters.UserName;
    }

    /// <summary>An SNMPv2 trap (RFC 3416).</summary>
    public sealed class TrapV2Message : SnmpMessageBase
    {
        internal TrapV2Message()
        {
        }

        public TrapV2Message(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
        {
            EncodeCommunity(version, community, new TrapV2Pdu(requestId, variables));
        }

        public OctetString Community => Parameters.UserName;
    }

    /// <summary>An InformRequest (RFC 3416); the receiver answers it with a Response.</summary>
    public sealed class InformRequestMessage : SnmpMessageBase
    {
        internal InformRequestMessage()
        {
        }

        public InformRequestMessage(int requestId, VersionCode version, OctetString community, IList<Variable> variables)
        {
            EncodeCommunity(version, community, new InformRequestPdu(requestId, variables));
        }

        public OctetString Community => Parameters.UserName;
    }
}
