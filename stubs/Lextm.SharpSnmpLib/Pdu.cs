// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): the PDUs of RFC 1157 and RFC 3416 and their BER form.
using System;
using System.Collections.Generic;
using System.Net;

namespace Lextm.SharpSnmpLib
{
    /// <summary>
    /// A PDU: its type, request id, error status and index, and variable bindings.
    /// </summary>
    public interface ISnmpPdu : ISnmpData
    {
        Integer32 RequestId { get; }

        Integer32 ErrorStatus { get; }

        Integer32 ErrorIndex { get; }

        IList<Variable> Variables { get; }
    }

    /// <summary>
    /// The common PDU layout: request-id, error-status, error-index, variable-bindings
    /// (for GetBulk the second and third fields are non-repeaters and max-repetitions).
    /// </summary>
    public abstract class PduBase : ISnmpPdu
    {
        protected PduBase(int requestId, int errorStatus, int errorIndex, IList<Variable> variables)
        {
            RequestId = new Integer32(requestId);
            ErrorStatus = new Integer32(errorStatus);
            ErrorIndex = new Integer32(errorIndex);
            Variables = variables ?? throw new ArgumentNullException(nameof(variables));
        }

        public abstract SnmpType TypeCode { get; }

        public Integer32 RequestId { get; }

        public Integer32 ErrorStatus { get; }

        public Integer32 ErrorIndex { get; }

        public IList<Variable> Variables { get; }

        public void AppendBytesTo(System.IO.Stream stream)
        {
            var bytes = ToBytes();
            stream.Write(bytes, 0, bytes.Length);
        }

        public byte[] ToBytes()
        {
            return Ber.Constructed((byte)TypeCode, RequestId.ToBytes(), ErrorStatus.ToBytes(), ErrorIndex.ToBytes(), Variable.ListToBytes(Variables));
        }

        public override string ToString() => $"{TypeCode}: request id {RequestId}, error status {ErrorStatus}, error index {ErrorIndex}, {Variables.Count} variable(s)";

        /// <summary>Decodes a PDU of any type from its tag and content.</summary>
        internal static ISnmpPdu Decode(byte tag, byte[] content)
        {
            var items = Ber.Items(content);
            if ((SnmpType)tag == SnmpType.TrapV1Pdu)
            {
                if (items.Count != 6)
                {
                    throw new SnmpException("malformed trap PDU");
                }

                return new TrapV1Pdu(
                    new ObjectIdentifier(ObjectIdentifier.DecodeContent(items[0].Content)),
                    new IP(items[1].Content),
                    new Integer32((int)Ber.ReadSigned(items[2].Content)),
                    new Integer32((int)Ber.ReadSigned(items[3].Content)),
                    new TimeTicks((uint)Ber.ReadUnsigned(items[4].Content)),
                    Variable.ListFrom(items[5].Content));
            }

            if (items.Count != 4 || items[0].Tag != 0x02 || items[1].Tag != 0x02 || items[2].Tag != 0x02 || items[3].Tag != 0x30)
            {
                throw new SnmpException("malformed PDU");
            }

            var requestId = (int)Ber.ReadSigned(items[0].Content);
            var status = (int)Ber.ReadSigned(items[1].Content);
            var index = (int)Ber.ReadSigned(items[2].Content);
            var variables = Variable.ListFrom(items[3].Content);
            switch ((SnmpType)tag)
            {
                case SnmpType.GetRequestPdu:
                    return new GetRequestPdu(requestId, variables);
                case SnmpType.GetNextRequestPdu:
                    return new GetNextRequestPdu(requestId, variables);
                case SnmpType.SetRequestPdu:
                    return new SetRequestPdu(requestId, variables);
                case SnmpType.ResponsePdu:
                    return new ResponsePdu(requestId, (ErrorCode)status, index, variables);
                case SnmpType.GetBulkRequestPdu:
                    return new GetBulkRequestPdu(requestId, status, index, variables);
                case SnmpType.InformRequestPdu:
                    return new InformRequestPdu(requestId, variables);
                case SnmpType.TrapV2Pdu:
                    return new TrapV2Pdu(requestId, variables);
                case SnmpType.ReportPdu:
                    return new ReportPdu(requestId, (ErrorCode)status, index, variables);
                default:
                    throw new SnmpException($"unsupported PDU type 0x{tag:X2}");
            }
        }
    }

