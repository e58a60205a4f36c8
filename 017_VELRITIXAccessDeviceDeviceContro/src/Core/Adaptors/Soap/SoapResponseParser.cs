using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// Reads one SOAP response: splits a multipart (MTOM) message into its parts, decrypts the body
    /// where the call asked for it, turns a SOAP fault into a SoapClientException and gives the
    /// body's response element, renamed to the root the result type is read with, as the output.
    /// </summary>
    public class SoapResponseParser
    {
        /// <summary>
        /// Raised once a large message has been written to disk (see SoapRequestPreprocessor).
        /// </summary>
        public const string FileStoreCompletedEvent = SoapRequestPreprocessor.FileStoreCompletedEvent;

        private readonly byte[] output;

        public SoapResponseParser(Stream stream, Type retType, string rootName, bool decryptResponse, SoapRequest request)
        {
            string methodName = request == null ? string.Empty : request.Operation;
            var preprocessor = new SoapRequestPreprocessor();
            Stream envelope = preprocessor.PreprocessMultipartMessage(methodName, stream);
            MessageParts = preprocessor.MessageParts;

            var document = new XmlDocument { PreserveWhitespace = true };
            using (var reader = new StreamReader(envelope, Encoding.UTF8))
            {
                ResultString = reader.ReadToEnd();
            }
            document.LoadXml(ResultString);

            if (request != null && (decryptResponse || request.DecryptResponse))
            {
                SoapEncryption.DecryptBody(document, true, request.ChainId);
            }
            SoapLogger.LogXml("SoapResponse", document.OuterXml, methodName, SaveOptions.None);

            XmlElement body = FindChild(document.DocumentElement, "Body");
            XmlElement response = body == null ? null : FirstElement(body);
            if (response == null)
            {
                throw new SoapClientException(document);
            }
            if (response.LocalName == "Fault")
            {
                throw new SoapClientException(document);
            }

            // The result types carry their root (XmlRoot) without namespace; the children keep
            // the namespace the service wrote them in.
            var result = new XmlDocument { PreserveWhitespace = true };
            XmlElement root = result.CreateElement(rootName ?? GetRootName(retType, response.LocalName), GetRootNamespace(retType));
            foreach (XmlAttribute attribute in response.Attributes)
            {
                root.Attributes.Append((XmlAttribute)result.ImportNode(attribute, true));
            }
            foreach (XmlNode child in response.ChildNodes)
            {
                root.AppendChild(result.ImportNode(child, true));
            }
            result.AppendChild(root);

            ResultString = result.OuterXml;
            output = Encoding.UTF8.GetBytes(ResultString);
        }

        /// <summary>
        /// The message parts by content ID; "soap-xml" is the envelope.
        /// </summary>
        public Dictionary<string, byte[]> MessageParts { get; private set; }

        /// <summary>
        /// The response element as read (before deserialization), for the error log.
        /// </summary>
        public string ResultString { get; private set; }

        public Stream OutputStream()
        {
            return new MemoryStream(output, false);
        }

        /// <summary>
        /// The bytes from the first occurrence of start up to and including the first end after it
        /// (an xop:Include element); empty when there is none.
        /// </summary>
        public byte[] GetXOPElement(byte[] source, byte[] start, byte[] end)
        {
            int from = IndexOf(source, start, 0);
            if (from < 0)
            {
                return new byte[0];
            }
            int to = IndexOf(source, end, from + start.Length);
            if (to < 0)
            {
                return new byte[0];
            }
            int length = to + end.Length - from;
            var element = new byte[length];
            Array.Copy(source, from, element, 0, length);
            return element;
        }

        /// <summary>
        /// The index of the first occurrence of pattern in source at or after startIndex, or -1.
        /// </summary>
        public int IndexOf(byte[] source, byte[] pattern, int startIndex)
        {
            if (source == null || pattern == null || pattern.Length == 0)
            {
                return -1;
            }
            int from = Math.Max(0, startIndex);
            if (from > source.Length)
            {
                return -1;
            }
            int index = source.AsSpan(from).IndexOf(pattern);
            return index < 0 ? -1 : from + index;
        }

        /// <summary>
        /// Source with its first occurrence of pattern replaced by replacement (source itself when
        /// pattern does not occur).
        /// </summary>
        public byte[] Replace(byte[] source, byte[] pattern, byte[] replacement)
        {
            int index = IndexOf(source, pattern, 0);
            if (index < 0)
            {
                return source;
            }
            var result = new byte[source.Length - pattern.Length + replacement.Length];
            Array.Copy(source, 0, result, 0, index);
            Array.Copy(replacement, 0, result, index, replacement.Length);
            Array.Copy(source, index + pattern.Length, result, index + replacement.Length, source.Length - index - pattern.Length);
            return result;
        }

        private static string GetRootName(Type retType, string responseName)
        {
            var rootAttribute = retType == null ? null : retType.GetCustomAttribute<XmlRootAttribute>();
            if (rootAttribute != null && !string.IsNullOrEmpty(rootAttribute.ElementName))
            {
                return rootAttribute.ElementName;
            }
            return retType == null ? responseName : retType.Name;
        }

        private static string GetRootNamespace(Type retType)
        {
            if (retType == null)
            {
                return string.Empty;
            }
            var rootAttribute = retType.GetCustomAttribute<XmlRootAttribute>();
            if (rootAttribute != null)
            {
                return rootAttribute.Namespace ?? string.Empty;
            }
            // Without a root attribute the serializer reads the root in the type's namespace, and
            // an anonymous type's root in none.
            var typeAttribute = retType.GetCustomAttribute<XmlTypeAttribute>();
            return typeAttribute == null || typeAttribute.Namespace == null || typeAttribute.AnonymousType ? string.Empty : typeAttribute.Namespace;
        }

        private static XmlElement FindChild(XmlNode parent, string localName)
        {
            if (parent == null)
            {
                return null;
            }
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child is XmlElement element && element.LocalName == localName)
                {
                    return element;
                }
            }
            return null;
        }

        private static XmlElement FirstElement(XmlNode parent)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child is XmlElement element)
                {
                    return element;
                }
            }
            return null;
        }
    }
}
