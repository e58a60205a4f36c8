/*
 * Timeout exception whose three constructors only forward to DeviceControllerException, so
 * handlers for that base also catch it.
 */
namespace VELRITIX.AccessDevice.DeviceController
{
    using System;



    public class DeviceControllerTimeoutException : DeviceControllerException
    {

        public DeviceControllerTimeoutException() : base() { }
        public DeviceControllerTimeoutException(string message) : base(message) { }
        public DeviceControllerTimeoutException(string message, Exception ex) : base(message, ex) { }

    }
}
