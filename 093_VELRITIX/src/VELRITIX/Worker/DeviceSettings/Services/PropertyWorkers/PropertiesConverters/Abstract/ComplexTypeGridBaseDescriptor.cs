using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract
{
    /// <summary>
    /// Base class to all gridded descriptor complex type converters. When propertyID is not needed
    /// </summary>
    internal abstract class ComplexTypeGridBaseDescriptor : ComplexTypeBase
    {
    }
}
