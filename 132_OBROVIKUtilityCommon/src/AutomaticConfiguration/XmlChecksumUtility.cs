using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace OBROVIK.Utility.Common.AutomaticConfiguration
{
    /// <summary>
    /// Writes XML documents with a checksum and checks it on files that come back. The document is
    /// written as UTF-8 and followed by a last line "&lt;!--checksum:HEX--&gt;" holding the hash of all
    /// bytes before that line (SHA-256; older files hold SHA-1).
    /// </summary>
    public static class XmlChecksumUtility
    {
        private const string Prefix = "<!--checksum:";
        private const string Suffix = "-->";

        /// <summary>
        /// A template: <paramref name="content"/> (a model in its JSON form) as the text of a root
        /// element named <paramref name="root"/>, followed by its SHA-256 checksum. The stream is at
        /// its start.
        /// </summary>
        public static Stream ToTemplateStream(string root, string content)
        {
            var document = new XDocument(new XDeclaration("1.0", "utf-8", "true"), new XElement(root, content));
            var stream = document.ToStreamIncludingChecksum();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The content of a template written by <see cref="ToTemplateStream"/>. A file with another
        /// root or whose checksum does not match throws an XmlException with <paramref name="error"/>.
        /// </summary>
        public static string ReadTemplate(Stream stream, string root, string error)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            memory.Position = 0;
            var document = XDocument.Load(memory);
            memory.Position = 0;
            if (document.Root?.Name.LocalName != root || !ValidateChecksumSha256(memory))
            {
                throw new XmlException(error);
            }

            return document.Root.Value;
        }

        /// <summary>
        /// The document followed by its SHA-256 checksum; the stream is at its start.
        /// </summary>
        public static Stream ToStreamIncludingChecksum(this XDocument document)
        {
            using (var content = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(content, WriterSettings()))
                {
                    document.Save(writer);
                }

                return AppendChecksum(content.ToArray());
            }
        }

        /// <summary>
        /// The document followed by its SHA-256 checksum; the stream is at its start.
        /// </summary>
        public static Stream ToStreamIncludingChecksum(this XmlDocument document)
        {
            using (var content = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(content, WriterSettings()))
                {
                    document.Save(writer);
                }

                return AppendChecksum(content.ToArray());
            }
        }

        /// <summary>
        /// Tells whether the stream (read from its current position) ends with a right SHA-256
        /// checksum.
        /// </summary>
        public static bool ValidateChecksumSha256(Stream stream)
        {
            return Validate(stream, SHA256.HashData, 64);
        }

        /// <summary>
        /// Tells whether the stream (read from its current position) ends with a right SHA-1
        /// checksum.
        /// </summary>
        public static bool ValidateChecksumSha1(Stream stream)
        {
            return Validate(stream, SHA1.HashData, 40);
        }

        private static XmlWriterSettings WriterSettings()
        {
            return new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
        }

        private static Stream AppendChecksum(byte[] content)
        {
            var checksum = Encoding.ASCII.GetBytes("\r\n" + Prefix + Convert.ToHexString(SHA256.HashData(content)) + Suffix);
            var result = new MemoryStream(content.Length + checksum.Length);
            result.Write(content, 0, content.Length);
            result.Write(checksum, 0, checksum.Length);
            result.Position = 0;
            return result;
        }

        private static bool Validate(Stream stream, Func<byte[], byte[]> hash, int hexLength)
        {
            if (stream == null)
            {
                return false;
            }

            byte[] bytes;
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                bytes = copy.ToArray();
            }

            var text = Encoding.ASCII.GetString(bytes).TrimEnd();
            var start = text.LastIndexOf(Prefix, StringComparison.Ordinal);
            if (start < 0 || !text.EndsWith(Suffix, StringComparison.Ordinal))
            {
                return false;
            }

            var expected = text.Substring(start + Prefix.Length, text.Length - start - Prefix.Length - Suffix.Length).Trim();
            if (expected.Length != hexLength)
            {
                return false;
            }

            // The checksum line starts after the line break that ends the document.
            var contentLength = start;
            if (contentLength >= 2 && bytes[contentLength - 2] == '\r' && bytes[contentLength - 1] == '\n')
            {
                contentLength -= 2;
            }
            else if (contentLength >= 1 && bytes[contentLength - 1] == '\n')
            {
                contentLength -= 1;
            }

            var actual = Convert.ToHexString(hash(bytes.AsSpan(0, contentLength).ToArray()));
            return string.Equals(actual, expected, StringComparison.OrdinalIgnoreCase);
        }
    }
}
