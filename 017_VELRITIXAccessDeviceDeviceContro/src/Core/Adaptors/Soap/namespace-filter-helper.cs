/*
 * Encrypts and decrypts the body of a SOAP XmlDocument with AES-256-CBC, and turns SOAP fault
 * responses into exceptions. EncryptBody replaces the first body child with an xenc EncryptedData
 * element whose cipher value is a random 16-byte IV followed by the ciphertext, and registers a
 * DataReference to it under wsse:Security; DecryptBody reverses this in place. Both derive the key
 * from the name of the SoapParams.Key member selected by keyType, so both sides must use the same
 * keyType. SoapClientException reads a fault document, finding Body and Fault by local name and
 * then the fields by exact element name, which subclasses can change through the virtual name
 * getters.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    internal class SoapEncryption
    {
        /// <summary>
        /// Appended to the key name before hashing, so it is part of every derived key.
        /// </summary>
        private const string KeySuffix = "km-wsdl";

        /// <summary>
        /// The constructor keeps no state; all work is done by the static methods.
        /// </summary>
        public SoapEncryption(XmlDocument document)
        {
        }

        public static void EncryptBody(XmlDocument document, bool enabled, int keyType)
        {
            // A keyType of 0 or a disabled flag leaves the document untouched, so callers can pass
            // their settings through unconditionally.
            if (keyType == 0 || !enabled)
            {
                return;
            }
            AesEngine engine = new AesEngine();
            try
            {
                if (document == null)
                {
                    return;
                }
                // GetElementsByTagName matches the qualified name, so the body must use the
                // SOAP-ENV prefix; an empty match yields null, and the dereference below then
                // throws, which is logged and rethrown.
                XmlElement body = document.GetElementsByTagName("SOAP-ENV:Body")[0] as XmlElement;
                XmlElement content = body.ChildNodes[0] as XmlElement;
                // The plaintext is the full inner XML of the body as UTF-8 bytes.
                byte[] plain = Encoding.UTF8.GetBytes(body.InnerXml);
                // A fresh random IV for each call; it is stored in front of the ciphertext so the
                // receiver can recover it.
                byte[] iv = RandomNumberGenerator.GetBytes(16);
                if (content == null)
                {
                    SoapLog.Write("SoapClientException", "The specified element was not found", SaveOptions.None);
                    return;
                }
                // keys[0] is the SHA-256 of the enum member name plus KeySuffix, 32 bytes, which
                // selects AES-256; an undefined keyType gives a null name, so the seed is the
                // suffix alone.
                byte[][] keys = DeriveKeys(Enum.GetName(typeof(SoapParams.Key), keyType) + KeySuffix);
                // PaddedBufferedBlockCipher pads with PKCS7 by default to 16-byte blocks, so for
                // example 20 plaintext bytes give 32 bytes of ciphertext.
                PaddedBufferedBlockCipher cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(engine));
                ParametersWithIV parameters = new ParametersWithIV(new KeyParameter(keys[0]), iv, 0, 16);
                cipher.Init(true, parameters);
                // GetOutputSize may allocate more than is produced, so length tracks the bytes
                // actually written and only those are kept.
                byte[] output = new byte[cipher.GetOutputSize(plain.Length)];
                int length = cipher.ProcessBytes(plain, output, 0);
                length += cipher.DoFinal(output, length);

                EncryptedData encrypted = new EncryptedData();
                encrypted.Id = "Body";
                // The layout is the 16-byte IV followed by the ciphertext, which is the form
                // EncryptedXml.DecryptData reads for CBC and which DecryptBody relies on.
                encrypted.CipherData.CipherValue = iv.Concat(output.Take(length)).ToArray();
                // With content set to false, the whole first child element is swapped for the
                // EncryptedData element carrying Id Body.
                EncryptedXml.ReplaceElement(content, encrypted, false);

                // When no wsse:Security exists, the new one is attached under SOAP-ENV:Header,
                // which must then be present; otherwise only the ReferenceList is appended to the
                // existing security element.
                XmlElement existingSecurity = document.GetElementsByTagName("wsse:Security")[0] as XmlElement;
                XmlElement header = document.GetElementsByTagName("SOAP-ENV:Header")[0] as XmlElement;
                XmlElement security = document.CreateElement("wsse:Security");
                XmlElement referenceList = document.CreateElement("ReferenceList");
                XmlElement dataReference = document.CreateElement("DataReference");
                security.AppendChild(referenceList);
                // The URI points at the Id set on the EncryptedData above.
                dataReference.SetAttribute("URI", "#Body");
                referenceList.AppendChild(dataReference);
                if (existingSecurity == null)
                {
                    header.AppendChild(security);
                }
                else
                {
                    existingSecurity.AppendChild(referenceList);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown, so the caller sees the original exception and
                // the document may already be partly changed.
                SoapLog.Write("SoapClientException", ex.Message, SaveOptions.None);
                throw;
            }
        }

        public static void DecryptBody(XmlDocument document, bool enabled, int keyType)
        {
            if (keyType == 0 || !enabled)
            {
                return;
            }
            // The AesManaged instance holds the key only for this call and is cleared in the
            // finally block.
            using (AesManaged aes = new AesManaged())
            {
                try
                {
                    if (document == null)
                    {
                        return;
                    }
                    // Only the first EncryptedData element with the xenc prefix is decrypted.
                    XmlElement encryptedElement = document.GetElementsByTagName("xenc:EncryptedData")[0] as XmlElement;
                    if (encryptedElement == null)
                    {
                        Console.WriteLine("Decrypt error: EncryptedData element not found");
                        return;
                    }
                    byte[][] keys = DeriveKeys(Enum.GetName(typeof(SoapParams.Key), keyType) + KeySuffix);
                    // KeySize is set before Key; the 32-byte SHA-256 hash matches a 256-bit key.
                    aes.KeySize = 256;
                    aes.Key = keys[0];
                    aes.Mode = CipherMode.CBC;
                    EncryptedData encryptedData = new EncryptedData();
                    encryptedData.LoadXml(encryptedElement);
                    EncryptedXml encryptedXml = new EncryptedXml();
                    // The method is set explicitly after loading, overriding any EncryptionMethod
                    // in the received XML, so decryption always uses AES-256-CBC.
                    encryptedData.EncryptionMethod = new EncryptionMethod("http://www.w3.org/2001/04/xmlenc#aes256-cbc");
                    // DecryptData takes the IV from the first 16 bytes of the cipher value,
                    // matching the layout EncryptBody writes.
                    byte[] decrypted = encryptedXml.DecryptData(encryptedData, aes);
                    // ReplaceData parses the decrypted bytes as XML and puts them in place of the
                    // EncryptedData element.
                    encryptedXml.ReplaceData(encryptedElement, decrypted);
                }
                catch (Exception ex)
                {
                    // Unlike EncryptBody, failures here are only logged, so no exception reaches
                    // the caller.
                    SoapLog.Write("SoapClientException", ex.Message, SaveOptions.None);
                }
                finally
                {
                    aes.Clear();
                }
            }
        }

        /// <summary>
        /// Returns two arrays: [0] is the 32-byte SHA-256 of the UTF-8 seed, and [1] is the same
        /// hash cut to 16 bytes.
        /// </summary>
        private static byte[][] DeriveKeys(string seed)
        {
            byte[][] keys = new byte[2][];
            Encoding encoding = Encoding.UTF8;
            SHA256 sha = new SHA256CryptoServiceProvider();
            byte[] keySource = encoding.GetBytes(seed);
            byte[] ivSource = encoding.GetBytes(seed);
            byte[] keyHash = sha.ComputeHash(keySource);
            byte[] ivHash = sha.ComputeHash(ivSource);
            // Array.Resize keeps the first 16 bytes of the 32-byte hash.
            Array.Resize(ref ivHash, 16);
            keys[0] = keyHash;
            keys[1] = ivHash;
            return keys;
        }
    }

    /// <summary>
    /// Carries the fault code and fault string plus the error code and message from detail/mfp of a
    /// SOAP fault; any field not found stays empty or 0.
    /// </summary>
    public class SoapClientException : Exception
    {
        private string faultCode;
        private string faultString;
        private int errorCode;
        private string errorMessage;

        /// <summary>
        /// Reads the whole response line by line, dropping line breaks, and parses it; any failure,
        /// including a null response or non-XML text, leaves all four fields empty or 0 while
        /// keeping the inner exception's message.
        /// </summary>
        public SoapClientException(WebResponse wr, Exception innerExeption) : base(innerExeption.Message, innerExeption)
        {
            try
            {
                StreamReader reader = new StreamReader(wr.GetResponseStream());
                string line = null;
                string content = "";
                while ((line = reader.ReadLine()) != null)
                {
                    content += line;
                }
                XmlDocument document = new XmlDocument();
                document.LoadXml(content);
                Parse(document);
            }
            catch
            {
                errorCode = 0;
                errorMessage = "";
                faultCode = "";
                faultString = "";
            }
        }

        /// <summary>
        /// There is no catch here, so a document without a root element or with a non-numeric error
        /// code throws from Parse.
        /// </summary>
        public SoapClientException(XmlDocument doc)
        {
            Parse(doc);
        }

        private void Parse(XmlDocument document)
        {
            XmlNode root = document.DocumentElement;
            // The full fault document is logged before parsing.
            SoapLog.Write("SoapClientException", root.OuterXml, SaveOptions.None);
            // Body and the fault element are found by local name, so any namespace prefix matches;
            // the fields below use the indexer, which matches the full element name, so they must
            // be unprefixed.
            XmlNode node = FindChild(root, "Body");
            errorCode = 0;
            errorMessage = "";
            faultCode = "";
            faultString = "";
            if (node != null)
            {
                // GetClassName is virtual, so a subclass can point this lookup at another element
                // name.
                node = FindChild(node, GetClassName());
                if (node != null)
                {
                    XmlNode field = node[GetFaultCodeName()];
                    if (field != null)
                    {
                        faultCode = field.InnerText;
                    }
                    field = node[GetFaultStringName()];
                    if (field != null)
                    {
                        faultString = field.InnerText;
                    }
                    node = node["detail"];
                    if (node != null && node["mfp"] != null)
                    {
                        node = node["mfp"];
                        field = node[GetErrorCodeName()];
                        if (field != null)
                        {
                            // Convert.ToInt32 throws on non-numeric or empty text, for example
                            // "abc".
                            errorCode = Convert.ToInt32(field.InnerText);
                        }
                        field = node[GetErrorMessageName()];
                        if (field != null)
                        {
                            errorMessage = field.InnerText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first direct child with the given local name, or null; only one level is
        /// searched.
        /// </summary>
        private XmlNode FindChild(XmlNode parent, string localName)
        {
            XmlNode found = null;
            foreach (XmlNode child in parent)
            {
                if (child.LocalName == localName)
                {
                    found = child;
                    break;
                }
            }
            return found;
        }

        public string FaultCode
        {
            get { return faultCode; }
        }

        public string FaulString
        {
            get { return faultString; }
        }

        public int ErrorCode
        {
            get { return errorCode; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // For example, faultCode "Client", faultString "Bad", errorCode 5 and errorMessage "x"
            // give four CRLF-separated lines, starting with "FaultCode: Client".
            builder.AppendFormat("FaultCode: {0}\r\nFaultString: {1}\r\nErrorCode: {2}\r\nErrorMessage: {3}", faultCode, faultString, errorCode, errorMessage);
            return builder.ToString();
        }

        /// <summary>
        /// These name getters let subclasses whose faults use other element names reuse Parse
        /// unchanged.
        /// </summary>
        protected virtual string GetClassName()
        {
            return "Fault";
        }

        protected virtual string GetFaultCodeName()
        {
            return "faultcode";
        }

        protected virtual string GetFaultStringName()
        {
            return "faultstring";
        }

        protected virtual string GetErrorCodeName()
        {
            return "errorcode";
        }

        protected virtual string GetErrorMessageName()
        {
            return "errormsg";
        }
    }

    /// <summary>
    /// Keeps the XML text that failed to deserialize alongside the original exception, whose
    /// message it reuses.
    /// </summary>
    public class BravaliaDeserializationException : InvalidOperationException
    {
        private readonly string xml;

        public BravaliaDeserializationException(string xml, Exception originalException) : base(originalException.Message, originalException)
        {
            this.xml = xml;
        }

        public string Xml
        {
            get { return xml; }
        }
    }

    /// <summary>
    /// Adds the request URL to a fault built from the WebException's response; a null response
    /// leaves the fault fields empty through the base constructor's catch.
    /// </summary>
    public class HTTPSSoapClientException : SoapClientException
    {
        private string url;

        public HTTPSSoapClientException(WebException webException, string url) : base(webException.Response, webException)
        {
            // Set after the base constructor has already read and parsed the response.
            URL = url;
        }

        public string URL
        {
            get { return url; }
            set { url = value; }
        }
    }
}
