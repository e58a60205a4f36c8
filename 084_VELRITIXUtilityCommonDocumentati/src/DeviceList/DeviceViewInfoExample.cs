/*
 * Returns sample information about one custom device view, giving its name and a count of three
 * devices.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceList;

public sealed class DeviceViewInfoExample : IProvideExamples
{
    public object GetExamples()
    {
        return new DeviceViewInfo
        {
            ViewName = "Custom view1",
            NumberOfDevices = 3,
        };
    }
}
