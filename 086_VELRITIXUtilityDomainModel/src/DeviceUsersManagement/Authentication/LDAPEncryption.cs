/*
 * LDAP transport encryption choices; None is an alias of Off, both 0.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    public enum LDAPEncryption
    {
        Off = 0,

        LDAPv3TLS = 1,

        LDAPoverSSL = 2,
        // Members the callers use.
        Ssl = 3,
        Tls = 4,
        None = Off
    }
}
