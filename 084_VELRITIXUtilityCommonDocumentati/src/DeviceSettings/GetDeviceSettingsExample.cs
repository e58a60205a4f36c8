/*
 * Returns a sample settings map with one entry, which maps setting id 6131 (held in a local
 * constant) to its string value.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceSettings;

public class GetDeviceSettingsExample : IProvideExamples
{
    public object GetExamples()
    {
        const int originalImageCopy = 6131;

        return new DeviceSettingsValues
        {
            { originalImageCopy, "Text + Photo (Printer Output)" },
        };
    }
}
