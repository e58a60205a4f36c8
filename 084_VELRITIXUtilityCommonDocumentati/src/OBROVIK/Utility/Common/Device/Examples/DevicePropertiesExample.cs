/*
 * Assembles a full sample DeviceProperties by calling each DevicePropertiesExampleFactory method
 * once, so every part shares the DeviceConstants values. The BaseInfo timestamps come from the
 * clock at call time.
 */
using VELRITIX.Utility.Common.DocumentationExamples.Device;
using VELRITIX.Utility.DomainModel.Device;

namespace OBROVIK.Utility.Common.Device.Examples;

/// <summary>
/// The device properties example.
/// </summary>
public sealed class DevicePropertiesExample : DocumentationExamples.IProvideExamples
{
    /// <summary>
    /// One factory per example instance; it holds no state, so reusing it across GetExamples calls
    /// still yields new objects each time.
    /// </summary>
    private readonly DevicePropertiesExampleFactory factory = new();

    /// <summary>
    /// The get examples.
    /// </summary>
    /// <returns>
    /// The <see cref="object"/>.
    /// </returns>
    public object GetExamples()
    {
        return new DeviceProperties
        {
            BaseInfo = this.factory.CreateDeviceBaseInfo(),
            ConnectionParams = this.factory.CreateDeviceConnectionParams(),
            Firmware = this.factory.CreateDeviceFirmware(),
            Capability = this.factory.CreateDeviceCapability(),
            Units = this.factory.CreateDeviceOptionUnits(),
            MediaInputs = this.factory.CreateDeviceMediaInputs(),
            Memory = this.factory.CreateMemory(),
            Tags = this.factory.CreateTags(),
            PanelMessages = this.factory.CreatePanelMessages(),
        };
    }
}
