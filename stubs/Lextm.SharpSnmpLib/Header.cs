// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): the SNMPv3 header, security parameters and scoped PDU of RFC 3412 and RFC 3414.
using System;

namespace Lextm.SharpSnmpLib
{
    /// <summary>msgFlags of RFC 3412.</summary>
    [Flags]
    public enum Levels
    {
        None = 0,
        Authentication = 1,
        Privacy = 2,
        Reportable = 4,
    }

    /// <summary>
    /// msgGlobalData of RFC 3412: message id, maximum size, flags and security model (3 = USM).
    /// </summary>
    public sealed class Header
    {
        public static readonly Header Empty = new Header(Integer32.Zero, Integer32.Zero, Levels.None);

        public Header(Integer32 messageId, Integer32 maxMessageSize, Levels securityLevel)
        {
            MessageId = messageId.ToInt32();
            MaxSize = maxMessageSize;
            SecurityLevel = securityLevel;
            SecurityModel = new Integer32(3);
        }

        public int MessageId { get; }

        public Integer32 MaxSize { get; }

        public Levels SecurityLevel { get; }

        public Integer32 SecurityModel { get; internal set; }

        internal byte[] ToBytes()
        {
            return Ber.Constructed(0x30,
                new Integer32(MessageId).ToBytes(),
                MaxSize.ToBytes(),
                new OctetString(new[] { (byte)SecurityLevel }).ToBytes(),
                SecurityModel.ToBytes());
        }
    }

    /// <summary>
    /// UsmSecurityParameters of RFC 3414; for v1 and v2c messages only UserName is used, holding the community.
    /// </summary>
    public sealed class SecurityParameters
    {
        public SecurityParameters(OctetString engineId, Integer32 engineBoots, Integer32 engineTime, OctetString userName, OctetString authenticationParameters, OctetString privacyParameters)
        {
            EngineId = engineId;
            EngineBoots = engineBoots;
            EngineTime = engineTime;
            UserName = userName;
            AuthenticationParameters = authenticationParameters;
            PrivacyParameters = privacyParameters;
        }

        public static SecurityParameters Create(OctetString userName)
        {
            return new SecurityParameters(null, null, null, userName, null, null);
        }

        public OctetString EngineId { get; }

        public Integer32 EngineBoots { get; }

        public Integer32 EngineTime { get; }

        public OctetString UserName { get; }

        public OctetString AuthenticationParameters { get; internal set; }

        public OctetString PrivacyParameters { get; }

        internal byte[] ToBytes()
        {
            return Ber.Constructed(0x30,
                (EngineId ?? OctetString.Empty).ToBytes(),
                (EngineBoots ?? Integer32.Zero).ToBytes(),
                (EngineTime ?? Integer32.Zero).ToBytes(),
                (UserName ?? OctetString.Empty).ToBytes(),
                (AuthenticationParameters ?? OctetString.Empty).ToBytes(),
                (PrivacyParameters ?? OctetString.Empty).ToBytes());
        }
    }

    /// <summary>
    /// ScopedPDU of RFC 3412: context engine id, context name and the PDU. v1 and v2c messages carry only the PDU.
    /// </summary>
    public sealed class Scope
    {
        public Scope(OctetString contextEngineId, OctetString contextName, ISnmpPdu pdu)
        {
            ContextEngineId = contextEngineId;
            Name = contextName;
            Pdu = pdu;
        }

        public Scope(ISnmpPdu pdu) : this(OctetString.Empty, OctetString.Empty, pdu)
        {
        }

        public OctetString ContextEngineId { get; }

        public OctetString Name { get; }

        public ISnmpPdu Pdu { get; }

        internal byte[] ToBytes()
        {
            using var pdu = new System.IO.MemoryStream();
            Pdu.AppendBytesTo(pdu);
            return Ber.Constructed(0x30, ContextEngineId.ToBytes(), Name.ToBytes(), pdu.ToArray());
        }
    }
}

namespace Lextm.SharpSnmpLib.Objects
{
    // The parts name this namespace in `using` lines only.
}
