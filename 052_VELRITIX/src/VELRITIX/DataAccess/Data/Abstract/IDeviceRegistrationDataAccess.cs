/*
 * Declares the device registration steps: reading a brand name, updating the registration status,
 * and setting the device status. The UpdateDeviceStatus signature matches one in the device
 * contract, so a class implementing both needs only one public method for it.
 */
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.DataAccess.Data.Abstract
{
    public interface IDeviceRegistrationDataAccess
    {
        string GetDeviceBrandName(string deviceId);
        int UpdateDeviceRegistrationStatus(string deviceId);
        bool UpdateDeviceStatus(string deviceId, DeviceStatus status);
    }
}
