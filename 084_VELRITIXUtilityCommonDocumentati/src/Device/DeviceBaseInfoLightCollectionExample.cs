/*
 * Returns a one-item array of lightweight device info. Every field comes from DeviceConstants, so
 * this sample agrees with the full device sample built by DevicePropertiesExampleFactory.
 */
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public sealed class DeviceBaseInfoLightCollectionExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        // new[] infers DeviceBaseInfoLight[] from its single element.
        return new[]
        {
            new DeviceBaseInfoLight
            {
                DeviceId = DeviceConstants.DeviceIdentifier,
                ModelName = DeviceConstants.ModelName,
                BaseModelName = DeviceConstants.BaseModelName,
                SerialNumber = DeviceConstants.SerialNumber,
                IpAddress = DeviceConstants.IpAddress,
                Description = DeviceConstants.Description,
            },
        };
    }
}
