/*
 * Builds a sample import request for one device certificate that gives its id, its type and
 * number, IsAuto set to false and a password. FillScheduledParams then adds the shared task fields
 * before the request is returned.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Certificate;

public class ImportSingleCertificateExample : IProvideExamples
{
    public object GetExamples()
    {
        var result = new ImportCertificateRequest
        {
            CertificateId = "1baec559-1eb8-46dd-90e8-88b32b73db2b",
            Certificate = new CertificateIdentifier
            {
                CertificateType = CertificateType.Device,
                CertificateNumber = "DEVICE_2",
            },
            IsAuto = false,
            Password = "password",
        };

        FillScheduledParams.FillParams(result);

        return result;
    }
}
