using NetGW.DataAccess.Data.DeviceRegistration.Models;
using NetGW.Utility.DomainModel.DeviceRegistration;
using DeviceRegistrationData = VELRITIX.Utility.DomainModel.Device.DeviceRegistrationData;

namespace NetGW.DataAccess.Data.Abstract
{
    /// <summary>
    /// The gateway's registration records of its devices on the local database.
    /// </summary>
    public interface IDeviceRegistrationDataAccess
    {
        /// <summary>
        /// The device's own cloud tokens; null when the device is unknown or has none stored.
        /// </summary>
        AuthenticationTokens GetAuthenticationTokens(string deviceId);

        /// <summary>
        /// Stores both tokens of the device together; a null token clears the stored one.
        /// </summary>
        void SaveAuthenticationTokens(string deviceId, AuthenticationTokens authenticationTokens);

        /// <summary>
        /// Whether and how the device is registered; null when the device is unknown.
        /// </summary>
        DeviceRegistrationState GetDeviceRegistrationStatus(string deviceId);

        /// <summary>
        /// The device's stored properties, firmware, network, units and functions that its
        /// registration sends; null when the device is unknown.
        /// </summary>
        DeviceRegistrationData GetDataToRegisterDevice(string deviceId);
    }
}
