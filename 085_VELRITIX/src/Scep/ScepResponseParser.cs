/*
 * Reads a SCEP server's signed CMS reply and pulls out its status, failure reason and issued
 * certificate. The SignedCms returned by ReadSignedCmsAsync feeds the other methods. Its signed
 * attributes, merged across all signers, give the PKI status and an optional FailInfo.
 * ExtractCertificate decrypts the enveloped inner content with one key, loads the first
 * certificate found and pairs it with a second key.
 */
using Org.BouncyCastle.X509;
using System.Collections;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using VELRITIX.Utility.Communication.Clients.Scep.Utils;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;

namespace Scep
{
    /// <summary>
    /// Parses SCEP server responses
    /// </summary>
    internal class ScepResponseParser
    {
        public static async Task<SignedCms> ReadSignedCmsAsync(HttpResponseMessage response)
        {
            var signedCms = new SignedCms();
            var content = await response.Content.ReadAsByteArrayAsync();

            // Decode parses the whole body as CMS SignedData and throws if the bytes are not in
            // that form.
            signedCms.Decode(content);

            return signedCms;
        }

        public static Certificate LoadCertificateWithKey(byte[] content, AsymmetricKeyParameter privateKey)
        {

            var certificates = new X509Certificate2Collection();
            // Import adds every certificate encoded in the bytes; only index 0 is used, so the
            // order in the reply decides which certificate is returned.
            certificates.Import(content);

            if (certificates.Count == 0)
            {
                throw new System.InvalidOperationException("ID certificate collection was not obtained.");
            }

            return new Certificate(certificates[0], KeyConvert.ToStringKey(privateKey));
        }

        public static byte[] DecryptEnvelopedContent(
             SignedCms signedCms,
            AsymmetricKeyParameter decryptionKey)
        {
            // The signed content is read as CMS EnvelopedData.
            var envelopedData = new CmsEnvelopedData(signedCms.ContentInfo.Content);

            var recipients = envelopedData.GetRecipientInfos().GetRecipients() as IList;

            // Only the first recipient is tried; a null or empty list falls through to the
            // exception.
            if (recipients != null && recipients.Count > 0 && recipients[0] is RecipientInformation recipient)
            {
                return recipient.GetContent(decryptionKey);
            }

            throw new System.InvalidOperationException("There are no recipients.");
        }

        public static Certificate ExtractCertificate(
            SignedCms signedCms,
            AsymmetricKeyParameter privateKey,
            AsymmetricKeyParameter decryptionKey)
        {
            // decryptionKey opens the envelope, while privateKey is only attached to the returned
            // Certificate; the same key may be passed as both.
            return LoadCertificateWithKey(DecryptEnvelopedContent( signedCms, decryptionKey), privateKey);
        }

        public static CryptographicAttributeObject[] GetSignedAttributes(SignedCms signedCms)
        {
            // Attributes from all signers go into one array, so a later lookup finds an attribute
            // no matter which signer carries it.
            return signedCms.SignerInfos.Cast<SignerInfo>()
                .SelectMany(signerInfo => signerInfo.SignedAttributes.Cast<CryptographicAttributeObject>()).ToArray();
        }

        public static PkiStatus ParsePkiStatus(CryptographicAttributeObject[] attributes)
        {
            // Single throws when no PkiStatus attribute exists or more than one does. The int is
            // cast without range checks, so a decoded 3 becomes Pending and a value with no member
            // still casts.
            return (PkiStatus)Asn1Helper.DecodeInt(Enumerable
                .Single(attributes, attribute => attribute.Oid.Value.Equals(OidRegistry.NetscapeOids.PkiStatusOid)).Values[0].RawData);
        }

        public static PkiStatus GetPkiStatus(SignedCms signedCms)
        {
            return ParsePkiStatus(GetSignedAttributes(signedCms));
        }

        public static FailInfo? ParseFailInfo(CryptographicAttributeObject[] attributes)
        {
            // Unlike the status, this attribute may be missing, so FirstOrDefault returns null
            // instead of throwing.
            var attribute = attributes.FirstOrDefault(item => item.Oid.Value.Equals(OidRegistry.NetscapeOids.FailInfoOid));

            if (attribute == null)
            {
                return new FailInfo?();
            }

            var value = Asn1Helper.DecodeInt(attribute.Values[0].RawData);
            return (FailInfo?)value;
        }

        public static FailInfo? GetFailInfo(SignedCms signedCms)
        {
            return ParseFailInfo(GetSignedAttributes(signedCms));
        }
    }
}
