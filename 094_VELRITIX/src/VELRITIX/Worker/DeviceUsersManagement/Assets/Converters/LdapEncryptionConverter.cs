/*
 * Converts LDAP encryption settings between the device-controller enum (aliased Client) and the
 * domain enum (aliased Server). LDAPoverSSL pairs with Ssl, OFF with Off and LDAPv3TLS with Tls.
 * Null input gives null, and so does any member that no case handles.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

using LDAPEncryptionClient = VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums.LdapEncryption;
using LDAPEncryptionServer = VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication.LDAPEncryption;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class LdapEncryptionConverter
    {
        /// <summary>
        /// Converts a device-controller value into the domain value. For example, LDAPv3TLS gives
        /// Tls.
        /// </summary>
        public static LDAPEncryptionServer? Convert(LDAPEncryptionClient? encryption)
        {
            if (!encryption.HasValue)
            {
                return null;
            }
            
            // Starts as null, so a value that matches no case comes back as null rather than
            // causing an exception.
            LDAPEncryptionServer? type = null;
            
            switch (encryption)
            {
                case LDAPEncryptionClient.LDAPoverSSL:
                    type = LDAPEncryptionServer.Ssl;
                    break;
                case LDAPEncryptionClient.OFF:
                    type = LDAPEncryptionServer.Off;
                    break;
                case LDAPEncryptionClient.LDAPv3TLS:
                    type = LDAPEncryptionServer.Tls;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Converts a domain value back to the device-controller value using the same three
        /// pairings, so each listed member survives a round trip unchanged.
        /// </summary>
        public static LDAPEncryptionClient? Convert(LDAPEncryptionServer? encryption)
        {
            if (!encryption.HasValue)
            {
                return null;
            }
            
            // Stays null unless one of the three cases below sets it.
            LDAPEncryptionClient? type = null;

            switch (encryption)
            {
                case LDAPEncryptionServer.Ssl:
                    type = LDAPEncryptionClient.LDAPoverSSL;
                    break;
                case LDAPEncryptionServer.Off:
                    type = LDAPEncryptionClient.OFF;
                    break;
                case LDAPEncryptionServer.Tls:
                    type = LDAPEncryptionClient.LDAPv3TLS;
                    break;
            }

            return type;
        }
    }
}
