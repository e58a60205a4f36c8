using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract
{
    /// <summary>
    /// Gives information on the specific device capacity.
    /// </summary>
    public interface IDeviceSettingsDeviceInfoService
    {
        /// <summary>
        /// Gets capacity information for one device. Categories defaults to null, and advanced
        /// settings and the device properties page flags both default to false.
        /// </summary>
        DeviceSettingsDeviceInfo GetDeviceModelInfo(string deviceId, DeviceSettingsUICategory[] categories = null,
            bool getAdvancedSettings = false, bool isDevicePropertiesPage = false);

        /// <summary>
        /// Gets capacity information for several devices at once, returning one entry per result.
        /// The optional arguments have the same defaults as the single-device overload.
        /// </summary>
        List<DeviceSettingsDeviceInfo> GetDeviceModelInfo(string[] deviceIds, DeviceSettingsUICategory[] categories = null,
            bool getAdvancedSettings = false, bool isDevicePropertiesPage = false);

        /// <summary>
        /// Gets the advanced settings information.
        /// </summary>
        /// <param name="deviceController">The device controller.</param>
        /// <param name="supportedGrids">The grid for the device.</param>
        Dictionary<int, DeviceAdvancedSettingInfo> GetAdvancedSettingsInformation(IDeviceControllerAdapter deviceController, Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids);

        /// <summary>
        /// Determines whether [is restart operation required] [the specified device ids].
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <param name="propertyIds">The ids.</param>
        /// <returns>
        ///   <c>true</c> if [is restart operation required] [the specified device ids]; otherwise, <c>false</c>.
        /// </returns>
        bool IsRestartOperationRequired(IEnumerable<string> deviceIds, IEnumerable<int> propertyIds);
    }
}
