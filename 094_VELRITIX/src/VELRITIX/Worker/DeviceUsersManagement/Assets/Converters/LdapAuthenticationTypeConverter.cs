/*
 * Converts LDAP authentication types between the device-controller enum and the domain enum by
 * matching the members Simple, Anonymous and GssapiNegotiate. The aliases keep the two enums of
 * the same name apart. Null input gives null, and so does any member that no case handles.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

using LDAPAuthentication = VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication.LDAPAuthenticationType;
using SystemAuthentication = VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums.LdapAuthenticationType;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class LdapAuthenticationTypeConverter
    {
        /// <summary>
        /// Converts from the device-controller enum to the domain enum.
        /// </summary>
        public static LDAPAuthentication? Convert(SystemAuthentication? ldap)
        {
            if (!ldap.HasValue)
            {
                return null;
            }
            
            // Starts as null, so any value without a matching case falls through the switch and is
            // returned as null instead of throwing.
            LDAPAuthentication? authentication = null;

            switch (ldap)
            {
                case SystemAuthentication.Simple:
                    authentication = LDAPAuthentication.Simple;
                    break;
                case SystemAuthentication.Anonymous:
                    authentication = LDAPAuthentication.Anonymous;
                    break;
                case SystemAuthentication.GssapiNegotiate:
                    authentication = LDAPAuthentication.GssapiNegotiate;
                    break;
            }

            return authentication;
        }

        /// <summary>
        /// Converts from the domain enum to the device-controller enum, using the same three
        /// pairings.
        /// </summary>
        public static SystemAuthentication? Convert(LDAPAuthentication? ldap)
        {
            if (!ldap.HasValue)
            {
                return null;
            }
            
            // Left as null for any member the switch does not list, which is what the method then
            // returns.
            SystemAuthentication? authentication = null;

            switch (ldap)
            {
                case LDAPAuthentication.Simple:
                    authentication = SystemAuthentication.Simple;
                    break;
                case LDAPAuthentication.Anonymous:
                    authentication = SystemAuthentication.Anonymous;
                    break;
                case LDAPAuthentication.GssapiNegotiate:
                    authentication = SystemAuthentication.GssapiNegotiate;
                    break;
            }

            return authentication;
        }
    }
}
