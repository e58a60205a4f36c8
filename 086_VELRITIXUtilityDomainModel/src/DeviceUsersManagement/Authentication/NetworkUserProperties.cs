using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// How a device reads properties of network users from an LDAP server, and which LDAP attributes
    /// hold the names and e-mail address.
    /// </summary>
    [DataContract(Name = "networkUserProperties")]
    public class NetworkUserProperties
    {
        [DataMember(Name = "obtainNetworkUserProperty")]
        public bool? ObtainNetworkUserProperty { get; set; }

        [DataMember(Name = "lDAPServerName")]
        public string LDAPServerName { get; set; }

        [DataMember(Name = "lDAPPortNumber")]
        public int? LDAPPortNumber { get; set; }

        [DataMember(Name = "searchTimeout")]
        public int? SearchTimeout { get; set; }

        [DataMember(Name = "lDAPEcryption")]
        public LDAPEncryption? LDAPEcryption { get; set; }

        [DataMember(Name = "ldapAuthenticationType")]
        public LDAPAuthenticationType? LdapAuthenticationType { get; set; }

        [DataMember(Name = "name1")]
        public string Name1 { get; set; }

        [DataMember(Name = "name2")]
        public string Name2 { get; set; }

        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }
    }
}
