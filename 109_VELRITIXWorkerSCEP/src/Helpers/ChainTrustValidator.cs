using System.Security.Cryptography.X509Certificates;

namespace VELRITIX.Worker.SCEP.Helpers
{
    /// <summary>
    /// Checks whether a certificate chains up to a trusted root of this machine (revocation is not
    /// checked: devices and their authorities are often offline).
    /// </summary>
    public class ChainTrustValidator
    {
        /// <summary>
        /// True when a chain to a trusted root can be built; false for no certificate.
        /// </summary>
        public bool Validate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                return false;
            }

            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                return chain.Build(certificate);
            }
        }
    }
}
