/*
 * Contract for reading device properties into a T. The optional pollingJobOperation flag defaults
 * to null.
 */
namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;

public interface IDevicePropertiesExtractor<T>
{
    T ExtractProperties(bool? pollingJobOperation = null);
}
