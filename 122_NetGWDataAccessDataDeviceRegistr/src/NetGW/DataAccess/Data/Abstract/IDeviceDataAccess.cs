using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Enums;
using DeviceBaseInfoLight = VELRITIX.Utility.DomainModel.Device.DeviceBaseInfoLight;
using System.Collections.Generic;
using GeneralConsumable = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.GeneralConsumable;

namespace NetGW.DataAccess.Data.Abstract
{
    /// <summary>
    /// Gateway specific device data: registration and connection state of the devices.
    /// </summary>
    public interface IDeviceDataAccess
    {
        /// <summary>
        /// The stored device with the serial number or the MAC address, or null.
        /// </summary>
        DeviceBaseInfoLight GetDeviceBaseInfoLightBySnOrMac(string serialNumber, string macAddress);

        /// <summary>
        /// Stores how the device is connected and registered; the registration type is written
        /// only when <paramref name="updateRegistrationType"/> is set.
        /// </summary>
        void UpdateDeviceInfo(string deviceId, RegistrationType registrationType, ConnectionType connectionType,
            bool isRegistered = false, bool isDeviceSupportsMonitorRegistration = false, bool updateRegistrationType = true);

        void UpdateWsdConnection(string deviceId, WsdConnection wsdConnection);

        void UpdateDeviceDAVersion(string deviceId, DeviceAgentVersionSupport deviceAgentVersion);

        /// <summary>
        /// Stores the HTTP proxy settings read from the device; null clears them.
        /// </summary>
        void UpdateProxySettings(string deviceId, NetGW.Utility.DomainModel.DeviceRegistration.ProxySettings proxySettings);

        /// <summary>
        /// The device's consumables other than toner, as posted with its consumables.
        /// </summary>
        IEnumerable<GeneralConsumable> SelectGeneralConsumables(string deviceId);
    }
}
