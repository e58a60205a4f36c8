/*
 * Internal contract that takes a device identifier string and returns either that device's user
 * authentication settings or their capabilities.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

namespace VELRITIX.Service.DeviceUsers.Services.Abstract
{
    /// <summary>
    /// <see cref="IDeviceUserAuthenticationService" />
    /// </summary>
    internal interface IDeviceUserAuthenticationService
    {
        DeviceAuthenticationSettings GetDeviceAuthenticationSettings(string deviceId);
        /// <summary>
        /// Returns the capabilities type rather than the settings.
        /// </summary>
        DeviceAuthenticationSettingsCapabilities GetDeviceUserAuthenticationSettingsCapabilities(string deviceId);
    }
}
