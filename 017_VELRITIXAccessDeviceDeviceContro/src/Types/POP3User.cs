/*
 * Holds the settings of one POP3 mail account: server, port, timeout, credentials, retrieval
 * options, SSL and authentication modes, and certificate-verification settings. Init registers
 * most of them in savePropertiesNames, puts Password and AuthPassword in
 * savePropertiesNamesWithPasswordProtector, and leaves ListPOPoverSSL out. Equals treats null
 * values on the compared object as wildcards. Clone gives the copy its own ListPOPoverSSL list.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public class POP3User : BaseDeviceControllerType
    {
        private string apopMode;
        private string coverPageMode;
        private string deleteEmailAfterRetrieval;
        private int? emailSizeLimit;
        private string enableMode;
        private string mailAddress;
        private string password;
        private int? portNumber;
        private string serverName;
        private int? timeout;
        private string userName;
        private string popsProtocolMode;
        private string certificateVerification;
        private string userRevocationMode;
        private List<string> certificateSigning;
        /// <summary>
        /// Starts as an empty list, unlike certificateSigning, which stays null until it is set.
        /// </summary>
        private List<string> listPOPoverSSL = new List<string>();
        private string authMode;
        private string authUsername;
        private string authPassword;
        public POP3User() { }
        /// <summary>
        /// PopsProtocolMode, ListPOPoverSSL, AuthMode, AuthUsername and AuthPassword are not
        /// parameters and keep their defaults. The certificateSigning list is stored by reference,
        /// not copied.
        /// </summary>
        public POP3User(string apopMode, string coverPageMode, string deleteEmailAfterRretrieval, int? emailSizeLimit,
                        string enableMode, string mailAddress, string password, int? portNumber, string serverName,
                        int? timeout, string userName, string certificateVerification, string userRevocation, List<string> certificateSigning)
        {
            ApopMode = apopMode;
            UserName = userName;
            Timeout = timeout;
            ServerName = serverName;
            PortNumber = portNumber;
            Password = password;
            MailAddress = mailAddress;
            EnableMode = enableMode;
            EmailSizeLimit = emailSizeLimit;
            DeleteEmailAfterRetrieval = deleteEmailAfterRretrieval;
            CoverPageMode = coverPageMode;
            CertificateVerification = certificateVerification;
            UserRevocationMode = userRevocation;
            CertificateSigning = certificateSigning;
        }

        public string ApopMode
        {
            get { return apopMode; }
            set { apopMode = value; }
        }

        public string CoverPageMode
        {
            get { return coverPageMode; }
            set { coverPageMode = value; }
        }

        public string DeleteEmailAfterRetrieval
        {
            get { return deleteEmailAfterRetrieval; }
            set { deleteEmailAfterRetrieval = value; }
        }

        public int? EmailSizeLimit
        {
            get { return emailSizeLimit; }
            set { emailSizeLimit = value; }
        }

        public string EnableMode
        {
            get { return enableMode; }
            set { enableMode = value; }
        }

        public string MailAddress
        {
            get { return mailAddress; }
            set { mailAddress = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public int? PortNumber
        {
            get { return portNumber; }
            set { portNumber = value; }
        }

        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        public int? Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string PopsProtocolMode
        {
            get { return popsProtocolMode; }
            set { popsProtocolMode = value; }
        }

        public List<string> ListPOPoverSSL
        {
            get { return listPOPoverSSL; }
            set { listPOPoverSSL = value; }
        }

        public string AuthMode
        {
            get { return authMode; }
            set { authMode = value; }
        }

        public string AuthUsername
        {
            get { return authUsername; }
            set { authUsername = value; }
        }

        public string AuthPassword
        {
            get { return authPassword; }
            set { authPassword = value; }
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

        #region public override bool Equals(object obj)

        /// <summary>
        /// The comparison is asymmetric: a null value on obj matches whatever this object holds,
        /// while a null value here only matches a null on obj. For example, if a.Password is "x"
        /// and b.Password is null, a.Equals(b) passes that check but b.Equals(a) fails it.
        /// PopsProtocolMode is the exception and matches when either side is null. Empty strings
        /// are not wildcards, and strings use ordinal ==. The certificate settings and
        /// ListPOPoverSSL are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            // Null, or any object that is not a POP3User, gives false; a subclass instance is
            // accepted.
            if (obj is POP3User)
            {
                POP3User compare = (POP3User)obj;
                result = (compare.ApopMode == null || compare.ApopMode == this.ApopMode) &&
                         (compare.CoverPageMode == null || compare.CoverPageMode == this.CoverPageMode) &&
                         (compare.DeleteEmailAfterRetrieval == null || compare.DeleteEmailAfterRetrieval == this.DeleteEmailAfterRetrieval) &&
                         (compare.EmailSizeLimit == null || compare.EmailSizeLimit == this.EmailSizeLimit) &&
                         (compare.EnableMode == null || compare.EnableMode == this.EnableMode) &&
                         (compare.MailAddress == null || compare.MailAddress == this.MailAddress) &&
                         (compare.Password == null || compare.Password == this.Password) &&
                         (compare.PortNumber == null || compare.PortNumber == this.PortNumber) &&
                         (compare.ServerName == null || compare.ServerName == this.ServerName) &&
                         (compare.UserName == null || compare.UserName == this.UserName) &&
                         (compare.Timeout == null || compare.Timeout == this.Timeout) &&
                         (compare.PopsProtocolMode == null || this.PopsProtocolMode == null || compare.PopsProtocolMode == this.PopsProtocolMode) &&
                         (compare.AuthMode == null || compare.AuthMode == this.AuthMode) &&
                         (compare.AuthUsername == null || compare.AuthUsername == this.AuthUsername) &&
                         (compare.AuthPassword == null || compare.AuthPassword == this.AuthPassword);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Password and AuthPassword go to the separate savePropertiesNamesWithPasswordProtector
        /// list instead of savePropertiesNames. ListPOPoverSSL is not registered in either list.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("ApopMode");
            savePropertiesNames.Add("CoverPageMode");
            savePropertiesNames.Add("DeleteEmailAfterRetrieval");
            savePropertiesNames.Add("EmailSizeLimit");
            savePropertiesNames.Add("EnableMode");
            savePropertiesNames.Add("MailAddress");
            savePropertiesNamesWithPasswordProtector.Add("Password");
            savePropertiesNames.Add("PortNumber");
            savePropertiesNames.Add("ServerName");
            savePropertiesNames.Add("Timeout");
            savePropertiesNames.Add("UserName");
            savePropertiesNames.Add("PopsProtocolMode");
            savePropertiesNames.Add("CertificateVerification");
            savePropertiesNames.Add("UserRevocationMode");
            savePropertiesNames.Add("CertificateSigning");
            savePropertiesNames.Add("AuthMode");
            savePropertiesNames.Add("AuthUsername");
            savePropertiesNamesWithPasswordProtector.Add("AuthPassword");
        }

        #region public override object Clone()

        public override object Clone()
        {
            // The cast expects base.Clone to return a POP3User. This override then replaces only
            // listPOPoverSSL with a new list holding the same strings, so adding to the clone's
            // list leaves the original untouched. CertificateSigning, and a null listPOPoverSSL,
            // stay as base.Clone returned them.
            POP3User clone = (POP3User)base.Clone();
            if (listPOPoverSSL != null)
            {
                clone.listPOPoverSSL = new List<string>(listPOPoverSSL);
            }
            return clone;
        }

        #endregion
    }
}
