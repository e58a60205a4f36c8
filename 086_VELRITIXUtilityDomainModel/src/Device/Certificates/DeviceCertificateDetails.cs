using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Certificates
{
    [DataContract(Name = "deviceCertificateDetails")]
    public class DeviceCertificateDetails
    {

    }
}
