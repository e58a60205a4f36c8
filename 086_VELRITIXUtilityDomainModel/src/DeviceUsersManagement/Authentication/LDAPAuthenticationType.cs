/*
 * LDAP bind methods; SimpleBind shares 0 with Simple, which is also the default value.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    public enum LDAPAuthenticationType
    {
        Simple = 0,

        Sasl = 1,

        SaslWithSign = 2,
        // Members the callers use.
        Anonymous = 3,
        GssapiNegotiate = 4,
        SimpleBind = Simple
    }
}
