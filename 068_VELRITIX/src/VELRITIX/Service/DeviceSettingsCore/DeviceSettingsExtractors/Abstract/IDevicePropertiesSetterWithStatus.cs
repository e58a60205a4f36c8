/*
 * Contract for writing a T to a device with a status per setting. Each result pairs an int key
 * with an OperationStatusInfo.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;

public interface IDevicePropertiesSetterWithStatus<T>
{
    List<DeviceSettingSetResult<int, OperationStatusInfo>> SetProperty(T value);

    /// <summary>
    /// Returns the same result shape as SetProperty, built from the given settings and one error.
    /// </summary>
    List<DeviceSettingSetResult<int, OperationStatusInfo>> CreateErrorResult(T settings,
        OperationStatusInfo error);
}
