/*
 * Carries a device's answers on its network user property settings under the data contract names
 * in each DataMember attribute. The bool members say whether a setting can be used or changed, and
 * the DataConstraint members belong to the settings that take text.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// Which network user property (LDAP) settings a device lets the user change, and the constraints
    /// of its text fields.
    /// </summary>
    [DataContract(Name = "networkUserPropertiesCapabilities")]
    public class NetworkUserPropertiesCapabilities
    {
        [DataMember(Name = "obtainNetworkUserProperty")]
        public bool ObtainNetworkUserProperty { get; set; }

        [DataMember(Name = "lDAPServerName")]
        public DataConstraint LDAPServerName { get; set; }

        /// <summary>
        /// This is a bool, like the timeout and encryption members below, so it tells only whether
        /// the setting is available, not the port number itself.
        /// </summary>
        [DataMember(Name = "lDAPPortNumber")]
        public bool LDAPPortNumber { get; set; }

        [DataMember(Name = "searchTimeout")]
        public bool SearchTimeout { get; set; }

        [DataMember(Name = "lDAPEcryption")]
        public bool LDAPEcryption { get; set; }

        [DataMember(Name = "isLdapAuthenticationTypeAllowed")]
        public bool IsLdapAuthenticationTypeAllowed { get; set; }

        [DataMember(Name = "isSupportSaslWithSign")]
        public bool IsSupportSaslWithSign { get; set; }

        [DataMember(Name = "name1")]
        public DataConstraint Name1 { get; set; }

        [DataMember(Name = "name2")]
        public DataConstraint Name2 { get; set; }

        [DataMember(Name = "emailAddress")]
        public DataConstraint EmailAddress { get; set; }
    }
}
