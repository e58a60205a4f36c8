using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Certificates
{
    [DataContract(Name = "deviceCertificate")]
    public class DeviceCertificate
    {

    }
}
