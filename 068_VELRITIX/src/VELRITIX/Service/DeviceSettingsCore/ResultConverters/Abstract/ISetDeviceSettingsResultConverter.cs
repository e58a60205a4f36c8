/*
 * Contract for converting the raw response objects of a device-settings write into an
 * OperationStatusInfo for each int setting key. One overload takes the keys as a list; the other
 * takes settings values and device information instead.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;

public interface ISetDeviceSettingsResultConverter
{
    Dictionary<int, OperationStatusInfo> Convert(
        List<int> deviceSettingsKeys, 
        List<object> responseResults);

    Dictionary<int, OperationStatusInfo> Convert(
        DeviceSettingsValues settingsValues,
        DeviceSettingsDeviceInfo deviceSettingsInformation, 
        List<object> responseResults);
}
