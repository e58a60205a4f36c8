/*
 * Extends SCEPCertificate with a certificate number and a list of AssignmentProtocolType values.
 * Unlike the classes around it, it carries no data-contract attributes of its own.
 */
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates
{
    public class AssignedScepCertificate : SCEPCertificate
    {
        private string certificateNumber;
        /// <summary>
        /// Null until set. The getter returns the stored list itself, so a caller that adds to it
        /// changes this object.
        /// </summary>
        private List<AssignmentProtocolType> assignedProtocols;

        public string CertificateNumber
        {
            get
            {
                return this.certificateNumber;
            }
            set
            {
                this.certificateNumber = value;
            }
        }

        public List<AssignmentProtocolType> AssignedProtocols
        {
            get
            {
                return this.assignedProtocols;
            }
            set
            {
                this.assignedProtocols = value;
            }
        }
    }
}
