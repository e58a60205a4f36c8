using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// New password set
    /// </summary>
    [DataContract(Name = "NewPasswordSet")]
    public class NewPasswordSet
    {
        /// <summary>
        /// New login password is set
        /// </summary>
        [DataMember(Name = "isNewLoginPasswordSet")]
        public bool IsNewLoginPasswordSet { get; set; }

        /// <summary>
        ///  New Snmpv3 password is set
        /// </summary>
        [DataMember(Name = "isMryOaykb0IfiovcscOic")]
        public bool IsNewSnmpv3PasswordSet { get; set; }

        /// <summary>
        ///  New Snmpv3 privacy password is set
        /// </summary>
        [DataMember(Name = "isNewSnmpv3PrivacyPasswordSet")]
        public bool IsNewSnmpv3PrivacyPasswordSet { get; set; }

        /// <summary>
        ///  New CCRX password is set
        /// </summary>
        [DataMember(Name = "isNewCCRXPasswordSet")]
        public bool IsNewCCRXPasswordSet { get; set; }
    }
}
