/*
 * Declares the certificate operations: storing one uploaded certificate, assigning zipped
 * certificates to devices listed in a CSV, deleting a stored certificate by id, and resolving its
 * stored file name.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace VELRITIX.Worker.CertificateManagement.Services.Abstract
{
    public interface ICertificateLocationService
    {
        Task<UploadCertificateResult> UploadCertificate(IFormFile certificate);
        
        Task<IEnumerable<CertificateConfigurationResult>> UploadCertificateConfiguration(CertificateConfigurationRequest request);

        void DeleteCertificate(string certificateId);

        Task<string> GetCertificateFileName(string certificateId);
    }
}
