/*
 * Builds minimal DER encodings as a tag byte, a single length byte and the content bytes. Each
 * public encoder turns its input into bytes and passes them to EncodeTagged, which rejects content
 * longer than 255 bytes.
 */
using System;
using System.Linq;

namespace Scep
{
    internal static class DerEncoder
    {
        private const int PrintableStringTag = 19;
        private const int IntegerTag = 2;
        private const int OctetStringTag = 4;

        private static byte[] EncodeTagged(int tag, byte[] value)
        {
            if (value.Length > 255)
            {
                throw new NotSupportedException("Support for integers greater than 255 not yet implemented.");
            }

            // The length takes exactly one byte, so EncodePrintableString("AB") yields {19, 2,
            // 0x41, 0x42}.
            return new[] { (byte)tag, (byte)value.Length }.Concat(value).ToArray();
        }

        public static byte[] EncodePrintableString(string value)
        {
            var bytes = System.Text.Encoding.ASCII.GetBytes(value);

            return EncodeTagged(PrintableStringTag, bytes);
        }

        public static byte[] EncodeInteger(int value)
        {
            if (value > 255)
            {
                throw new NotSupportedException("Support for integers greater than 255 not yet implemented.");
            }

            // Only the low byte is kept, so EncodeInteger(5) gives {2, 1, 5}.
            var bytes = new[] { (byte)value };

            return EncodeTagged(IntegerTag, bytes);
        }

        public static byte[] EncodeOctetString(byte[] value) => EncodeTagged(OctetStringTag, value);
    }
}
