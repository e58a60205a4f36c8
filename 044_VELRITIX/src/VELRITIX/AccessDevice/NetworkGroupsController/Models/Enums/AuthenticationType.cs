/*
 * Names authentication modes with explicit, non-sequential numeric values, and no member has the
 * value 2.
 */
namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Types of authentication.
    /// </summary>
    public enum AuthenticationType
    {
        Off = 1,
        Local = 4,
        Network = 3,
        AUT_NETWORK_WINDOWS = 5,
        AUT_NETWORK_LDAP = 6
    }
}
