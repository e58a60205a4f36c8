/*
 * LDAP, KerberosServer and Domain follow Account_Agency implicitly, so they take the values 8, 9
 * and 10.
 */
namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Types of server.
    /// </summary>
    public enum ServerType
    {
        Net_Kerberos = 3,
        Net_NTLM = 2,
        Account_Agency = 7,
        LDAP,
        KerberosServer,
        Domain
    }
}
