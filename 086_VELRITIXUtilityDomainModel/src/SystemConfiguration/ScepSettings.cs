/*
 * Configuration for SCEP certificate handling. It records which server to use and how to reach it,
 * the timeout, whether and when to renew, and how strictly and how often certificates are checked.
 * Every member is serialized under a lower-camel name, including password. GetDefaulSettings turns
 * the server type Off and fills in the numeric fields. A bare constructor instead leaves every int
 * at 0 and each enum at its zero value.
 */
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SystemConfiguration
{
    [DataContract(Name = "scepSettings")]
    public class ScepSettings
    {
        private string serverAddress;
        /// <summary>
        /// Null in the default settings, as is serverAddress, and nothing here requires either one
        /// to be set.
        /// </summary>
        private string password;
        private ScepServerType serverType;
        private int timeout;
        private bool enableAutoRenew;
        /// <summary>
        /// Kept even while enableAutoRenew is false. The default object carries 30 here with
        /// renewal switched off, so readers must check the flag before using this value.
        /// </summary>
        private int renewalPeriod;
        private CertificateVerificationLevel certificateVerificationLevel;
        /// <summary>
        /// No lower bound is enforced. The defaults set it to 1, whereas an instance that is
        /// constructed but never filled holds 0.
        /// </summary>
        private int expirationVerificationCheckPeriod;
        private bool _useProxy;

        [DataMember(Name = "serverAddress")]
        public string ServerAddress
        {
            get
            {
                return this.serverAddress;
            }
            set
            {
                this.serverAddress = value;
            }
        }
        [DataMember(Name = "password")]
        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }
        [DataMember(Name = "serverType")]
        public ScepServerType ServerType
        {
            get
            {
                return this.serverType;
            }
            set
            {
                this.serverType = value;
            }
        }
        [DataMember(Name = "timeout")]
        public int Timeout
        {
            get
            {
                return this.timeout;
            }
            set
            {
                this.timeout = value;
            }
        }
        [DataMember(Name = "enableAutoRenew")]
        public bool EnableAutoRenew
        {
            get
            {
                return this.enableAutoRenew;
            }
            set
            {
                this.enableAutoRenew = value;
            }
        }
        [DataMember(Name = "renewalPeriod")]
        public int RenewalPeriod
        {
            get
            {
                return this.renewalPeriod;
            }
            set
            {
                this.renewalPeriod = value;
            }
        }
        [DataMember(Name = "certificateVerificationLevel")]
        public CertificateVerificationLevel CertificateVerificationLevel
        {
            get
            {
                return this.certificateVerificationLevel;
            }
            set
            {
                this.certificateVerificationLevel = value;
            }
        }

        [DataMember(Name = "expirationVerificationCheckPeriod")]
        public int ExpirationVerificationCheckPeriod
        {
            get
            {
                return this.expirationVerificationCheckPeriod;
            }
            set
            {
                this.expirationVerificationCheckPeriod = value;
            }
        }

        [DataMember(Name = "useProxy")]
        public bool UseProxy
        {
            get { return _useProxy; }
            set { _useProxy = value; }
        }

        /// <summary>
        /// Worked values: Timeout 30, RenewalPeriod 30, ExpirationVerificationCheckPeriod 1,
        /// verification Low, server type Off, and auto-renew and proxy both false. ServerAddress
        /// and Password are left null. EnableAutoRenew and UseProxy are set to false explicitly,
        /// although false is already their default.
        /// </summary>
        public static ScepSettings GetDefaulSettings()
        {
            return new ScepSettings()
            {
                CertificateVerificationLevel = CertificateVerificationLevel.Low,
                EnableAutoRenew = false,
                ExpirationVerificationCheckPeriod = 1,
                RenewalPeriod = 30,
                ServerType = ScepServerType.Off,
                Timeout = 30,
                UseProxy = false,
            };
        }
    }
}
