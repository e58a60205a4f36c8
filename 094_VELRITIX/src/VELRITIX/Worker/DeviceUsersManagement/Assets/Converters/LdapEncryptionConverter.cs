using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

using LDAPEncryptionClient = VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums.LdapEncryption;
using LDAPEncryptionServer = VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication.LDAPEncryption;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    /// <summary>
    /// Translates LDAP transport encryption one to one between the device enum and the domain enum.
    /// Null stays null.
    /// </summary>
    public sealed class LdapEncryptionConverter
    {
        public static LDAPEncryptionServer? Convert(LDAPEncryptionClient? encryption)
        {
            if (!encryption.HasValue)
            {
                return null;
            }
            
            // Stays null for any value without a case, so new enum members come out as null
            // instead of an error.
            LDAPEncryptionServer? type = null;
            
            switch (encryption)
            {
                case LDAPEncryptionClient.Ssl:
                    type = LDAPEncryptionServer.Ssl;
                    break;
                case LDAPEncryptionClient.Off:
                    type = LDAPEncryptionServer.Off;
                    break;
                case LDAPEncryptionClient.Tls:
                    type = LDAPEncryptionServer.Tls;
                    break;
            }

            return type;
        }

        public static LDAPEncryptionClient? Convert(LDAPEncryptionServer? encryption)
        {
            if (!encryption.HasValue)
            {
                return null;
            }
            
            // Unmatched server values also produce null here, so callers must handle null even for
            // non-null input.
            LDAPEncryptionClient? type = null;

            switch (encryption)
            {
                case LDAPEncryptionServer.Ssl:
                    type = LDAPEncryptionClient.Ssl;
                    break;
                case LDAPEncryptionServer.Off:
                    type = LDAPEncryptionClient.Off;
                    break;
                case LDAPEncryptionServer.Tls:
                    type = LDAPEncryptionClient.Tls;
                    break;
            }

            return type;
        }
    }
}
