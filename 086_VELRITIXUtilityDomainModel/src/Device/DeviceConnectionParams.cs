/*
 * Holds what is needed to reach a device: SNMP v1/v2 communities or an SNMPv3 user with
 * authentication and privacy options, login credentials, a firmware version string and agent
 * flags. Each property wraps a private field, and the field's initializer supplies its default.
 * The DataMember names fix the wire names for both data-contract and Json.NET serialization. The
 * constructor fills the command-center password from PasswordProvider. IsValidData runs a minimal
 * range and null check, Clone makes a shallow copy, and ToString builds a summary that leaves out
 * every password.
 */
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    [DataContract(Name = "deviceConnectionParams")]
    public class DeviceConnectionParams
    {
        #region Constructor

        /// <summary>
        /// The firmware-version field starts with this fallback, and the SystemFirmwareVersion
        /// getter returns it whenever the field holds null.
        /// </summary>
        private const string versionLowestValue = "000_0000.000.000";

        /// <summary>
        /// Each instance built through this constructor queries PasswordProvider once under the key
        /// "CommandCenterPassword". DataContractSerializer creates objects without running
        /// constructors or field initializers, so an instance it deserializes gets neither this
        /// lookup nor the defaults below unless the payload carries the values.
        /// </summary>
        public DeviceConnectionParams()
        {
            CommandCenterPassword = OBROVIK.Utility.Common.Security.PasswordProvider.GetPassword("CommandCenterPassword");
        }

        #endregion

        #region Private members

        /// <summary>
        /// Defaults come from these initializers only when the constructor runs. Fields without an
        /// initializer start at zero, false or the enum's zero value; for example, retries default
        /// to 0.
        /// </summary>
        private string? _commandCenterPassword;
        private string _writeCommunity = "public";
        private string _readCommunity = "public";
        private int _snmpTimeout = 10000;
        private int _portNumber = 9100;
        private string _username = "Admin";
        private string _loginPassword = "Admin";
        private string _snmpV3UserName = "Admin";
        private string _snmpV3Password = "administrator";
        private string _snmpV3PrivacyPassword = "administrator";
        private string _snmpV3ContextName = "";
        private int _snmpRetries;
        private bool _isUseSnmpv1v2 = true;
        private bool _isUseSsl;
        private bool _isUseSNMPV3;
        private bool _snmpV3Authentycation;
        private AuthenticateModeValues _authenticationType;
        private AuthProtocol _snmpV3AuthentycationMethod = AuthProtocol.MD5;
        private PrivProtocol _snmpV3EncryptionType = PrivProtocol.DES;
        private string[]? _snmpV3AuthentycationMethodValues;
        private bool _snmpV3IsEncription;
        private string _systemFirmwareVersion = versionLowestValue;
        private bool _isLocalDeviceAgent;
        private NewPasswordSet _isNewPasswordSet;

        #endregion

        #region Properties
        /// <summary>
        /// Port to which SNMP service is bounded
        /// </summary>
        [DataMember(Name = "tcpPort")]
        [Required]
        public int TcpPort 
        { 
            // IsValidData accepts only 1 to 65535 here, but the setter stores any int, including 0
            // or a negative value.
            get { return _portNumber; }
            set { _portNumber = value; } 
        }

        /// <summary>
        /// Timeout value in miliseconds
        /// </summary>
        [DataMember(Name = "timeout")]
        [Required]
        public int SnmpTimeout
        {
            // The value is in milliseconds; IsValidData rejects negatives but accepts 0.
            get { return _snmpTimeout; }
            set { _snmpTimeout = value; }
        }

        /// <summary>
        /// Number of retries SNMP client should attempt, if device did not respond.
        /// </summary>
        [DataMember(Name = "snmpRetries")]
        public int SnmpRetries
        {
            get { return _snmpRetries; }
            set { _snmpRetries = value; }
        }

        /// <summary>
        /// [Required] on a value-type property such as this bool can never fail, because the value
        /// is never null. It matters only for the string properties, and only when a
        /// DataAnnotations validator is run.
        /// </summary>
        [DataMember(Name = "useSsl")]
        [Required]
        public bool IsUseSSL
        {
            get { return _isUseSsl; }
            set { _isUseSsl = value; }
        }

        /// <summary>
        /// StringEnumConverter makes Json.NET write and read the enum by name instead of by its
        /// number. Data-contract serialization ignores this attribute.
        /// </summary>
        [DataMember(Name = "authType")]
        [Required]
        [JsonConverter(typeof(StringEnumConverter))]
        public AuthenticateModeValues AuthenticationType
        {
            get { return _authenticationType; }
            set { _authenticationType = value; }
        }

        [DataMember(Name = "isUseSnmpv1v2")]
        [Required]
        public bool IsUseSnmpv1v2
        {
            get { return _isUseSnmpv1v2; }
            set { _isUseSnmpv1v2 = value; }
        }

        [DataMember(Name = "isUseSnmpv3")]
        [Required]
        public bool IsUseSnmpv3
        {
            get { return _isUseSNMPV3; }
            set { _isUseSNMPV3 = value; }
        }

        [DataMember(Name = "readCommunity")]
        [Required]
        public string ReadCommunity
        {
            // IsValidData rejects a null community but lets an empty string pass.
            get { return _readCommunity; }
            set { _readCommunity = value; }
        }

        [DataMember(Name = "writeCommunity")]
        [Required]
        public string WriteCommunity
        {
            get { return _writeCommunity; }
            set { _writeCommunity = value; }
        }

        [DataMember(Name = "loginUserName")]
        [Required]
        public string LoginUserName
        {
            get { return _username; }
            set { _username = value; }
        }

        [DataMember(Name = "loginPassword")]
        [Required]
        public string LoginPassword
        {
            get { return _loginPassword; }
            set { _loginPassword = value; }
        }
        [DataMember(Name = "snmpV3UserName")]
        [Required]
        public string SnmpV3UserName
        {
            get { return _snmpV3UserName; }
            set { _snmpV3UserName = value; }
        }

        [DataMember(Name = "snmpV3Password")]
        [Required]
        public string SnmpV3Password
        {
            get { return _snmpV3Password; }
            set { _snmpV3Password = value; }
        }

        [DataMember(Name = "snmpV3PrivacyPassword")]
        [Required]
        public string SnmpV3PrivacyPassword
        {
            get { return _snmpV3PrivacyPassword; }
            set { _snmpV3PrivacyPassword = value; }
        }
        [DataMember(Name = "snmpV3ContextName")]
        public string SnmpV3ContextName
        {
            get { return _snmpV3ContextName; }
            set { _snmpV3ContextName = value; }
        }

        [DataMember(Name = "snmpV3Authentication")]
        [Required]
        public bool SnmpV3Authentycation
        {
            // The wire name is set by DataMember, not by the property's spelling. Renaming the
            // property leaves the format unchanged, while editing Name breaks any payload that
            // uses the old name.
            get { return _snmpV3Authentycation; }
            set { _snmpV3Authentycation = value; }
        }

        [DataMember(Name = "snmpV3AuthenticationMethod")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AuthProtocol SnmpV3AuthentycationMethod
        {
            get { return _snmpV3AuthentycationMethod; }
            set { _snmpV3AuthentycationMethod = value; }
        }

        [DataMember(Name = "snmpV3AuthenticationMethodValues")]
        public string[]? SnmpV3AuthenticationMethodValues
        {
            // This array has no default and IsValidData does not check it, so it can be null.
            get { return _snmpV3AuthentycationMethodValues; }
            set { _snmpV3AuthentycationMethodValues = value; }
        }

        [DataMember(Name = "snmpV3IsEncription")]
        [Required]
        public bool SnmpV3IsEncryption
        {
            get { return _snmpV3IsEncription; }
            set { _snmpV3IsEncription = value; }
        }

        [DataMember(Name = "snmpV3EncriptionType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PrivProtocol SnmpV3EncryptionType
        {
            get { return _snmpV3EncryptionType; }
            set { _snmpV3EncryptionType = value; }
        }

        [DataMember(Name = "commandCenterPassword")]
        public string? CommandCenterPassword
        {
            get { return _commandCenterPassword; }
            set { _commandCenterPassword = value; }
        }

        [DataMember(Name = "systemFirmwareVersion")]
        public string SystemFirmwareVersion
        {
            // Returns versionLowestValue instead of null, for example after a set to null or after
            // deserialization that skipped the field initializer.
            get { return _systemFirmwareVersion ?? versionLowestValue; }
            set { _systemFirmwareVersion = value; }
        }

        [DataMember(Name = "isLocalDeviceAgent")]
        public bool IsLocalDeviceAgent
        {
            get { return _isLocalDeviceAgent; }
            set { _isLocalDeviceAgent = value; }
        }

        [DataMember(Name = "isNewPasswordSet")]
        public NewPasswordSet IsNewPasswordSet
        {
            get { return _isNewPasswordSet; }
            set { _isNewPasswordSet = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Checks only the port range, a non-negative timeout and that four name strings are
        /// non-null; passwords, SNMPv3 options and the firmware version are not examined. For
        /// example, the defaults with TcpPort 9100 pass, while TcpPort 70000 or SnmpTimeout -1
        /// fails.
        /// </summary>
        public bool IsValidData()
        {
            return TcpPort > 0 && TcpPort <= 65535
                && SnmpTimeout >= 0
                && ReadCommunity != null
                && WriteCommunity != null
                && LoginUserName != null
                && SnmpV3UserName != null;
        }

        public DeviceConnectionParams Clone()
        {
            // MemberwiseClone copies the fields without running the constructor, so
            // PasswordProvider is not queried again and the clone keeps the current password. The
            // copy is shallow: strings are immutable, but the SnmpV3AuthenticationMethodValues
            // array is shared, so a change to its elements through one object shows in the other.
            return (DeviceConnectionParams)MemberwiseClone();
        }

        public override string ToString()
        {
            // The verbatim string keeps its line breaks and leading spaces in the output, and enum
            // values appear by name. Passwords, the firmware version, SSL and authentication type
            // are not included.
            var formatString = @"TcpPort - {0}, SnmpTimeout - {1}, SnmpRetries - {2} , ReadCommunity - {3},
                WriteCommunity - {4}, Username - {5}, SnmpV3UserName - {6},
                SnmpV3Authentycation - {7}, SnmpV3AuthentycationMethod - {8}, SnmpV3IsEncryption - {9},
                SnmpV3EncryptionType - {10}";

            return string.Format(formatString,
                TcpPort,
                SnmpTimeout,
                SnmpRetries,
                ReadCommunity,
                WriteCommunity,
                LoginUserName,
                SnmpV3UserName,
                SnmpV3Authentycation,
                SnmpV3AuthentycationMethod,
                SnmpV3IsEncryption,
                SnmpV3EncryptionType);
        }
        #endregion
    }
}
