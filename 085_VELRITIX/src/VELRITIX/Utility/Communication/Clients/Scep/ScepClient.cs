/*
 * Talks to a certificate enrollment server over HTTP: it fetches the CA certificate chain and the
 * server's capability list, then passes them, with the shared HttpClient and endpoints, to message
 * classes that enroll or renew with a given key pair. The HttpClient and its handler are static,
 * so every instance shares them. Each constructor compares the requested timeout and proxy with
 * the current ones and builds a new pair only when they differ, which also changes them for all
 * other instances. Enroll and Renew either fetch the CA chain first or use one the caller
 * supplies. A separate static helper builds a self-signed client-authentication certificate with a
 * fresh RSA key.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

using VELRITIX.Utility.Communication.Clients.Scep.Utils;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;

using Org.BouncyCastle.Crypto;

using OBROVIK.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;

using Scep;

#nullable enable

namespace VELRITIX.Utility.Communication.Clients.Scep
{
    public class ScepClient : IScepClient
    {
        /// <summary>
        /// Shared by all instances and replaced together with httpClient by ConfigureHttpClient;
        /// NeedsReconfiguration reads its Proxy to decide whether a rebuild is needed.
        /// </summary>
        static HttpClientHandler handler;
        static HttpClient httpClient;

        readonly ScepEndpoints endpoints;

        /// <summary>
        /// Starts with a default handler and client, so the first constructor compares against
        /// HttpClient's default 100-second timeout and a null proxy.
        /// </summary>
        static ScepClient()
        {
            handler = new HttpClientHandler();
            httpClient = new HttpClient(handler);
        }

        public ScepClient(string serverAddress, ScepServerType serverType,
            int timeout,
            ExternalProxySettings? proxySettings)
        {
            // Runs before the endpoints are built; it may replace the static client that later
            // calls on every instance use.
            ConfigureHttpClient(timeout, proxySettings);
            endpoints = new ScepEndpoints(serverAddress, serverType);
        }
        public async Task<X509Certificate2Collection> GetCaChain()
        {
            // GetByteArrayAsync throws on a non-success status; the body is imported in whatever
            // format Import recognises, such as a single DER certificate or a PKCS#7 bundle.
            var data = await httpClient.GetByteArrayAsync(endpoints.GetCaCertUri());
            var caChain = new X509Certificate2Collection();
            caChain.Import(data);
            return caChain;
        }
        async Task<ScepCapabilities> getCapabilities()
        {
            var response = await httpClient.GetAsync(endpoints.GetCaCapsUri());
            // When the server publishes no capability list, ScepCapabilities receives null instead
            // of lines. Every other status, errors included, falls through and its body is split
            // into lines.
            if (response.StatusCode == HttpStatusCode.NotFound)
                return new ScepCapabilities(null!);
            else
            {
                var content = await response.Content.ReadAsStringAsync();
                // Splits on newline only, so a CRLF response leaves a trailing carriage return on
                // each entry.
                return new ScepCapabilities(content.Split('\n'));
            }
        }
        public bool IsValidCaChain(X509Certificate2Collection chain)
        {
            if (chain == null)
                throw new ArgumentNullException(nameof(chain));

            // A chain with fewer than three certificates is rejected, e.g. a root plus one issuing
            // CA returns false.
            if (chain.Count < 3)
                return false;

            foreach (var item in chain)
            {
                // The date strings are local-time text, parsed back with the current culture and
                // compared with local DateTime.Now; a single certificate that is not yet valid or
                // already expired fails the whole chain.
                var effective = DateTime.Parse(item.GetEffectiveDateString());
                var expiration = DateTime.Parse(item.GetExpirationDateString());

                if (effective > DateTime.Now || expiration < DateTime.Now)
                    return false;
            }
            return true;
        }
        public async Task<Certificate> Enroll(CsrConfiguration config,
            Certificate signer)
        {
            var caChain = await GetCaChain();
            return await Enroll(caChain, config, signer);
        }
        /// <summary>
        /// Builds a new context on each call from the CA certificates found by
        /// CaCertificateInspector and freshly fetched capabilities, then sends a PKCS request
        /// signed with the signer's key after converting its private key string to a BouncyCastle
        /// key.
        /// </summary>
        public async Task<Certificate> Enroll(X509Certificate2Collection caChain,
            CsrConfiguration config,
            Certificate signer)
        {
            var client = httpClient;
            var scepEndpoints = endpoints;
            var caCertificates = CaCertificateInspector.Inspect(caChain);
            var capabilities = await getCapabilities();

            var context = new ScepClientContext(client, scepEndpoints, caCertificates, capabilities);
            client = null!;
            scepEndpoints = null!;
            caCertificates = null!;

            return await new PkcsReqMessage(context, config,
                signer.Public,
                KeyConvert.ToAsymmetricKeyParameter(signer.Private)).EnrollAsync();
        }
        public async Task<Certificate> Renew(Certificate current,
            CsrConfiguration config)
        {
            var caChain = await GetCaChain();
            return await Renew(caChain, current,
                config);
        }
        /// <summary>
        /// Same setup as Enroll, but ChallengeFreeEnrollment signs with the current certificate and
        /// its own key instead of a separate signer.
        /// </summary>
        public async Task<Certificate> Renew(X509Certificate2Collection caChain,
            Certificate current,
            CsrConfiguration config)
        {
            var client = httpClient;
            var scepEndpoints = endpoints;
            var caCertificates = CaCertificateInspector.Inspect(caChain);
            var capabilities = await getCapabilities();

            var context = new ScepClientContext(client, scepEndpoints, caCertificates, capabilities);
            client = null!;
            scepEndpoints = null!;
            caCertificates = null!;

            return await new ChallengeFreeEnrollment(context,
                config,
                current.Public,
                KeyConvert.ToAsymmetricKeyParameter(current.Private)).EnrollAsync();
        }
        /// <summary>
        /// caChain may be null and is passed on unchanged through the null-forgiving operator.
        /// Capabilities are fetched again on every call.
        /// </summary>
        public async Task<X509Certificate2Collection> GetShadowCaChain(X509Certificate2Collection? caChain)
        {
            var client = httpClient;
            var scepEndpoints = endpoints;
            var capabilities = await getCapabilities();

            var caClient = new CaCertificateClient(client, scepEndpoints, capabilities, caChain!);
            client = null!;
            scepEndpoints = null!;

            return await caClient.GetCaCertificatesAsync();
        }

        /// <summary>
        /// Generates an RSA key of config.KeyLength bits, self-signs a certificate for it and
        /// returns the certificate with the private key serialized to a string by KeyConvert.
        /// </summary>
        public static Certificate GenerateClientCertificate(CsrConfiguration config)
        {
            var key = RsaKeyPairFactory.GenerateRsaKeyPair(config.KeyLength);

            var cert = CreateCertificate(config, key);
            return new Certificate(cert, KeyConvert.ToStringKey(key.Private));
        }

        /// <summary>
        /// Returns true if the timeout differs, a proxy is set when none is wanted, or the existing
        /// WebProxy's address, user name or password differs; e.g. a timeout of 30 against the
        /// default 100 seconds returns true.
        /// </summary>
        private bool NeedsReconfiguration(int timeout,
            ExternalProxySettings? proxySettings)
        {
            if (httpClient.Timeout != TimeSpan.FromSeconds(timeout))
                return true;

            if (proxySettings == null)
            {
                if (handler.Proxy != null)
                    return true;
            }
            else
            {
                var proxy = handler.Proxy as WebProxy;
                if (proxy == null || proxy.Address != proxySettings.Uri)
                    return true;

                var credentials = proxy.Credentials as NetworkCredential;
                if (credentials == null ||
                    credentials.UserName != proxySettings.username ||
                    credentials.Password != proxySettings.password)
                    return true;
            }

            return false;
        }
        private void ConfigureHttpClient(int timeout,
            ExternalProxySettings? proxySettings)
        {
            if (!NeedsReconfiguration(timeout, proxySettings))
                return;

            var newHandler = new HttpClientHandler
            {
                UseProxy = proxySettings != null
            };
            // The second WebProxy argument is false, so local addresses also go through the proxy.
            newHandler.Proxy = proxySettings == null ?
                null :
                new WebProxy(proxySettings.Uri, false)
                {
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(proxySettings.username,
                    proxySettings.password)
                };

            // The previous client is not disposed here; instances created earlier use the new
            // client on their next call because they read the static field.
            handler = newHandler;

            httpClient = new HttpClient(handler)
            {
                Timeout = TimeSpan.FromSeconds(timeout)
            };
        }

        private static X509Certificate2 CreateCertificate(CsrConfiguration config,
            AsymmetricCipherKeyPair keyPair)
        {
            var certificate = CertificateConvert.ToX509Certificate(BuildCertificate(config, keyPair));
            // Re-imports the exported PFX bytes as a new X509Certificate2.
            return new X509Certificate2(certificate.Export(X509ContentType.Pfx));
        }
        private static Org.BouncyCastle.X509.X509Certificate BuildCertificate(CsrConfiguration config,
            AsymmetricCipherKeyPair keyPair)
        {
            var subject = CertificateConvert.GetSubjectName(config);

            var generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            // A random 120-bit probable prime serves as the serial number.
            generator.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.ProbablePrime(120, new Org.BouncyCastle.Security.SecureRandom()));
            generator.SetIssuerDN(subject);
            // Validity runs from midnight yesterday to 365 days after midnight today, local time,
            // so a certificate made today is already valid even if a verifier's clock is somewhat
            // behind.
            generator.SetNotBefore(DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0)));
            generator.SetNotAfter(DateTime.Today.AddDays(365));
            generator.SetSubjectDN(subject);
            generator.SetPublicKey(keyPair.Public);
            // Marked critical, with the CA flag false, so the certificate cannot act as a CA.
            generator.AddExtension(Org.BouncyCastle.Asn1.X509.X509Extensions.BasicConstraints,
                true, new Org.BouncyCastle.Asn1.X509.BasicConstraints(false));
            // Issuer and subject are the same name and the authority key identifier comes from the
            // certificate's own public key, making it self-signed.
            generator.AddExtension(Org.BouncyCastle.Asn1.X509.X509Extensions.AuthorityKeyIdentifier,
                true,
                new Org.BouncyCastle.Asn1.X509.AuthorityKeyIdentifier(
                   Org.BouncyCastle.X509.SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(keyPair.Public)));
            generator.AddExtension(Org.BouncyCastle.Asn1.X509.X509Extensions.ExtendedKeyUsage.Id,
                false,
                new Org.BouncyCastle.Asn1.X509.ExtendedKeyUsage(Org.BouncyCastle.Asn1.X509.KeyPurposeID.id_kp_clientAuth));

            // Signed with SHA-256 and RSA using the new private key, which matches the RSA key
            // pair generated earlier.
            var signatureFactory = new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory(
                Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers.Sha256WithRsaEncryption.Id,
                keyPair.Private);

            return generator.Generate(signatureFactory);
        }
    }
}
