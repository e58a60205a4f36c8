/*
 * Maps authentication server types between the device's ServerType enum and the domain
 * DeviceAuthenticationServerType. For the three listed values, the two methods are exact inverses.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;

public sealed class DeviceAuthenticationServerTypeConverter
{
    public static DeviceAuthenticationServerType? Convert(ServerType? serverType)
    {
        if (serverType == null)
            return null;

        switch (serverType)
        {
            // The pairing does not follow the names: device LDAP becomes ActiveDirectory, and
            // KerberosServer becomes LDAP.
            case ServerType.LDAP:
                return DeviceAuthenticationServerType.ActiveDirectory;
            case ServerType.KerberosServer:
                return DeviceAuthenticationServerType.LDAP;
            case ServerType.Domain:
                return DeviceAuthenticationServerType.Domain;
            // Null input, and any value other than the three listed, gives null.
            default:
                return null;
        }
    }

    public static ServerType? Convert(DeviceAuthenticationServerType? serverType)
    {
        if (serverType == null)
            return null;

        switch (serverType)
        {
            // This undoes the crossing above, so ServerType.LDAP to ActiveDirectory and back gives
            // LDAP again, and KerberosServer likewise returns as KerberosServer.
            case DeviceAuthenticationServerType.ActiveDirectory:
                return ServerType.LDAP;
            case DeviceAuthenticationServerType.LDAP:
                return ServerType.KerberosServer;
            case DeviceAuthenticationServerType.Domain:
                return ServerType.Domain;
            // Unlisted domain values also give null, so they produce no device server type.
            default:
                return null;
        }
    }
}
