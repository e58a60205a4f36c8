/*
 * Returns a sample upload result for one certificate file that gives its id, a device certificate
 * type, the file name and a flag marking the certificate as valid.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Certificate;

public class UploadCertificateResponseExample : IProvideExamples
{
    public object GetExamples()
    {
        return new UploadCertificateResult
        {
            CertificateId = "1baec559-1eb8-46dd-90e8-88b32b73db2b",
            CertificateType = CertificateType.Device,
            FileName = "test.pfx",
            IsValidCertificate = true,
        };
    }
}
