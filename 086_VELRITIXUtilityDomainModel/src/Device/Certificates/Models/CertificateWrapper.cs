using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

namespace VELRITIX.Utility.DomainModel.Device.Certificates.Models
{
    /// <summary>
    /// A certificate read from a device slot: its kind, state and slot, the parsed certificate and its
    /// content, expiry, SCEP state and assigned protocols.
    /// </summary>
    public class CertificateWrapper
    {
        public CertificateType Type { get; set; }

        public CertificateStatusType Status { get; set; }

        /// <summary>
        /// Slot of a device certificate.
        /// </summary>
        public DeviceCertificateInstallationAreaType DeviceInstallationArea { get; set; }

        /// <summary>
        /// Slot of a root certificate.
        /// </summary>
        public RootCertificateInstallationAreaType RootInstallationArea { get; set; }

        public X509Certificate2 Certificate { get; set; }

        /// <summary>
        /// The certificate as base64 text.
        /// </summary>
        public string Content { get; set; }

        public DateTime? Expiration { get; set; }

        public ScepEnrollmentStatusType ScepStatus { get; set; }

        public List<AssignmentProtocolType> AssignedProtocols { get; set; }

        public CertificateWrapper()
        {
        }

        public CertificateWrapper(CertificateType type, CertificateStatusType status, DeviceCertificateInstallationAreaType deviceInstallationArea)
        {
            Type = type;
            Status = status;
            DeviceInstallationArea = deviceInstallationArea;
        }

        public CertificateWrapper(CertificateType type, CertificateStatusType status, RootCertificateInstallationAreaType rootInstallationArea)
        {
            Type = type;
            Status = status;
            RootInstallationArea = rootInstallationArea;
        }
    }
}
