/*
 * Builds, encrypts, signs and sends SCEP requests, then turns the authority's reply into a
 * Certificate. EnrollAsync generates a fresh RSA key pair and calls SendRequestAsync. That method
 * builds the payload: a PKCS #10 request, or issuer and subject names for polling. It envelopes
 * the payload for the authority's encryptor certificate, signs it with the supplied private key,
 * sends it and checks the signed reply. A pending reply is polled a bounded number of times before
 * GetCertificate reads the final status. Subclasses supply the message type and may adjust
 * CsrConfig before calling the base flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Threading.Tasks;
using VELRITIX.Utility.Communication.Clients.Scep.Utils;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Crypto;
using AttributePkcs = Org.BouncyCastle.Asn1.Pkcs.AttributePkcs;
using AttributeTable = Org.BouncyCastle.Asn1.Cms.AttributeTable;
using CmsAttribute = Org.BouncyCastle.Asn1.Cms.Attribute;
using CmsProcessableByteArray = Org.BouncyCastle.Cms.CmsProcessableByteArray;
using CmsSignedDataGenerator = Org.BouncyCastle.Cms.CmsSignedDataGenerator;
using Pkcs10CertificationRequest = Org.BouncyCastle.Pkcs.Pkcs10CertificationRequest;
using PkcsObjectIdentifiers = Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;
using X509Extension = Org.BouncyCastle.Asn1.X509.X509Extension;
using X509Extensions = Org.BouncyCastle.Asn1.X509.X509Extensions;
using X509Name = Org.BouncyCastle.Asn1.X509.X509Name;

namespace Scep;

internal abstract class ScepEnrollmentBase
{
    #region Fields

    protected readonly ScepClientContext Context;
    /// <summary>
    /// Subclasses may change this object before enrolling, because CreatePKCS10 reads its password
    /// and alternative names only when the request is built.
    /// </summary>
    protected readonly CsrConfiguration CsrConfig;
    /// <summary>
    /// This certificate is embedded as the signer in each outgoing message and is also the source
    /// of the transaction ID.
    /// </summary>
    protected readonly X509Certificate2 SigningCertificate;
    /// <summary>
    /// This key signs every outgoing message and is also passed to the parser when the issued
    /// certificate is extracted.
    /// </summary>
    private readonly AsymmetricKeyParameter _pemPrivateKey;

    #endregion

    #region Abstract Methods

    /// <summary>
    /// The value is written as a signed attribute on each request, and a subclass returning 20
    /// would send the poll payload instead of a CSR.
    /// </summary>
    protected abstract int GetMessageType();

    #endregion

    #region Protected Methods

    protected ScepEnrollmentBase(
        ScepClientContext context,
        CsrConfiguration csrConfiguration,
        X509Certificate2 x509Certificate2,
        AsymmetricKeyParameter pemPrivateKey)
    {
        Context = context;
        CsrConfig = csrConfiguration;
        SigningCertificate = x509Certificate2;
        _pemPrivateKey = pemPrivateKey;
    }

    #endregion

    #region Public Virtual Methods

    public virtual async Task<Certificate> EnrollAsync()
    {
        // A new key pair is made per call; its public half goes into the CSR and its private half
        // is later passed to the parser to read the issued certificate.
        var keyPair = RsaKeyPairFactory.GenerateRsaKeyPair(CsrConfig.KeyLength);
        var x509Name = CertificateConvert.GetSubjectName(CsrConfig);
        // The same ID is reused for every poll of this enrollment.
        var transID = GetTransactionID();
        var result = await this.SendRequestAsync(keyPair, x509Name, transID, this.GetMessageType());

        if (ScepResponseParser.GetPkiStatus(result) == PkiStatus.Pending)
        {
            // This polls every 3 seconds, at most 10 times, so it waits about 30 seconds before
            // giving up.
            result = await WaitPendingApprovalAsync(TimeSpan.FromSeconds(3), 10, transID, x509Name, keyPair);
        }

        return this.GetCertificate(result, keyPair.Private);
    }

    #endregion

    #region Private Methods

    private Certificate GetCertificate(SignedCms cms, AsymmetricKeyParameter privateKey)
    {
        var status = ScepResponseParser.GetPkiStatus(cms);

        if (status == PkiStatus.Success)
        {
            return ScepResponseParser.ExtractCertificate(cms, privateKey, _pemPrivateKey);
        }

        if (status == PkiStatus.Failure)
        {
            var failInfo = ScepResponseParser.GetFailInfo(cms);
            throw new InvalidOperationException($"PKI operation was failed due to {failInfo}");
        }

        // Any status other than success or failure ends here and is reported by its numeric value;
        // a pending status cannot arrive, since polling either returns a non-pending reply or
        // throws.
        throw new InvalidOperationException($"Invalid PKI status was received from SCEP server - {(int)status}");
    }

    private async Task<SignedCms> WaitPendingApprovalAsync(
        TimeSpan span,
        int timeoutLimit,
        string transactionID,
        X509Name x509Name,
        AsymmetricCipherKeyPair keyPair)
    {
        // The delay comes before each poll, so the first poll goes out one full interval after the
        // pending reply.
        for (var i = 0; i < timeoutLimit; i++)
        {
            await Task.Delay(span);

            // The poll message is rebuilt and re-signed for every poll, with a new sender nonce but
            // the same issuer, subject and transaction ID.
            var response = await this.SendRequestAsync(keyPair, x509Name, transactionID, 20);

            if (ScepResponseParser.GetPkiStatus(response) != PkiStatus.Pending)
            {
                return response;
            }
        }

        // This is reached only when every poll still returned pending.
        throw new InvalidOperationException(
            $"The SCEP administrator has not been approving the certificarte request for {timeoutLimit * span.Seconds} seconds.");
    }

    private async Task<SignedCms> SendRequestAsync(
        AsymmetricCipherKeyPair keyPair,
        X509Name x509Name,
        string transactionID,
        int messageType)
    {
        // Message type 20 sends only the issuer and subject names, so no new CSR is signed while
        // polling.
        var pkcs10 = messageType == 20 ? this.CreateIssuerAndSubject(x509Name) : this.CreatePKCS10(keyPair, x509Name);
        var scepParameter = this.EncryptPKCS10(pkcs10);
        var binary = this.SignData(transactionID, messageType, scepParameter, _pemPrivateKey);
        var cms = await this.GetDataAsync(binary);
        // The response is checked against the authority chain before anyone reads it. The second
        // argument checks the signature only, so each signer carried in the reply must then be one
        // of the authority's certificates (one not carried was found in the chain itself).
        cms.CheckSignature(Context.GetCaCertificates().Chain, true);

        foreach (var signer in cms.SignerInfos)
        {
            if (signer.Certificate != null && !Context.GetCaCertificates().Chain.Cast<X509Certificate2>().Any(known => known.RawData.AsSpan().SequenceEqual(signer.Certificate.RawData)))
            {
                throw new CryptographicException("The response signer is not a certificate of the SCEP authority.");
            }
        }

        return cms;
    }

    /// <summary>
    /// The public key of the signing certificate is hashed with SHA-512 and hex-encoded: 64 bytes
    /// give 128 uppercase hex characters once BitConverter's dashes are removed. Every enrollment
    /// made with the same signing certificate therefore gets the same ID.
    /// </summary>
    private string GetTransactionID()
    {
        using var sha512hash = new SHA512Managed();
        var bPubkeyShA512Hash = sha512hash.ComputeHash(SigningCertificate.GetPublicKey());

        return BitConverter.ToString(bPubkeyShA512Hash).Replace("-", string.Empty);
    }

    private async Task<SignedCms> GetDataAsync(byte[] binary)
    {
        // The Base64 text is used only on the GET path, which escapes it because '+', '/' and '='
        // are reserved in URLs; POST sends the raw bytes.
        var encodedString = Convert.ToBase64String(binary);
        var response = Context.GetConfiguration().UsePost
                       ? await Context.GetHttpClient().PostAsync(Context.GetEndpoints().CreatePostPath(), new ByteArrayContent(binary))
                       : await Context.GetHttpClient().GetAsync(Context.GetEndpoints().CreateGetPath(Uri.EscapeDataString(encodedString)));

        // Any non-success HTTP status aborts before the body is parsed.
        if (!response.IsSuccessStatusCode)
        {
            throw new HttpRequestException($"{response.StatusCode} was received for PKI operation.");
        }

        var cms = await ScepResponseParser.ReadSignedCmsAsync(response);

        return cms;
    }

    private string GetSignatureAlgorithmName()
    {
        return DigestAlgorithmMap.ToSignatureAlgorithmName(this.GetDigestAlgorithm());
    }

    private ScepOperation GetDigestAlgorithm()
    {
        // A configured preferred digest wins; otherwise the digest follows the signature algorithm
        // OID of the authority's issuer certificate.
        return Context.GetConfiguration().HasPreferredDigest
               ? Context.GetConfiguration().PreferredDigest
               : DigestAlgorithmMap.FromOid(new DerObjectIdentifier(Context.GetCaCertificates().Issuer.SignatureAlgorithm.Value));
    }

    private byte[] EncryptPKCS10(byte[] pkcs10)
    {
        // The envelope is encrypted to the authority's encryptor certificate, not to the issuer
        // certificate used for names and digest.
        var recipient = new CmsRecipient(Context.GetCaCertificates().Encryptor);
        var cms = new EnvelopedCms(new ContentInfo(new Oid(OidRegistry.Pkcs7Oids.DataOid, "envelopedData"), pkcs10));
        cms.Encrypt(recipient);

        return cms.Encode();
    }

    private byte[] SignData(
        string transactionID,
        int messageType,
        byte[] scepParameter,
        AsymmetricKeyParameter key)
    {
        // The converted certificate is the signer identity, and it is also added to the
        // certificate set so that it travels with the message.
        var certificate = CertificateConvert.FromX509Certificate(SigningCertificate);
        var attributeTable = new AttributeTable(this.CreateOIDs(transactionID, messageType));
        var signedAttributes = attributeTable.ToAsn1EncodableVector();
        var signedDataGenerator = new CmsSignedDataGenerator();

        // The message type, transaction ID and nonce go in as signed attributes, and no unsigned
        // attributes are added.
        signedDataGenerator.AddSigner(key, certificate, DigestAlgorithmMap.ToDigestName(this.GetDigestAlgorithm()), attributeTable, (AttributeTable)null);
        signedDataGenerator.AddCertificate(certificate);

        // Passing true puts the enveloped payload inside the signed data rather than producing a
        // detached signature.
        var signedDataBytes = signedDataGenerator.Generate(new CmsProcessableByteArray(scepParameter), true).GetEncoded();

        return signedDataBytes;
    }

    private DerSet CreateOIDs(string transactionID, int messageType)
    {
        // The message type is written as decimal text, so 19 becomes the printable string "19".
        var vec = new Asn1EncodableVector
        {
            new CmsAttribute(
                new DerObjectIdentifier(OidRegistry.NetscapeOids.MessageTypeOid),
                new DerSet(new DerPrintableString(messageType.ToString()))),
            new CmsAttribute(
                new DerObjectIdentifier(OidRegistry.NetscapeOids.TransactionIdOid),
                new DerSet(new DerPrintableString(transactionID)))
        };

        // Sixteen fresh random bytes are drawn per call, so every message, each poll included,
        // carries a different sender nonce.
        var senderNonce = new byte[16];
        var rand = RandomNumberGenerator.Create();
        rand.GetBytes(senderNonce);

        vec.Add(new CmsAttribute(
            new DerObjectIdentifier(OidRegistry.NetscapeOids.SenderNonceOid),
            new DerSet(new DerOctetString(senderNonce))));

        return new DerSet(vec);
    }

    private byte[] CreateIssuerAndSubject(X509Name x509Name)
    {
        // The issuer name is re-parsed from the raw DER of the authority certificate's subject,
        // then paired with the requested subject to form the poll payload.
        var issuer = X509Name.GetInstance(Asn1Object.FromByteArray(Context.GetCaCertificates().Issuer.SubjectName.RawData));

        return new DerSequence(issuer, x509Name).GetEncoded();
    }

    private byte[] CreatePKCS10(AsymmetricCipherKeyPair keyPair, X509Name x509Name)
    {
        byte[] pkcs10 = null;

        try
        {
            DerSet attributes = null;
            var attrList = new List<Asn1Encodable>();

            // A null password leaves out the challenge attribute entirely, which is how
            // ChallengeFreeEnrollment drops it.
            if (CsrConfig.ChallengePassword != null)
            {
                attrList.Add(new DerSequence
                (
                    PkcsObjectIdentifiers.Pkcs9AtChallengePassword,
                    new DerSet(new DerPrintableString(CsrConfig.ChallengePassword))
                ));
            }

            // Alternative names are requested only when the first entry's second element is
            // non-empty; CertificateConvert then builds one non-critical SubjectAlternativeName
            // extension from the configuration.
            if (CsrConfig.SubjectAlternativeNames != null && !string.IsNullOrEmpty(CsrConfig.SubjectAlternativeNames[0][1]))
            {
                var oids = new List<DerObjectIdentifier>();
                var values = new List<X509Extension>();

                oids.Add(X509Extensions.SubjectAlternativeName);
                values.Add(new X509Extension(false, new DerOctetString(CertificateConvert.GetSubjectAlternativeName(CsrConfig))));

                attrList.Add(new AttributePkcs
                (
                    PkcsObjectIdentifiers.Pkcs9AtExtensionRequest,
                    new DerSet(new X509Extensions(oids, values))
                ));
            }

            attributes = new DerSet(attrList.ToArray());
            // The CSR is signed with the new private key, using the algorithm name derived from
            // the chosen digest.
            pkcs10 = new Pkcs10CertificationRequest(this.GetSignatureAlgorithmName(), x509Name, keyPair.Public, attributes, keyPair.Private).GetEncoded();
        }
        catch (Exception e)
        {
            // The exception is logged to the console and rethrown unchanged, so callers still see
            // the original exception.
            Console.WriteLine($"Exception occured during PKCS #10 creation.\n{e}");
            throw;
        }

        return pkcs10;
    }

    #endregion
}
