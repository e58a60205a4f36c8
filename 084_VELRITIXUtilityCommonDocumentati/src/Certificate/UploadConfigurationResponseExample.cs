/*
 * Builds a sample list of configuration upload results. The list holds one device entry, which
 * carries the device id, its serial number with a validity flag, and the results for the
 * certificate files uploaded for that device.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Certificate;

public class UploadConfigurationResponseExample : IProvideExamples
{
    public object GetExamples()
    {
        var result = new List<CertificateConfigurationResult>();

        var resultItem = new CertificateConfigurationResult
        {
            DeviceId = "PD_KYV7F6302964",
            SerialNumber = "V7F6302964",
            IsValidSerialNumber = true,
            UploadResults = new List<UploadConfigurationResult>
            {
                new UploadConfigurationResult
                {
                    // The single upload result shows a failure case, where the file is reported
                    // with a serial-number mismatch error even though the device's serial number
                    // is flagged valid.
                    CertificateId = "1baec559-1eb8-46dd-90e8-88b32b73db2b",
                    Password = "123",
                    Error = UploadCertificateErrorType.SerialNumberDoesNotMatch,
                    FileName = "test.pfx",
                },
            },
        };

        result.Add(resultItem);

        return result;
    }
}
