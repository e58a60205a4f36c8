using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using System.Security.Cryptography.X509Certificates;

namespace VELRITIX.Utility.DomainModel.Device.Certificates
{
    /// <summary>
    /// A device certificate with its parsed certificate and expiry state, as checked for renewal.
    /// </summary>
    public class DeviceCertificateDetails
    {
        public string CertificateNumber { get; set; }

        public string Thumbprint { get; set; }

        public List<AssignmentProtocolType> AssignedProtocols { get; set; }

        public DateTime? Expiration { get; set; }

        public CertificateExpirationType ExpirationType { get; set; }

        public X509Certificate2 Certificate { get; set; }
    }
}
