/*
 * Builds a sample protocol assignment request for documentation, mapping one certificate
 * installation area to two assignment protocols, then has FillScheduledParams fill in the shared
 * task fields before the object is returned.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Certificate;

public class AssignProtocolsRequestExample : IProvideExamples
{
    public object GetExamples()
    {
        var result = new AssignProtocolsRequest
        {
            AssignProtocols = new Dictionary<DeviceCertificateInstallationAreaType, IEnumerable<AssignmentProtocolType>>()
            {
                {
                    DeviceCertificateInstallationAreaType.IEEE8021x,
                    new List<AssignmentProtocolType>()
                    {
                        AssignmentProtocolType.SSL,
                        AssignmentProtocolType.IPSec,
                    }
                },
            },
        };

        // Called after the initializer so the task fields land on the finished request, which is
        // passed where a CertificateManagementTask is expected.
        FillScheduledParams.FillParams(result);

        return result;
    }
}
