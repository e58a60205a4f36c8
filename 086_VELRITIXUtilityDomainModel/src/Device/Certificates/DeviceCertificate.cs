using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

namespace VELRITIX.Utility.DomainModel.Device.Certificates
{
    /// <summary>
    /// A certificate installed on a device, as stored for the device: its slot number, state, SCEP
    /// enrolment, assigned protocols, subject, expiry and content.
    /// </summary>
    [DataContract(Name = "deviceCertificate")]
    public class DeviceCertificate
    {
        /// <summary>
        /// The installation slot (area) of the certificate on the device.
        /// </summary>
        [DataMember(Name = "certificateNumber")]
        public string CertificateNumber { get; set; }

        [DataMember(Name = "thumbprint")]
        public string Thumbprint { get; set; }

        [DataMember(Name = "status")]
        public CertificateStatusType Status { get; set; }

        [DataMember(Name = "scepEnrollmentStatus")]
        public ScepEnrollmentStatusType ScepEnrollmentStatus { get; set; }

        /// <summary>
        /// Protocols the certificate is assigned to; null or empty when none.
        /// </summary>
        [DataMember(Name = "assignedProtocols")]
        public List<AssignmentProtocolType> AssignedProtocols { get; set; }

        [DataMember(Name = "subject")]
        public string Subject { get; set; }

        [DataMember(Name = "expiration")]
        public DateTime? Expiration { get; set; }

        [DataMember(Name = "certificateContent")]
        public string CertificateContent { get; set; }
    }
}
