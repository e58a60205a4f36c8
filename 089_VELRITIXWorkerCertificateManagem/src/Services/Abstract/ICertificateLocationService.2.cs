using VELRITIX.Utility.DomainModel.CertificateManagement;
using Microsoft.AspNetCore.Http;

namespace VELRITIX.Worker.CertificateManagement.Services.Abstract;

/// <summary>
/// Provides file-system primitives for certificate-management workers.
/// </summary>
public interface ICertificateLocationService
{
    /// <summary>
    /// Uploads a certificate and returns the upload result.
    /// </summary>
    Task<UploadCertificateResult> UploadCertificate(IFormFile certificate);

    /// <summary>
    /// Uploads one or more configuration files and returns the per-file result.
    /// </summary>
    Task<IEnumerable<CertificateConfigurationResult>> UploadCertificateConfiguration(CertificateConfigurationRequest request);

    /// <summary>
    /// Resolves the stored file name for the certificate with the given identifier.
    /// </summary>
    Task<string> GetCertificateFileName(string certificateId);

    /// <summary>Deletes the certificate with the given identifier.</summary>
    void DeleteCertificate(string certificateId);
}
