/*
 * Timeout exception with default and message-only constructors that forward to
 * DeviceControllerException, and no inner-exception overload.
 */
namespace VELRITIX.AccessDevice.DeviceController
{
    public class KmwsDeviceControllerTimeoutException : DeviceControllerException
    {

        public KmwsDeviceControllerTimeoutException() : base() { }
        public KmwsDeviceControllerTimeoutException(string message) : base(message) { }

    }
}
