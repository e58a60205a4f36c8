/*
 * Holds the dotted object identifier strings used with SCEP and CMS messages, grouped into nested
 * static classes by family. ScepResponseParser compares PkiStatusOid and FailInfoOid with the
 * Oid.Value of signed attributes to find the status and failure reason in a server reply.
 */
using VELRITIX.Utility.Communication.Clients.Scep.Utils;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.X509;

namespace Scep
{
    internal static class OidRegistry
    {
        /// <summary>
        /// Lookups use exact string Equals against Oid.Value, so every value must stay a plain
        /// dotted string with no spaces or leading dot.
        /// </summary>
        public static class NetscapeOids
        {
            // 2.16.840.1.113733.1.9.x
            public static readonly string MessageTypeOid = "2.16.840.1.113733.1.9.2";// MessageType
            public static readonly string SenderNonceOid = "2.16.840.1.113733.1.9.5";//SenderNonce
            public static readonly string TransactionIdOid = "2.16.840.1.113733.1.9.7";//TransactionId

            public static readonly string RecipientNonceOid = "2.16.840.1.113733.1.9.6"; // RecipientNonce
            public static readonly string PkiStatusOid = "2.16.840.1.113733.1.9.3";//PkiStatus
            public static readonly string FailInfoOid = "2.16.840.1.113733.1.9.4";//FailInfo
            /// <summary>
            /// Unlike the fields above, this one carries no inline label.
            /// </summary>
            public static readonly string ExtensionRequestOid = "2.16.840.1.113733.1.9.8";
        }

        /// <summary>
        /// Content type identifiers, as opposed to the message attribute identifiers in
        /// NetscapeOids.
        /// </summary>
        public static class Pkcs7Oids
        {
            // 1.2.840.113549.1.7.x
            public static readonly string EncryptedDataOid = "1.2.840.113549.1.7.6"; //EncryptedData
            public static readonly string DataOid = "1.2.840.113549.1.7.1";//Data

        }

        /// <summary>
        /// Digest and HMAC algorithm identifiers; the field names and inline labels name the
        /// algorithms.
        /// </summary>
        public static class DigestOids
        {
            public static readonly string Md5Oid = "1.2.840.113549.2.5";// MD5
            public static readonly string Sha256Oid = "1.2.840.113549.2.11";
            public static readonly string HmacSha256Oid = "1.2.840.113549.2.9";
            public static readonly string HmacSha1Oid = "1.2.840.113549.2.7";//HmacSHA1
        }

        /// <summary>
        /// Identifies a certificate extension rather than a message attribute or an algorithm.
        /// </summary>
        public static class ExtensionOids
        {
            public static readonly string SubjectAltNameOid = "2.5.29.17";// Subject Alternative Names
        }
    }
}
