using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Certificates.Models
{
    [DataContract(Name = "certificateWrapper")]
    public class CertificateWrapper
    {

    }
}
