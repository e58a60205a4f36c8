// Stand-in printer: the revocation check of its certificate management service (check_revocation), run on the device certificate an area keeps.
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// check_revocation checks the certificate kept in the installation area it names (see
    /// SoapCertificates.cs): its chain is built from what the stand-in holds, with the revocation
    /// lists and answers it has at hand (offline: it fetches nothing), and the outcome is answered
    /// as the status: VALIDATE_STATUS_REVOKED, _EXPIRE, _UNKNOWN (no revocation information to be
    /// had for a certificate that names an issuer), _X509_VERIFY_FAILED for another fault of the
    /// chain, else VALIDATE_STATUS_OK (an issuer the device does not know is no fault here). An area
    /// with no certificate answers CERTIFICATE_NOT_EXIST_ERROR.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private void AddCertificateRevocationOperations()
        {
            Operations["setting/certificate_management/check_revocation"] = (request, token) => CheckRevocation(request);
        }

        private IEnumerable<XElement> CheckRevocation(XElement request)
        {
            X509Certificate2 certificate;
            lock (_certificates)
            {
                _certificates.TryGetValue(Child(request, "installation_area") ?? string.Empty, out certificate);
            }

            if (certificate == null)
            {
                return Answer(request, ("result", "CERTIFICATE_NOT_EXIST_ERROR"));
            }

            using var chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
            chain.Build(certificate);
            var faults = chain.ChainStatus.Select(s => s.Status).Where(s => s != X509ChainStatusFlags.UntrustedRoot && s != X509ChainStatusFlags.PartialChain).ToList();
            var status = faults.Contains(X509ChainStatusFlags.Revoked) ? "VALIDATE_STATUS_REVOKED"
                : faults.Contains(X509ChainStatusFlags.NotTimeValid) ? "VALIDATE_STATUS_EXPIRE"
                : faults.Contains(X509ChainStatusFlags.RevocationStatusUnknown) || faults.Contains(X509ChainStatusFlags.OfflineRevocation) ? "VALIDATE_STATUS_UNKNOWN"
                : faults.Count > 0 ? "VALIDATE_STATUS_X509_VERIFY_FAILED"
                : "VALIDATE_STATUS_OK";
            Console.WriteLine($"revocation check of {certificate.Subject}: {status} ({string.Join(", ", chain.ChainStatus.Select(s => s.Status))})");
            return Answer(request, ("result", "OK"), ("status", status));
        }
    }
}
