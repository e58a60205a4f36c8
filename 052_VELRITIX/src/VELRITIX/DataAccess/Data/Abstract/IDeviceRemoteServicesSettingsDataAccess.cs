/*
 * Declares a read and a save of a device's remote services settings by device id. The save reports
 * success as a bool.
 */
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;

namespace VELRITIX.DataAccess.Data.Abstract
{
    public interface IDeviceRemoteServicesSettingsDataAccess
    {
        DeviceRemoteServicesSettings GetSettings(string deviceId);

		bool SaveSettings(string deviceId, DeviceRemoteServicesSettings remoteServicesSettings);
    }
}
