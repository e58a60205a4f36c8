/*
 * Builds a sample delete request that names two certificates, one device and one root, each by its
 * type and number, and fills the shared task fields through FillScheduledParams before returning
 * it.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Certificate;

public class DeleteCertificatesByNumberExample : IProvideExamples
{
    public object GetExamples()
    {
        var result = new DeleteCertificateIdentityRequest()
        {
            Certificates = new HashSet<CertificateIdentifier>()
            {
                new CertificateIdentifier() { CertificateType = CertificateType.Device, CertificateNumber = "DEVICE_2" },
                new CertificateIdentifier() { CertificateType = CertificateType.Root, CertificateNumber = "ROOT_1" },
            },
        };

        // Sets the same task name, id and modify flag that the other certificate task examples
        // receive.
        FillScheduledParams.FillParams(result);

        return result;
    }
}
