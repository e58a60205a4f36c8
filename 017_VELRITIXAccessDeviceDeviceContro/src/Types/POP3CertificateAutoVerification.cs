/*
 * Groups the POP3 certificate-verification settings as two strings and a list of strings, all of
 * which Init registers in savePropertiesNames.
 */
using System.Collections.Generic;
using OBROVIK.Utility.Common;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public class POP3CertificateAutoVerification : BaseDeviceControllerType
    {
        private string certificateVerification;
        private string userRevocationMode;
        private List<string> certificateSigning;

        /// <summary>
        /// Leaves all three values null.
        /// </summary>
        public POP3CertificateAutoVerification() { }
        public POP3CertificateAutoVerification(string certificateVerification, string userRevocation, List<string> certificateSigning)
        {
            CertificateVerification = certificateVerification;
            UserRevocationMode = userRevocation;
            // Stores the caller's list reference, so later changes to that list show through
            // CertificateSigning.
            CertificateSigning = certificateSigning;
        }

        public string CertificateVerification
        {
            get { return certificateVerification; }
            set { certificateVerification = value; }
        }

        public string UserRevocationMode
        {
            get { return userRevocationMode; }
            set { userRevocationMode = value; }
        }

        public List<string> CertificateSigning
        {
            get { return certificateSigning; }
            set { certificateSigning = value; }
        }

        protected override void Init()
        {
            savePropertiesNames.Add("CertificateVerification");
            savePropertiesNames.Add("UserRevocationMode");
            savePropertiesNames.Add("CertificateSigning");
        }
    }
}
