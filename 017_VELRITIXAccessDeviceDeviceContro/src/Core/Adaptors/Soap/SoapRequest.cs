using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// One SOAP 1.2 call: the operation element with its parameters in the body and the user
    /// token in the header. GetRequest gives the envelope text that SoapClientService posts.
    /// </summary>
    public class SoapRequest
    {
        private const string EnvelopePrefix = "SOAP-ENV";
        private const string EnvelopeNamespace = "http://www.w3.org/2003/05/soap-envelope";
        private const string TokenElement = "user_token";

        private readonly string prefix;
        private readonly string operation;
        private readonly string @namespace;
        private readonly string token;
        private readonly List<KeyValuePair<string[], object>> parameters = new List<KeyValuePair<string[], object>>();

        private int chainId;
        private bool encryptRequest;
        private bool decryptResponse;

        /// <summary>
        /// A call of the older document box service: the operation element without namespace
        /// and unqualified parameters (addParam(name, value)).
        /// </summary>
        public SoapRequest(string operation)
            : this(null, operation, null, null)
        {
        }

        public SoapRequest(string prefix, string operation)
            : this(prefix, operation, null, null)
        {
        }

        public SoapRequest(string prefix, string operation, string @namespace)
            : this(prefix, operation, @namespace, null)
        {
        }

        public SoapRequest(string prefix, string operation, string @namespace, string token)
        {
            this.prefix = prefix;
            this.operation = operation;
            this.@namespace = @namespace;
            this.token = token;
        }

        /// <summary>
        /// Adds one parameter element (prefix:name in the namespace) under the operation element.
        /// A null value is left out.
        /// </summary>
        public void addParam(string paramPrefix, string paramNamespace, string name, object value)
        {
            if (value == null)
                return;
            parameters.Add(new KeyValuePair<string[], object>(new[] { paramPrefix, paramNamespace, name }, value));
        }

        /// <summary>
        /// Adds one unqualified parameter element (calls of the older service).
        /// </summary>
        public void addParam(string name, object value)
        {
            addParam(null, null, name, value);
        }

        /// <summary>
        /// Adds one parameter whose text is written in lines of lineLength characters (certificate
        /// data); 0 writes it in one piece.
        /// </summary>
        public void addParam(string paramPrefix, string paramNamespace, string name, object value, int lineLength)
        {
            if (lineLength > 0 && value is string text && text.Length > lineLength)
            {
                var lines = new System.Text.StringBuilder();
                for (int i = 0; i < text.Length; i += lineLength)
                {
                    lines.Append(text, i, Math.Min(lineLength, text.Length - i)).Append('\n');
                }
                value = lines.ToString();
            }
            addParam(paramPrefix, paramNamespace, name, value);
        }

        /// <summary>
        /// Adds the files of an import: one element of the given name per file.
        /// </summary>
        public void addParamForImportRequest(string paramPrefix, string paramNamespace, string name, System.Collections.IEnumerable files)
        {
            if (files == null)
                return;
            foreach (object file in files)
            {
                addParam(paramPrefix, paramNamespace, name, file);
            }
        }

        /// <summary>
        /// The operation (method) name.
        /// </summary>
        public string Operation
        {
            get { return operation; }
        }

        /// <summary>
        /// The key chain the body is encrypted/decrypted with (0 = none).
        /// </summary>
        public int ChainId
        {
            get { return chainId; }
        }

        /// <summary>
        /// Whether the response body comes encrypted.
        /// </summary>
        public bool DecryptResponse
        {
            get { return decryptResponse; }
        }

        /// <summary>
        /// Marks the body for encryption with the key the chain ID selects (0 = none).
        /// </summary>
        public void CheckAndSetEncryptionSupport(int chainId, bool encryptRequest, bool decryptResponse, string paramPrefix, string paramNamespace)
        {
            this.chainId = chainId;
            this.encryptRequest = encryptRequest;
            this.decryptResponse = decryptResponse;
        }

        /// <summary>
        /// The envelope text.
        /// </summary>
        public string GetRequest()
        {
            var document = new XmlDocument();
            XmlElement envelope = document.CreateElement(EnvelopePrefix, "Envelope", EnvelopeNamespace);
            if (!string.IsNullOrEmpty(@namespace))
                envelope.SetAttribute("xmlns:" + prefix, @namespace);
            document.AppendChild(envelope);

            XmlElement header = document.CreateElement(EnvelopePrefix, "Header", EnvelopeNamespace);
            envelope.AppendChild(header);
            if (token != null)
            {
                XmlElement tokenElement = document.CreateElement(prefix, TokenElement, @namespace);
                tokenElement.InnerText = token;
                header.AppendChild(tokenElement);
            }

            XmlElement body = document.CreateElement(EnvelopePrefix, "Body", EnvelopeNamespace);
            envelope.AppendChild(body);
            XmlElement call = CreateElement(document, prefix, operation, @namespace);
            body.AppendChild(call);
            foreach (KeyValuePair<string[], object> param in parameters)
            {
                call.AppendChild(CreateParam(document, param.Key[0], param.Key[1], param.Key[2], param.Value));
            }

            SoapEncryption.EncryptBody(document, encryptRequest, chainId);
            return document.OuterXml;
        }

        private static XmlNode CreateParam(XmlDocument document, string paramPrefix, string paramNamespace, string name, object value)
        {
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal || value is DateTime || value is byte[])
            {
                XmlElement element = CreateElement(document, paramPrefix, name, paramNamespace);
                element.InnerText = ToXmlText(value);
                return element;
            }

            // Entries are written with their own XML attributes under the parameter's name.
            var serializer = new XmlSerializer(type, new XmlRootAttribute(name) { Namespace = paramNamespace ?? string.Empty });
            var names = new XmlSerializerNamespaces();
            if (!string.IsNullOrEmpty(paramNamespace))
                names.Add(paramPrefix, paramNamespace);
            var fragment = new XmlDocument();
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer.Serialize(writer, value, names);
                fragment.LoadXml(writer.ToString());
            }
            return document.ImportNode(fragment.DocumentElement, true);
        }

        private static XmlElement CreateElement(XmlDocument document, string elementPrefix, string name, string elementNamespace)
        {
            // No prefix without a namespace (the older service's unqualified elements).
            return string.IsNullOrEmpty(elementNamespace)
                ? document.CreateElement(name)
                : document.CreateElement(elementPrefix, name, elementNamespace);
        }

        private static string ToXmlText(object value)
        {
            switch (value)
            {
                case bool b:
                    return b ? "true" : "false";
                case byte[] bytes:
                    return Convert.ToBase64String(bytes);
                case DateTime time:
                    return XmlConvert.ToString(time, XmlDateTimeSerializationMode.RoundtripKind);
                case Enum e:
                    // Enum members carry the wire name in XmlEnum where it differs.
                    var field = e.GetType().GetField(e.ToString());
                    var attr = field == null ? null : (XmlEnumAttribute)Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
                    return attr?.Name ?? e.ToString();
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
