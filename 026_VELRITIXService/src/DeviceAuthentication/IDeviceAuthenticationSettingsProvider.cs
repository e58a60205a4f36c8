/*
 * Declares an internal contract that gives, for one device id, its authentication settings and its
 * authentication settings capabilities.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

namespace DeviceAuthentication
{
    internal interface IDeviceAuthenticationSettingsProvider
    {
        DeviceAuthenticationSettings GetDeviceAuthenticationSettings(string deviceId);

        DeviceAuthenticationSettingsCapabilities GetDeviceUserAuthenticationSettingsCapabilities(string deviceId);
    }
}
