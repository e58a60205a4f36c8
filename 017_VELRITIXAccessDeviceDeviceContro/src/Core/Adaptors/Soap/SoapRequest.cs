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
        /// Marks the body for encryption with the key the chain ID selects (0 = none).
        /// </summary>
        public void CheckAndSetEncryptionSupport(int chainId, bool encryptRequest, bool decryptResponse, string paramPrefix, string paramNamespace)
        {
            this.chainId = chainId;
            this.encryptRequest = encryptRequest;
        }

        /// <summary>
        /// The envelope text.
        /// </summary>
        public string GetRequest()
        {
            var document = new XmlDocument();
            XmlElement envelope = document.CreateElement(EnvelopePrefix, "Envelope", EnvelopeNamespace);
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
            XmlElement call = document.CreateElement(prefix, operation, @namespace);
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
                XmlElement element = document.CreateElement(paramPrefix, name, paramNamespace);
                element.InnerText = ToXmlText(value);
                return element;
            }

            // Entries are written with their own XML attributes under the parameter's name.
            var serializer = new XmlSerializer(type, new XmlRootAttribute(name) { Namespace = paramNamespace });
            var names = new XmlSerializerNamespaces();
            names.Add(paramPrefix, paramNamespace);
            var fragment = new XmlDocument();
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                serializer.Serialize(writer, value, names);
                fragment.LoadXml(writer.ToString());
            }
            return document.ImportNode(fragment.DocumentElement, true);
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
