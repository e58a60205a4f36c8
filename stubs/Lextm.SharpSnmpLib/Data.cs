// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): the SNMP data types (RFC 1155, RFC 2578, RFC 3416) and their BER form.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Lextm.SharpSnmpLib
{
    /// <summary>
    /// One SNMP value: its type and its BER encoding.
    /// </summary>
    public interface ISnmpData
    {
        SnmpType TypeCode { get; }

        void AppendBytesTo(Stream stream);
    }

    /// <summary>
    /// Base of the simple (primitive) SNMP values: a tag and the content octets.
    /// </summary>
    public abstract class PrimitiveData : ISnmpData
    {
        public abstract SnmpType TypeCode { get; }

        internal abstract byte[] Content();

        public void AppendBytesTo(Stream stream)
        {
            Ber.WriteTlv(stream, (byte)TypeCode, Content());
        }

        public byte[] ToBytes()
        {
            return Ber.Tlv((byte)TypeCode, Content());
        }

        public override bool Equals(object obj)
        {
            return obj is PrimitiveData other && other.TypeCode == TypeCode && other.Content().SequenceEqual(Content());
        }

        public override int GetHashCode()
        {
            var hash = (int)TypeCode;
            foreach (var b in Content())
            {
                hash = hash * 31 + b;
            }

            return hash;
        }
    }

    /// <summary>OCTET STRING; text is read and written as UTF-8.</summary>
    public sealed class OctetString : PrimitiveData
    {
        private readonly byte[] _raw;

        public static readonly OctetString Empty = new OctetString(Array.Empty<byte>());

        public OctetString(string content) : this(Encoding.UTF8.GetBytes(content ?? throw new ArgumentNullException(nameof(content))))
        {
        }

        public OctetString(byte[] raw)
        {
            _raw = raw ?? throw new ArgumentNullException(nameof(raw));
        }

        public override SnmpType TypeCode => SnmpType.OctetString;

        internal override byte[] Content() => _raw;

        public byte[] GetRaw() => _raw;

        public string ToString(Encoding encoding) => encoding.GetString(_raw);

        public string ToHexString() => Convert.ToHexString(_raw);

        public override string ToString() => Encoding.UTF8.GetString(_raw);
    }

    /// <summary>INTEGER (Integer32).</summary>
    public sealed class Integer32 : PrimitiveData
    {
        private readonly int _value;

        public static readonly Integer32 Zero = new Integer32(0);

        public Integer32(int value)
        {
            _value = value;
        }

        public override SnmpType TypeCode => SnmpType.Integer32;

        internal override byte[] Content() => Ber.SignedContent(_value);

        public int ToInt32() => _value;

        public override string ToString() => _value.ToString();
    }

    /// <summary>Counter32 ([APPLICATION 1]).</summary>
    public sealed class Counter32 : PrimitiveData
    {
        private readonly uint _value;

        public Counter32(uint value)
        {
            _value = value;
        }

        public override SnmpType TypeCode => SnmpType.Counter32;

        internal override byte[] Content() => Ber.UnsignedContent(_value);

        public uint ToUInt32() => _value;

        public override string ToString() => _value.ToString();
    }

    /// <summary>Gauge32 ([APPLICATION 2]).</summary>
    public sealed class Gauge32 : PrimitiveData
    {
        private readonly uint _value;

        public Gauge32(uint value)
        {
            _value = value;
        }

        public override SnmpType TypeCode => SnmpType.Gauge32;

        internal override byte[] Content() => Ber.UnsignedContent(_value);

        public uint ToUInt32() => _value;

        public override string ToString() => _value.ToString();
    }

    /// <summary>TimeTicks ([APPLICATION 3]), hundredths of a second.</summary>
    public sealed class TimeTicks : PrimitiveData
    {
        private readonly uint _value;

        public TimeTicks(uint value)
        {
            _value = value;
        }

        public override SnmpType TypeCode => SnmpType.TimeTicks;

        internal override byte[] Content() => Ber.UnsignedContent(_value);

        public uint ToUInt32() => _value;

        public TimeSpan ToTimeSpan() => TimeSpan.FromMilliseconds(_value * 10.0);

        public override string ToString() => ToTimeSpan().ToString();
    }

    /// <summary>Counter64 ([APPLICATION 6]).</summary>
    public sealed class Counter64 : PrimitiveData
    {
        private readonly ulong _value;

        public Counter64(ulong value)
        {
            _value = value;
        }

        public override SnmpType TypeCode => SnmpType.Counter64;

        internal override byte[] Content() => Ber.UnsignedContent(_value);

        public ulong ToUInt64() => _value;

        public override string ToString() => _value.ToString();
    }

    /// <summary>IpAddress ([APPLICATION 0]): four octets.</summary>
    public sealed class IP : PrimitiveData
    {
        private readonly byte[] _raw;

        public IP(byte[] raw)
        {
            if (raw == null || raw.Length != 4)
            {
                throw new ArgumentException("an IpAddress has four octets", nameof(raw));
            }

            _raw = raw;
        }

        public IP(string address) : this(IPAddress.Parse(address).GetAddressBytes())
        {
        }

        public override SnmpType TypeCode => SnmpType.IPAddress;

        internal override byte[] Content() => _raw;

        public IPAddress ToIPAddress() => new IPAddress(_raw);

        public byte[] GetRaw() => _raw;

        public override string ToString() => ToIPAddress().ToString();
    }

    /// <summary>Opaque ([APPLICATION 4]).</summary>
    public sealed class Opaque : PrimitiveData
    {
        private readonly byte[] _raw;

        public Opaque(byte[] raw)
        {
            _raw = raw ?? throw new ArgumentNullException(nameof(raw));
        }

        public override SnmpType TypeCode => SnmpType.Opaque;

        internal override byte[] Content() => _raw;

        public byte[] GetRaw() => _raw;

        public override string ToString() => Convert.ToHexString(_raw);
    }

    /// <summary>NULL: the value of a variable in a request.</summary>
    public sealed class Null : PrimitiveData
    {
        public override SnmpType TypeCode => SnmpType.Null;

        internal override byte[] Content() => Array.Empty<byte>();

        public override string ToString() => "Null";
    }

    /// <summary>noSuchObject exception value (RFC 3416).</summary>
    public sealed class NoSuchObject : PrimitiveData
    {
        public override SnmpType TypeCode => SnmpType.NoSuchObject;

        internal override byte[] Content() => Array.Empty<byte>();

        public override string ToString() => "NoSuchObject";
    }

    /// <summary>noSuchInstance exception value (RFC 3416).</summary>
    public sealed class NoSuchInstance : PrimitiveData
    {
        public override SnmpType TypeCode => SnmpType.NoSuchInstance;

        internal override byte[] Content() => Array.Empty<byte>();

        public override string ToString() => "NoSuchInstance";
    }

    /// <summary>endOfMibView exception value (RFC 3416).</summary>
    public sealed class EndOfMibView : PrimitiveData
    {
        public override SnmpType TypeCode => SnmpType.EndOfMibView;

        internal override byte[] Content() => Array.Empty<byte>();

        public override string ToString() => "EndOfMibView";
    }
}
