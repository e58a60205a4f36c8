/*
 * Supplies one sample certificate, in service and bound to two protocols, as an array for
 * documentation.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public sealed class DeviceCertificatesExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        return new[]
        {
            new DeviceCertificate
            {
                // Expiration is always one month after the current UTC time, so the InService
                // status sits beside an unexpired date when the sample is made.
                Subject = "Subject",
                CertificateNumber = "KM26EDF7",
                Status = CertificateStatusType.InService,
                Expiration = DateTime.UtcNow.AddMonths(1),
                AssignedProtocols = new List<AssignmentProtocolType>
                {
                    AssignmentProtocolType.PaperJamRecovery,
                    AssignmentProtocolType.HTTPSServer,
                },
            },
        };
    }
}
