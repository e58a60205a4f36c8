/*
 * Declares paired writes and reads of a device's basic and advanced settings values, and a read of
 * settings property information for several devices at once.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Abstract;

public interface IDeviceSettingsDataAccess
{
    void InsertSettings(string deviceId, DeviceSettingsValues properties);

    void InsertAdvancedSettings(string deviceId, DeviceSettingsValues properties);

    DeviceSettingsValues GetSettings(string deviceId);

    DeviceSettingsValues GetAdvancedSettings(string deviceId);

    /// <summary>
    /// Takes the device ids as an array rather than as an IEnumerable like the other multi-device
    /// methods.
    /// </summary>
    List<DeviceSettingsPropertiesInformation> GetDeviceInformation(string[] deviceIds);
}
