using System.Threading.Tasks;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// The reads of <see cref="IFmaUsbController"/> run off the calling thread, as
    /// DeviceControllerExtensions does for <see cref="IDeviceController"/>.
    /// </summary>
    public static class FmaUsbControllerExtensions
    {
        public static Task<object> GetPropertyAsync(this IFmaUsbController controller, string serial, int devProperty)
        {
            return Task.Run(() => controller.GetProperty(serial, devProperty));
        }

        public static Task<object> GetDeviceStatusAsync(this IFmaUsbController controller, string serial)
        {
            return Task.Run(() => controller.GetDeviceStatus(serial));
        }
    }
}
