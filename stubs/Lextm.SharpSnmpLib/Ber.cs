// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): BER encoding and decoding (X.690) of the SNMP subset.
using System;
using System.Collections.Generic;
using System.IO;

namespace Lextm.SharpSnmpLib
{
    /// <summary>
    /// BER (ITU-T X.690) helpers for the SNMP subset of ASN.1: definite lengths only, tags of one byte.
    /// </summary>
    internal static class Ber
    {
        public static void WriteLength(Stream s, int length)
        {
            if (length < 0x80)
            {
                s.WriteByte((byte)length);
                return;
            }

            var bytes = new List<byte>();
            for (var l = length; l > 0; l >>= 8)
            {
                bytes.Insert(0, (byte)(l & 0xFF));
            }

            s.WriteByte((byte)(0x80 | bytes.Count));
            foreach (var b in bytes)
            {
                s.WriteByte(b);
            }
        }

        public static void WriteTlv(Stream s, byte tag, byte[] content)
        {
            s.WriteByte(tag);
            WriteLength(s, content.Length);
            s.Write(content, 0, content.Length);
        }

        public static byte[] Tlv(byte tag, byte[] content)
        {
            using var ms = new MemoryStream();
            WriteTlv(ms, tag, content);
            return ms.ToArray();
        }

        /// <summary>A constructed value (SEQUENCE or PDU) holding the encodings of its items.</summary>
        public static byte[] Constructed(byte tag, params byte[][] items)
        {
            using var body = new MemoryStream();
            foreach (var item in items)
            {
                body.Write(item, 0, item.Length);
            }

            return Tlv(tag, body.ToArray());
        }

        /// <summary>Two's complement, shortest form (X.690 8.3).</summary>
        public static byte[] SignedContent(long value)
        {
            var bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            while (!(value == 0 && (bytes[0] & 0x80) == 0) && !(value == -1 && (bytes[0] & 0x80) != 0));

            return bytes.ToArray();
        }

        /// <summary>Unsigned values (Counter32, Gauge32, TimeTicks, Counter64) encoded as non-negative integers.</summary>
        public static byte[] UnsignedContent(ulong value)
        {
            var bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            while (value != 0);

            if ((bytes[0] & 0x80) != 0)
            {
                bytes.Insert(0, 0);
            }

            return bytes.ToArray();
        }

        public static long ReadSigned(byte[] content)
        {
            if (content.Length == 0)
            {
                throw new SnmpException("integer of no bytes");
            }

            long value = (content[0] & 0x80) != 0 ? -1 : 0;
            foreach (var b in content)
            {
                value = (value << 8) | b;
            }

            return value;
        }

        public static ulong ReadUnsigned(byte[] content)
        {
            ulong value = 0;
            foreach (var b in content)
            {
                value = (value << 8) | b;
            }

            return value;
        }

        /// <summary>Reads one TLV at offset; returns its tag and content and moves offset past it.</summary>
        public static byte ReadTlv(byte[] buffer, ref int offset, out byte[] content)
        {
            var end = buffer.Length;
            if (offset + 2 > end)
            {
                throw new SnmpException("truncated BER data");
            }

            var tag = buffer[offset++];
            int length = buffer[offset++];
            if ((length & 0x80) != 0)
            {
                var count = length & 0x7F;
                if (count == 0 || count > 4 || offset + count > end)
                {
                    throw new SnmpException("unsupported BER length");
                }

                length = 0;
                for (var i = 0; i < count; i++)
                {
                    length = (length << 8) | buffer[offset++];
                }
            }

            if (length < 0 || offset + length > end)
            {
                throw new SnmpException("truncated BER data");
            }

            content = new byte[length];
            Buffer.BlockCopy(buffer, offset, content, 0, length);
            offset += length;
            return tag;
        }

        /// <summary>Splits the content of a constructed value into its items (tag, content).</summary>
        public static List<(byte Tag, byte[] Content)> Items(byte[] content)
        {
            var list = new List<(byte, byte[])>();
            var offset = 0;
            while (offset < content.Length)
            {
                var tag = ReadTlv(content, ref offset, out var item);
                list.Add((tag, item));
            }

            return list;
        }

        public static byte[] Expect(byte[] buffer, ref int offset, byte tag)
        {
            var actual = ReadTlv(buffer, ref offset, out var content);
            if (actual != tag)
            {
                throw new SnmpException($"expected tag 0x{tag:X2}, found 0x{actual:X2}");
            }

            return content;
        }

        /// <summary>Builds the ISnmpData for one encoded value.</summary>
        public static ISnmpData Decode(byte tag, byte[] content)
        {
            switch ((SnmpType)tag)
            {
                case SnmpType.Integer32:
                    return new Integer32((int)ReadSigned(content));
                case SnmpType.OctetString:
                    return new OctetString(content);
                case SnmpType.Null:
                    return new Null();
                case SnmpType.ObjectIdentifier:
                    return new ObjectIdentifier(ObjectIdentifier.DecodeContent(content));
                case SnmpType.IPAddress:
                    return new IP(content);
                case SnmpType.Counter32:
                    return new Counter32((uint)ReadUnsigned(content));
                case SnmpType.Gauge32:
                    return new Gauge32((uint)ReadUnsigned(content));
                case SnmpType.TimeTicks:
                    return new TimeTicks((uint)ReadUnsigned(content));
                case SnmpType.Opaque:
                    return new Opaque(content);
                case SnmpType.Counter64:
                    return new Counter64(ReadUnsigned(content));
                case SnmpType.NoSuchObject:
                    return new NoSuchObject();
                case SnmpType.NoSuchInstance:
                    return new NoSuchInstance();
                case SnmpType.EndOfMibView:
                    return new EndOfMibView();
                default:
                    throw new SnmpException($"unsupported SNMP type 0x{tag:X2}");
            }
        }
    }
}
