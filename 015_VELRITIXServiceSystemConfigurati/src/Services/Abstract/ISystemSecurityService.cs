/*
 * Declares the security-settings contract: SCEP settings and the SCEP CA certificate chain each
 * get a save and read pair, with LDAP settings and a call that raises a notification for a failed
 * SCEP connection.
 */
using System.Dynamic;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using VELRITIX.Utility.DomainModel.SystemConfiguration;


namespace VELRITIX.Service.SystemConfiguration.Services.Abstract
{
    public interface ISystemSecurityService
    {
        ScepSettings GetScepSettings();

        void SetScepSettings(ScepSettings scepsettings);

        void SaveScepCaChain(X509Certificate2Collection chain);

        X509Certificate2Collection GetScepCaChain();
        void CreateScepConectionFailedNotification(ScepSettings scepsettings);

        LdapSettings GetLdapSettings();

        /// <summary>
        /// Unlike the other setters this returns a string, whose meaning the interface leaves open.
        /// </summary>
        string SetLdapSettings(LdapSettings ldapSettings);
    }
}
