/*
 * Returns a one-row sample of device properties, made of a device id and a dictionary that maps
 * property enum keys to string values.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public sealed class PropertyRowCollectionExample : IProvideExamples
{
    public object GetExamples()
    {
        return new PropertyRow[]
        {
            new PropertyRow
            {
                // Each enum key may appear only once in this initializer, because a collection
                // initializer calls Add and a repeated key would throw ArgumentException when the
                // example is built.
                DeviceId = "SNBR168183",
                Properties = new Dictionary<DevicePropertiesEnum, string>
                {
                    { DevicePropertiesEnum.ModelName, "TASKalfa 5550ci" },
                    { DevicePropertiesEnum.Vendor, "Jalrovik" },
                    { DevicePropertiesEnum.SerialNumber, "QJK9Z12517" },
                    { DevicePropertiesEnum.Description, "Description" },
                    { DevicePropertiesEnum.LoginUserName, "Admin" },
                    { DevicePropertiesEnum.LoginPassword, "password" },
                },
            },
        };
    }
}
