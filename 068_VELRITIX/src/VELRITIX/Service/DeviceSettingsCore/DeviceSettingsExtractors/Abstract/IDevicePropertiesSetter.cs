/*
 * Contract for writing a single value of type T to a device and reporting the outcome as a bool.
 */
namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;

public interface IDevicePropertiesSetter<T>
{
    bool SetProperty(T value);
}
