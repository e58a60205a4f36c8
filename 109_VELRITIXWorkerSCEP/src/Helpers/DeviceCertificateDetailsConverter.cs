using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

namespace VELRITIX.Worker.SCEP.Helpers
{
    /// <summary>
    /// Turns device certificates (as read from the device or the database) into the details the
    /// renewal checks work on, and tells device slots ("DEVICE_1" ...) from root slots ("ROOT_1" ...).
    /// </summary>
    public static class DeviceCertificateDetailsConverter
    {
        private const string BeginCertificate = "-----BEGIN CERTIFICATE-----";
        private const string EndCertificate = "-----END CERTIFICATE-----";

        /// <summary>
        /// One entry per certificate; the parsed certificate is null when the content holds none.
        /// </summary>
        public static IEnumerable<DeviceCertificateDetails> Convert(IEnumerable<DeviceCertificate> certificates)
        {
            return (certificates ?? Enumerable.Empty<DeviceCertificate>())
                .Where(certificate => certificate != null)
                .Select(certificate => new DeviceCertificateDetails
                {
                    CertificateNumber = certificate.CertificateNumber,
                    Thumbprint = certificate.Thumbprint,
                    AssignedProtocols = certificate.AssignedProtocols,
                    Expiration = certificate.Expiration,
                    Certificate = Parse(certificate.CertificateContent),
                })
                .ToList();
        }

        /// <summary>
        /// True for the number of a device certificate slot.
        /// </summary>
        public static bool IsDeviceCertificate(string certificateNumber)
        {
            return IsSlot<DeviceCertificateInstallationAreaType>(certificateNumber);
        }

        /// <summary>
        /// True for the number of a root certificate slot.
        /// </summary>
        public static bool IsRootCertificate(string certificateNumber)
        {
            return IsSlot<RootCertificateInstallationAreaType>(certificateNumber);
        }

        private static bool IsSlot<TSlot>(string certificateNumber) where TSlot : struct, Enum
        {
            return !string.IsNullOrEmpty(certificateNumber)
                   && !char.IsDigit(certificateNumber[0])
                   && Enum.TryParse(certificateNumber, out TSlot _);
        }

        /// <summary>
        /// The certificate of PEM content (the first block; text around it is ignored) or of
        /// Base64 DER content; null for anything else.
        /// </summary>
        private static X509Certificate2 Parse(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                return null;
            }

            var begin = content.IndexOf(BeginCertificate, StringComparison.Ordinal);
            var end = begin < 0 ? -1 : content.IndexOf(EndCertificate, begin, StringComparison.Ordinal);
            var base64 = begin >= 0 && end > begin
                ? content.Substring(begin + BeginCertificate.Length, end - begin - BeginCertificate.Length)
                : content;

            try
            {
                return new X509Certificate2(System.Convert.FromBase64String(string.Concat(base64.Where(c => !char.IsWhiteSpace(c)))));
            }
            catch (FormatException)
            {
                return null;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
        }
    }
}
