using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

/// <summary>
/// Adapter to read device controller properties using a common way.
/// </summary>
public interface IDeviceControllerAdapter
{
    /// <summary>
    /// Gets the property.
    /// </summary>
    /// <param name="propertyId">The specific property Id.</param>
    DeviceControllerPropertyInfo GetProperty(int propertyId);

    /// <summary>
    /// Get supported parameter type by id.
    /// </summary>
    /// <param name="supportedParameterId">The supported parameter identifier.</param>
    byte GetSupportedParameterType(int supportedParameterId);

    /// <summary>
    /// Get supported parameter by id.
    /// </summary>
    /// <param name="supportedParameterId">The supported parameter identifier.</param>
    string[] GetSupportedParameters(int supportedParameterId);

    /// <summary>
    /// get the device function type
    /// </summary>
    DeviceFunctionType GetFunctionType();

    /// <summary>
    /// Gets the current device model name
    /// </summary>
    string DeviceModel { get; }
}

/// <summary>
/// Used to retrieve <see cref="IDeviceControllerAdapter"/> for a given device.
/// </summary>
public interface IDeviceControllerAdapterFactory
{
    /// <summary>
    /// Returns the adapter for the given device model, so properties are read the same way for
    /// every model.
    /// </summary>
    IDeviceControllerAdapter GetDeviceController(string deviceModel);
}
