/*
 * Maps authentication types both ways between the device-side DeviceAuthenticationType and the
 * domain AuthenticationType, pairing local, Windows network and LDAP network authentication.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class DeviceAuthenticationTypeConverter
    {
        /// <summary>
        /// A null input gives null, and each of the three known values maps to its counterpart.
        /// </summary>
        public static AuthenticationType? Convert(DeviceAuthenticationType? authenticationType)
        {
            if (!authenticationType.HasValue)
            {
                return null;
            }

            switch (authenticationType)
            {
                case DeviceAuthenticationType.DEVICE_LOCAL: return AuthenticationType.Local;
                case DeviceAuthenticationType.NETWORK_WINDOWS: return AuthenticationType.AUT_NETWORK_WINDOWS;
                case DeviceAuthenticationType.NETWORK_LDAP: return AuthenticationType.AUT_NETWORK_LDAP;
            }

            // Reached for any DeviceAuthenticationType value other than the three mapped ones.
            // This case also yields null, so callers cannot tell it apart from a null input.
            return null;
        }

        /// <summary>
        /// Inverse of the overload above, using the same three pairs; a null input or an unmapped
        /// value returns null.
        /// </summary>
        public static DeviceAuthenticationType? Convert(AuthenticationType? authenticationType)
        {
            if (!authenticationType.HasValue)
            {
                return null;
            }

            switch (authenticationType)
            {
                case AuthenticationType.Local: return DeviceAuthenticationType.DEVICE_LOCAL;
                case AuthenticationType.AUT_NETWORK_WINDOWS: return DeviceAuthenticationType.NETWORK_WINDOWS;
                case AuthenticationType.AUT_NETWORK_LDAP: return DeviceAuthenticationType.NETWORK_LDAP;
            }

            return null;
        }
    }
}
