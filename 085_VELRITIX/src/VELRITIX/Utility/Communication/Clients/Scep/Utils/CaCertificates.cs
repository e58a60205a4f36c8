using System.Security.Cryptography.X509Certificates;

namespace VELRITIX.Utility.Communication.Clients.Scep.Utils
{
    /// <summary>
    /// The certificates a SCEP server published (GetCACert), sorted by their role.
    /// </summary>
    public sealed class CaCertificates
    {
        public CaCertificates(X509Certificate2Collection chain, X509Certificate2 issuer, X509Certificate2 encryptor)
        {
            Chain = chain;
            Issuer = issuer;
            Encryptor = encryptor;
        }

        /// <summary>
        /// All published certificates (CA and RA).
        /// </summary>
        public X509Certificate2Collection Chain { get; }

        /// <summary>
        /// The CA certificate that issues the enrolled certificates.
        /// </summary>
        public X509Certificate2 Issuer { get; }

        /// <summary>
        /// The certificate requests are encrypted for: an RA certificate allowed to encipher keys
        /// when the server has one, otherwise the issuing CA.
        /// </summary>
        public X509Certificate2 Encryptor { get; }
    }
}
