/*
 * Extends IDeviceController with reading MPS device status and nullable flags for whether counters
 * and consumables were polled successfully.
 */
using OBROVIK.Utility.DomainModel.Device.Enums;
namespace VELRITIX.AccessDevice.DeviceController
{
    public interface IMpsDeviceController : IDeviceController
    {
        MpsDeviceStatus GetMpsDeviceStatus();
        bool? MpsCountersPolledSuccessfuly();
        bool? MpsConsumablesPolledSuccessfuly();
    }
}
