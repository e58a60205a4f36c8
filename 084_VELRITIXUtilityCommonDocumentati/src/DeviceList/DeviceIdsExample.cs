/*
 * Returns a fixed array of three sample device id strings.
 */
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceList;

public sealed class DeviceIdsExample : IProvideExamples
{
    public object GetExamples()
    {
        return new[] { "test_device1", "test_device2", "test_device3" };
    }
}
