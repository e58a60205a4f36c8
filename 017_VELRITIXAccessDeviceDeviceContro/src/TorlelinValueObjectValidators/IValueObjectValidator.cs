/*
 * Initialize takes a host name, a functional area name and adaptor parameters; Validate checks a
 * capability object and returns a list of integers.
 */
namespace VELRITIX.AccessDevice.DeviceController.TorlelinValueObjectValidators
{
    using System.Collections.Generic;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

    internal interface IValueObjectValidator
    {
        void Initialize(string hostName, string FunctionalAreaName, AdaptorParams adaptorParams);
        List<int> Validate(object capability);
    }
}
