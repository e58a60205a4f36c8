using OBROVIK.Utility.DomainModel.Device.Enums;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// A device controller that reads its device through the FMA collection engine.
    /// </summary>
    public interface IFmaDeviceController
    {
        /// <summary>
        /// The device's state as the FMA engine reports it.
        /// </summary>
        FmaDeviceStatus GetFmaDeviceStatus();
    }
}
