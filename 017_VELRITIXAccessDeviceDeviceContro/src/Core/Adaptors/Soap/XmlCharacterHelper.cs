using System.IO;
using System.Text;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// Finds and removes characters that XML 1.0 does not allow (control characters other than
    /// tab, line feed and carriage return, lone surrogates, U+FFFE and U+FFFF) in UTF-8 text.
    /// </summary>
    public class XmlCharacterHelper
    {
        /// <summary>
        /// True when the text from the stream's position on holds an illegal character. The
        /// position is restored afterwards.
        /// </summary>
        public bool HasIllegalChars(Stream stream)
        {
            string text = ReadText(stream);
            for (int i = 0; i < text.Length; i++)
            {
                if (!IsLegalAt(text, i, out int length))
                    return true;
                i += length - 1;
            }
            return false;
        }

        /// <summary>
        /// A new stream holding the text from the stream's position on without the illegal
        /// characters.
        /// </summary>
        public Stream RemoveIllegalChars(Stream stream)
        {
            string text = ReadText(stream);
            var builder = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                bool legal = IsLegalAt(text, i, out int length);
                if (legal)
                    builder.Append(text, i, length);
                i += length - 1;
            }
            return new MemoryStream(new UTF8Encoding(false).GetBytes(builder.ToString()));
        }

        private static string ReadText(Stream stream)
        {
            long position = stream.Position;
            var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true);
            string text = reader.ReadToEnd();
            stream.Position = position;
            return text;
        }

        private static bool IsLegalAt(string text, int index, out int length)
        {
            char c = text[index];
            length = 1;
            if (char.IsHighSurrogate(c))
            {
                if (index + 1 < text.Length && char.IsLowSurrogate(text[index + 1]))
                {
                    length = 2;
                    return true;
                }
                return false;
            }
            if (char.IsLowSurrogate(c))
                return false;
            return c == '\t' || c == '\n' || c == '\r' || (c >= 0x20 && c <= 0xFFFD);
        }
    }
}
