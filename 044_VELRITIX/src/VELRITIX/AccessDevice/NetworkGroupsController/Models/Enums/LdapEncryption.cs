namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// LDAP encryption types.
    /// </summary>
    public enum LdapEncryption
    {
        /// <summary>
        /// Only OFF is given an explicit value; the other two follow as 1 and 2 in declaration
        /// order.
        /// </summary>
        OFF = 0,
        LDAPv3TLS,
        LDAPoverSSL
    }
}
