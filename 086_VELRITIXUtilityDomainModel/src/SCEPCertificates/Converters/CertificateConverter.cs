/*
 * Converts between X509Certificate2 and the serializable SCEPCertificate through extension
 * methods, carrying the certificate as Base64-encoded PFX bytes in Content. ConvertToScep also
 * copies thumbprint, serial number, subject and the expiry converted to UTC, while ConvertToX509
 * decodes Content and loads it.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Converters;

public static class CertificateConverter
{
    public static SCEPCertificate ConvertToScep(this X509Certificate2 certificate, string password = null)
    {
        var result = new SCEPCertificate()
        {
            Thumbprint = certificate.Thumbprint,
            SerialNumber = certificate.SerialNumber,
            Subject = certificate.Subject,
            ExpirationDate = certificate.NotAfter.ToUniversalTime()
        };

        // An empty password is treated like null, so the PFX is then exported without password
        // protection.
        var bytes = string.IsNullOrEmpty(password) ? certificate.Export(X509ContentType.Pfx) : certificate.Export(X509ContentType.Pfx, password);
        result.Content = Convert.ToBase64String(bytes);
        return result;
    }

    public static X509Certificate2 ConvertToX509(this SCEPCertificate SCEPCertificate, string password = null)
    {
        X509Certificate2 result;
        // Convert.FromBase64String throws FormatException if Content is not valid Base64.
        var content = Convert.FromBase64String(SCEPCertificate.Content);

        if (string.IsNullOrEmpty(password))
        {
            result = new X509Certificate2(content);
        }
        else
        {
            result = new X509Certificate2(content, password);
        }

        return result;
    }
}