    /// <summary>error-status values of RFC 3416.</summary>
    public enum ErrorCode
    {
        NoError = 0,
        TooBig = 1,
        NoSuchName = 2,
        BadValue = 3,
        ReadOnly = 4,
        GenError = 5,
        NoAccess = 6,
        WrongType = 7,
        WrongLength = 8,
        WrongEncoding = 9,
        WrongValue = 10,
        NoCreation = 11,
        InconsistentValue = 12,
        ResourceUnavailable = 13,
        CommitFailed = 14,
        UndoFailed = 15,
        AuthorizationError = 16,
        NotWritable = 17,
        InconsistentName = 18,
    }

    public sealed class GetRequestPdu : PduBase
    {
        public GetRequestPdu(int requestId, IList<Variable> variables) : base(requestId, 0, 0, variables)
        {
        }

        public override SnmpType TypeCode => SnmpType.GetRequestPdu;
    }

    public sealed class GetNextRequestPdu : PduBase
    {
        public GetNextRequestPdu(int requestId, IList<Variable> variables) : base(requestId, 0, 0, variables)
        {
        }

        public override SnmpType TypeCode => SnmpType.GetNextRequestPdu;
    }

    public sealed class SetRequestPdu : PduBase
    {
        public SetRequestPdu(int requestId, IList<Variable> variables) : base(requestId, 0, 0, variables)
        {
        }

        public override SnmpType TypeCode => SnmpType.SetRequestPdu;
    }

    public sealed class GetBulkRequestPdu : PduBase
    {
        public GetBulkRequestPdu(int requestId, int nonRepeaters, int maxRepetitions, IList<Variable> variables)
            : base(requestId, nonRepeaters, maxRepetitions, variables)
        {
        }

        public override SnmpType TypeCode => SnmpType.GetBulkRequestPdu;
    }

    public sealed class ResponsePdu : PduBase
    {
        public ResponsePdu(int requestId, ErrorCode status, int index, IList<Variable> variables) : base(requestId, (int)status, index, variables)
        {
        }

        public override SnmpType TypeCode => SnmpType.ResponsePdu;
    }

    public sealed class ReportPdu : PduBase
    {
        public ReportPdu(int requestId, ErrorCode status, int index, IList<Variable> variables) : base(requestId, (int)status, index, variables)
        {
        }

        public override SnmpType TypeCode => SnmpType.ReportPdu;
    }

    public sealed class InformRequestPdu : PduBase
    {
        public InformRequestPdu(int requestId, IList<Variable> variables) : base(requestId, 0, 0, variables)
        {
        }

        public override SnmpType TypeCode => SnmpType.InformRequestPdu;
    }

    public sealed class TrapV2Pdu : PduBase
    {
        public TrapV2Pdu(int requestId, IList<Variable> variables) : base(requestId, 0, 0, variables)
        {
        }

        public override SnmpType TypeCode => SnmpType.TrapV2Pdu;
    }

    /// <summary>The SNMPv1 Trap-PDU of RFC 1157.</summary>
    public sealed class TrapV1Pdu : ISnmpPdu
    {
        public TrapV1Pdu(ObjectIdentifier enterprise, IP agentAddress, Integer32 generic, Integer32 specific, TimeTicks timestamp, IList<Variable> variables)
        {
            Enterprise = enterprise;
            AgentAddress = agentAddress;
            Generic = generic;
            Specific = specific;
            TimeStamp = timestamp;
            Variables = variables;
        }

        public SnmpType TypeCode => SnmpType.TrapV1Pdu;

        public ObjectIdentifier Enterprise { get; }

        public IP AgentAddress { get; }

        public Integer32 Generic { get; }

        public Integer32 Specific { get; }

        public TimeTicks TimeStamp { get; }

        public Integer32 RequestId => Integer32.Zero;

        public Integer32 ErrorStatus => Integer32.Zero;

        public Integer32 ErrorIndex => Integer32.Zero;

        public IList<Variable> Variables { get; }

        public void AppendBytesTo(System.IO.Stream stream)
        {
            var bytes = Ber.Constructed((byte)TypeCode, Enterprise.ToBytes(), AgentAddress.ToBytes(), Generic.ToBytes(), Specific.ToBytes(), TimeStamp.ToBytes(), Variable.ListToBytes(Variables));
            stream.Write(bytes, 0, bytes.Length);
        }

        public override string ToString() => $"TrapV1Pdu: enterprise {Enterprise}, agent {AgentAddress}, generic {Generic}, specific {Specific}, time {TimeStamp}, {Variables.Count} variable(s)";
    }
}
