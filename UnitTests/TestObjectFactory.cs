using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// Test data the first commit's tests ask for.
    /// </summary>
    public static class TestObjectFactory
    {
        /// <summary>
        /// A readable self-signed certificate for localhost as PFX data, protected by the password "aa".
        /// </summary>
        public static byte[] GetValidTestCertificatePfxData()
        {
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            return certificate.Export(X509ContentType.Pfx, "aa");
        }
    }
}
