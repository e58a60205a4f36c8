using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace VELRITIX.Utility.Communication.Clients.Scep.Utils
{
    /// <summary>
    /// Sorts the certificates of a SCEP GetCACert response into issuing CA, RA and chain.
    /// </summary>
    public static class CaCertificateInspector
    {
        /// <summary>
        /// A certificate is a CA when its basic constraints say so; without basic constraints only
        /// a self-signed certificate counts as CA. With RA certificates, the issuer is the CA that
        /// issued them; otherwise it is the CA that issued no other CA of the chain.
        /// </summary>
        public static CaCertificates Inspect(X509Certificate2Collection chain)
        {
            if (chain == null || chain.Count == 0)
                throw new ArgumentException("The SCEP server published no CA certificate.", nameof(chain));

            var certificates = chain.Cast<X509Certificate2>().ToList();
            var authorities = certificates.Where(IsCertificateAuthority).ToList();
            var registrationAuthorities = certificates.Except(authorities).ToList();

            X509Certificate2 issuer = null;
            if (registrationAuthorities.Count > 0)
            {
                issuer = authorities.FirstOrDefault(ca => registrationAuthorities.Any(ra => ra.IssuerName.RawData.AsSpan().SequenceEqual(ca.SubjectName.RawData)));
            }
            issuer ??= authorities.FirstOrDefault(ca => !authorities.Any(other => other != ca
                    && !IsSelfSigned(other)
                    && other.IssuerName.RawData.AsSpan().SequenceEqual(ca.SubjectName.RawData)))
                ?? authorities.FirstOrDefault()
                ?? certificates[0];

            var encryptor = registrationAuthorities.FirstOrDefault(AllowsKeyEncipherment)
                ?? registrationAuthorities.FirstOrDefault()
                ?? issuer;

            return new CaCertificates(chain, issuer, encryptor);
        }

        private static bool IsCertificateAuthority(X509Certificate2 certificate)
        {
            var constraints = certificate.Extensions.OfType<X509BasicConstraintsExtension>().FirstOrDefault();
            return constraints?.CertificateAuthority ?? IsSelfSigned(certificate);
        }

        private static bool IsSelfSigned(X509Certificate2 certificate)
        {
            return certificate.SubjectName.RawData.AsSpan().SequenceEqual(certificate.IssuerName.RawData);
        }

        private static bool AllowsKeyEncipherment(X509Certificate2 certificate)
        {
            var usage = certificate.Extensions.OfType<X509KeyUsageExtension>().FirstOrDefault();
            return usage == null || usage.KeyUsages.HasFlag(X509KeyUsageFlags.KeyEncipherment);
        }
    }
}
